/*
 * Holds the width and color-scale settings shared by well curves and global curves, and applies
 * them to a Curve3D. Each Set method stores its value and raises the inherited m_bModify flag.
 * ApplyStyleParam sets the curve's radius to either dMaxWidth or the well style's curve column
 * width, and passes the stored color-scale name back through the ref argument for the caller to
 * use.
 */
using System;
using TGS.ModuleInterface.PropertyManager;
using TGSControl3D;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 曲线样式参数基类(井曲线与全局曲线共用)
    /// </summary>
    [Serializable]
    public class BaseLogStyleParam : BaseStyleParam
    {
        public BaseLogStyleParam()
        {
            // By default the curve follows the well style's column width; dMaxWidth of 100 only
            // takes effect once bUseMaxWidth is set.
            bUseMaxWidth = false;
            dMaxWidth = 100.0;
            strColorTagName = "";
        }

        /// <summary>
        /// 是否使用最大宽度
        /// </summary>
        public bool bUseMaxWidth { get; set; }
        public bool SetUseMaxWidth(bool value)
        {
            bUseMaxWidth = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 最大宽度
        /// </summary>
        public double dMaxWidth { get; set; }
        public bool SetMaxWidth(double value)
        {
            dMaxWidth = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 色标名称
        /// </summary>
        public string strColorTagName { get; set; }
        public bool SetColorTagName(string value)
        {
            strColorTagName = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 应用曲线自身外观：宽度取最大宽度或井段曲线柱宽度，并返回使用的色标名称
        /// </summary>
        public bool ApplyStyleParam(Curve3D curve3D, WellsStyleParam wellsStyleParam, DataProperty logProperty, ref string colorTagName, bool bForceFlag = false)
        {
            // On any null argument it returns false and colorTagName keeps the caller's value.
            // Unlike the river style, m_bModify is not checked, so the radius is set on every
            // call.
            if (curve3D == null || wellsStyleParam == null || logProperty == null)
            {
                return false;
            }
            if (bUseMaxWidth)
            {
                curve3D.SetRadius(dMaxWidth);
            }
            else
            {
                curve3D.SetRadius(wellsStyleParam.dCurveColumnWidth);
            }
            colorTagName = strColorTagName;
            return true;
        }
    }
}
