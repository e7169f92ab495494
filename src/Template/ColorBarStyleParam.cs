/*
 * Holds the display settings for a color bar in a 3D view (title and tick-label fonts, size, tick
 * step, position and text colour) and pushes them to the view. Each Set method stores its value
 * and raises the inherited m_bModify flag. ApplyStyleParam does nothing unless that flag is set,
 * so assigning a property directly does not by itself make the style applicable. When applied, the
 * settings go to the control's attached view, with the caller's iSetMode passed to the font,
 * visibility and colour calls.
 */
using System;
using BELNEZAControl3D;  //3d控件
using System.Drawing; //颜色类

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 色带绘制参数
    /// </summary>
    [Serializable]
    public class ColorBarStyleParam : BaseStyleParam
    {
        /// <summary>
        /// Defaults: title shown, extra info hidden, both fonts size 10 and plain, tick step 1,
        /// right-top position, black text. Height 30 and width 5 are stored, but their flags start
        /// false, so ApplyStyleParam leaves the view's size unchanged until a flag is turned on.
        /// </summary>
        public ColorBarStyleParam()
            : base()
        {
            #region 初始化成员
            m_iType = StyleType.ST_ColorBar;

            bNameVisibility = true;
            bExtraInfoVisibility = false;

            fNameFontSize = 10f;
            bNameFontBlod = false;
            bNameFontItalic = false;

            fMarkFontSize = 10f;
            bMarkFontBlod = false;
            bMarkFontItalic = false;

            bHeightFlag = false;
            fHeight = 30f;

            bWidthFlag = false;
            fWidth = 5f;

            iMarkStep = 1;

            iPosition = ElemPosition.EP_RightTop;
            iTextColor = Color.Black.ToArgb();
            #endregion

        }

        #region 色带名称-显隐控制
        public bool bNameVisibility { get; set; }
        /// <summary>
        /// Each Set method follows the same pattern: assign, mark modified, and return true
        /// unconditionally, with no range or validity check on the value.
        /// </summary>
        public bool SetNameVisibility(bool value)
        {
            bNameVisibility = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 附加说明-显隐控制
        public bool bExtraInfoVisibility { get; set; }
        public bool SetExtraInfoVisibility(bool value)
        {
            bExtraInfoVisibility = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 色带名称字体大小
        public float fNameFontSize { get; set; }
        public bool SetNameFontSize(float value)
        {
            fNameFontSize = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 色带名称字体 - 是否加粗
        public bool bNameFontBlod { get; set; }
        public bool SetNameFontBlod(bool value)
        {
            bNameFontBlod = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 色带名称 字体 - 是否斜体 
        public bool bNameFontItalic { get; set; }
        public bool SetNameFontItalic(bool value)
        {
            bNameFontItalic = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 刻度字体大小
        public float fMarkFontSize { get; set; }
        public bool SetMarkFontSize(float value)
        {
            fMarkFontSize = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 刻度字体 - 是否加粗 
        public bool bMarkFontBlod { get; set; }
        public bool SetMarkFontBlod(bool value)
        {
            bMarkFontBlod = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 刻度字体 - 是否斜体 
        public bool bMarkFontItalic { get; set; }
        public bool SetMarkFontItalic(bool value)
        {
            bMarkFontItalic = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 高度
        /// <summary>
        /// This flag controls whether fHeight is sent to the view. It works together with
        /// bWidthFlag, which decides between the combined and the separate size calls in
        /// ApplyStyleParam.
        /// </summary>
        public bool bHeightFlag { get; set; }
        public bool SetHeightFlag(bool value)
        {
            bHeightFlag = value;
            m_bModify = true;
            return true;
        }

        public float fHeight { get; set; }
        public bool SetHeight(float value)
        {
            fHeight = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 宽度
        public bool bWidthFlag { get; set; }
        public bool SetWidthFlag(bool value)
        {
            bWidthFlag = value;
            m_bModify = true;
            return true;
        }

        public float fWidth { get; set; }
        public bool SetWidth(float value)
        {
            fWidth = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 色带刻度点 步长
        public int iMarkStep { get; set; }
        public bool SetMarkStep(int value)
        {
            iMarkStep = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 色带刻度点 位置信息
        public ElemPosition iPosition { get; set; }
        public bool SetPosition(ElemPosition value)
        {
            iPosition = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 字体颜色
        /// <summary>
        /// Stored as a packed ARGB integer, as produced by Color.ToArgb in the constructor, and
        /// turned back into a Color with Color.FromArgb when the style is applied.
        /// </summary>
        public int iTextColor { get; set; }
        public bool SetTextColor(int value)
        {
            iTextColor = value;
            m_bModify = true;
            return true;
        }
        #endregion

        #region 应用色谱样式
        /// <summary>
        /// Returns false without touching the view when the control is null or no Set method has
        /// marked a change; otherwise returns true after forwarding every setting.
        /// bSetWidthHeightFlag lets the caller skip the size step entirely.
        /// </summary>
        public bool ApplyStyleParam(VisualControl3D visualCtrl, int iSetMode, bool bSetWidthHeightFlag = true, bool bForceFlag = false)
        {
            if (visualCtrl == null || m_bModify == false)
            {
                return false;
            }
            //1.获取3D主视口
            BELNEZAView3D viewObject = visualCtrl.GetAttachView();

            //2.参数设置
            viewObject.SetColorBarTitleVisibility(bNameVisibility, iSetMode);//设置色带名称显隐
            // The cast truncates toward zero, so a stored size of 10.9 reaches the view as 10.
            viewObject.SetColorBarTitleFontSize((int)fNameFontSize, iSetMode);//设置色带名称字体大小
            // The view takes integer switches, so each bool style flag is passed as 1 for true and
            // 0 for false.
            if (bNameFontBlod)//设置色带名称字体是否加粗
            {
                viewObject.SetColorBarTitleFontBold(1, iSetMode);
            }
            else
            {
                viewObject.SetColorBarTitleFontBold(0, iSetMode);
            }
            if (bNameFontItalic)//设置色带名称字体是否斜体
            {
                viewObject.SetColorBarTitleFontItalic(1, iSetMode);
            }
            else
            {
                viewObject.SetColorBarTitleFontItalic(0, iSetMode);
            }
            viewObject.SetColorBarLabelFontSize((int)fMarkFontSize, iSetMode);//设置刻度字体大小
            if (bMarkFontBlod)//设置刻度字体是否加粗
            {
                viewObject.SetColorBarLabelFontBold(1, iSetMode);
            }
            else
            {
                viewObject.SetColorBarLabelFontBold(0, iSetMode);
            }
            if (bMarkFontItalic)//设置刻度字体是否斜体
            {
                viewObject.SetColorBarLabelFontItalic(1, iSetMode);
            }
            else
            {
                viewObject.SetColorBarLabelFontItalic(0, iSetMode);
            }
            // The size calls take no iSetMode, unlike the font and visibility calls above.
            if (bSetWidthHeightFlag)
            {
                // If both flags are on, width and height go in one call. Otherwise only the
                // flagged dimension is sent. Stored values are divided by 100, so the defaults
                // width 5 and height 30 reach the view as 0.05 and 0.30.
                if (bWidthFlag && bHeightFlag)
                {
                    viewObject.SetColorBarWidthHeight(fWidth / 100.0, fHeight / 100.0);
                }
                else
                {
                    if (bWidthFlag)
                    {
                        viewObject.SetColorBarWidth(fWidth / 100.0);
                    }
                    if (bHeightFlag)
                    {
                        viewObject.SetColorBarHeight(fHeight / 100.0);
                    }
                }
            }
            // Rebuilds the Color from the stored ARGB integer. For the default,
            // Color.Black.ToArgb() becomes Color.Black again.
            viewObject.SetColorBarTextColor(System.Drawing.Color.FromArgb(iTextColor), iSetMode);
            return true;
        }
        #endregion
    }
}
