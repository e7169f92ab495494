/*
 * Fixed option lists for style editors: line style codes paired with display names in both
 * directions, plus font sizes and mark steps kept as strings.
 */
using System.Collections.Generic;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 线型常量：编码与名称互查
    /// </summary>
    public static class LineStyleConstantDefine
    {
        public static Dictionary<int, string> s_mapLineStyleToName = new Dictionary<int, string>
        {
            { 0, "实线" },
            { 1, "虚线" },
            { 2, "点线" },
        };

        /// <summary>
        /// This reverse table is kept in step with the one above by hand; a name missing here has
        /// no code.
        /// </summary>
        public static Dictionary<string, int> s_mapNameToLineStyle = new Dictionary<string, int>
        {
            { "实线", 0 },
            { "虚线", 1 },
            { "点线", 2 },
        };
    }

    /// <summary>
    /// 字体常量
    /// </summary>
    public static class FontStyleConstantDefine
    {
        public static List<string> s_list2DFontSize = new List<string> { "8", "9", "10", "11", "12", "14", "16", "18", "20", "24" };
    }

    /// <summary>
    /// 刻度常量
    /// </summary>
    public static class MarkStyleConstantDefine
    {
        public static List<string> s_listMarkStep = new List<string> { "10", "20", "50", "100", "200", "500", "1000" };
    }
}
