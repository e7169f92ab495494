/*
 * Holds two lookup tables between integer color-style codes and their display names, along with
 * two lists of style codes used for facies and for configuration-unit folders. Code 10 has no
 * entry in either table.
 */
using System.Collections.Generic;

using TGS3DBaseModule.Control;

namespace GeologyVisual3D.Control
{
    public class TGS3DAMControlParam : TGS3DControlParam
    {
        public TGS3DAMControlParam()
            : base()
        {
        }

        public static Dictionary<int, string> s_mapColorStyleToName = new Dictionary<int, string>()
        {
            {0, "与井颜色一致" },
            {1, "与文件夹颜色一致" },
            {2, "Z值" },
            {3, "白色" },
            {4, "黑色" },
            {5, "与节点颜色一致" },
            {6, "按地层" },
            {7, "按地层颜色模板" },
            {8, "指定" },
            {9, "与属性匹配"},
            {11, "与颜色模板一致" },
        };

        /// <summary>
        /// This reverse table must list exactly the same pairs as s_mapColorStyleToName, or a
        /// name-to-code-to-name round trip breaks.
        /// </summary>
        public static Dictionary<string, int> s_mapNameToColorStyle = new Dictionary<string, int>()
        {
            {"与井颜色一致", 0 },
            {"与文件夹颜色一致", 1 },
            {"Z值", 2 },
            {"白色", 3 },
            {"黑色", 4 },
            {"与节点颜色一致", 5 },
            {"按地层", 6 },
            {"按地层颜色模板", 7 },
            {"指定", 8 },
            {"与属性匹配", 9},
            {"与颜色模板一致", 11},
        };

        /// <summary>
        /// Both lists contain codes 11 and 5, in opposite order.
        /// </summary>
        public static List<int> s_faciesColorStyle = new List<int>() { 11, 5 };
        public static List<int> s_cfgUnitFolderColorStyle = new List<int>() { 5, 11 };
    }
}
