/*
 * Holds well-top marker styling: tick visibility, mark colour style, label font size and a mark
 * count. It also turns a colour style into a per-marker colour list. Lists are built by walking
 * the well codes in order, reading each well's points for the node's TableName and keeping points
 * whose marker name equals the node's Alias. That gives one entry per matching marker.
 * ApplyStyleParam gates on this instance's m_bModify but takes its values from the
 * WellTopStyleParam it is given, pushes them to the DepthPoint3D and refreshes it.
 */
using System;
using System.Collections.Generic;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using System.Drawing;
using TGSProjectManage;
using TGS.DataInterface.DataModel;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;

namespace GeologyVisual3D.Template
{
    [Serializable]
    public class StratigraphyStyleParam : BaseStyleParam
    {
        public StratigraphyStyleParam()
        {
            m_iType = StyleType.ST_WellTop;
            bShowMark = true;
            iMarkColorStyle = ColorStyle.ColorStyle_Folder;
            fFontSize = 75.0F;
            iShowMarkCount = 20;
        }
        #region Mark ShowHide
        public bool bShowMark { get; set; }
        public bool SetShowMark(bool value)
        {
            bShowMark = value;
            m_bModify = true;
            return true;
        }
        #endregion
        #region Mark Color
        /// <summary>
        /// Styles offered for mark colour; GetColorList also has a default branch for any style
        /// outside this list.
        /// </summary>
        public static List<ColorStyle> s_listColorStyle = new List<ColorStyle>()
        {
            ColorStyle.ColorStyle_Folder,
            ColorStyle.ColorStyle_TrackData0,
            ColorStyle.ColorStyle_DisperseColor,
            ColorStyle.ColorStyle_CP,
            ColorStyle.ColorStyle_MyColor
        };
        public ColorStyle iMarkColorStyle { get; set; }
        public bool SetMarkColorStyle(ColorStyle value)
        {
            iMarkColorStyle = value;
            m_bModify = true;
            return true;
        }
        #endregion
        #region Mark Font
        public float fFontSize { get; set; }
        public bool SetFontSize(float value)
        {
            fFontSize = value;
            m_bModify = true;
            return true;
        }
        #endregion
        #region Show Mark Count
        public int iShowMarkCount { get; set; }
        public bool SetShowMarkCount(int value)
        {
            iShowMarkCount = value;
            m_bModify = true;
            return true;
        }
        #endregion
        #region Color List and Apply
        /// <summary>
        /// Gives every matching marker the same colour. Returns false without touching the list
        /// when an argument is null, otherwise starts from an empty list. Example: wells A and B
        /// with one marker each named like item.Alias, plus two other markers in A, give a list of
        /// two equal entries.
        /// </summary>
        public bool FillColorList(DS3DTreeItem item, TGSProject project, int color, ref List<int> colorList, List<string> listWellCode)
        {
            if (item == null || project == null || colorList == null || listWellCode == null)
            {
                return false;
            }
            colorList.Clear();
            foreach (string strWellCode in listWellCode)
            {
                // Wells with no point list for this table, or a null point list, add nothing.
                TGS.DataInterface.DataModel.IPointList wellTopPointList = project.getWellDataPoint(strWellCode, item.TableName);
                if (wellTopPointList == null)
                {
                    continue;
                }
                List<TGS.DataInterface.DataModel.IPoint> listPoint = wellTopPointList.getAllPoint();
                if (listPoint == null)
                {
                    continue;
                }
                foreach (IPoint point in listPoint)
                {
                    // Each point is wrapped as MarkData only to read its marker name for the Alias
                    // comparison.
                    TGS.DataInterface.DataModel.Wrapper.MarkData markData = new TGS.DataInterface.DataModel.Wrapper.MarkData(point);
                    if (item.Alias != markData.Name)
                    {
                        continue;
                    }
                    colorList.Add(color);
                }
            }

            return true;
        }
        /// <summary>
        /// Fills colorList with one colour for each matching marker, in the same order as
        /// FillColorList so the entries line up with the rendered points. Other styles (the fixed
        /// colours the well-top style offers) take their colour from the colour proxy.
        /// </summary>
        public bool GetColorList(DS3DTreeItem item, TGSProject project, ColorStyle colorStyle, ref List<int> colorList, List<string> listWellCode)
        {
            if (item == null || project == null || colorList == null || listWellCode == null)
            {
                return false;
            }
            // Cleared here too, so a branch that breaks early, such as a missing mark folder,
            // leaves an empty list.
            colorList.Clear();
            switch (colorStyle)
            {
                case ColorStyle.ColorStyle_Folder:
                    {
                        // The folder style uses the node's own ColorArgb for every marker.
                        FillColorList(item, project, item.ColorArgb, ref colorList, listWellCode);           
                        break;
                    }
                // Same traversal as FillColorList, but the colour comes from each well's property,
                // so markers in different wells can differ.
                case ColorStyle.ColorStyle_TrackData0:
                    {
                        foreach (string strWellCode in listWellCode)
                        {
                            TGS.DataInterface.DataModel.IPointList wellTopPointList = project.getWellDataPoint(strWellCode, item.TableName);
                            if (wellTopPointList == null)
                            {
                                continue;
                            }
                            List<TGS.DataInterface.DataModel.IPoint> listPoint = wellTopPointList.getAllPoint();
                            if (listPoint == null)
                            {
                                continue;
                            }
                            foreach (IPoint point in listPoint)
                            {
                                TGS.DataInterface.DataModel.Wrapper.MarkData markData = new TGS.DataInterface.DataModel.Wrapper.MarkData(point);
                                if (item.Alias != markData.Name)
                                {
                                    continue;
                                }
                                // The well property is looked up again for every matching point of
                                // the same well.
                                WellProperty wellProperty = GetPropertyInfo(project).GetWellPropertyByWellCode(strWellCode);
                                colorList.Add(wellProperty.ColorArgb);
                            }
                        }                        
                        break;
                    }
                    case ColorStyle.ColorStyle_DisperseColor:
                    {
                        // The mark folder is found through the node's correlative guid; without it
                        // the list stays empty.
                        MarkFolderProperty folderProperty = GetPropertyInfo(project).GetProperty(PropertyType.Type_MarkFolder, item.strCorrelativePropertyGuid) as MarkFolderProperty;
                        if (folderProperty == null)
                        {
                            break;
                        }
                        var disperseColorData = project.GetTemplateManager().GetColorTemplateManager().GetDisColorTagData(folderProperty.DisColorTagName);
                        // A missing discrete colour template falls back to white instead of
                        // leaving the list empty.
                        if (disperseColorData == null)
                        {
                            FillColorList(item, project, Color.White.ToArgb(), ref colorList, listWellCode);
                        }
                        else
                        {
                            // The colour depends only on item.Alias, so all markers of this layer
                            // share one back colour.
                            FillColorList(item, project, disperseColorData.MatchColors(item.Alias).backColor.ToArgb(), ref colorList, listWellCode);
                        }
                        break;
                    }
                case ColorStyle.ColorStyle_CP:
                    {
                        FillColorList(item, project, Color.White.ToArgb(), ref colorList, listWellCode);
                        break;
                    }
                case ColorStyle.ColorStyle_MyColor:
                    {
                        FillColorList(item, project, Color.Black.ToArgb(), ref colorList, listWellCode);
                        break;
                    }
                default:
                    FillColorList(item, project, new ColorProxy3D().GetColor(colorStyle, null).ToArgb(), ref colorList, listWellCode);
                    break;
            }
            return true;
        }
        /// <summary>
        /// Builds two lists over the same wells and markers: tick colours from the mark colour
        /// style and symbol colours from the symbol colour style. Both styles are read from the
        /// WellTopStyleParam argument, not this instance.
        /// </summary>
        public bool SetColorList(DepthPoint3D depthPoint3D, TGSProject project, DS3DTreeItem item, WellTopStyleParam wellTopStyleParam, List<string> listWellCode)
        {
            if (depthPoint3D == null || project == null || item == null || wellTopStyleParam == null || listWellCode == null)
            {
                return false;
            }
            // tick
            List<int> listColorArgb = new List<int>();
            GetColorList(item, project, wellTopStyleParam.iMarkColorStyle, ref listColorArgb, listWellCode);
            depthPoint3D.SetColorList(listColorArgb);       
            // symbol
            GetColorList(item, project, wellTopStyleParam.iSymbolColorStyle, ref listColorArgb, listWellCode);
            // The same list object is refilled; GetColorList clears it first, so the symbol
            // colours replace the tick colours rather than appending to them.
            depthPoint3D.SetSymbolColorList(listColorArgb);
            return true;
        }
        public bool ApplyStyleParam(DepthPoint3D depthPoint3D, IColorProxy3D colorProxy3D, TGSCurveIndex index, TGSProject project, DS3DTreeItem item,
            WellTopStyleParam wellTopStyleParam, List<string> listWellCode,bool bForceFlag = false)
        {
            // listWellCode is not checked here; if it is null, SetColorList returns false and
            // leaves colours unset while the other settings are still applied.
            if (depthPoint3D == null || colorProxy3D == null || !m_bModify || project == null || item == null || wellTopStyleParam == null)
            {
                return false;
            }
            // tick
            depthPoint3D.SetDispTick(wellTopStyleParam.bShowMark);
            depthPoint3D.SetLableFontSize(wellTopStyleParam.fFontSize);           
            depthPoint3D.SetShowMarkCount(wellTopStyleParam.iShowMarkCount, bForceFlag);
            // symbol
            depthPoint3D.SetPointSize(wellTopStyleParam.fSymbolSize, bForceFlag);      
            SetColorList(depthPoint3D, project, item, wellTopStyleParam, listWellCode);
            // Symbol shape style 0 turns the sphere flag off; any other value turns it on.
            if (wellTopStyleParam.iSymbolShapeStyle == 0)
            {
                depthPoint3D.SetPointSphereShapeFlag(false, bForceFlag);
            }
            else
            {
                depthPoint3D.SetPointSphereShapeFlag(true, bForceFlag);
            }
            depthPoint3D.RefreshData();
            return true;
        }
        #endregion
    }
}
