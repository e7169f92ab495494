/*
 * Applies a well-slice style to a WellSlice3D. It sets the fill colour from the frame colour mode,
 * the frame line colour and width and the opacity, then either binds the last seismic guid in
 * listSeismGuid and hides the slice's own model, or removes the seismic element and shows the
 * model, and finally refreshes the slice. The frame fields and seismic helpers come from
 * SliceStyleParam.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TGS.DataInterface.DataModel;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.ModuleInterface.PropertyManager;
using TGS.Template;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using TGSProjectManage;

namespace GeologyVisual3D.Template
{
    [Serializable]
    public class WellSliceStyleParam : SliceStyleParam
    {
        public WellSliceStyleParam()
        {
            m_iType = StyleType.ST_WellSlice;
        }

        #region 动作
        /// <summary>
        /// 应用样式参数。
        /// </summary>
        /// <param name="item">树节点。</param>
        /// <param name="index">曲线索引。</param>
        /// <param name="project">工程。</param>
        /// <param name="bForceFlag">是否强制刷新。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool ApplyStyleParam(DS3DTreeItem item, WellSlice3D wellSlice3D,
                                    IColorProxy3D colorProxy3D, TGSCurveIndex index,
                                    TGSProject project, bool bForceFlag = false)
        {
            // Fails when any reference argument is null or no Set method has raised m_bModify.
            if (wellSlice3D == null || !m_bModify || item == null || colorProxy3D == null || project == null)
            {
                return false;
            }
           
            //边界（层属）的配色设置
            System.Drawing.Color frameColor = System.Drawing.Color.White;
            // Uniform colour takes the ARGB colour of the track section property found by
            // m_strGuid and stays white if that property is missing; any style not listed, such as
            // CS_ColorBar, keeps the white default.
            switch (iFrameColorStyle)
            {
                case ColorStyle.CS_UniformColor:
                    {
                        TrackSectionProperty trackSectionProperty
                            = GetPropertyInfo(project).GetProperty(
                                PropertyType.PT_TrackSection, m_strGuid) as TrackSectionProperty;
                        if (trackSectionProperty != null)
                        {
                            frameColor = System.Drawing.Color.FromArgb(trackSectionProperty.ColorArgb);
                        }
                    }
                    break;
                case ColorStyle.CS_White:
                    {
                        frameColor = System.Drawing.Color.White;
                    }
                    break;
                case ColorStyle.CS_Black:
                    {
                        frameColor = System.Drawing.Color.Black;
                    }
                    break;
            }
            wellSlice3D.SetColor(frameColor);
            wellSlice3D.SetFrameLineColor(System.Drawing.Color.FromArgb(iFrameLineColor));
            wellSlice3D.SetFrameLineWidth(fFrameLineWidth);
            // Transparency is read as a percentage: 50 gives opacity 0.5, 0 gives 1 and 100 gives
            // 0.
            wellSlice3D.SetOpacity(1.0f - fFrameTransparence / 100f);

            //绑定完地震之后，替换地震。
            #region 替换剖面内容
            if (listSeismGuid.Count != 0)
            {
                string seismPath = "";
                int iSeismDepthType = 0;
                // Only the guid at the end of the list is bound; any earlier entries are ignored
                // here.
                string sGuid = listSeismGuid.Last();

                GetSeismPathDepthType(project, sGuid, ref seismPath, ref iSeismDepthType);

                // The same literal 7 is passed here and to DelPreElement below, so the two calls
                // must be kept in step.
                wellSlice3D.AddElement(sGuid, 7, iSeismDepthType, seismPath);
                SetProperty(item, wellSlice3D, project, sGuid);

                //隐藏层属模型
                wellSlice3D.SetVisibility(false);
            }
            else
            {
                // With no seismic guids, the element added under 7 is removed and
                // SetPropertyAfterDeleteSeism clears the item's colour file, property guid and the
                // slice alias.
                wellSlice3D.DelPreElement(7);
                SetPropertyAfterDeleteSeism(item, wellSlice3D);

                //显示层属模型
                wellSlice3D.SetVisibility(true);
            }
            #endregion 替换剖面内容

            // RefreshData runs after either branch so the colour, frame and element changes take
            // effect together.
            wellSlice3D.RefreshData(false);

            return true;
        }
        #endregion 动作
    }
}
