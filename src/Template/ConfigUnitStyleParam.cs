/*
 * Holds the display style for configuration-unit bodies drawn around wells: a base radius, a
 * colour style and a transparency, each changed through a setter that also raises m_bModify.
 * ApplyStyleParam(VisualTemplate) picks the ConfigUnit nodes in the template's data source linked
 * to this style's m_strGuid. For each one it finds the ConfigUnitObject3D and runs the per-element
 * overload. That overload builds a colour list with GetColorList, widens the radius with
 * GetRadius, sets opacity and refreshes the element. The static RefreshConfigUnitRadius starts
 * from one well code instead and refreshes only the radius of the units attached to that well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TGS3DBaseModule.Proxy;
using TGS.ModuleInterface.PropertyManager;
using TGS3DBaseModule.Interface;
using ProperTemplate.ConfigurationUnitTemplate;
using TGS.DataInterface.DataModel;
using TGS3DBaseModule.Output;
using System.Drawing;
using TGS.ModuleInterface.PropertyManager.Property;
using GeologyVisual3D.AMProxy;
using TGSControl3D;

namespace GeologyVisual3D.Template
{
    [Serializable]
    public class ConfigUnitStyleParam : BaseStyleParam
    {
        public ConfigUnitStyleParam()
        {
            m_iType = StyleType.ST_ConfigUnit;
            iColorStyle = TGS3DBaseModule.Proxy.ColorStyle.ColorStyle_Template;
            // Transparency is a percentage; the per-element ApplyStyleParam turns this default
            // into opacity as 1 - 80/100 = 0.2.
            fTransparence = 80.0f;
            // Base radius before GetRadius adds a well track width; with no matching well node
            // this value is used unchanged.
            dRadius = 10.0;
        }
        #region Radius
        public double dRadius { get; set; }
        public bool SetRadius(double value)
        {
            dRadius = value;
            m_bModify = true;
            return true;
        }
        #endregion
        #region ColorStyle
        public ColorStyle iColorStyle { get; set; }
        public bool SetColorStyle(ColorStyle value)
        {
            iColorStyle = value;
            m_bModify = true;
            return true;
        }
        /// <summary>
        /// The colour styles offered for configuration units; GetColorList handles exactly these
        /// two and returns an empty list for any other style.
        /// </summary>
        public static List<ColorStyle> s_listColorStyle = new List<ColorStyle>()
        {
            ColorStyle.ColorStyle_PropertySource,
            ColorStyle.ColorStyle_Template
        };
        #endregion
        #region Transparence
        public float fTransparence { get; set; }
        public bool SetTransparence(float value)
        {
            fTransparence = value;
            m_bModify = true;
            return true;
        }
        #endregion
        #region Public Function
        public bool ApplyStyleParam(VisualTemplate visualTemplate, bool bForceFlag = false)
        {
            if (visualTemplate == null)
            {
                return false;
            }
            // Configuration-unit nodes point at their folder property through
            // strCorrelativePropertyGuid, so one style object covers every unit node of the folder
            // whose guid it carries.
            List<DS3DTreeItem> listConfigUnit = visualTemplate.m_dataSource.Where(d => ((NodeType.ConfigUnit == d.DataType) && (d.strCorrelativePropertyGuid == m_strGuid))).ToList();
            if (listConfigUnit == null || listConfigUnit.Count == 0)
            {
                // Finding no matching node is not a failure; only a null template makes this
                // overload return false.
                return true;
            }
            VisualControl3D visualCtrl3D = visualTemplate.m_visualCtrl;
            // Fetched once and shared by every element in the loop rather than looked up per item.
            WellsStyleParam wellsParam = visualTemplate.GetWellsStyleParam();
            foreach (DS3DTreeItem item in listConfigUnit)
            {
                // Items whose scene element is missing or of another type are skipped without
                // affecting the return value.
                if (visualCtrl3D.get_Elements(item.EID) is ConfigUnitObject3D configUnit3D)
                {
                    ApplyStyleParam(configUnit3D, item, visualTemplate, wellsParam, bForceFlag);
                }
            }
            return true;
        }
        /// <summary>
        /// Resolves the folder property named by the item's strCorrelativePropertyGuid, asks the
        /// data proxy which unit names occur in this well, and maps each name to a colour. Returns
        /// null when the item, template or folder cannot be found, and the five-argument
        /// ApplyStyleParam passes that null straight to SetColorList.
        /// </summary>
        public List<int> GetColorList(DS3DTreeItem item, VisualTemplate visualTemplate, ColorStyle colorStyle)
        {
            if (item == null || visualTemplate == null)
            {
                return null;
            }
            TGSProjectManage.TGSProject project = visualTemplate.m_project;
            string strConfigUnitFolderGuid = item.strCorrelativePropertyGuid;
            // Get ConfigUnitFolderProperty
            if (!(TGS3DBaseModule.Interface.PublicInterface.GetPropertyByTypeGuid(project, PropertyType.Type_ConfigUnitFolder, strConfigUnitFolderGuid) is ConfigUnitFolderProperty configUnitFolder))
            {
                return null;
            }
            IDataProxy3D dataProxy3D = visualTemplate.m_dataProxy3D;
            // Get ConfigUnitNameList
            string strWellCode = item.TableName;
            // For configuration-unit nodes TableName carries the well code, while the folder
            // property supplies the table that holds the unit data.
            string strTableName = configUnitFolder.TableName;
            List<string> listConfigUnitName = new List<string>();
            // The proxy fills listConfigUnitName in place, limited to the names checked for this
            // folder in the template.
            List<string> listCheckedConfigUnitName = visualTemplate.GetCheckedConfigUnitNameListOfTheFolderGuid(strConfigUnitFolderGuid);
            (dataProxy3D as AMDataProxy3D).GetContainedConfigUnitNameList(ref listConfigUnitName, strWellCode, listCheckedConfigUnitName, strTableName);
            // GetColorList
            List<int> listColorArgb = new List<int>();
            switch(colorStyle)
            {
                case ColorStyle.ColorStyle_PropertySource:
                    {
                        // Names with no ConfigUnitItem property are skipped, so the colour list
                        // can be shorter than the name list.
                        foreach(string name in listConfigUnitName)
                        {
                            ConfigUnitItemProperty configUnitItem = TGS3DBaseModule.Interface.PublicInterface.GetPropertyInfo(project).GetPropertyByShowName(PropertyType.Type_ConfigUnitItem, name) as ConfigUnitItemProperty;
                            if(configUnitItem != null)
                            {
                                listColorArgb.Add(configUnitItem.ColorArgb);
                            }
                        }
                        break;
                    }
                case ColorStyle.ColorStyle_Template:
                    {
                        // The folder's ColorTagName selects a colour template, and MatchColors
                        // then picks a fill colour per unit name.
                        ConfigurationUnitColorData colorData = project.GetTemplateManager().GetCfgUnitTemplateManager().GetCfgUnitColorTagData(configUnitFolder.ColorTagName);
                        if (colorData == null)
                        {
                            // Without a colour template every resolvable unit is drawn white,
                            // using the same skip rule as the property-source branch.
                            foreach (string name in listConfigUnitName)
                            {
                                ConfigUnitItemProperty configUnitItem = TGS3DBaseModule.Interface.PublicInterface.GetPropertyInfo(project).GetPropertyByShowName(PropertyType.Type_ConfigUnitItem, name) as ConfigUnitItemProperty;
                                if (configUnitItem != null)
                                {
                                    listColorArgb.Add(Color.White.ToArgb());
                                }
                            }
                        }
                        else
                        {
                            // With a template every name gets an entry, so here the list length
                            // equals the name count.
                            foreach (string name in listConfigUnitName)
                            {
                                listColorArgb.Add(colorData.MatchColors(name).fillColor.ToArgb());
                            }
                        }                  
                        break;
                    }
            }
            return listColorArgb;
        }
        /// <summary>
        /// Fetches the template's wells style itself and delegates; it reports true once its own
        /// arguments are non-null, whatever the inner call returns.
        /// </summary>
        public bool ApplyStyleParam(ConfigUnitObject3D elem3D, DS3DTreeItem item, VisualTemplate visualTemplate, bool bForceFlag = false)
        {
            if (elem3D == null || item == null || visualTemplate == null)
            {
                return false;
            }
            WellsStyleParam styleParam = visualTemplate.GetWellsStyleParam();
            ApplyStyleParam(elem3D, item, visualTemplate, styleParam, bForceFlag);
            return true;
        }
        public bool ApplyStyleParam(ConfigUnitObject3D elem3D, DS3DTreeItem item, VisualTemplate visualTemplate, WellsStyleParam wellsStyleParam, bool bForceFlag = false)
        {
            if (elem3D == null || item == null || visualTemplate == null || wellsStyleParam == null)
            {
                return false;
            }
            string strWellCode = item.TableName;
            double dRadius = GetRadius(visualTemplate, wellsStyleParam, strWellCode);
            // The colour style comes from this instance, while the radius also depends on the
            // wells style passed in.
            List<int> listColorArgb = GetColorList(item, visualTemplate, iColorStyle);
            elem3D.SetColorList(listColorArgb);
            elem3D.SetRadius(dRadius);
            // Example: fTransparence 80 gives opacity 1 - 0.8 = 0.2, and 0 gives a fully opaque
            // 1.0.
            elem3D.SetOpacity(1.0f- fTransparence/100.0f);
            elem3D.RefreshData();
            return true;
        }
        /// <summary>
        /// Starts from this style's dRadius and adds the track width when the template holds a Well
        /// node named after the well code. Example: radius 10 with line style 0 and line width 1
        /// gives 11; with a pipe style and pipe width 100 it gives 110.
        /// </summary>
        public double GetRadius(VisualTemplate visualTemplate, WellsStyleParam wellsStyleParam, string strWellCode)
        {
            double dRadius = this.dRadius;
            // Missing inputs fall back to the base radius rather than failing.
            if(visualTemplate == null || wellsStyleParam == null || string.IsNullOrEmpty(strWellCode))
            {
                return dRadius;
            }
            List<DS3DTreeItem> listWellItem = visualTemplate.m_dataSource.Where(d => ((NodeType.Well == d.DataType) && (d.Name == strWellCode))).ToList();
            if (listWellItem != null && listWellItem.Count > 0)
            {
                // Line style 0 adds the line width; any other value is treated as pipe mode.
                if (wellsStyleParam.iTrackLineStyle == 0)
                {
                    dRadius += wellsStyleParam.fTrackLineWidth;
                }
                else
                {
                    dRadius += wellsStyleParam.fTrackPipeWidth;
                }
            }
            return dRadius;
        }
        /// <summary>
        /// Starts from a well rather than a folder. It finds every ConfigUnit node whose TableName
        /// equals the well code and fetches that node's own ConfigUnitStyleParam through its folder
        /// guid. Each instance then recomputes the radius with its own base dRadius.
        /// </summary>
        public static void RefreshConfigUnitRadius(WellsStyleParam wellsStyleParam, VisualTemplate visualTemplate, string strWellCode)
        {
            if (visualTemplate == null || wellsStyleParam == null || string.IsNullOrEmpty(strWellCode))
            {
                return;
            }
            List<DS3DTreeItem> listConfigUnitItem = visualTemplate.m_dataSource.Where(d => ((NodeType.ConfigUnit == d.DataType) && (d.TableName == strWellCode))).ToList();
            if (listConfigUnitItem == null)
            {
                return;
            }
            foreach(DS3DTreeItem item in listConfigUnitItem)
            {
                // Nodes with no stored configuration-unit style are left unchanged.
                if(visualTemplate.GetStyleParam(item.strCorrelativePropertyGuid, StyleType.ST_ConfigUnit) is ConfigUnitStyleParam configUnitStyleParam)
                {
                    configUnitStyleParam.RefreshRadius(wellsStyleParam, visualTemplate, item);
                }
            }
        }
        /// <summary>
        /// Updates only the radius of one element, leaving its colours and opacity as they were,
        /// then refreshes it.
        /// </summary>
        public void RefreshRadius(WellsStyleParam wellsStyleParam, VisualTemplate visualTemplate, DS3DTreeItem item)
        {
            if(wellsStyleParam == null || visualTemplate == null || item == null )
            {
                return;
            }
            if(!(visualTemplate.m_visualCtrl.get_Elements(item.EID) is ConfigUnitObject3D configUnit3D))
            {
                return;
            }
            double dRadius = GetRadius(visualTemplate, wellsStyleParam, item.TableName);
            configUnit3D.SetRadius(dRadius);
            configUnit3D.RefreshData();
        }
        #endregion
    }
}
