/*
 * Holds the display settings for well-top depth points (label visibility, colour, size and count,
 * plus symbol colour, size and shape) and applies them to the matching 3D elements. Each Set
 * method stores a value and raises the inherited m_bModify flag, and ApplyStyleParam does nothing
 * until that flag is set. Applying picks the DepthPoint tree items whose correlative GUID matches
 * this style and passes each resolved DepthPoint3D to one shared StratigraphyStyleParam, along
 * with this object. The static list and maps supply the colour and shape choices, and the shape
 * maps work in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TGSControl3D;
using TGS3DBaseModule.Proxy;
using TGSProjectManage;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 井数据风格参数
    /// </summary>
    [Serializable()]
    public class WellTopStyleParam : BaseStyleParam
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public WellTopStyleParam()
        {
            m_iType = StyleType.ST_WellTop;
            //标尺属性
            bShowMark = true;
            iMarkColorStyle = ColorStyle.Yellow;
            fFontSize = 75f;
            iShowMarkCount = 100;
            // 符号属性
            iSymbolColorStyle = ColorStyle.Yellow;
            fSymbolSize = 75f;
            // Shape code 1 is the key that s_mapShapeStyleToName holds, so the default shape can
            // be looked up by name.
            iSymbolShapeStyle = 1;	//球体
        }

        /// <summary>
        /// 是否显示标签
        /// </summary>
        public bool bShowMark { get; set; }
        /// <summary>
        /// 设置是否显示标签
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetShowMark(bool value)
        {
            bShowMark = value;
            // Only the Set methods raise this flag; assigning the property directly changes the
            // value but leaves m_bModify as it was, so ApplyStyleParam would still return false.
            // Applying does not clear the flag again.
            m_bModify = true;
            return true;
        }
        /// <summary>
        /// 标签样式
        /// </summary>
        public ColorStyle iMarkColorStyle { get; set; }
        /// <summary>
        /// 设置标签样式
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetMarkColorStyle(ColorStyle value)
        {
            iMarkColorStyle = value;
            m_bModify = true;
            return true;
        }
        /// <summary>
        /// 标签大小
        /// </summary>
        public float fFontSize { get; set; }
        /// <summary>
        /// 标签大小
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetFontSize(float value)
        {
            fFontSize = value;
            m_bModify = true;
            return true;
        }
        /// <summary>
        /// 显示标签的比例
        /// </summary>
        public int iShowMarkCount { get; set; }
        /// <summary>
        /// 设置显示标签的比例
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetShowMarkCount(int value)
        {
            iShowMarkCount = value;
            m_bModify = true;
            return true;
        }
        /// <summary>
        /// 符号样式
        /// </summary>
        public ColorStyle iSymbolColorStyle { get; set; }
        /// <summary>
        /// 设置符号样式
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetSymbolColorStyle(ColorStyle value)
        {
            iSymbolColorStyle = value;
            m_bModify = true;
            return true;
        }
        /// <summary>
        /// 符号大小
        /// </summary>
        public float fSymbolSize { get; set; }
        /// <summary>
        /// 设置符号大小
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetSymbolSize(float value)
        {
            fSymbolSize = value;
            m_bModify = true;
            return true;
        }
        /// <summary>
        /// 符号形状
        /// </summary>
        public int iSymbolShapeStyle { get; set; }
        /// <summary>
        /// 设置符号形状
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetSymbolShapeStyle(int value)
        {
            iSymbolShapeStyle = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 应用该风格参数
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="visualCtrl"></param>
        /// <param name="colorProxy3D"></param>
        /// <returns></returns>
        public bool ApplyStyleParam(List<DS3DTreeItem> dataSource, VisualControl3D visualCtrl, IColorProxy3D colorProxy3D, TGSProject project, List<string> listWellCode, bool bForceFlag = false)
        {
            // A null argument, or no change made through a Set method, ends the call with false
            // before any element is touched; bForceFlag does not get past the m_bModify check.
            if (dataSource == null || visualCtrl == null || colorProxy3D == null || !m_bModify || project == null || listWellCode == null)
            {
                return false;
            }

            // Only depth points whose correlative property GUID equals this style's m_strGuid are
            // restyled; if none match, the list is empty and the method still returns true.
            List<DS3DTreeItem> listItem = dataSource.Where(d => d.DataType == NodeType.DepthPoint && d.strCorrelativePropertyGuid == m_strGuid).ToList();
            if (listItem == null)
            {
                return false;
            }

            // One stratigraphy parameter serves every item: its m_bModify is set to true once
            // before the loop, and its m_strGuid is rewritten for each item before it is used.
            StratigraphyStyleParam stratigraphyStyleParam = new StratigraphyStyleParam();
            stratigraphyStyleParam.m_bModify = true;
            foreach (DS3DTreeItem item in listItem)
            {
                // Items whose EID does not resolve to a DepthPoint3D in the control are skipped
                // without notice.
                DepthPoint3D depthPoint = visualCtrl.get_Elements(item.EID) as DepthPoint3D;
                if (depthPoint != null)
                {
                    // 更新要素样式
                    TGS.DataInterface.DataModel.TGSCurveIndex curveIndex = new TGS.DataInterface.DataModel.TGSCurveIndex();
                    // The inherited MakeTGSCurveIndex fills the curve index from the tree item
                    // before it is passed on.
                    MakeTGSCurveIndex(item, ref curveIndex);
                    stratigraphyStyleParam.m_strGuid = item.PropertyGuid;

                    // This well-top style, the well code list and bForceFlag are passed through
                    // unchanged; the call's result is ignored.
                    stratigraphyStyleParam.ApplyStyleParam(depthPoint, colorProxy3D, curveIndex, project, item, this, listWellCode, bForceFlag);
                }
            }
            // True only means the arguments were present and the flag was set, not that any
            // element changed.
            return true;
        }

        /// <summary>
        /// 颜色备选项
        /// </summary>
        public static List<ColorStyle> s_listColorStyle = new List<ColorStyle>
        {
            ColorStyle.Yellow,
            ColorStyle.FollowName,
            ColorStyle.FollowLegend,
            ColorStyle.Purple,
            ColorStyle.Red
        };

        /// <summary>
        /// 符合样式名称映射
        /// </summary>
        [NonSerialized]	// 这些数据可以根据枚举值重新恢复
        public static Dictionary<int, string> s_mapShapeStyleToName = new Dictionary<int, string>
        {
            { 1, "球体" },
            { 0, "立方体" },
        };
        /// <summary>
        /// Reverse of the map above; a new shape must be added to both maps so that name and code
        /// lookups agree.
        /// </summary>
        [NonSerialized]
        public static Dictionary<string, int> s_mapNameToShapeStyle = new Dictionary<string, int>
        {
            { "球体", 1 },
            { "立方体", 0 },
        };
    }
}
