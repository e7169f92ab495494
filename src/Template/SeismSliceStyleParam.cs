/*
 * Styles a well slice for seismic display. It sets fill and frame colours, frame width, end
 * extensions and opacity from the inherited slice settings. Then it attaches the last selected
 * seismic volume with its colour bar, or removes the seismic element when none is selected.
 */
using System;
using System.Linq;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS3DBaseModule.Interface;
using TGSControl3D;
using System.Drawing;
using TGSProjectManage;
using TGS.DataInterface.DataModel;
using TGS3DBaseModule.Proxy;
using TGS.Rendering;
using Google.Protobuf;

namespace GeologyVisual3D.Template
{
    [Serializable]
    public class SeismSliceStyleParam : SliceStyleParam
    {
        public SeismSliceStyleParam()
        {
            m_iType = StyleType.ST_SeismSlice;
        }
        #region Public Function
        public bool ApplyStyleParam(WellSlice3D wellSlice3D, IColorProxy3D colorProxy3D, TGSCurveIndex index, TGSProject project, bool bForceFlag = false)
        {
            // Nothing is applied unless a setter has marked the style modified, so a false return
            // can simply mean no change.
            if (wellSlice3D == null || !m_bModify || colorProxy3D == null || project == null)
            {
                return false;
            }
            // White is the fallback, kept when the track section property cannot be found or the
            // style is none of the three listed cases.
            Color frameLineColor = Color.White;
            switch(iFrameColorStyle)
            {
                case ColorStyle.ColorStyle_PropertySource:
                    {
                        // The track section property is looked up by this style's m_strGuid, so
                        // the slice takes the colour stored for its own section.
                        if (!(GetPropertyInfo(project).GetProperty(PropertyType.Type_TrackSection, m_strGuid) is TrackSectionProperty trackSectionProperty))
                            break;
                        frameLineColor = Color.FromArgb(trackSectionProperty.ColorArgb);
                        break;
                    }
                case ColorStyle.ColorStyle_CP:
                    frameLineColor = Color.White;
                    break;
                case ColorStyle.ColorStyle_MyColor:
                    frameLineColor = Color.Black;
                    break;
            }
            // Apply                           
            wellSlice3D.SetColor(frameLineColor);
            wellSlice3D.SetFrameLineColor(Color.FromArgb(iFrameLineColor));
            wellSlice3D.SetFrameLineWidth(fFrameLineWidth);
            wellSlice3D.SetExtendStartLength(dSliceStartExtendLength);
            wellSlice3D.SetExtendEndLength(dSliceEndExtendLength);
            // Example: fFrameTransparence 30 gives opacity 1 - 0.3 = 0.7.
            wellSlice3D.SetOpacity(1.0f - fFrameTransparence/100.0f);
            // 填充地震数据
            if (listSeismGuid.Count != 0)
            {
                string strSeismPath = "";
                int depthType = 0;
                // Only the last guid in listSeismGuid is shown; earlier entries are ignored.
                string strSeismGuid = listSeismGuid.Last();
                // The seismic file path and depth type come back through the ref arguments and
                // must be filled before the element is added.
                GetSeismPathDepthType(project, strSeismGuid, ref strSeismPath, ref depthType);
                // The element kind passed here is the same value DelPreElement receives in the
                // else branch.
                wellSlice3D.AddElement(strSeismGuid, 7, depthType, strSeismPath);
                // Color
                if (GetPropertyInfo(project).GetProperty(PropertyType.Type_Seism, strSeismGuid) is SesmicProperty seismProperty)
                {
                    string szColorFileName = "";
                    float fProportion = 1.0f;
                    // Proportion and colour file name come back through ref, but only the returned
                    // colour bar is used.
                    ColorBarData colorBarData = TGS3DBaseModule.Proxy.ColorProxy3D.GetColorBarDataBySesmicProperty(ref fProportion, ref szColorFileName, project, seismProperty);
                    // ColorBarData is a protobuf message; it is serialised to bytes to pass it to
                    // the slice.
                    wellSlice3D.SetColorBarData(new TGS.DataParameter(colorBarData.ToByteArray()));
                }
            }
            else
            {
                wellSlice3D.DelPreElement(7);
            }
            wellSlice3D.RefreshData();
            return true;
        }
        #endregion
    }
}
