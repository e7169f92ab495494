/*
 * Holds the compass settings for the 3D view, which are its screen corner and its size. Each
 * setter stores the new value and raises the shared m_bModify flag, so the param counts as
 * changed. VisualTemplate stores these params and applies them.
 */
using System;
using TGS3DBaseElement = TGSControl3D;
using TGSImport = TGS.ModuleInterface;
using DataInterface = TGS.DataInterface;
using Proxy = TGS3DBaseModule.Proxy;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 罗盘模板参数
    /// </summary>
    [Serializable]
    public class CompassStyleParam : BaseStyleParam
    {
        public CompassStyleParam()
        {
            // A new compass param has its type fixed to ST_Compass, sits bottom-left by default
            // and has size 3.
            m_iType = StyleType.ST_Compass;
            iPosition = ElemPosition.EP_LeftBottom;
            fSize = 3f;
        }

        /// <summary>
        /// 显示位置
        /// </summary>
        public ElemPosition iPosition { get; set; }
        /// <summary>
        /// 模板--设置显示位置
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetPosition(ElemPosition value)
        {
            iPosition = value;
            // Nothing in this class clears m_bModify, so once any setter runs the param stays
            // marked as modified.
            m_bModify = true;
            return true;
        }
        /// <summary>
        /// 显示大小
        /// </summary>
        public float fSize { get; set; }
        /// <summary>
        /// 设置显示大小
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetSize(float value)
        {
            // The size is stored as given, with no range check, so zero or negative values pass
            // through unchanged.
            fSize = value;
            m_bModify = true;
            return true;
        }

        public bool ApplyStyleParam(TGS3DBaseElement.VisualControl3D visualCtrl, bool bForceFlag = false)
        {
            if ((null == visualCtrl) || (false == m_bModify))
                return false;

            return true;
        }
    }
}
