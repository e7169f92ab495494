/*
 * Keeps the state of one 3D view template: the data source tree, the style params keyed by
 * property or folder guid, the current wells style and the checked-property filters.
 * ApplyStyleParam stores a style under its guid. When refreshing, it then dispatches on the style
 * type, either to the param's own ApplyStyleParam or to a protected helper here. Each helper finds
 * the tree items for the style's guid and fetches each item's 3D element from the visual control
 * by EID. It then fills a TGSCurveIndex from the item and hands the work to the param. Getters
 * return clones of stored styles or fresh defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TGS3DBaseElement = TGSControl3D;
using DataModel = TGS.DataInterface.DataModel;
using DataProvider = TGS.DataProvider;
using TGSUtility = TGS.Utility;
using TGSDataInterface = TGS.DataInterface;
using TGSImport = TGS.ModuleInterface;
using PropertyManager = TGS.ModuleInterface.PropertyManager;
using Property = TGS.ModuleInterface.PropertyManager.Property;
using TGS3DBaseModule.Interface;
using Proxy = TGS3DBaseModule.Proxy;
using TGSControl3D;
using System.Windows.Forms;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 视图模板
    /// </summary>
    [Serializable]
    public class VisualTemplate
    {
        /// <summary>
        /// 数据源
        /// </summary>
        public List<DS3DTreeItem> m_dataSource = new List<DS3DTreeItem>();

        /// <summary>
        /// 当前工程
        /// </summary>
        [NonSerialized]
        public TGSProjectManage.TGSProject m_project = null;

        /// <summary>
        /// 选择的属性，用于过滤节点
        /// </summary>
        public Dictionary<PropertyManager.PropertyType, HashSet<string>> m_checkedPropDict;

        /// <summary>
        /// 井筛选标记id folder guid To 井筛选guid
        /// </summary>
        public Dictionary<string, HashSet<string>> m_mapMarkFolderPropertyGuidToCheckedWellCodeFilter = new Dictionary<string, HashSet<string>>();
        /// <summary>
        /// 井param
        /// </summary>
        public WellsStyleParam m_oWellsStyleParam;

        /// <summary>
        /// 设置类型与默认设置参数间映射
        /// </summary>
        [NonSerialized]
        private Dictionary<StyleType, BaseStyleParam> m_mapStyleTypeToDefaultStyleParam = new Dictionary<StyleType, BaseStyleParam>();

        /// <summary>
        /// 自定义样式，key为属性节点或文件夹节点GUID
        /// </summary>
        public Dictionary<string, BaseStyleParam> m_mapGuidToStyleParam = new Dictionary<string, BaseStyleParam>();

        /// <summary>
        /// 颜色代理
        /// </summary>
        [NonSerialized]
        public Proxy.IColorProxy3D m_colorProxy3D = null;

        /// <summary>
        /// 数据代理
        /// </summary>
        [NonSerialized]
        public Proxy.IDataProxy3D m_dataProxy3D = null;

        /// <summary>
        /// 视图控件
        /// </summary>
        [NonSerialized]
        public TGS3DBaseElement.VisualControl3D m_visualCtrl = null;

        /// <summary>
        /// 构造
        /// </summary>
        public VisualTemplate(TGSProjectManage.TGSProject project, Proxy.IColorProxy3D colorProxy3D,
            TGS3DBaseElement.VisualControl3D visualCtrl, Proxy.IDataProxy3D dataProxy3D)
        {
            // The project, both proxies and the control are NonSerialized, so after
            // deserialization they are null until assigned again, and the apply paths read them
            // directly.
            m_project = project;
            m_colorProxy3D = colorProxy3D;
            m_visualCtrl = visualCtrl;
            m_dataProxy3D = dataProxy3D;
            // The NonSerialized map is filled with one fresh default for each of twelve types.
            // River, axis, colour bar, compass, config unit and single-well types get no entry
            // here, although MakeDefaultStyleParam can build them.
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_Wells] = new WellsStyleParam();
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_Curve] = new CurveStyleParam();
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_Track] = new TrackStyleParam();
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_Seism] = new SeismStyleParam();
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_Surface] = new SurfaceStyleParam();
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_WellSlice] = new WellSliceStyleParam();
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_WellTop] = new WellTopStyleParam();
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_GlobalCurve] = new GlobalCurveStyleParam();
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_PolygonSlice] = new PolygonSliceStyleParam();
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_SeismSlice] = new SeismSliceStyleParam();
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_PointCloud] = new PointCloudStyleParam();
            m_mapStyleTypeToDefaultStyleParam[StyleType.ST_Fault] = new FaultStyleParam();
        }
        /// <summary>
        /// 设置选择属性用于过滤节点
        /// </summary>
        /// <param name="checkedPropDict"></param>
        public void SetCheckedPropDict(Dictionary<PropertyManager.PropertyType, HashSet<string>> checkedPropDict)
        {
            // The caller's dictionary is kept by reference, not copied, so later edits by the
            // caller show through. It must be set before either folder query runs, because they
            // read it directly.
            m_checkedPropDict = checkedPropDict;
        }

        /// <summary>
        /// 获取指定analysis folder guid 下的ConfigUnit 列表
        /// </summary>
        /// <param name="strFolderGuid"></param>
        /// <returns></returns>
        public List<string> GetCheckedConfigUnitNameListOfTheFolderGuid(string strFolderGuid)
        {
            // Returns null for an empty folder guid or when no config-unit properties are checked.
            // Returns an empty list when checked ones exist but none belong to this folder.
            if (string.IsNullOrEmpty(strFolderGuid))
                return null;

            // The checked guids are looked up under the AT_ConfigUnitItemAnalysis key only; guids
            // checked under other property types are not considered.
            if (!m_checkedPropDict.TryGetValue(PropertyManager.PropertyType.AT_ConfigUnitItemAnalysis, out HashSet<string> checkedConfigUnitPropertyGuids))
                return null;

            List<string> folderConfgUnitNames = new List<string>();

            TGSProjectManage.TGSProject project = m_project;
            // Example: the checked guids are A, B and C, where A lies in folder F, B in another
            // folder and C does not resolve to a ConfigUnitItemProperty. For F the result holds
            // only A's ShowName. Names follow the set's enumeration order, and equal names from
            // different guids are all kept.
            foreach (string propertyGuid in checkedConfigUnitPropertyGuids)
            {
                // If the lookup returns null or a property of another class, the as-cast yields
                // null and that guid is skipped.
                PropertyManager.Property.ConfigUnitItemProperty oConfigUnitItemProperty = TGS3DBaseModule.Interface.PublicInterface.GetPropertyByTypeGuid(project, PropertyManager.PropertyType.AT_ConfigUnitItemAnalysis, propertyGuid) as PropertyManager.Property.ConfigUnitItemProperty;
                if (null == oConfigUnitItemProperty)
                    continue;
                if (oConfigUnitItemProperty.FolderGuid != strFolderGuid)
                    continue;

                folderConfgUnitNames.Add(oConfigUnitItemProperty.ShowName);
            }
            return folderConfgUnitNames;
        }

        /// <summary>
        /// 获取指定analysis folder guid 下的WellFilter属性List
        /// </summary>
        /// <param name="strFolderGuid"></param>
        /// <returns></returns>
        public List<Property.WellFilterProperty> GetWellFilterGuidOfTheFolderGuid(string strFolderGuid)
        {
            // Follows the same null and empty-list rules as the config-unit query, but returns the
            // matching WellFilterProperty objects themselves rather than their names.
            if (string.IsNullOrEmpty(strFolderGuid))
                return null;

            if (!m_checkedPropDict.TryGetValue(PropertyManager.PropertyType.AT_WellFilterAnalysis, out HashSet<string> checkedWellFilterPropertyGuids))
                return null;

            List<Property.WellFilterProperty> oWellFilterPropertys = new List<Property.WellFilterProperty>();

            TGSProjectManage.TGSProject project = m_project;
            foreach (string propertyGuid in checkedWellFilterPropertyGuids)
            {
                PropertyManager.Property.WellFilterProperty oWellFilterProperty = TGS3DBaseModule.Interface.PublicInterface.GetPropertyByTypeGuid(project, PropertyManager.PropertyType.AT_WellFilterAnalysis, propertyGuid) as PropertyManager.Property.WellFilterProperty;
                if (null == oWellFilterProperty)
                    continue;
                if (oWellFilterProperty.FolderGuid != strFolderGuid)
                    continue;

                oWellFilterPropertys.Add(oWellFilterProperty);
            }
            return oWellFilterPropertys;
        }

        /// <summary>
        /// 获取指定井分层属性guid 下的井名筛选(井列表)
        /// </summary>
        /// <param name="strWellTopPropertyGuid"></param>
        /// <returns></returns>
        public List<string> GetWellCodeListByWellTopPropertyGuid(string strWellTopPropertyGuid)
        {
            // Returns null for a null map, an empty guid or a guid with no filter entry.
            if (null == m_mapMarkFolderPropertyGuidToCheckedWellCodeFilter || string.IsNullOrEmpty(strWellTopPropertyGuid))
                return null;

            // ToList builds a new list, so changing the returned list leaves the stored set
            // untouched.
            if (m_mapMarkFolderPropertyGuidToCheckedWellCodeFilter.TryGetValue(strWellTopPropertyGuid, out HashSet<string> strWellCodeFilterList))
                return strWellCodeFilterList.ToList();

            return null;
        }

        /// <summary>
        /// 模板--设置数据源
        /// </summary>
        /// <param name="dataSource"></param>
        /// <returns></returns>
        public bool SetDataSource(List<DS3DTreeItem> dataSource)
        {
            // Only the reference is replaced; nothing is redrawn until styles are applied against
            // the new tree.
            m_dataSource = dataSource;
            return true;
        }

        /// <summary>
        /// 模板--添加或更新样式
        /// </summary>
        /// <param name="listStyleParam"></param>
        /// <param name="bForceFlag"></param>
        /// <param name="bRefreshFlag"></param>
        /// <returns></returns>
        public bool AddUpdateStyleParam(List<BaseStyleParam> listStyleParam, bool bForceFlag = false, bool bRefreshFlag = true)
        {
            // Each entry is stored and is drawn only when bRefreshFlag is true. The per-entry
            // results are ignored, so true only means the list itself was non-null; null entries
            // are silently skipped.
            if (null == listStyleParam)
                return false;

            foreach (var styleParam in listStyleParam)
            {
                ApplyStyleParam(styleParam, bForceFlag, bRefreshFlag);//模板--应用样式
            }
            return true;
        }

        /// <summary>
        ///  设置模板 删除样式
        /// </summary>
        /// <param name="listStyleGuidType"></param>
        /// <returns></returns>
        public bool DelStyleParam(List<StyleGuidType> listStyleGuidType)
        {
            // Entries are removed from the style map only, and nothing already drawn is changed.
            // m_oWellsStyleParam stays set even if its guid is removed here; DelWellsStyleParam
            // clears both. An absent guid is a no-op, while a null strGuid makes Dictionary.Remove
            // throw.
            if (null == listStyleGuidType)
                return false;

            foreach (var styleGuidType in listStyleGuidType)
            {
                m_mapGuidToStyleParam.Remove(styleGuidType.strGuid);
            }
            return true;
        }
        /// <summary>
        /// 模板--删除样式
        /// </summary>
        /// <param name="listStyleGuid"></param>
        /// <returns></returns>
        public bool DelStyleParam(List<string> listStyleGuid)
        {
            if (null == listStyleGuid)
                return false;

            foreach (var styleGuid in listStyleGuid)
            {
                // Null or empty guids are rejected by the single-guid overload, so they are
                // skipped here rather than throwing.
                DelStyleParam(styleGuid);
            }
            return true;
        }
        public bool DelStyleParam(string strStyleGuid)
        {
            if (string.IsNullOrEmpty(strStyleGuid))
                return false;

            // Removing a guid that is not in the map leaves the map unchanged and still returns
            // true.
            m_mapGuidToStyleParam.Remove(strStyleGuid);
            return true;
        }

        public bool DelWellsStyleParam()
        {
            // Clears both the map entry and the field, so GetWellsStyleParam and GetStyleParam for
            // ST_Wells fall back to a fresh default afterwards.
            if (null != m_oWellsStyleParam)
            {
                DelStyleParam(m_oWellsStyleParam.m_strGuid);
                m_oWellsStyleParam = null;
            }

            return true;
        }

        /// <summary>
        /// 模板--应用样式
        /// </summary>
        /// <param name="listStyleParam"></param>
        /// <param name="bForceFlag"></param>
        public bool ApplyStyleParam(List<BaseStyleParam> listStyleParam, bool bForceFlag = false)
        {
            // Unlike AddUpdateStyleParam, this overload always refreshes the view for each entry.
            if (null == listStyleParam)
                return false;

            foreach (var styleParam in listStyleParam)
            {
                ApplyStyleParam(styleParam, bForceFlag, true);
            }
            return true;
        }

        /// <summary>
        /// 模板--修改样式
        /// </summary>
        /// <param name="styleParam"></param>
        /// <returns></returns>
        public bool ModifyStyleParam(BaseStyleParam styleParam)
        {
            if (styleParam == null)
                return false;

            // Stores without drawing, with the same effect as ApplyStyleParam with bRefreshFlag
            // false; an entry with the same guid is replaced.
            m_mapGuidToStyleParam[styleParam.m_strGuid] = styleParam;
            return true;
        }

        /// <summary>
        /// 模板--应用样式
        /// </summary>
        /// <param name="styleParam"></param>
        /// <param name="bForceFlag"></param>
        /// <returns></returns>
        public bool ApplyStyleParam(BaseStyleParam styleParam, bool bForceFlag = false, bool bRefreshFlag = true)
        {
            if (styleParam == null)
                return false;

            // The param is stored before any drawing, so a later GetStyleParam sees it even when
            // bRefreshFlag is false. A null m_strGuid makes the indexer throw.
            m_mapGuidToStyleParam[styleParam.m_strGuid] = styleParam;

            if (false == bRefreshFlag)
                return true;

            switch (styleParam.m_iType)
            {
                case StyleType.ST_Curve:
                    {
                        ApplyCurveStyleParam(styleParam, bForceFlag);
                        break;
                    }
                case StyleType.ST_Track:
                    break;
                case StyleType.ST_GlobalCurve:
                    (styleParam as GlobalCurveStyleParam).ApplyStyleParam(m_dataSource, m_project, m_visualCtrl, this, bForceFlag);
                    break;
                case StyleType.ST_Seism:
                    break;
                case StyleType.ST_Surface:
                    ApplySurfaceStyleParam(styleParam, bForceFlag);
                    break;
                case StyleType.ST_WellSlice:
                    ApplyWellSliceStyleParam(styleParam, bForceFlag);
                    break;
                case StyleType.ST_Wells:
                    {
                        WellsStyleParam NewStyleParam = styleParam as WellsStyleParam;
                        // The field is set before applying, so curve styles applied later pick up
                        // this wells param through GetWellsStyleParam.
                        m_oWellsStyleParam = NewStyleParam;
                        NewStyleParam.ApplyStyleParam(m_visualCtrl, m_dataSource, m_colorProxy3D, m_project, this, bForceFlag);
                    }
                    break;
                case StyleType.ST_Well:
                    break;
                case StyleType.ST_WellTop:
                    {
                        WellTopStyleParam NewStyleParam = styleParam as WellTopStyleParam;
                        // The well-code filter is looked up by this style's own guid; a null list
                        // means no filter is stored for that guid.
                        var strWellCodes = GetWellCodeListByWellTopPropertyGuid(NewStyleParam.m_strGuid);
                        NewStyleParam.ApplyStyleParam(m_dataSource, m_visualCtrl, m_colorProxy3D, m_project, strWellCodes, bForceFlag);
                    }
                    break;
                case StyleType.ST_PolygonSlice:
                    ApplyPolygonSliceStyleParam(styleParam, bForceFlag);
                    break;
                case StyleType.ST_SeismSlice:
                    break;
                case StyleType.ST_PointCloud:
                    ApplyPoinCloudStyleParam(styleParam, bForceFlag);
                    break;
                case StyleType.ST_Fault:
                    ApplyFaultStyleParam(styleParam, bForceFlag);
                    break;
                case StyleType.ST_River:
                    ApplyRiverStyleParam(styleParam, bForceFlag);
                    break;
                case StyleType.ST_Axis:
                    {
                        AxisStyleParam NewStyleParam = styleParam as AxisStyleParam;
                        NewStyleParam.ApplyStyleParam(m_visualCtrl, bForceFlag);
                    }
                    break;
                case StyleType.ST_ColorBar:
                    {
                        ColorBarStyleParam NewStyleParam = styleParam as ColorBarStyleParam;
                        // Always applies to colour bar 0 and always sets its width and height.
                        int nColorBarIndex = 0;
                        bool bSetWidthHeight = true;
                        NewStyleParam.ApplyStyleParam(m_visualCtrl, nColorBarIndex, bSetWidthHeight, bForceFlag);
                    }
                    break;
                case StyleType.ST_Compass:
                    {
                        CompassStyleParam NewStyleParam = styleParam as CompassStyleParam;
                        NewStyleParam.ApplyStyleParam(m_visualCtrl, bForceFlag);
                    }
                    break;
                case StyleType.ST_ConfigUnit:
                    (styleParam as ConfigUnitStyleParam).ApplyStyleParam(this, bForceFlag);

                    break;
            }

            return true;
        }

        /// <summary>
        /// 模业--获取样式，当异常时返回默认样式
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public BaseStyleParam GetStyleParam(string guid, StyleType type)
        {
            // Wells styles ignore the guid and come from m_oWellsStyleParam, not from the map.
            // Every other type needs a non-null guid, since TryGetValue throws on a null key.
            if (StyleType.ST_Wells == type)
            {
                if (null == m_oWellsStyleParam)
                    return MakeDefaultStyleParam(type);

                return m_oWellsStyleParam.Clone() as WellsStyleParam;
            }

            BaseStyleParam styleParam = new BaseStyleParam();
            if (m_mapGuidToStyleParam.TryGetValue(guid, out styleParam)) // 同guid下变量(曲线，道集等)  
            {
                // Hands back the result of Clone rather than the stored instance. A stored entry
                // is returned even if its own type differs from the requested type.
                return styleParam.Clone() as BaseStyleParam;
            }
            // This fallback is null for any type that MakeDefaultStyleParam has no case for.
            return MakeDefaultStyleParam(type);
        }

        public List<BaseStyleParam> GetStyleParamListByType(StyleType type)
        {
            // Returns the stored instances themselves, unlike GetStyleParam, in the dictionary's
            // enumeration order. The list is empty when none match.
            List<BaseStyleParam> styleParamList = new List<BaseStyleParam>();
            foreach (var styleParam in m_mapGuidToStyleParam.Values)
            {
                if (type == styleParam.m_iType)
                {
                    styleParamList.Add(styleParam);
                }
            }

            return styleParamList;
        }

        /// <summary>
        /// 模业--按类型生成默认元素参数
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private BaseStyleParam MakeDefaultStyleParam(StyleType type)
        {
            // Stays null for a type that has no case below, and callers receive that null.
            BaseStyleParam styleParam = null;
            switch (type)
            {
                case StyleType.ST_Axis:
                    styleParam = new AxisStyleParam();
                    break;
                case StyleType.ST_ColorBar:
                    styleParam = new ColorBarStyleParam();
                    break;
                case StyleType.ST_Compass:
                    styleParam = new CompassStyleParam();
                    break;
                case StyleType.ST_ConfigUnit:
                    styleParam = new ConfigUnitStyleParam();
                    break;
                case StyleType.ST_Curve:
                    styleParam = new CurveStyleParam();
                    break;
                case StyleType.ST_Fault:
                    styleParam = new FaultStyleParam();
                    break;
                case StyleType.ST_GlobalCurve:
                    styleParam = new GlobalCurveStyleParam();
                    break;
                case StyleType.ST_PointCloud:
                    styleParam = new PointCloudStyleParam();
                    break;
                case StyleType.ST_PolygonSlice:
                    styleParam = new PolygonSliceStyleParam();
                    break;
                case StyleType.ST_River:
                    // The river type gets a BaseRiverStyleParam, which is the class
                    // ApplyRiverStyleParam casts to.
                    styleParam = new BaseRiverStyleParam();
                    break;
                case StyleType.ST_Seism:
                    styleParam = new SeismStyleParam();
                    break;
                case StyleType.ST_SeismSlice:
                    styleParam = new SeismSliceStyleParam();
                    break;
                case StyleType.ST_Surface:
                    styleParam = new SurfaceStyleParam();
                    break;
                case StyleType.ST_Track:
                    styleParam = new TrackStyleParam();
                    break;
                case StyleType.ST_Well:
                    styleParam = new WellStyleParam();
                    break;
                case StyleType.ST_Wells:
                    styleParam = new WellsStyleParam();
                    break;
                case StyleType.ST_WellSlice:
                    styleParam = new WellSliceStyleParam();
                    break;
                case StyleType.ST_WellTop:
                    styleParam = new WellTopStyleParam();
                    break;
                default:
                    break;
            }
            return styleParam;
        }

        //自有的控制部分
        public WellsStyleParam GetWellsStyleParam()
        {
            // Curve application calls this once per curve, so each call yields a separate clone or
            // fresh default.
            if (null == m_oWellsStyleParam)
                return MakeDefaultStyleParam(StyleType.ST_Wells) as WellsStyleParam;

            return m_oWellsStyleParam.Clone() as WellsStyleParam;
        }
        protected bool ApplySurfaceStyleParam(BaseStyleParam styleParam, bool bForceFlag = false)
        {
            if (styleParam == null)
                return false;
            SurfaceStyleParam NewStyleParam = styleParam as SurfaceStyleParam;
            // Returns false only when the lookup yields null. Items whose element is not a
            // Surface3D are skipped, and true is still returned.
            var d3Items = DS3DTreeItem.FindItemByTypePropertyGuid(m_dataSource, NodeType.Surface, NewStyleParam.m_strGuid);
            if (null == d3Items)
                return false;
            foreach (var item in d3Items)
            {
                // The item's EID is the key that links a tree node to its element in the visual
                // control.
                Surface3D surface = m_visualCtrl.get_Elements(item.EID) as Surface3D;
                if (surface == null)
                    continue;
                DataModel.TGSCurveIndex index = new DataModel.TGSCurveIndex();
                // The index carries the item's names and table names, plus a well name where
                // MakeTGSCurveIndex can derive one.
                MakeTGSCurveIndex(item, ref index);
                NewStyleParam.ApplyStyleParam(surface, m_project, m_colorProxy3D, index, bForceFlag);
            }
            return true;
        }
        protected bool ApplyCurveStyleParam(BaseStyleParam styleParam, bool bForceFlag = false)
        {
            if (styleParam == null)
                return false;
            CurveStyleParam NewStyleParam = styleParam as CurveStyleParam;
            var d3Items = DS3DTreeItem.FindItemByTypePropertyGuid(m_dataSource, NodeType.Curve, NewStyleParam.m_strGuid);
            if (null == d3Items)
                return false;


            // Curves are drawn with the global curve style of their log property. A missing log
            // property or a missing global style therefore returns false before any curve is
            // touched.
            Property.LogProperty oLogProperty = NewStyleParam.GetGlobalCurvePropertyByCurvePropertyGuid(NewStyleParam.m_strGuid, m_project);
            if (null == oLogProperty)
                return false;

            // The global style is looked up by the log property's guid, so a stored global curve
            // style wins over the type default.
            GlobalCurveStyleParam oGlobalCurveStyleParam = GetStyleParam(oLogProperty.Guid, StyleType.ST_GlobalCurve) as GlobalCurveStyleParam;
            if (null == oGlobalCurveStyleParam)
                return false;

            // Stamping the log property guid means the param carries that guid whether it came
            // from the map or was freshly made.
            oGlobalCurveStyleParam.m_strGuid = oLogProperty.Guid;

            foreach (var item in d3Items)
            {
                Curve3D curve = m_visualCtrl.get_Elements(item.EID) as Curve3D;
                if (curve == null)
                    continue;
                DataModel.TGSCurveIndex index = new DataModel.TGSCurveIndex();
                MakeTGSCurveIndex(item, ref index);
                // Each curve is styled from its tree item, its element, the current wells settings
                // and the shared global curve style.
                NewStyleParam.ApplyStyleParam(item, curve, GetWellsStyleParam(), oGlobalCurveStyleParam, m_project, bForceFlag);
            }
            return true;
        }
        protected bool ApplyWellTopStyleParam(BaseStyleParam styleParam, bool bForceFlag = false)
        {
            if (styleParam == null)
                return false;
            WellTopStyleParam NewStyleParam = styleParam as WellTopStyleParam;
            var d3Items = DS3DTreeItem.FindItemByTypePropertyGuid(m_dataSource, NodeType.DepthPoint, NewStyleParam.m_strGuid);
            if (null == d3Items)
                return false;
            return true;
        }
        protected bool ApplyWellSliceStyleParam(BaseStyleParam styleParam, bool bForceFlag = false)
        {
            if (styleParam == null)
                return false;
            WellSliceStyleParam WellSliceStyleParam = styleParam as WellSliceStyleParam;
            var d3Items = DS3DTreeItem.FindItemByTypePropertyGuid(m_dataSource, NodeType.WellSlice, WellSliceStyleParam.m_strGuid);
            if (null == d3Items)
                return false;
            foreach (var item in d3Items)
            {
                // Items whose element is not a WellSlice3D are skipped; items are found by the
                // WellSlice node type and the style's guid.
                WellSlice3D wellSlice3D = m_visualCtrl.get_Elements(item.EID) as WellSlice3D;
                if (wellSlice3D == null)
                    continue;
                DataModel.TGSCurveIndex index = new DataModel.TGSCurveIndex();
                MakeTGSCurveIndex(item, ref index);
                WellSliceStyleParam.ApplyStyleParam(item, wellSlice3D, m_colorProxy3D, index, m_project, bForceFlag);
            }
            return true;
        }

        protected bool ApplyPolygonSliceStyleParam(BaseStyleParam styleParam, bool bForceFlag = false)
        {
            if (styleParam == null)
                return false;
            PolygonSliceStyleParam NewStyleParam = styleParam as PolygonSliceStyleParam;
            var d3Items = DS3DTreeItem.FindItemByTypePropertyGuid(m_dataSource, NodeType.PolygonSlice, NewStyleParam.m_strGuid);
            if (null == d3Items)
                return false;
            foreach (var item in d3Items)
            {
                // The element must be a PolygonSlice3D from the control's namespace, or the item
                // is skipped.
                TGS3DBaseElement.PolygonSlice3D polygonSlice3D = m_visualCtrl.get_Elements(item.EID) as TGS3DBaseElement.PolygonSlice3D;
                if (polygonSlice3D == null)
                    continue;
                DataModel.TGSCurveIndex index = new DataModel.TGSCurveIndex();
                MakeTGSCurveIndex(item, ref index);
                NewStyleParam.ApplyStyleParam(item, polygonSlice3D, m_colorProxy3D, index, m_project, bForceFlag);
            }
            return true;
        }

        protected bool ApplyPoinCloudStyleParam(BaseStyleParam styleParam, bool bForceFlag = false)
        {
            if (null == styleParam)
                return false;

            PointCloudStyleParam NewStyleParam = styleParam as PointCloudStyleParam;
            // Follows the same pattern as surfaces: a null lookup returns false, and items whose
            // element is not a PointCloud3D are skipped.
            var d3Items = DS3DTreeItem.FindItemByTypePropertyGuid(m_dataSource, NodeType.PointCloud, NewStyleParam.m_strGuid);
            if (null == d3Items)
                return false;

            foreach (var item in d3Items)
            {
                PointCloud3D pointCloud3D = m_visualCtrl.get_Elements(item.EID) as PointCloud3D;
                if (null == pointCloud3D)
                    continue;

                DataModel.TGSCurveIndex index = new DataModel.TGSCurveIndex();
                MakeTGSCurveIndex(item, ref index);
                NewStyleParam.ApplyStyleParam(pointCloud3D, m_colorProxy3D, index, m_project, item, bForceFlag);
            }

            return true;
        }

        protected bool ApplyFaultStyleParam(BaseStyleParam styleParam, bool bForceFlag = false)
        {
            if (null == styleParam)
                return false;

            FaultStyleParam NewStyleParam = styleParam as FaultStyleParam;
            // Fault items are matched by the Fault node type and the style's guid; elements that
            // are not Fault3D are skipped.
            var d3Items = DS3DTreeItem.FindItemByTypePropertyGuid(m_dataSource, NodeType.Fault, NewStyleParam.m_strGuid);
            if (null == d3Items)
                return false;

            foreach (var item in d3Items)
            {
                Fault3D fault3D = m_visualCtrl.get_Elements(item.EID) as Fault3D;
                if (null == fault3D)
                    continue;

                DataModel.TGSCurveIndex index = new DataModel.TGSCurveIndex();
                MakeTGSCurveIndex(item, ref index);
                NewStyleParam.ApplyStyleParam(fault3D, m_project, m_colorProxy3D, index, item, bForceFlag);
            }

            return true;
        }

        /// <summary>
        /// 模板-设置河模板显示
        /// </summary>
        /// <param name="styleParam"></param>
        /// <param name="bForceFlag"></param>
        protected void ApplyRiverStyleParam(BaseStyleParam styleParam, bool bForceFlag = false)
        {
            if (null == styleParam)
                return;

            BaseRiverStyleParam riverStyleParam = styleParam as BaseRiverStyleParam;
            // River items are matched by PropertyGuid over the m_dataSource list with a plain
            // Where, with no node-type filter, unlike the other helpers.
            var dataSource = m_dataSource.Where(d => d.PropertyGuid == riverStyleParam.m_strGuid).ToList();
            if (null == dataSource)
                return;

            foreach (var item in dataSource)
            {
                FaciesObject3D faciesObject = m_visualCtrl.get_Elements(item.EID) as FaciesObject3D;
                if (null == faciesObject)
                    continue;

                DataModel.TGSCurveIndex tgsCurveIndex = new DataModel.TGSCurveIndex();
                MakeTGSCurveIndex(item, ref tgsCurveIndex);
                riverStyleParam.ApplyStyleParam(faciesObject, this, item, bForceFlag);
                // Unlike the other helpers, each river element is told to RefreshData right after
                // its style is applied.
                faciesObject.RefreshData();
            }
        }
        /// <summary>
        /// 模板--生成TGS参数
        /// </summary>
        /// <param name="item"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool MakeTGSCurveIndex(DS3DTreeItem item, ref DataModel.TGSCurveIndex index)
        {
            // Returns false only for a null item. The index is filled in place through ref, and
            // fields not set here keep whatever they held before.
            if (null == item)
                return false;
            index.Name = item.Name;
            index.NameAlias = item.Alias;
            index.TableName = item.TableName;
            index.TableAlias = item.TableAlias;
            switch (item.DataType)
            {
                case NodeType.Well:
                    {
                        // A well node supplies its own name as the well name.
                        index.WellName = item.Name;
                    }
                    break;
                case NodeType.Curve:
                case NodeType.Track:
                case NodeType.DepthPoint:
                case NodeType.WellSlice:
                    {
                        // For these node types the well name comes from the grandparent node.
                        // Example: an item whose parent's parent is named W1 gets WellName W1. If
                        // either ancestor is missing, WellName is left as it was.
                        if (null != item.Parent && null != item.Parent.Parent)
                        {
                            index.WellName = item.Parent.Parent.Name;
                        }
                    }
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// 模板--刷新
        /// </summary>
        public void Refresh()
        {
            // Redraws the control; m_visualCtrl must be set first.
            m_visualCtrl.Refresh();
        }

        /// <summary>
        /// 模板--范围更新
        /// </summary>
        public void RefreshAxisRange() {
            // Asks the view attached to the control to set its axis range automatically from what
            // it now shows.
            this.m_visualCtrl.GetAttachView().AutoSetAxisRange();
        }

        public TGSImport.PropertyManager.PropertyInfo GetPropertyInfo()
        {
            // Property info is fetched from the shared PropertyHelper instance by project path, so
            // m_project must be set.
            return TGSImport.PropertyManager.PropertyHelper.Instance.GetPropertyInfo(this.m_project.getProjectPath());
        }
    }
}
