/*
 * Holds the style settings for a polygon slice. It inherits the frame, extension and seismic
 * fields and helpers of SliceStyleParam and only sets its own style type; its ApplyStyleParam
 * checks its inputs and the modified flag.
 */
using System;
using System.Windows.Forms;
using TGS.DataInterface.DataModel;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.ModuleInterface.PropertyManager;
using TGS.Template;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using TGSProjectManage;

namespace GeologyVisual3D.Template
{
    [Serializable]
    public class PolygonSliceStyleParam : SliceStyleParam
    {
        public PolygonSliceStyleParam()
        {
            // The type tag is set after the base constructor has filled in the slice defaults, so
            // those defaults stay in place.
            m_iType = StyleType.ST_PolygonSlice;
        }

        #region 动作
        /// <summary>
        /// 应用样式参数。
        /// </summary>
        /// <param name="item">树节点。</param>
        /// <param name="index">曲线索引。</param>
        /// <param name="project">工程。</param>
        /// <param name="bForceFlag">是否强制刷新。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool ApplyStyleParam(DS3DTreeItem item, PolygonSlice3D polygonSlice3D,
                                    IColorProxy3D colorProxy3D, TGSCurveIndex index,
                                    TGSProject project, bool bForceFlag = false)
        {
            // Returns false when any reference argument is null or no Set method has raised
            // m_bModify; otherwise the call reports success with true.
            if (polygonSlice3D == null || !m_bModify || item == null || colorProxy3D == null || project == null)
            {
                return false;
            }
           
            return true;
        }
        #endregion
    }
}
