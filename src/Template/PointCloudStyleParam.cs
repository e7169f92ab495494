/*
 * Holds the display style of a point cloud, namely the point color style, size and shape, and
 * applies it to a PointCloud3D. The setters mark the parameter as modified, and ApplyStyleParam
 * runs only when that flag is set. When the style is applied, the point data property is resolved
 * from m_strGuid and a color bar is built over the minimum and maximum Z of the point data. That
 * bar is pushed to the cloud whatever color style is chosen, and the item's color tag is kept in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Google.Protobuf;
using TGS.DataInterface.DataInterface;
using TGS.DataInterface.DataModel;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.Rendering;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using TGSProjectManage;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// PointCloud style parameter
    /// </summary>
    [Serializable()]
        public class PointCloudStyleParam : BaseStyleParam
    {
        /// <summary>
        /// Point cloud color style
        /// </summary>
        public static List<ColorStyle> s_listColorStyle = 
                new List<ColorStyle>() { 
                    ColorStyle.CS_Color, 
                    ColorStyle.CS_ColorBar, 
                    ColorStyle.CS_White, 
                    ColorStyle.CS_Black
                };

        /// <summary>
        /// Point size list
        /// </summary>
        [NonSerialized()]
        public static List<string> s_listPointSize = 
                    new List<string>() { 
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
        /// Point shape map
        /// </summary>
        [NonSerialized()]
        public static Dictionary<int, string> s_mapShapeStyleToName = 
            new Dictionary<int, string>() {
                {1, "球形"},      // 圆
                {0, "立方体"}     // 方形
            };

        /// <summary>
        /// Point shape map
        /// </summary>
        [NonSerialized()]
        public static Dictionary<string, int> s_mapNameToShapeStyle = 
            new Dictionary<string, int>() {
                {"球形", 1},
                {"立方体", 0}
            };

        /// <summary>
        /// Point cloud style parameter constructor
        /// </summary>
        public PointCloudStyleParam()
        {
            // The defaults are the property's own color, size 6, and shape value 1, which the
            // shape maps pair with the sphere name and ApplyStyleParam draws as spheres.
            m_iType = StyleType.ST_PointCloud;
            iPointColorStyle = ColorStyle.CS_Color;
            fPointSize = 6;
            iPointShapeStyle = 1;
        }

        #region 公有属性
        //点颜色风格
        /// <summary>
        /// 点颜色风格
        /// </summary>
        public ColorStyle iPointColorStyle { get; set; }

        /// <summary>
        /// 设置点颜色风格
        /// </summary>
        /// <param name="value">点颜色风格</param>
        public bool SetPointColorStyle(ColorStyle value)
        {
            // When the style is applied, only the four styles in s_listColorStyle are acted on;
            // any other value leaves the cloud's color settings as they were.
            iPointColorStyle = value;
            m_bModify = true;
            return true;
        }

        //点大小
        /// <summary>
        /// 点大小
        /// </summary>
        public float fPointSize { get; set; }

        /// <summary>
        /// 设置点大小
        /// </summary>
        /// <param name="value">点大小</param>
        public bool SetPointSize(float value)
        {
            // The size is passed unchanged to PointCloud3D.SetPointSize. The static size list
            // holds candidate sizes from 1 to 300 as strings.
            fPointSize = value;
            m_bModify = true;
            return true;
        }
        //点的形状类型
        /// <summary>
        /// 点的形状
        /// </summary>
        public int iPointShapeStyle { get; set; }

        /// <summary>
        /// 设置点形状
        /// </summary>
        /// <param name="value">形状</param>
        public bool SetPointShapeStyle(int value)
        {
            // ApplyStyleParam treats 0 as a cube and any other value, not only 1, as a sphere.
            iPointShapeStyle = value;
            m_bModify = true;
            return true;
        }
        #endregion 公有属性
        /// <summary>
        /// 获取点数据Z值种子范围
        /// </summary>
        /// <param name="project">项目指针</param>
        /// <param name="property">点数据属性</param>
        /// <param name="dZMinValue">最小值</param>
        /// <param name="dZMaxValue">最大值</param>
        /// <returns>应用是否成功</returns>
        private bool GetPointDataZRange(TGSProject project, PointDataProperty property, ref double dZMinValue, ref double dZMaxValue)
        {
            // Returns false and leaves both ref values untouched on null input or when no Z values
            // come back.
            if (property == null || project == null)
            {
                return false;
            }

            List<double> xs = new List<double>();
            List<double> ys = new List<double>();
            List<double> zs = new List<double>();
            List<double> values = null;
            // The proxy fills the coordinate lists and the values list, but only the Z list feeds
            // the range.
            TGS3DBaseModule.Proxy.DataProxy3D.GetPointData(ref xs, ref ys, ref zs, ref values, project, property.Guid);
            if (zs == null || zs.Count < 1)
            {
                return false;
            }

            // For Z values -800, -650 and -720 the range is -800 to -650.
            dZMinValue = zs.Min();
            dZMaxValue = zs.Max();
            return true;
        }
        /// <summary>
        /// Get the color bar data
        /// </summary>
        /// <param name="property">point data property</param>
        /// <returns></returns>
        public ColorBarData GetColorBarData(PointDataProperty property, TGSProject project, ref float fOpacity, ref string colorTag)
        {
            if (property == null || project == null)
            {
                // Null input gives an empty ColorBarData rather than null, so ApplyStyleParam can
                // always serialize the result.
                return new ColorBarData();
            }

            double dMin = 0;
            double dMax = 0;
            // The return value is ignored, so a failed range lookup leaves the color bar ranged
            // from 0 to 0.
            GetPointDataZRange(project, property, ref dMin, ref dMax);

            return ColorProxy3D.GetColorBarDataByPointDataProperty(ref fOpacity, ref colorTag, property, project, (float)dMin, (float)dMax);
        }

        /// <summary>
        /// 应用参数
        /// </summary>
        /// <param name="pointCloud3D">点云</param>
        /// <param name="colorProxy3D">颜色代理</param>
        /// <param name="index">曲线索引</param>
        /// <param name="project">项目指针</param>
        /// <param name="item">节点数据</param>
        /// <param name="bForceFlag">是否强制设置消除Modify标记</param>
        /// <returns></returns>
        public bool ApplyStyleParam(PointCloud3D pointCloud3D, IColorProxy3D colorProxy3D, TGSCurveIndex index, TGSProject project, DS3DTreeItem item, bool bForceFlag = false) 
        {
            // Returns false before changing the cloud unless a setter has marked the parameter as
            // modified. bForceFlag is only passed on to the cloud's setters.
            if (pointCloud3D == null || colorProxy3D == null || !m_bModify || project == null || item == null)
            {
                return false;
            }
            // The size is set before the property lookup, so it still takes effect when the method
            // returns false because the property is missing.
            pointCloud3D.SetPointSize(fPointSize, bForceFlag);


            PointDataProperty property = GetPropertyInfo(project).GetProperty(PropertyType.PT_PointData, m_strGuid) as PointDataProperty;
            if (property == null)
            {
                return false;
            }

            // Starts as white; each fixed-color case assigns its own color before calling
            // SetColor.
            Color pointColor = Color.White;
            // 点的风格
            switch (iPointColorStyle)
            {
                case ColorStyle.CS_Color:
                    {
                        pointColor = Color.FromArgb(property.ColorArgb);
                        pointCloud3D.SetColor(pointColor);
                        pointCloud3D.SetUseColorBarFlag(false, bForceFlag);
                        break;
                    }
                // The color-bar style only turns the flag on. The color bar itself is pushed after
                // the switch for every style.
                case ColorStyle.CS_ColorBar:
                    {
                        pointCloud3D.SetUseColorBarFlag(true, bForceFlag);
                        break;
                    }
                case ColorStyle.CS_White:
                    {
                        pointColor = Color.White;
                        pointCloud3D.SetColor(pointColor);
                        pointCloud3D.SetUseColorBarFlag(false, bForceFlag);
                        break;
                    }
                case ColorStyle.CS_Black:
                    {
                        pointColor = Color.Black;
                        pointCloud3D.SetColor(pointColor);
                        pointCloud3D.SetUseColorBarFlag(false, bForceFlag);
                        break;
                    }
            }

            float fOpacity = 1.0f;
            string colorTag = "";
            // The bar is rebuilt on every apply, so the cloud always holds a color bar ranged on
            // the current Z data.
            ColorBarData colorBarData = GetColorBarData(property, project, ref fOpacity, ref colorTag);
            pointCloud3D.SetColorBarData(new TGS.DataParameter(colorBarData.ToByteArray()));
            // The item's tag path is written only when the proxy returned a different tag.
            if (item.ColorTagPath != colorTag)
            {
                item.ColorTagPath = colorTag;
            }

            // 点类型
            if (iPointShapeStyle == 0)
            {
                // 0 turns the sphere flag off, and any other value turns it on.
                pointCloud3D.SetPointSphereShapeFlag(false, bForceFlag);
            }
            else
            {
                pointCloud3D.SetPointSphereShapeFlag(true, bForceFlag);
            }

            // The refresh comes last, after the size, color, color bar and shape have all been
            // pushed.
            pointCloud3D.RefreshData(false);
            return true;
        }
    }
}
