/*
 * Stores how a fault model is drawn in 3D as four element groups: points, lines, intersection
 * lines and the surface mesh. Each group has visibility and a color style, and the two line groups
 * also have a width and a stipple style. Each setter changes one field and sets m_bModify, and
 * ApplyStyleParam does nothing unless that flag is set. When the style is applied, the fault's
 * interpretation property is resolved from m_strGuid and a color bar is built over the minimum and
 * maximum Z of the fault entity data. The tree item's color tag is kept in step, and each group is
 * configured on the Fault3D by passing its BasicElemType value as an int.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Google.Protobuf;
using TGS.DataInterface.DataInterface;
using TGS.DataInterface.DataModel;
using TGS.DataInterface.DataModel.Entity;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.Rendering;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using TGSProjectManage;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// Fault style parameter
    /// </summary>
    [Serializable()]
    public class FaultStyleParam : BaseStyleParam
    {
        /// <summary>
        /// Points style 
        /// </summary>
        [NonSerialized()]
        public static List<ColorStyle> s_listColorStyle = new List<ColorStyle>() { 
            ColorStyle.CS_ColorBar,
            ColorStyle.CS_Color,
            ColorStyle.CS_White,
            ColorStyle.CS_Black
        };

        /// <summary>
        /// The list of point sizes
        /// </summary>
        [NonSerialized()]
        public static List<string> s_listPointSize = new List<string>() { 
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "8",
            "10",
            "12",
            "15",
            "20",
            "25",
            "30",
            "40",
            "50",
            "75",
            "100",
            "150",
            "200",
            "300"
        };

        /// <summary>
        /// Basic element type
        /// </summary>
        enum BasicElemType
        {
            /// <summary>
            /// These integers are the element selectors that the Fault3D calls receive: 0 for
            /// lines, 1 for the surface mesh, 2 for intersection lines and 3 for points. Each
            /// member must keep its value for a setting to reach the intended group.
            /// </summary>
            BET_Line = 0,      //线类型
            BET_Mesh = 1,      //面类型
            BET_IntersectionLine = 2,      //不同类型交线
            BET_Point = 3,     //点类型
        };
        /// <summary>
        /// Fault Structure style parameter constructor
        /// </summary>
        public FaultStyleParam()
        {
            // The defaults are white points of size 10, white line style 0 lines and intersection
            // lines of width 1, and a surface colored by the color bar at 50 percent transparence.
            m_iType = StyleType.ST_Fault;
            bShowPoints = true;
            iPointsColorStyle = ColorStyle.CS_White;
            fPointSize = 10;
            bShowLines = true;
            fLineWidth = 1.0f;
            iLineStyle = 0;
            iLinesColorStyle = ColorStyle.CS_White;
            bShowIntersectionLines = true;
            fIntersectionLineWidth = 1.0f;
            iIntersectionLineStyle = 0;
            iIntersectionLinesColorStyle = ColorStyle.CS_White;
            bShowSurface = true;
            iSurfaceColorStyle = ColorStyle.CS_ColorBar;
            fSurfaceTransparence = 50;
        }

        //显示点
        /// <summary>
        /// 显示点
        /// </summary>
        public bool bShowPoints { get; set; }

        /// <summary>
        /// 设置参数是否显示点
        /// </summary>
        /// <param name="value">参数是否显示点</param>
        public bool SetShowPoints(bool value)
        {
            bShowPoints = value;
            // Setting m_bModify lets the next ApplyStyleParam call proceed. Each setter here does
            // this and returns true without checking the value.
            m_bModify = true;
            return true;
        }

        //点颜色风格
        /// <summary>
        /// 点颜色风格 
        /// </summary>
        public ColorStyle iPointsColorStyle { get; set; }

        /// <summary>
        /// 设置参数点颜色风格
        /// </summary>
        /// <param name="value">参数点颜色风格</param>
        public bool SetPointsColorStyle(ColorStyle value)
        {
            iPointsColorStyle = value;
            m_bModify = true;
            return true;
        }

        //点大小
        /// <summary>
        /// 点大小
        /// </summary>
        public float fPointSize { get; set; }

        /// <summary>
        /// 设置参数点大小
        /// </summary>
        /// <param name="value">点大小</param>
        public bool SetPointSize(float value)
        {
            // The size is passed unchanged to Fault3D.SetPointSize. The static size list holds
            // values from 1 to 300 as strings, so a chosen entry has to be parsed to float before
            // it is given here.
            fPointSize = value;
            m_bModify = true;
            return true;
        }

        //显示线
        /// <summary>
        /// 显示线
        /// </summary>
        public bool bShowLines { get; set; }

        /// <summary>
        /// 设置参数是否显示线
        /// </summary>
        /// <param name="value">参数是否显示线</param>
        public bool SetShowLines(bool value)
        {
            bShowLines = value;
            m_bModify = true;
            return true;
        }

        //线宽度
        /// <summary>
        /// 线宽度
        /// </summary>
        public float fLineWidth { get; set; }

        /// <summary>
        /// 设置线宽度
        /// </summary>
        /// <param name="value">线宽度</param>
        public bool SetLineWidth(float value)
        {
            fLineWidth = value;
            m_bModify = true;
            return true;
        }
        //线的显示类型
        /// <summary>
        /// 线的显示类型
        /// </summary>
        public int iLineStyle { get; set; }

        /// <summary>
        /// 设置线显示类型
        /// </summary>
        /// <param name="value">线显示类型</param>
        public bool SetLineStyle(int value)
        {
            // ApplyStyleParam acts only on 0 and 1; any other value is stored but sends no stipple
            // pattern.
            iLineStyle = value;
            m_bModify = true;
            return true;
        }

        //线颜色风格
        /// <summary>
        /// 线颜色风格 
        /// </summary>
        public ColorStyle iLinesColorStyle { get; set; }

        /// <summary>
        /// 设置参数线颜色风格
        /// </summary>
        /// <param name="value">参数线颜色风格</param>
        public bool SetLinesColorStyle(ColorStyle value)
        {
            // When the style is applied, a ColorStyle outside the four handled cases leaves the
            // line color and color bar flag unchanged.
            iLinesColorStyle = value;
            m_bModify = true;
            return true;
        }

        //显示交线
        /// <summary>
        /// 显示交线
        /// </summary>
        public bool bShowIntersectionLines { get; set; }

        /// <summary>
        /// 设置参数是否显示交线
        /// </summary>
        /// <param name="value">参数是否显示交线</param>
        public bool SetShowIntersectionLines(bool value)
        {
            bShowIntersectionLines = value;
            m_bModify = true;
            return true;
        }

        //交线宽度
        /// <summary>
        /// 交线宽度
        /// </summary>
        public float fIntersectionLineWidth { get; set; }

        /// <summary>
        /// 设置交线宽度
        /// </summary>
        /// <param name="value">交线宽度</param>
        public bool SetIntersectionLineWidth(float value)
        {
            fIntersectionLineWidth = value;
            m_bModify = true;
            return true;
        }
        //交线的显示类型
        /// <summary>
        /// 交线的显示类型
        /// </summary>
        public int iIntersectionLineStyle { get; set; }

        /// <summary>
        /// 设置复线显示类型
        /// </summary>
        /// <param name="value">复线显示类型</param>
        public bool SetIntersectionLineStyle(int value)
        {
            // Handled like iLineStyle, with 0 and 1 acted on, but for the intersection-line group.
            iIntersectionLineStyle = value;
            m_bModify = true;
            return true;
        }

        //交线颜色风格
        /// <summary>
        /// 交线颜色风格 
        /// </summary>
        public ColorStyle iIntersectionLinesColorStyle { get; set; }

        /// <summary>
        /// 设置参数交线颜色风格
        /// </summary>
        /// <param name="value">参数交线颜色风格</param>
        public bool SetIntersectionLinesColorStyle(ColorStyle value)
        {
            iIntersectionLinesColorStyle = value;
            m_bModify = true;
            return true;
        }

        //显示面
        /// <summary>
        /// 显示面
        /// </summary>
        public bool bShowSurface { get; set; }

        /// <summary>
        /// 设置参数是否显示面
        /// </summary>
        /// <param name="value">参数是否显示面</param>
        public bool SetShowSurface(bool value)
        {
            bShowSurface = value;
            m_bModify = true;
            return true;
        }

        //面颜色风格
        /// <summary>
        /// 面颜色风格
        /// </summary>
        public ColorStyle iSurfaceColorStyle { get; set; }

        /// <summary>
        /// 设置参数面颜色风格
        /// </summary>
        /// <param name="value">参数面颜色风格</param>
        public bool SetSurfaceColorStyle(ColorStyle value)
        {
            iSurfaceColorStyle = value;
            m_bModify = true;
            return true;
        }

        //面透明度
        /// <summary>
        /// 面透明度
        /// </summary>
        public float fSurfaceTransparence { get; set; }

        /// <summary>
        /// 设置参数面透明度
        /// </summary>
        /// <param name="value">参数面透明度</param>
        public bool SetSurfaceTransparence(float value)
        {
            // The value is a percentage. ApplyStyleParam sets the opacity to 1 - value / 100, so 0
            // is opaque, 50 gives 0.5 and 100 gives 0. Values outside 0 to 100 are not clamped
            // here.
            fSurfaceTransparence = value;
            m_bModify = true;
            return true;
        }
        /// <summary>
        /// 获取断层属性Z值做种范围
        /// </summary>
        /// <param name="project">项目指针</param>
        /// <param name="property">解释属性</param>
        /// <param name="dZMinValue">最小值</param>
        /// <param name="dZMaxValue">最大值</param>
        /// <returns>应用是否成功</returns>
        private bool GetFaultDataZRange(TGSProject project, InterpretationProperty property, ref double dZMinValue, ref double dZMaxValue)
        {
            // The method returns false and leaves both ref values as they were when the project or
            // property is null, or when the entity list is null or empty.
            if (property == null || project == null)
            {
                return false;
            }

            // Loads the fault entities stored for the interpretation property's guid; only their Z
            // values are used.
            List<FaultEntity> values = DataProxy3D.GetFualtEntityData(project, property.Guid);
            if(values == null)
            {
                return false;
            }

            if(values.Count < 1)
            {
                return false;
            }

            // The range is the lowest and highest Z over all entities. For Z values -1200, -950
            // and -1010 it gives -1200 and -950.
            dZMinValue = values.Min(d => d.Z);
            dZMaxValue = values.Max(d => d.Z);
            return true;
        }
        /// <summary>
        /// Get the color bar data
        /// </summary>
        /// <param name="property">interpretation property</param>
        /// <returns></returns>
        public ColorBarData GetColorBarData(InterpretationProperty property, TGSProject project, ref float fOpacity, ref string colorTag)
        {
            // Null input gives a null result here, unlike in PointCloudStyleParam.GetColorBarData.
            if (property == null || project == null)
            {
                return null;
            }

            double dMin = 0;
            double dMax = 0;
            // The return value is ignored, so a fault with no entity data gets a color bar ranged
            // from 0 to 0.
            GetFaultDataZRange(project, property, ref dMin, ref dMax);

            // The color proxy can also return an opacity and a color tag through the two ref
            // parameters. ApplyStyleParam uses them for the item's tag path and for the surface
            // opacity in the color-bar case.
            return ColorProxy3D.GetColorBarDataByInterpretationProperty(ref fOpacity, ref colorTag, project, property, (float)dMin, (float)dMax);
        }


        /// <summary>
        /// 应用参数
        /// </summary>
        /// <param name="fault3D">断层</param>
        /// <param name="bForceFlag">是否强制设置消除Modify标记</param>
        /// <returns>应用是否成功</returns>
        public bool ApplyStyleParam(Fault3D fault3D, TGSProject project, IColorProxy3D colorProxy3D, TGSCurveIndex index, DS3DTreeItem item, bool bForceFlag = false)
        {
            // Nothing is applied unless a setter has marked the parameter as modified. bForceFlag
            // is passed on to the Fault3D calls below and does not skip this check.
            if (fault3D == null || !m_bModify || colorProxy3D == null || item == null)
            {
                return false;
            }

            // Point visibility is set before the property lookup, so it still takes effect when
            // the method then returns false because the property is missing.
            fault3D.SetElemVisibility(bShowPoints, (int)BasicElemType.BET_Point, bForceFlag);

            // The interpretation property supplies the color used by CS_Color, as well as the data
            // range and tag for the color bar.
            InterpretationProperty property = GetPropertyInfo(project).GetProperty(PropertyType.PT_Interpretation, m_strGuid) as InterpretationProperty;
            if (property == null)
            {
                return false;
            }

            // 拿到断层的ColorBarData
            float fOpacity = 1.0f;
            string colorTag = "";
            ColorBarData colorBarData = GetColorBarData(property, project, ref fOpacity, ref colorTag);
            // The tag is written only when it differs, so the item is left unchanged when the
            // color tag is the same.
            if (item.ColorTagPath != colorTag)
            {
                item.ColorTagPath = colorTag;
            }

            /// 点的数据
            {
                // 点的风格
                switch (iPointsColorStyle)
                {
                    // CS_ColorBar only switches the point group to color-bar coloring. The other
                    // three styles set a fixed color and turn the color bar off.
                    case ColorStyle.CS_ColorBar:
                        {
                            fault3D.SetColorBarFlag(true, (int)BasicElemType.BET_Point, bForceFlag);
                            break;
                        }
                    case ColorStyle.CS_Color:
                        {
                            fault3D.SetColor(Color.FromArgb(property.ColorArgb));
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_Point, bForceFlag);
                            break;
                        }
                    case ColorStyle.CS_Black:
                        {
                            fault3D.SetColor(Color.Black);
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_Point, bForceFlag);
                            break;
                        }
                    case ColorStyle.CS_White:
                        {
                            fault3D.SetColor(Color.White);
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_Point, bForceFlag);
                            break;
                        }
                }
                // The point size is applied whatever the color style is.
                fault3D.SetPointSize(fPointSize, bForceFlag);
            }

            /// 线的数据
            {
                // Visibility and width for the line group are set first, then the stipple pattern,
                // then the color.
                fault3D.SetElemVisibility(bShowLines, (int)BasicElemType.BET_Line, bForceFlag);
                fault3D.SetLineWidth(fLineWidth, (int)BasicElemType.BET_Line, bForceFlag);
                // 线的类型
                if (iLineStyle == 0)
                {
                    // Style 0 sends stipple pattern -1 and style 1 sends 0xff00ff. Any other value
                    // sends nothing, so the previous pattern stays.
                    fault3D.SetLineStipplePattern(-1, (int)BasicElemType.BET_Line, bForceFlag);
                }
                else if (iLineStyle == 1)
                {
                    fault3D.SetLineStipplePattern(0xff00ff, (int)BasicElemType.BET_Line, bForceFlag);
                }

                // 线的风格
                switch (iLinesColorStyle)
                {
                    // This is the same four-way color choice as for the points, but every call
                    // names the line group, including the SetColor calls.
                    case ColorStyle.CS_ColorBar:
                        {
                            fault3D.SetColorBarFlag(true, (int)BasicElemType.BET_Line, bForceFlag);
                            break;
                        }
                    case ColorStyle.CS_Color:
                        {
                            fault3D.SetColor(Color.FromArgb(property.ColorArgb), (int)BasicElemType.BET_Line, bForceFlag);
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_Line, bForceFlag);
                            break;
                        }
                    case ColorStyle.CS_Black:
                        {
                            fault3D.SetColor(Color.Black, (int)BasicElemType.BET_Line, bForceFlag);
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_Line, bForceFlag);
                            break;
                        }
                    case ColorStyle.CS_White:
                        {
                            fault3D.SetColor(Color.White, (int)BasicElemType.BET_Line, bForceFlag);
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_Line, bForceFlag);
                            break;
                        }
                }
            }

            /// 交线的数据
            {
                // The intersection-line block mirrors the line block, using its own width, stipple
                // and color fields and the BET_IntersectionLine selector.
                fault3D.SetElemVisibility(bShowIntersectionLines, (int)BasicElemType.BET_IntersectionLine, bForceFlag);
                fault3D.SetLineWidth(fIntersectionLineWidth, (int)BasicElemType.BET_IntersectionLine, bForceFlag);
                // 线的类型
                if (iIntersectionLineStyle == 0)
                {
                    fault3D.SetLineStipplePattern(-1, (int)BasicElemType.BET_IntersectionLine, bForceFlag);
                }
                else if (iIntersectionLineStyle == 1)
                {
                    fault3D.SetLineStipplePattern(0xff00ff, (int)BasicElemType.BET_IntersectionLine, bForceFlag);
                }

                // 线的风格
                switch (iIntersectionLinesColorStyle)
                {
                    case ColorStyle.CS_ColorBar:
                        {
                            fault3D.SetColorBarFlag(true, (int)BasicElemType.BET_IntersectionLine, bForceFlag);
                            break;
                        }
                    case ColorStyle.CS_Color:
                        {
                            fault3D.SetColor(Color.FromArgb(property.ColorArgb), (int)BasicElemType.BET_IntersectionLine, bForceFlag);
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_IntersectionLine, bForceFlag);
                            break;
                        }
                    case ColorStyle.CS_Black:
                        {
                            fault3D.SetColor(Color.Black, (int)BasicElemType.BET_IntersectionLine, bForceFlag);
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_IntersectionLine, bForceFlag);
                            break;
                        }
                    case ColorStyle.CS_White:
                        {
                            fault3D.SetColor(Color.White, (int)BasicElemType.BET_IntersectionLine, bForceFlag);
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_IntersectionLine, bForceFlag);
                            break;
                        }
                }
            }

            /// 面的数据
            {
                // Surface visibility follows bShowSurface. The color bar data is pushed to the
                // fault whatever color style the surface uses.
                fault3D.SetElemVisibility(bShowSurface, (int)BasicElemType.BET_Mesh, bForceFlag);

                // The color bar is sent as protobuf bytes wrapped in a DataParameter.
                fault3D.SetColorBarData(new TGS.DataParameter(colorBarData.ToByteArray()));

                // 面的风格
                switch (iSurfaceColorStyle)
                {
                    // The color-bar style sets the opacity reported by the color proxy; the
                    // fixed-color styles set 1.0.
                    case ColorStyle.CS_ColorBar:
                        {
                            fault3D.SetColorBarFlag(true, (int)BasicElemType.BET_Mesh, bForceFlag);
                            fault3D.SetOpacity(fOpacity);
                            break;
                        }
                    case ColorStyle.CS_Color:
                        {
                            fault3D.SetColor(Color.FromArgb(property.ColorArgb), (int)BasicElemType.BET_Mesh, bForceFlag);
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_Mesh, bForceFlag);
                            fault3D.SetOpacity(1.0f);
                            break;
                        }
                    case ColorStyle.CS_Black:
                        {
                            fault3D.SetColor(Color.Black, (int)BasicElemType.BET_Mesh, bForceFlag);
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_Mesh, bForceFlag);
                            fault3D.SetOpacity(1.0f);
                            break;
                        }
                    case ColorStyle.CS_White:
                        {
                            fault3D.SetColor(Color.White, (int)BasicElemType.BET_Mesh, bForceFlag);
                            fault3D.SetColorBarFlag(false, (int)BasicElemType.BET_Mesh, bForceFlag);
                            fault3D.SetOpacity(1.0f);
                            break;
                        }
                }
                // This runs after the switch and sets the opacity from fSurfaceTransparence. The
                // default of 50 gives 1 - 50 / 100 = 0.5, and 0 gives full opacity.
                fault3D.SetOpacity(1.0f - fSurfaceTransparence / 100.0f);
            }
            // Refreshes once, after all four groups have been configured.
            fault3D.RefreshData();
            return true;
        }
    }
}
