/*
 * Holds the 3D view's axis style: main tick length and count, mark font, per-axis mark step and
 * text direction, and grid line settings. The constructor sets defaults. Each Set method stores a
 * value and raises m_bModify, while the plain property setters store without marking.
 * ApplyStyleParam pushes every value to the view attached to a VisualControl3D, but only when
 * m_bModify is true. It does not clear the flag, so later calls apply again.
 */
using System;
using System.Drawing;
using BELNEZAControl3D;
using TGS3DBaseElement = TGSControl3D;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 坐标轴模板参数
    /// </summary>
    [Serializable]
    public class AxisStyleParam : BaseStyleParam
    {
        /// <summary>
        /// 刻度文字方向
        /// </summary>
        public enum MarkDirection
        {
            /// <summary>
            /// Only MD_Vertical makes ApplyStyleParam send vertical mark text; MD_Horizonal sends
            /// false.
            /// </summary>
            MD_Horizonal = 0,
            MD_Vertical = 1
        };

        public AxisStyleParam()
        {
            // The constructor assigns through the plain setters and does not set m_bModify, so
            // whether a new instance applies depends on the flag's state from BaseStyleParam.
            m_iType = StyleType.ST_Axis;
            fMainTickLength = 6f;
            iMainTickCount = 8;
            fMarkFontSize = 12f;
            strMarkFontName = "宋体";
            bMarkFontBlod = false;
            bMarkFontItalic = false;
            iXMarkStep = 200;
            iYMarkStep = 200;
            iZMarkStep = 200;
            iXMarkDirection = MarkDirection.MD_Horizonal;
            iYMarkDirection = MarkDirection.MD_Horizonal;
            iZMarkDirection = MarkDirection.MD_Horizonal;
            bGridVisibility = false;
            iGridLineStyle = 0;
            fGridLineWidth = 1f;
            // Colours are kept as ARGB ints: Gray is stored through ToArgb and rebuilt in
            // ApplyStyleParam with Color.FromArgb.
            iGridLineColor = Color.Gray.ToArgb();
        }

        #region 主刻度
        public float fMainTickLength { get; set; }
        /// <summary>
        /// Every Set method stores the value as given, marks the style modified and returns true.
        /// </summary>
        public bool SetMainTickLength(float value)
        {
            fMainTickLength = value;
            m_bModify = true;
            return true;
        }

        public int iMainTickCount { get; set; }
        public bool SetMainTickCount(int value)
        {
            iMainTickCount = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 刻度字体
        public float fMarkFontSize { get; set; }
        public bool SetMarkFontSize(float value)
        {
            fMarkFontSize = value;
            m_bModify = true;
            return true;
        }

        public string strMarkFontName { get; set; }
        public bool SetMarkFontName(string value)
        {
            strMarkFontName = value;
            m_bModify = true;
            return true;
        }

        public bool bMarkFontBlod { get; set; }
        public bool SetMarkFontBlod(bool value)
        {
            bMarkFontBlod = value;
            m_bModify = true;
            return true;
        }

        public bool bMarkFontItalic { get; set; }
        public bool SetMarkFontItalic(bool value)
        {
            bMarkFontItalic = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 刻度间隔与方向
        public int iXMarkStep { get; set; }
        public bool SetXMarkStep(int value)
        {
            iXMarkStep = value;
            m_bModify = true;
            return true;
        }

        public int iYMarkStep { get; set; }
        public bool SetYMarkStep(int value)
        {
            iYMarkStep = value;
            m_bModify = true;
            return true;
        }

        public int iZMarkStep { get; set; }
        public bool SetZMarkStep(int value)
        {
            iZMarkStep = value;
            m_bModify = true;
            return true;
        }

        public MarkDirection iXMarkDirection { get; set; }
        public bool SetXMarkDirection(MarkDirection value)
        {
            iXMarkDirection = value;
            m_bModify = true;
            return true;
        }

        public MarkDirection iYMarkDirection { get; set; }
        public bool SetYMarkDirection(MarkDirection value)
        {
            iYMarkDirection = value;
            m_bModify = true;
            return true;
        }

        public MarkDirection iZMarkDirection { get; set; }
        public bool SetZMarkDirection(MarkDirection value)
        {
            iZMarkDirection = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 网格
        public bool bGridVisibility { get; set; }
        public bool SetGridVisibility(bool value)
        {
            bGridVisibility = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 线型，LineStyleConstantDefine中的编码
        /// </summary>
        public int iGridLineStyle { get; set; }
        /// <summary>
        /// The code is passed unchanged to SetAxisGrid.
        /// </summary>
        public bool SetGridLineStyle(int value)
        {
            iGridLineStyle = value;
            m_bModify = true;
            return true;
        }

        public float fGridLineWidth { get; set; }
        public bool SetGridLineWidth(float value)
        {
            fGridLineWidth = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 网格颜色(ARGB)
        /// </summary>
        public int iGridLineColor { get; set; }
        public bool SetGridLineColor(int value)
        {
            iGridLineColor = value;
            m_bModify = true;
            return true;
        }
        #endregion

        /// <summary>
        /// 应用坐标轴样式到3D主视口
        /// </summary>
        public bool ApplyStyleParam(TGS3DBaseElement.VisualControl3D visualCtrl, bool bForceFlag = false)
        {
            // A false result means nothing was sent, either because no control was given or
            // because m_bModify is false.
            if (visualCtrl == null || m_bModify == false)
            {
                return false;
            }
            // All settings go to the view attached to the control, not to the control itself.
            BELNEZAView3D viewObject = visualCtrl.GetAttachView();
            viewObject.SetAxisMainTick(fMainTickLength, iMainTickCount);
            // FontStyle.Regular is 0, so combining the two choices gives Regular, Bold, Italic or
            // Bold|Italic; with both false the style is Regular.
            FontStyle fontStyle = (bMarkFontBlod ? FontStyle.Bold : FontStyle.Regular) | (bMarkFontItalic ? FontStyle.Italic : FontStyle.Regular);
            viewObject.SetAxisMarkFont(strMarkFontName, fMarkFontSize, fontStyle);
            // Axis indices 0, 1 and 2 are X, Y and Z; the bool is true only for vertical mark
            // text.
            viewObject.SetAxisMark(0, iXMarkStep, iXMarkDirection == MarkDirection.MD_Vertical);
            viewObject.SetAxisMark(1, iYMarkStep, iYMarkDirection == MarkDirection.MD_Vertical);
            viewObject.SetAxisMark(2, iZMarkStep, iZMarkDirection == MarkDirection.MD_Vertical);
            // With the defaults this sends grid hidden, line style 0, width 1 and Gray rebuilt
            // from its ARGB int.
            viewObject.SetAxisGrid(bGridVisibility, iGridLineStyle, fGridLineWidth, Color.FromArgb(iGridLineColor));
            return true;
        }
    }
}
