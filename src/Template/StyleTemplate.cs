/*
 * Numbers the style categories and pairs a group GUID with an integer type.
 */
using GeologyVisual3D.IDDefine;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 样式类型
    /// </summary>
    public enum StyleType
    {
        ST_Curve = 0,
        ST_Track = 1,
        ST_Seism = 2,
        ST_Surface = 3,
        ST_WellSlice = 4,
        ST_Wells = 5,
        ST_WellTop = 6,
        ST_Well = 7,
        ST_GlobalCurve = 8,
        ST_PolygonSlice = 9,
        ST_SeismSlice = 10,
        ST_PointCloud = 11,
        ST_Fault = 12,
        ST_ConfigUnit = 13,
        ST_River = 14,
        /// <summary>
        /// Axis, color bar and compass start a separate range at 1000, leaving 15 to 999 unused
        /// between the two ranges.
        /// </summary>
        ST_Axis = 1000,
        ST_ColorBar = 1001,
        ST_Compass = 1002
    };
    /// <summary>
    /// 样式GUID类型
    /// </summary>
    public struct StyleGuidType
    {
        /// <summary> 组GUID</summary>
        public string strGuid;
        /// <summary> 组类型</summary>
        public int iType;
    };
}
