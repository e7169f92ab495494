/*
 * Holds the display style for one well log curve and applies it to a Curve3D. A curve uses its own
 * settings, or, when bUseCustomSetting is false, the GlobalCurveStyleParam of the global log
 * property that its well log property maps to by LogName and VersionNo. ApplyStyleParam hands the
 * color work to one of those two parameter objects and stores the returned color tag on the tree
 * item. It then builds a ColorBarData from that tag and the curve's own minimum and maximum sample
 * values, pushes it to the curve and refreshes. ApplyStyleParamOnlyByWellsStyle changes only the
 * radius, choosing between a maximum width and the well section's column width.
 */
using System;
using Google.Protobuf;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGSControl3D;
using TGSProjectManage;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// Curve style parameter
    /// </summary>
    [Serializable()]
    public class CurveStyleParam : BaseLogStyleParam
    {
        /// <summary>
        /// Curve style parameter constructor
        /// </summary>
        public CurveStyleParam()
        {
            // A new curve follows the global curve style until SetUseCustomSetting(true) is
            // called.
            m_iType = StyleType.ST_Curve;
            bUseCustomSetting = false;
        }  
        
        //是否采用自身参数配比
        /// <summary>
        /// 是否采用自身参数配比
        /// </summary>
        public bool bUseCustomSetting { get; set; }

        /// <summary>
        /// 设置参数是否采用自身参数配比
        /// </summary>
        /// <param name="value">参数是否采用自身参数配比</param>
        public bool SetUseCustomSetting(bool value)
        {
            // Sets the modified flag, as the other setters in these classes do, and returns true
            // without checking the value.
            bUseCustomSetting = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 通过鼠标当前曲线的属性Guid获取其全局曲线属性
        /// </summary>
        /// <param name="strCurvePropertyGuid">曲线属性Guid</param>
        /// <param name="project">项目指针</param>
        /// <returns>曲线属性</returns>
        public LogProperty GetGlobalCurvePropertyByCurvePropertyGuid(string strCurvePropertyGuid, TGSProject project)
        {
            // The lookup has two steps: the guid names a well log property, and that property's
            // LogName and VersionNo name the shared global log property. If either link is
            // missing, the method returns null.
            if (string.IsNullOrEmpty(strCurvePropertyGuid) || project == null)
            {
                return null;
            }

            WellLogProperty curProperty = GetPropertyInfo(project).GetProperty(PropertyType.PT_WellLog, strCurvePropertyGuid) as WellLogProperty;
            if (curProperty == null)
            {
                return null;
            }

            return GetPropertyInfo(project).GetGlobalLogProperty(curProperty.LogName, curProperty.VersionNo);
        }

        /// <summary>
        /// 获取当前曲线属性取值范围
        /// </summary>
        /// <param name="dMinValue">最小值</param>
        /// <param name="dMaxValue">最大值</param>
        /// <param name="strCurvePropertyGuid">曲线属性Guid</param>
        /// <param name="project">项目指针</param>
        /// <returns>获取是否成功</returns>
        public bool GetCurveValueRange(ref double dMinValue, ref double dMaxValue, string strCurvePropertyGuid, TGSProject project)
        {
            if (string.IsNullOrEmpty(strCurvePropertyGuid) || project == null)
            {
                return false;
            }

            // The guid is resolved to the well log property only to get its well code, table name
            // and log name for the overload below.
            WellLogProperty curProperty = GetPropertyInfo(project).GetProperty(PropertyType.PT_WellLog, strCurvePropertyGuid) as WellLogProperty;
            if (curProperty == null)
            {
                return false;
            }

            return GetCurveValueRange(ref dMinValue, ref dMaxValue, curProperty.WellCode, curProperty.TableName, curProperty.LogName, project);
        }

        /// <summary>
        /// 获取当前曲线属性取值范围
        /// </summary>
        /// <param name="dMinValue">最小值</param>
        /// <param name="dMaxValue">最大值</param>
        /// <param name="wellCode">井编码</param>
        /// <param name="logTableName">曲线表名称</param>
        /// <param name="logName">曲线名称</param>
        /// <param name="project">项目指针</param>
        /// <returns>获取是否成功</returns>
        public bool GetCurveValueRange(ref double dMinValue, ref double dMaxValue, string wellCode, string logTableName, string logName, TGSProject project)
        {
            if (string.IsNullOrEmpty(wellCode) || string.IsNullOrEmpty(logTableName) || string.IsNullOrEmpty(logName) || project == null)
            {
                return false;
            }

            // GetCurveData fills all four ref values, but only the sample array is used here; the
            // world position and radius are dropped.
            double[] dataPoints = null;
            double inWorldX = 0;
            double inWorldY = 0;
            double radius = 0;
            TGS3DBaseModule.Proxy.DataProxy3D.GetCurveData(project, wellCode, logTableName, logName, ref dataPoints, ref inWorldX, ref inWorldY, ref radius);
            // If there is no data for the named well, table and log, dMinValue and dMaxValue are
            // left untouched and the method returns false.
            if (dataPoints == null)
            {
                return false;
            }

            // The proxy computes the range over the samples and is passed its own INVALID_VALUE
            // marker. The result comes back through the caller's ref arguments, and the method
            // reports success.
            TGS3DBaseModule.Proxy.DataProxy3D.GetDataRange(ref dMinValue, ref dMaxValue, dataPoints, TGS3DBaseModule.Proxy.DataProxy3D.INVALID_VALUE);

            return true;
        }

        /// <summary>
        /// 获取通过井曲线和色标生成的色标ColorBarData
        /// </summary>
        /// <param name="wellLogProperty">井曲线属性</param>
        /// <param name="project">项目指针</param>
        /// <param name="colorTagName">色标名称</param>
        /// <returns></returns>
        public TGS.Rendering.ColorBarData GetWellLogColorBarData(WellLogProperty wellLogProperty, TGSProject project, string colorTagName)
        {
            // The result is never null. Every early exit returns this empty instance, so a missing
            // property, project, tag name or tag data gives an empty color bar.
            TGS.Rendering.ColorBarData colorBarData = new TGS.Rendering.ColorBarData();
            if (wellLogProperty == null || project == null || string.IsNullOrEmpty(colorTagName))
            {
                return colorBarData;
            }

            if (colorBarData == null)
            {
                return colorBarData;
            }

            // The tag name selects a gradient color tag from the project's color template manager.
            TGS.Template.ProperTemplate.GradienTemplate.GradienColorTemp.ColorTagData tagData = project.GetTemplateManager().GetColorTemplateManager().GetColorTagData(colorTagName);
            if (tagData == null)
            {
                return colorBarData;
            }

            // 获取曲线值范围
            double dMin = 0;
            double dMax = 0;
            // The return value is not checked, so if the curve data cannot be read, dMin and dMax
            // stay 0 and the bar is filled over 0 to 0. For samples that range from 12.5 to 87.0,
            // the bar spans 12.5 to 87.0 after narrowing to float.
            GetCurveValueRange(ref dMin, ref dMax, wellLogProperty.WellCode, wellLogProperty.TableName, wellLogProperty.LogName, project);


            // 负责色标
            TGS3DBaseModule.Proxy.ColorProxy3D.FillTagDataColorBarData(ref colorBarData, ref tagData, (float)dMin, (float)dMax);

            return colorBarData;
        }

        /// <summary>
        /// 应用曲线参数，只针对对井段曲线风格进行应用
        /// </summary>
        /// <param name="curve3D">曲线</param>
        /// <param name="wellsStyleParam">井段风格</param>
        /// <param name="project">项目指针</param>
        /// <param name="visualTemplate">主模板</param>
        /// <param name="bForceFlag">是否强制设置消除Modify标记</param>
        /// <returns>应用是否成功</returns>
        public bool ApplyStyleParamOnlyByWellsStyle(Curve3D curve3D, WellsStyleParam wellsStyleParam, TGSProject project, VisualTemplate visualTemplate, bool bForceFlag = false)
        {
            if (curve3D == null || wellsStyleParam == null || project == null || visualTemplate == null)
            {
                return false;
            }

            // With its own settings, the curve takes its width from this parameter's bUseMaxWidth
            // and dMaxWidth, and otherwise from the well section's curve column width.
            if (bUseCustomSetting)
            {
                if (bUseMaxWidth)
                {
                    curve3D.SetRadius(dMaxWidth);
                }
                else
                {
                    curve3D.SetRadius(wellsStyleParam.dCurveColumnWidth);
                }
            }
            else
            {
                // 获取曲线属性
                LogProperty property = GetGlobalCurvePropertyByCurvePropertyGuid(m_strGuid, project);
                if (property == null)
                {
                    return false;
                }

                // With global settings, the global curve style is looked up in the main template
                // by the global log property's guid, and its bUseMaxWidth and dMaxWidth decide the
                // radius the same way. A missing property or style returns false before the curve
                // is changed.
                GlobalCurveStyleParam globalCurveStyleParam = visualTemplate.GetStyleParam(property.Guid, StyleType.ST_GlobalCurve) as GlobalCurveStyleParam;
                if (globalCurveStyleParam == null)
                {
                    return false;
                }

                if (globalCurveStyleParam.bUseMaxWidth)
                {
                    curve3D.SetRadius(globalCurveStyleParam.dMaxWidth);
                }
                else
                {
                    curve3D.SetRadius(wellsStyleParam.dCurveColumnWidth);
                } 

            }
            // This method changes only the radius; colors and color bars stay as they are.
            curve3D.RefreshData(false);
            return true;
        }

        /// <summary>
        /// 应用风格参数
        /// </summary>
        /// <param name="item">节点数据</param>
        /// <param name="curve3D">曲线</param>
        /// <param name="bForceFlag">是否强制设置消除Modify标记</param>
        /// <returns>应用是否成功</returns>
        public bool ApplyStyleParam(DS3DTreeItem item, Curve3D curve3D, WellsStyleParam wellsStyleParam, GlobalCurveStyleParam globalCurveStyleParam, TGSProject project, bool bForceFlag = false)
        {
            if (curve3D == null || wellsStyleParam == null || globalCurveStyleParam == null || item == null)
            {
                return false;
            }

            // Whichever ApplyStyleParam overload runs below can fill this through its ref
            // parameter. It is then stored on the tree item and used to build the color bar.
            string colorTagName = "";

            // Both branches need the well log property, because the color bar is always ranged on
            // this well's own curve data, even when the global style supplies the color tag.
            WellLogProperty wellLogProperty = GetPropertyInfo(project).GetProperty(PropertyType.PT_WellLog, m_strGuid) as WellLogProperty;
            if (wellLogProperty == null)
            {
                return false;
            }

            if (bUseCustomSetting)
            {
                // With its own settings, the five-argument overload on this object applies the
                // style using the well log property.
                ApplyStyleParam(curve3D, wellsStyleParam, wellLogProperty, ref colorTagName, bForceFlag);
            }
            else
            {
                // With global settings, the global log property is found by the global style's
                // guid, and the global style then applies itself to this curve.
                LogProperty globalCurveProperty = GetPropertyInfo(project).GetProperty(PropertyType.PT_GlobalLog, globalCurveStyleParam.m_strGuid) as LogProperty;
                if (globalCurveProperty == null)
                {
                    return false;
                }

                globalCurveStyleParam.ApplyStyleParam(curve3D, wellsStyleParam, globalCurveProperty, ref colorTagName, bForceFlag);
            }

            // The tree item's ColorTagPath is overwritten with whatever tag the chosen style
            // produced, including an empty string.
            item.ColorTagPath = colorTagName;

            // An empty colorTagName gives an empty ColorBarData, which is still serialized and
            // sent to the curve.
            TGS.Rendering.ColorBarData colorBarData = GetWellLogColorBarData(wellLogProperty, project, colorTagName);
            if (colorBarData != null)
            {
                // The curve receives the color bar as protobuf-serialized bytes wrapped in a
                // DataParameter.
                curve3D.SetColorBarData(new TGS.DataParameter(colorBarData.ToByteArray()));
            }

            curve3D.RefreshData(false);

            return true;
        }
    }
}
