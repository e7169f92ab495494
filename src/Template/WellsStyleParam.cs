/*
 * Holds the style settings for a well and its parts in three groups: the well itself (name label,
 * head texture, symbol), its track (line, pipe and ruler marks) and its curve columns. Each group
 * has its own change flag, bWellModify, bTrackModify or bCurveModify, which the matching Set
 * methods raise. ApplyStyleParam runs one pass for each raised flag. Wells go through a shared
 * WellStyleParam, tracks through a shared TrackStyleParam, and curves through each curve's own
 * CurveStyleParam taken from the template. Every successful apply ends by refreshing the
 * config-unit radii for all wells in the template.
 */
using System;
using System.Collections.Generic;
using TGSControl3D;
using TGS3DBaseModule.Proxy;
using TGS.DataInterface.DataModel;
using GeologyVisual3D;
using TGSProjectManage;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 井数据风格参数
    /// </summary>
    [Serializable()]
    public class WellsStyleParam : BaseStyleParam
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public WellsStyleParam()
        {
            // All three group flags start false, so a new object runs no pass until a Set method
            // raises one. The track mark colour default is Color.White.ToArgb(), the packed ARGB
            // value 0xFFFFFFFF, which is -1 as an int. Both mark format lists start empty rather
            // than null.
            m_iType = StyleType.ST_Wells;

            /////////////////////井样式
            bWellModify = false;

            //井名属性
            bShowWellName = true;
            //井名字体大小
            fWellNameFontSize = 100;
            //井名样式
            iWellNameColorStyle = ColorStyle.FollowName;
            //井名显示位置
            iWellNamePos = 0;
            //模型纹理Guid
            strSurfaceGuid = "";

            //是否显示井的修饰物
            bShowWellSymbol = true;
            //井的修饰物尺寸
            fWellSymbolSize = 5;
            //井的修饰物显示位置
            iWellSymbolPos = 0;
            //井的修饰物纹理
            strSymbolSurfaceGuid = "";

            /////////////////////井段样式
            bTrackModify = false;

            //是否显示井段
            bShowTrack = true;
            //井段颜色
            iTrackColorStyle = ColorStyle.FollowName;
            //井段线型
            iTrackLineStyle = 1;
            //井段线形宽度
            fTrackLineWidth = 1;
            //井段管柱宽度
            fTrackPipeWidth = 30;

            /////////////////////曲线柱样式
            bCurveModify = false;

            //曲线柱宽度
            dCurveColumnWidth = 100;
            //井段标尺颜色
            iTrackMarkColor = System.Drawing.Color.White.ToArgb();
            //井段标尺刻度间隔
            dTrackMarkInterval = 10;
            //井段标尺刻度单位
            iTrackMarkUnit = 0;	// MeterUnit 
            //井段标尺文本字体大小
            fTrackMarkFontSize = 20f;
            //井段标尺左侧是否显示
            bTrackLeftMarkShow = false;
            //井段标尺左侧数值格式化
            listTrackLeftMarkFormat = new List<int>();
            //井段标尺右侧是否显示
            bTrackRightMarkShow = false;
            //井段标尺右侧数值格式化
            listTrackRightMarkFormat = new List<int>();
        }

        ////////////////////////////井样式
        /// <summary>
        /// 井曲线样式改变
        /// </summary>
        public bool bWellModify { get; set; }
        /// <summary>
        /// 是否显示井名
        /// </summary>
        public bool bShowWellName { get; set; }
        /// <summary>
        /// 设置是否显示井名
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetShowWellName(bool value)
        {
            bShowWellName = value;
            // Each well setter raises only bWellModify, so changing, for example, the name font
            // size reruns the well pass without touching tracks or curves.
            bWellModify = true;
            return true;
        }
        /// <summary>
        /// 井名字体大小
        /// </summary>
        public float fWellNameFontSize { get; set; }
        /// <summary>
        /// 井名大小
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetWellNameFontSize(float value)
        {
            fWellNameFontSize = value;
            bWellModify = true;
            return true;
        }
        /// <summary>
        /// 井名样式
        /// </summary>
        public ColorStyle iWellNameColorStyle { get; set; }
        /// <summary>
        /// 设置井名样式
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetWellNameColorStyle(ColorStyle value)
        {
            iWellNameColorStyle = value;
            bWellModify = true;
            return true;
        }
        /// <summary>
        /// 井名显示位置
        /// </summary>
        public int iWellNamePos { get; set; }
        /// <summary>
        /// 设置井名显示位置
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetWellNamePos(int value)
        {
            iWellNamePos = value;
            bWellModify = true;
            return true;
        }
        /// <summary>
        /// 材质文件名字
        /// </summary>
        public string strSurfaceGuid { get; set; }
        /// <summary>
        /// 设置井头样式文件名
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetSurfaceGuid(string value)
        {
            strSurfaceGuid = value;
            bWellModify = true;
            return true;
        }

        /// <summary>
        /// 是否显示井的修饰物
        /// </summary>
        public bool bShowWellSymbol { get; set; }
        /// <summary>
        /// 设置井的修饰物
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetShowWellSymbol(bool value)
        {
            bShowWellSymbol = value;
            bWellModify = true;
            return true;
        }
        /// <summary>
        /// 井的修饰物大小
        /// </summary>
        public float fWellSymbolSize { get; set; }
        /// <summary>
        /// 设置井的修饰物大小
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetWellSymbolSize(float value)
        {
            fWellSymbolSize = value;
            bWellModify = true;
            return true;
        }
        /// <summary>
        /// 井的修饰物显示位置
        /// </summary>
        public int iWellSymbolPos { get; set; }
        /// <summary>
        /// 设置井的修饰物显示位置
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetWellSymbolPos(int value)
        {
            iWellSymbolPos = value;
            bWellModify = true;
            return true;
        }
        /// <summary>
        /// 井的修饰物纹理
        /// </summary>
        public string strSymbolSurfaceGuid { get; set; }
        /// <summary>
        /// 设置井的修饰物纹理
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetSymbolSurfaceGuid(string value)
        {
            strSymbolSurfaceGuid = value;
            bWellModify = true;
            return true;
        }

        ////////////////////////////井段样式

        /// <summary>
        /// 井段曲线样式改变
        /// </summary>
        public bool bTrackModify { get; set; }
        /// <summary>
        /// 是否显示井段
        /// </summary>
        public bool bShowTrack { get; set; }
        /// <summary>
        /// 设置是否显示井段
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetShowTrack(bool value)
        {
            bShowTrack = value;
            // Track setters raise only bTrackModify, which makes the track pass restyle every
            // Track item in the source.
            bTrackModify = true;
            return true;
        }
        /// <summary>
        /// 井段颜色
        /// </summary>
        public ColorStyle iTrackColorStyle { get; set; }
        /// <summary>
        /// 设置井段颜色
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetTrackColorStyle(ColorStyle value)
        {
            iTrackColorStyle = value;
            bTrackModify = true;
            return true;
        }
        /// <summary>
        /// 井段线型
        /// </summary>
        public int iTrackLineStyle { get; set; }
        /// <summary>
        /// 设置井段线形
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetTrackLineStyle(int value)
        {
            iTrackLineStyle = value;
            bTrackModify = true;
            return true;
        }
        /// <summary>
        /// 井段线型宽度
        /// </summary>
        public float fTrackLineWidth { get; set; }
        /// <summary>
        /// 井段线型宽度
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetTrackLineWidth(float value)
        {
            fTrackLineWidth = value;
            bTrackModify = true;
            return true;
        }
        /// <summary>
        /// 井段管柱宽度
        /// </summary>
        public float fTrackPipeWidth { get; set; }
        /// <summary>
        /// 井段管柱宽度
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetTrackPipeWidth(float value)
        {
            fTrackPipeWidth = value;
            bTrackModify = true;
            return true;
        }

        ////////////////////////////曲线柱样式
        /// <summary>
        /// 曲线柱样式改变
        /// </summary>
        public bool bCurveModify { get; set; }

        /// <summary>
        /// 曲线柱宽度
        /// </summary>
        public double dCurveColumnWidth { get; set; }
        /// <summary>
        /// 设置曲线柱宽度
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetCurveColumnWidth(double value)
        {
            dCurveColumnWidth = value;
            // Curve column width is the only setting that raises bCurveModify, so it alone
            // triggers the per-curve pass.
            bCurveModify = true;
            return true;
        }
        /// <summary>
        /// The ruler mark settings from here on sit under the curve column heading but raise
        /// bTrackModify, so their changes are applied in the track pass and not in the curve pass.
        /// </summary>
        public int iTrackMarkColor { get; set; }
        public bool SetTrackMarkColor(int value)
        {
            iTrackMarkColor = value;
            bTrackModify = true;
            return true;
        }
        public double dTrackMarkInterval { get; set; }
        public bool SetTrackMarkInterval(double value)
        {
            dTrackMarkInterval = value;
            bTrackModify = true;
            return true;
        }
        public int iTrackMarkUnit { get; set; }
        public bool SetTrackMarkUnit(int value)
        {
            iTrackMarkUnit = value;
            bTrackModify = true;
            return true;
        }
        public float fTrackMarkFontSize { get; set; }
        public bool SetTrackMarkFontSize(float value)
        {
            fTrackMarkFontSize = value;
            bTrackModify = true;
            return true;
        }
        public bool bTrackLeftMarkShow { get; set; }
        public bool SetTrackLeftMarkShow(bool value)
        {
            bTrackLeftMarkShow = value;
            bTrackModify = true;
            return true;
        }
        public List<int> listTrackLeftMarkFormat { get; set; }
        public bool SetTrackLeftMarkFormatList(List<int> value)
        {
            // The caller's list is stored as is, without a copy, so later edits the caller makes
            // to it show up here; passing null stores null.
            listTrackLeftMarkFormat = value;
            bTrackModify = true;
            return true;
        }
        public bool bTrackRightMarkShow { get; set; }
        public bool SetTrackRightMarkShow(bool value)
        {
            bTrackRightMarkShow = value;
            bTrackModify = true;
            return true;
        }
        public List<int> listTrackRightMarkFormat { get; set; }
        public bool SetTrackRightMarkFormatList(List<int> value)
        {
            // As with the left-side list, the given reference is stored directly.
            listTrackRightMarkFormat = value;
            bTrackModify = true;
            return true;
        }

        /// <summary>
        /// 应用该风格参数
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="visualCtrl"></param>
        /// <param name="colorProxy3D"></param>
        /// <returns></returns>
        public bool ApplyStyleParam(VisualControl3D visualCtrl, List<DS3DTreeItem> dataSource, IColorProxy3D colorProxy3D, TGSProject project, VisualTemplate visualTemplate, bool bForceFlag = false)
        {
            // Only the argument checks gate the call. Unlike WellTopStyleParam, the inherited
            // m_bModify is not checked here, and with no group flag raised the method still
            // refreshes radii and returns true.
            if (visualCtrl == null || dataSource == null || colorProxy3D == null || project == null || visualTemplate == null)
            {
                return false;
            }

            // The group flags are read but never cleared here, so a raised flag makes every later
            // call repeat its pass.
            if (bWellModify)
            {
                List<DS3DTreeItem> listWell = DS3DTreeItem.FindListByType(dataSource, NodeType.Well);
                if (listWell != null)
                {
                    // One WellStyleParam serves every well: m_bModify is raised once before the
                    // loop and m_strGuid is rewritten for each item before its apply call.
                    WellStyleParam wellStyleParam = new WellStyleParam();
                    wellStyleParam.m_bModify = true;
                    foreach (DS3DTreeItem item in listWell)
                    {
                        // 更新要素样式
                        TGSCurveIndex curveIndex = new TGSCurveIndex();
                        // The inherited MakeTGSCurveIndex builds a curve index for each item, and
                        // that index is passed on with this style, the colour proxy, the project
                        // and bForceFlag.
                        MakeTGSCurveIndex(item, ref curveIndex);
                        wellStyleParam.m_strGuid = item.PropertyGuid;
                        // Tree items whose EID does not resolve to a Well3D in the control are
                        // skipped.
                        Well3D well = visualCtrl.get_Elements(item.EID) as Well3D;
                        if (well != null)
                        {
                            wellStyleParam.ApplyStyleParam(well, this, colorProxy3D, curveIndex, project, bForceFlag);
                        }
                    }
                }
            }

            // The track pass does not depend on the well pass; both can run in one call, with
            // wells handled first.
            if (bTrackModify)
            {
                List<DS3DTreeItem> listTrack = DS3DTreeItem.FindListByType(dataSource, NodeType.Track);
                if (listTrack != null)
                {
                    // As with wells, one TrackStyleParam is reused, and only its m_strGuid changes
                    // between items.
                    TrackStyleParam trackStyleParam = new TrackStyleParam();
                    foreach (DS3DTreeItem item in listTrack)
                    {
                        // 更新要素样式
                        TGSCurveIndex curveIndex = new TGSCurveIndex();
                        MakeTGSCurveIndex(item, ref curveIndex);
                        trackStyleParam.m_strGuid = item.PropertyGuid;
                        Track3D track = visualCtrl.get_Elements(item.EID) as Track3D;
                        if (track != null)
                        {
                            // Tracks receive this style, the colour proxy, the curve index and the
                            // force flag; unlike wells, they are not given the project.
                            trackStyleParam.ApplyStyleParam(track, this, colorProxy3D, curveIndex, bForceFlag);
                        }
                    }
                }
            }

            if (bCurveModify)
            {
                // Curve nodes come from the source passed in, so only curves listed there are
                // restyled.
                List<DS3DTreeItem> listCurve = DS3DTreeItem.FindListByType(dataSource, NodeType.Curve);
                if (listCurve != null)
                {
                    // Unlike the two passes above, no shared parameter object is built; each
                    // iteration fetches one from the template using the item's PropertyGuid.
                    foreach (DS3DTreeItem item in listCurve)
                    {
                        // Each curve's own stored style, so curves with custom settings keep them.
                        CurveStyleParam curveStyleParam = visualTemplate.GetStyleParam(item.PropertyGuid, StyleType.ST_Curve) as CurveStyleParam;
                        // The fetched parameter's m_strGuid is set to the same PropertyGuid that
                        // was used for the lookup.
                        curveStyleParam.m_strGuid = item.PropertyGuid;
                        Curve3D curve = visualCtrl.get_Elements(item.EID) as Curve3D;
                        if (curve != null)
                        {
                            // The call receives both this wells style and the template, so it has
                            // the curve's own stored settings and the wells-level ones at hand.
                            curveStyleParam.ApplyStyleParamOnlyByWellsStyle(curve, this, project, visualTemplate, bForceFlag);
                        }
                    }
                }
            }

            //刷新井相关对象的井段外径
            RefreshConfigUnitRadius(visualTemplate);

            // Returning true only says the arguments were present; it does not report whether any
            // element was found or changed.
            return true;
        }

        /// <summary>
        /// 刷新井相关对象的井段外径
        /// </summary>
        /// <param name="visualTemplate"></param>
        private void RefreshConfigUnitRadius(VisualTemplate visualTemplate)
        {
            // Wells are read from visualTemplate.m_dataSource, not from the dataSource given to
            // ApplyStyleParam, so the radius refresh covers every well in the template even when
            // the apply was given a narrower list.
            if (visualTemplate == null)
            {
                return;
            }
            List<DS3DTreeItem> listWell = DS3DTreeItem.FindListByType(visualTemplate.m_dataSource, NodeType.Well);
            if (listWell != null)
            {
                foreach (DS3DTreeItem item in listWell)
                {
                    // The static ConfigUnitStyleParam.RefreshConfigUnitRadius is called once per
                    // well, keyed by the tree item's Name, with this object and the template
                    // passed in.
                    ConfigUnitStyleParam.RefreshConfigUnitRadius(this, visualTemplate, item.Name);
                }
            }
        }

        /// <summary>
        /// 颜色备选项
        /// </summary>
        public static List<ColorStyle> s_listColorStyle = new List<ColorStyle>
        {
            ColorStyle.FollowName,
            ColorStyle.Blue,
            ColorStyle.Purple,
            ColorStyle.Red
        };
    }
}
