/*
 * Describes the style shared by every well curve that belongs to one global log, identified by
 * m_strGuid. ApplyStyleParam finds the tree items named after that global log. For each curve
 * without its own settings, it hands control to that curve's CurveStyleParam and passes this
 * object along, so the curve is colored from the global style. GetGlobalCurveValueRange reports
 * the global log's stored minimum and maximum in ascending order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using TGSProjectManage;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// Global curve style parameter
    /// </summary>
    [Serializable()]
    public class GlobalCurveStyleParam : BaseLogStyleParam
    {
        /// <summary>
        /// Global curve style parameter constructor
        /// </summary>
        public GlobalCurveStyleParam()
        {
            m_iType = StyleType.ST_GlobalCurve;
        }

        #region 公有方法

        /// <summary>
        /// 获取全局曲线取值范围
        /// </summary>
        /// <param name="dMinValue">最小值</param>
        /// <param name="dMaxValue">最大值</param>
        /// <param name="strGlobalCurvePropertyGuid">曲线属性Guid</param>
        /// <param name="project">项目指针</param>
        /// <returns>获取是否成功</returns>
        public bool GetGlobalCurveValueRange(ref double dMinValue, ref double dMaxValue, string strGlobalCurvePropertyGuid, TGSProject project)
        {
            if (project == null || string.IsNullOrEmpty(strGlobalCurvePropertyGuid))
            {
                return false;
            }

            LogProperty property = GetPropertyInfo(project).GetProperty(PropertyType.PT_GlobalLog, strGlobalCurvePropertyGuid) as LogProperty;
            if (property == null)
            {
                return false;
            }

            // 由于全局曲线的取值 最大值和最小值并不是按照正常情况排列的 需要分两种情况处理
            if (property.MinValue < property.MaxValue)
            {
                // The stored pair may be reversed, so it is put in order here. For example,
                // MinValue 150 and MaxValue 0 give dMinValue 0 and dMaxValue 150. Equal values
                // take the else branch and give the same pair.
                dMinValue = property.MinValue;
                dMaxValue = property.MaxValue;
            }
            else
            {
                dMinValue = property.MaxValue;
                dMaxValue = property.MinValue;
            }

            return true;
        } 


        #region Public Method
        /// <summary>
        /// 应用参数
        /// </summary>
        /// <param name="dataSource">节点数据列表</param>
        /// <param name="project">项目指针</param>
        /// <param name="visualCtrl">3D显示控件</param>
        /// <param name="visualTemplate">主模板</param>
        /// <param name="bForceFlag">是否强制设置消除Modify标记</param>
        /// <returns></returns>
        public bool ApplyStyleParam(List<DS3DTreeItem> dataSource, TGSProject project, VisualControl3D visualCtrl, VisualTemplate visualTemplate, bool bForceFlag = false)
        {
            // Runs only after a setter has marked this parameter as modified.
            if (!m_bModify || dataSource == null || project == null || visualCtrl == null || visualTemplate == null)
            {
                return false;
            }

            // 获取曲线属性
            LogProperty globalCurveProperty = GetPropertyInfo(project).GetProperty(PropertyType.PT_GlobalLog, m_strGuid) as LogProperty;
            if (globalCurveProperty == null)
            {
                return false;
            }

            // Curves are matched by display name against the global log's LogName and by node
            // type. Items for other logs and non-curve nodes are left out.
            List<DS3DTreeItem> dataSourceList = dataSource.Where(d => (d.Name == globalCurveProperty.LogName) && (d.DataType == NodeType.Curve)).ToList();
            if (dataSourceList == null)
            {
                return false;
            }

            // 获取井段风格
            WellsStyleParam wellsStyleParam = visualTemplate.GetWellsStyleParam();
            if (wellsStyleParam == null)
            {
                return false;
            }

            foreach (DS3DTreeItem curItem in dataSourceList)
            {
                // 拿到曲线
                Curve3D curve3D = visualCtrl.get_Elements(curItem.EID) as Curve3D;
                // Items whose element id does not give a Curve3D in the control are skipped, and
                // the call carries on.
                if (curve3D == null)
                {
                    continue;
                }

                // 拿到曲线风格
                CurveStyleParam curveStyleParam = visualTemplate.GetStyleParam(curItem.PropertyGuid, StyleType.ST_Curve) as CurveStyleParam;
                // The curve style is looked up by the item's own property guid.
                if (curveStyleParam == null)
                {
                    continue;
                }
                // A curve without a style of its own gets a default without a guid.
                curveStyleParam.m_strGuid = curItem.PropertyGuid;

                // 采用自身参数配比的曲线不受全局风格影响
                if (curveStyleParam.bUseCustomSetting)
                {
                    // Curves that use their own settings keep them; only the others receive the
                    // global style.
                    continue;
                }

                // The curve style resolves its well log property and lets this global style apply
                // its colors. It then stores the color tag on the item and the color bar on the
                // curve.
                curveStyleParam.ApplyStyleParam(curItem, curve3D, wellsStyleParam, this, project, bForceFlag);
            }

            // Returns true even when no curve was matched or updated.
            return true;
        }
        #endregion Public Method

        #endregion 公有方法
    }
}
