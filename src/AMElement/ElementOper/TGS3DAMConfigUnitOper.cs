/*
 * Builds and maintains the 3D config-unit column drawn along a well. There is one element per well
 * node (WellFilterProperty) under a config-unit folder, and its geometry, label names, colors and
 * radius come from that folder's checked ConfigUnit items and checked attribute field. Check
 * events pass through RespondCheck and CheckNodeProcess before the base class handles the element
 * itself. SetElemData fills geometry, depth type, names and colors, and SetMiddleWareElemProp
 * applies colors, radius and label size. The Refresh methods recompute one aspect for existing
 * elements, matched by folder GUID (puid) or by well code, and every method reads or updates the
 * check and tag lists shared through _param.formInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElemProperty;
using System.Drawing;
using GeologyVisual3D.AMElement.ElemProperty;
using GeologyVisual3D.AMProxy;
using TGS.ModuleInterface.UI.FrameEnvironment;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using DevExpress.XtraEditors;
using TGSControl3D;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMConfigUnitOper : TGS3DAMBaseElemOper
    {
        public TGS3DAMConfigUnitOper(TGSProjectManage.TGSProject project, TGS3DAMBaseParam param)
			:base(project, param)
        {
        }

        public override PropertyType GetPropertyType()
        {
            return PropertyType.WellSection2DProperty;
        }

        public override int GetTypeId()
        {
            return 174;
        }

        /// <summary>
        /// Parents the element to the config-unit folder of its well node, so the refresh methods
        /// can find all elements of a folder by comparing puid with the folder GUID.
        /// </summary>
        protected override void SetParentID(TGS3DBaseElem elem, DataProperty prop)
        {
            if (elem == null || prop == null)
            {
                return;
            }
            WellFilterProperty nodeProp = prop as WellFilterProperty;
            elem.puid = nodeProp.FolderGuid;
        }

        public override TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            if (prop == null)
            {
                return null;
            }
            // The element is refused only when it is being checked while the ribbon's flatten flag
            // is set; unchecking is never blocked here.
            AMFormInfo formInfo = (AMFormInfo)_param.formInfo;
            if (bCheck && formInfo.amRibbonMenuParam.bFlattenFlag)
            {
                // The progress display is closed before the modal message box appears, then the
                // property goes to CheckFalieClearGuids and no element is returned.
                UIFrame.EndProgress("");
                XtraMessageBox.Show("空间拉平下不显示该对象！", "提示");
                CheckFalieClearGuids(prop);
                return null;
            }
            CheckNode(bCheck, prop.Guid, GetPropertyType());
            return CheckNodeProcess(bCheck, prop);
        }

        public override TGS3DBaseElem CheckNodeProcess(bool bCheck, DataProperty prop)
        {
            if (prop == null)
            {
                return null;
            }
            string strFolderGuid = (prop as WellFilterProperty).FolderGuid;

            // When checking, nothing is created unless the owning config-unit folder node is
            // itself checked; an uncheck always reaches the base class whatever the folder's
            // state.
            if (bCheck && (!IsNodeChecked(strFolderGuid)))
            {
                return null;
            }
            return base.CheckNodeProcess(bCheck, prop);              
        }


        public override bool SetMiddleWareElemProp(TGS3DBaseElem elem, TGSControl3D.BaseObject3D obj)
        {
            if (elem == null || obj == null)
            {
                return false;
            }
            ConfigUnitObject3D elem3D = obj as ConfigUnitObject3D;
            // Style settings are read from the parent folder element (type 172) through puid,
            // while the well node supplies the well code and folder GUID.
            TGS3DAMCfgUnitFolderProperty styleProp = GetElemProp(elem.puid, 172) as TGS3DAMCfgUnitFolderProperty;
            WellFilterProperty nodeProp = GetNodeProp(elem.propertyId) as WellFilterProperty;
            SetElemColorList(elem3D, nodeProp, styleProp);

            // Here the radius uses the global well style held in formInfo, whereas RefreshRadius
            // is handed a well style by its caller.
            TGS3DWellProperty wellsStyleProp = _param.formInfo.globalWellProperty;
            double dRadius = GetRadius(nodeProp, styleProp, wellsStyleProp);
            elem3D.SetRadius(dRadius);

            // Label font size is fixed at 100 for every element and does not depend on the style
            // properties.
            elem3D.SetLableFontSize(100);

            return true;
        }

        /// <summary>
        /// Returns the checked ConfigUnit items of the given folder, in global check-list order. It
        /// returns null when no ConfigUnit check list exists at all, but an empty list when the
        /// list exists and nothing matches. As a side effect, GUIDs whose node property no longer
        /// resolves are removed from the shared check list, so every caller also prunes stale
        /// entries.
        /// </summary>
        public List<ConfigUnitItemProperty> GetCheckedCfgUnitList(string strFolderGuid)
        {
            List<string> guidList = null;
            if (!_param.formInfo.globalElemCheckLst.TryGetValue((int)PropertyType.ConfigUnit, out guidList))
            {
                return null;
            }
            List<ConfigUnitItemProperty> listCfgUnitSubNameProp = new List<ConfigUnitItemProperty>();
            List<string> deleteList = new List<string>();
            foreach (string nodeGuid in guidList)
            {
                ConfigUnitItemProperty cUnitSubProp = GetNodeProp(PropertyType.ConfigUnit, nodeGuid) as ConfigUnitItemProperty;
                if (cUnitSubProp == null)
                {
                    // Stale GUIDs are only collected here because guidList is being enumerated;
                    // removing from it inside the foreach would throw.
                    deleteList.Add(nodeGuid);
                    continue;
                }
                if (!cUnitSubProp.FolderGuid.Equals(strFolderGuid))
                {
                    continue;
                }
                listCfgUnitSubNameProp.Add(cUnitSubProp);
            }
            if (deleteList.Count > 0)
            {
                _param.formInfo.globalElemCheckLst[(int)PropertyType.ConfigUnit].RemoveAll((d) => { return deleteList.Contains(d); });
            }
            return listCfgUnitSubNameProp;
        }

        /// <summary>
        /// Returns the first checked CfgUnitField property whose FolderGuid equals the given
        /// folder, in check-list order. It returns null if there is none or no CfgUnitField list
        /// exists, and unresolved GUIDs are skipped but, unlike in GetCheckedCfgUnitList, not
        /// pruned.
        /// </summary>
        public DataFieldProperty GetCheckedCfgUnitAttrPropOfTheFolder(string strFolderGuid)
        {
            List<string> guidList = null;
            PropertyType type = PropertyType.CfgUnitField;
            if (!_param.formInfo.globalElemCheckLst.TryGetValue((int)type, out guidList))
            {
                return null;
            }
            foreach (string nodeGuid in guidList)
            {
                DataFieldProperty fieldProperty = GetNodeProp(type, nodeGuid) as DataFieldProperty;
                if (fieldProperty == null)
                {
                    continue;
                }
                if (strFolderGuid != fieldProperty.FolderGuid)
                {
                    continue;
                }
                //依次判断该文件夹下有没有选中的子结构，找到了返回该属性接口，表示存在
                return fieldProperty;
            }
            return null;
        }

        /// <summary>
        /// Builds one ARGB value per config unit that the data proxy reports as contained in this
        /// well's folder table, limited to the checked items, and hands the list to the 3D object.
        /// It returns without touching the object when the node or its folder property can't be
        /// found.
        /// </summary>
        public void SetElemColorList(ConfigUnitObject3D elem3D, WellFilterProperty nodeProp, TGS3DAMCfgUnitFolderProperty styleProp)
        {
            if (elem3D == null || nodeProp == null)
            {
                return;
            }
            string folderGuid = nodeProp.FolderGuid;
            ConfigUnitFolderProperty folderProperty = GetNodeProp(PropertyType.ConfigUnitFolder, folderGuid) as ConfigUnitFolderProperty;
            if (folderProperty == null)
            {
                return;
            }
            string strWellCode = nodeProp.WellCode;
            string strTableName = folderProperty.TableName;

            List<ConfigUnitItemProperty> containedCfgUnitNameList = new List<ConfigUnitItemProperty>();
            List<ConfigUnitItemProperty> checkedCfgUnitList = GetCheckedCfgUnitList(folderGuid);
            // The proxy fills containedCfgUnitNameList from the folder's table for this well, so
            // the order it returns sets the order of the colors below.
            _param.DataProxy.GetContainedConfigUnitNameList(containedCfgUnitNameList, strWellCode, checkedCfgUnitList, strTableName);

            // Transparency is a percentage from 0 to 100 mapped onto alpha from 255 down to 0. For
            // example, fTransparence 40 gives (1-0.4)*255 = 153.
            int iOpacityValue = (int)((1-styleProp.fTransparence/100.0)*255);
            List<int> colorList = new List<int>();
            // Color style 5 keeps each item's stored color and replaces only its alpha with the
            // opacity above; with fTransparence 0 every color gets full alpha 255.
            if (styleProp.iColorStyle == 5)
            {
                foreach (ConfigUnitItemProperty cfgUnitsubName in containedCfgUnitNameList)
                {
                    Color color = Color.FromArgb(cfgUnitsubName.ColorArgb);
                    color = Color.FromArgb(iOpacityValue, color);
                    colorList.Add(color.ToArgb());
                }
            }
            else if(styleProp.iColorStyle == 11)
            {
                // Style 11 takes fill colors from the folder's color tag template, matched by each
                // item's ShowName, and uses them without the opacity above. If the tag data is
                // missing, every item gets white, so the list length still equals the contained
                // count. For any other style value the list stays empty and SetColorList receives
                // no colors.
                var ctMgr = _project.GetTemplateManager().GetCfgUnitTemplateManager();
                var cfgUnitColorData = ctMgr.GetCfgUnitColorTagData(folderProperty.ColorTagName);
                if (cfgUnitColorData == null)
                {
                    foreach (ConfigUnitItemProperty cfgUnitsubName in containedCfgUnitNameList)
                    {
                        colorList.Add(Color.White.ToArgb());
                    }
                }
                else 
                {
                    foreach (ConfigUnitItemProperty cfgUnitsubName in containedCfgUnitNameList)
                    {
                        var color = cfgUnitColorData.MatchColors(cfgUnitsubName.ShowName).fillColor;
                        colorList.Add(color.ToArgb());
                    }
                }
            }
            elem3D.SetColorList(colorList);
        }

        /// <summary>
        /// The radius is the folder style's base radius plus the width of the well track as
        /// currently drawn: TrackLineWidth for track style 0, TrackPipeWidth for style 1, and
        /// nothing for other styles. For example, base 5 with style 1 and pipe width 3 gives 8. If
        /// any input is null it returns 0, and if the well's element is absent or has no 3D object
        /// only the base radius is used.
        /// </summary>
        protected double GetRadius(WellFilterProperty nodeProp, TGS3DAMCfgUnitFolderProperty styleProp, TGS3DWellProperty wellsStyleProp)
        {
            double dRadius = 0.0;
            if (nodeProp == null || styleProp == null || wellsStyleProp == null)
            {
                return dRadius;
            }
            dRadius = styleProp.dRadius;
            string strWellCode = nodeProp.WellCode;
            TGS3DBaseElem wellElem = GetModuleElem(strWellCode, 1);
            if (wellElem == null || !wellElem.hasBaseObject3D)
            {
                return dRadius;
            }
            TGS3DTrackProperty trackProperty = wellsStyleProp.trackProp;
            switch (trackProperty.TrackLineStyle)
            {
                case 0:
                    dRadius += trackProperty.TrackLineWidth;
                    break;
                case 1:
                    dRadius += trackProperty.TrackPipeWidth;
                    break;
                default:
                    break;
            }
            return dRadius;
        }

        public void RefreshColorListByFloderProp(ConfigUnitFolderProperty folderProp)
        {
            if (folderProp == null)
            {
                return;
            }
            // Each checked item leads to a full pass in RefreshColorListByCfgUnitItemProp over
            // elements of this folder; with no checked items, or no ConfigUnit check list, nothing
            // is recolored.
            List<ConfigUnitItemProperty> listCfgUnitSubNameProp = GetCheckedCfgUnitList(folderProp.Guid);
            List<TGS3DBaseElem> cfgUnitElemsExist = GetModuleTypeElemsHasObj(GetTypeId());
            string folderGuid = folderProp.Guid;
            foreach (ConfigUnitItemProperty cfgUnitSubProp in listCfgUnitSubNameProp ?? new List<ConfigUnitItemProperty>())
            {
                RefreshColorListByCfgUnitItemProp(cfgUnitSubProp);
            }
        }

        /// <summary>
        /// Recolors every existing element of this type in the item's folder and pushes its
        /// properties to the 3D object. SetColorList is given null, so each element reloads its own
        /// well node.
        /// </summary>
        public void RefreshColorListByCfgUnitItemProp(ConfigUnitItemProperty cfgUnitItemProp)
        {
            if (cfgUnitItemProp == null)
            {
                return;
            }
            List<TGS3DBaseElem> elemList = GetModuleTypeElemsHasObj(GetTypeId());
            string strFolderGuid= cfgUnitItemProp.FolderGuid;
            foreach (TGS3DBaseElem elem in elemList)
            {
                if (strFolderGuid != elem.puid)
                {
                    continue;
                }
                SetColorList(elem, null);
                RefreshMiddleWareElemProp(elem);
            }
        }

        public void RefreshNameList(string strFolderGuid)
        {
            // A null or empty folder GUID does nothing; otherwise every element of this type in
            // that folder reloads its names from its own well node.
            if (string.IsNullOrEmpty(strFolderGuid))
            {
                return;
            }
			
			//取出当前3D模型中该类型的所有构件
			List<TGS3DBaseElem> elemList = GetModuleTypeElemsHasObj(GetTypeId());
            foreach (TGS3DBaseElem elem in elemList)
            {
                //获取当前构件的文件夹GUID
                if (elem.puid != strFolderGuid)
                {
                    continue;
                }
                SetNameList(elem, null);
                RefreshMiddleWareElem(elem);
            }
        }

        /// <summary>
        /// Reloads names only for this well's elements whose folder shows the well-name field as
        /// its checked attribute; elements showing another field are left unchanged.
        /// </summary>
        public void RefreshNameListByWellCode(string strWellCode)
        {
            if (string.IsNullOrEmpty(strWellCode))
            {
                return;
            }
			
			//取出当前3D模型中该类型的所有构件
            List<TGS3DBaseElem> elemList = GetModuleTypeElemsHasObj(GetTypeId());
            foreach (TGS3DBaseElem elem in elemList)
            {
				//获取当前构件的属性节点
                WellFilterProperty filterProp = GetNodeProp(elem.propertyId) as WellFilterProperty;
				//如果当前属性节点为空或井号和传入参数不符则继续循环
                if (filterProp == null || filterProp.WellCode!=strWellCode)
                {
                    continue;
				}
				//获取构件文件夹中已勾选的以“属性方式”显示的分层属性的字段的属性信息
                DataFieldProperty fieldProperty = GetCheckedCfgUnitAttrPropOfTheFolder(filterProp.FolderGuid);
				//未从构件文件夹中已勾选的以“属性方式”显示的分层属性的字段列表中获取到属性表字段属性或构件字段属性的字段名与分层属性名称字段名不同，则继续循环
                if (fieldProperty == null || AMDataProxy3D.s_cfgWellNameField != fieldProperty.FieldName)
                {
                    continue;
                }
                SetNameList(elem, filterProp);
                RefreshMiddleWareElem(elem);
            }
        }

        /// <summary>
        /// Recomputes the radius for elements whose well code is in listWellCode, using the passed
        /// well style, and refreshes each 3D object with RefreshData(false); elements without a
        /// ConfigUnitObject3D are skipped.
        /// </summary>
        public void RefreshRadius(TGS3DWellProperty wellsStyleProp, List<string> listWellCode)
        {
            if (wellsStyleProp == null || listWellCode == null)
            {
                return;
            }
            List<TGS3DBaseElem> elemList = GetModuleTypeElemsHasObj(GetTypeId());
            foreach (TGS3DBaseElem elem in elemList)
            {
                WellFilterProperty nodeProp = GetNodeProp(elem.propertyId) as WellFilterProperty;
                if (nodeProp == null || !listWellCode.Contains(nodeProp.WellCode))
                {
                    continue;
                }
                ConfigUnitObject3D elem3D = GetMiddleWareElem(elem.uid) as ConfigUnitObject3D;
                if (elem3D == null)
                {
                    continue;
                }
                TGS3DAMCfgUnitFolderProperty styleProp = GetElemProp(elem.puid, 172) as TGS3DAMCfgUnitFolderProperty;
                double dRadius = GetRadius(nodeProp, styleProp, wellsStyleProp);
                elem3D.SetRadius(dRadius);
                elem3D.RefreshData(false);
            }
        }

        /// <summary>
        /// When prop is null, the well node is looked up by the element's propertyId; otherwise
        /// prop is taken as the well node. Style comes from the parent folder element.
        /// </summary>
        protected void SetColorList(TGS3DBaseElem elem, DataProperty prop)
        {
            if (elem == null)
            {
                return;
            }
            ConfigUnitObject3D elem3D = GetMiddleWareElem(elem.uid) as ConfigUnitObject3D;
            if (elem3D == null)
            {
                return;
            }
            WellFilterProperty nodeProp = null;
            if (prop == null)
            {
                nodeProp = GetNodeProp(elem.propertyId) as WellFilterProperty;
            }
            else
            {
                nodeProp = prop as WellFilterProperty;
            }
            string folderGuid = nodeProp.FolderGuid;
            TGS3DAMCfgUnitFolderProperty styleProp = GetElemProp(elem.puid, 172) as TGS3DAMCfgUnitFolderProperty;
            SetElemColorList(elem3D, nodeProp, styleProp);
        }

        /// <summary>
        /// The data proxy fills parallel x, y and z coordinate lists plus a list of start and end
        /// indices into them for this well's checked items. Coordinates are set before the index
        /// list. It returns false without calling the proxy when any argument is null or the well
        /// code is empty.
        /// </summary>
        protected bool SetConfigUnitIndexData(ConfigUnitObject3D elem3D, string strWellCode, ConfigUnitFolderProperty folderProperty, List<ConfigUnitItemProperty> listCfgUnitSubNameProp)
        {
            if (elem3D == null || string.IsNullOrEmpty(strWellCode) || folderProperty == null || listCfgUnitSubNameProp == null)
            {
                return false;
            }

            List<int> lineStartEndIndexList = new List<int>();
            List<double> xList = new List<double>();
            List<double> yList = new List<double>();
            List<double> zList = new List<double>();
            (_param.DataProxy as AMDataProxy3D).GetConfigUnitDataTopBottomDepthIndex(
                ref lineStartEndIndexList, ref xList, ref yList, ref zList,
                strWellCode, listCfgUnitSubNameProp, folderProperty.TableName, false);
            elem3D.SetData(xList, yList, zList);
            elem3D.SetLineStartEndIndexList(lineStartEndIndexList);

            return true;
        }

        /// <summary>
        /// 设置构件数据
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="prop"></param>
        public override void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
            ConfigUnitObject3D elem3D = GetMiddleWareElem(elem.uid) as ConfigUnitObject3D;
            if (elem3D == null)
            {
                return;
            }
            WellFilterProperty nodeProp = null;
            if (prop == null)
            {
                nodeProp = GetNodeProp(elem.propertyId) as WellFilterProperty;
            }
            else
            {
                nodeProp = prop as WellFilterProperty;
            }
            string folderGuid = nodeProp.FolderGuid;
            ConfigUnitFolderProperty folderProperty = GetNodeProp(PropertyType.ConfigUnitFolder, folderGuid) as ConfigUnitFolderProperty;
            List<ConfigUnitItemProperty> checkedCfgUnitList = GetCheckedCfgUnitList(folderGuid);
            // With no ConfigUnit check list the element gets no data at all, while an empty
            // checked list still goes on to set empty geometry.
            if (checkedCfgUnitList == null)
            {
                return;
            }
            // Geometry and its index list are set first, then depth type, names and colors, all
            // from the same well node.
            SetConfigUnitIndexData(elem3D, nodeProp.WellCode, folderProperty, checkedCfgUnitList);
            elem3D.SetDepthType(0, _param.formInfo.DepthType);
            SetNameList(elem, nodeProp);
            SetColorList(elem, nodeProp);
        }

        /// <summary>
        /// Without a checked attribute field for the folder, an empty name list is set, which
        /// clears any labels; if the field exists but the folder property is missing, the names are
        /// left as they were.
        /// </summary>
        protected void SetNameList(TGS3DBaseElem elem, DataProperty prop)
        {
            if (elem == null)
            {
                return;
            }
            ConfigUnitObject3D elem3D = GetMiddleWareElem(elem.uid) as ConfigUnitObject3D;
            if (elem3D == null)
            {
                return;
            }
            WellFilterProperty nodeProp = null;
            if (prop == null)
            {
                nodeProp = GetNodeProp(elem.propertyId) as WellFilterProperty;
            }
            else
            {
                nodeProp = prop as WellFilterProperty;
            }
            string folderGuid = nodeProp.FolderGuid;
            DataFieldProperty fieldProp = GetCheckedCfgUnitAttrPropOfTheFolder(folderGuid);
            List<string> containedNameList = new List<string>();
            if (fieldProp != null)
            {
                ConfigUnitFolderProperty folderProperty = GetNodeProp(PropertyType.ConfigUnitFolder, folderGuid) as ConfigUnitFolderProperty;
                if (folderProperty == null)
                {
                    return;
                }
                List<ConfigUnitItemProperty> checkedCfgUnitList = GetCheckedCfgUnitList(folderGuid);
                ((AMDataProxy3D)_param.DataProxy).GetContainedNameList(containedNameList, nodeProp.WellCode, checkedCfgUnitList, fieldProp, folderProperty.TableName);
            }
            elem3D.SetNameList(containedNameList);
        }

        /// <summary>
        /// Keeps the well folder GUID in both the bound tag check list and nonePropertyTagGuids,
        /// adding it only when absent and removing it only when present. It then checks or unchecks
        /// each well node given by the dictionary values and refreshes its 3D element. Values that
        /// don't resolve to a WellSection2DProperty node are skipped, and the keys are not read.
        /// </summary>
        public void RespondConfigUnitWellCheck(bool bCheck, string wellFolderGuid, Dictionary<string, string> wellCodeAndGuid)
        {
            if (bCheck)
            {
                if (!_param.formInfo.BindTagList.CheckTagDataGuidList.Contains(wellFolderGuid))
                {
                    _param.formInfo.BindTagList.CheckTagDataGuidList.Add(wellFolderGuid);
                }
                //勾选井文件夹后nonePropertyTagGuids加入井文件夹tag的guid
                if (!_param.formInfo.nonePropertyTagGuids.Contains(wellFolderGuid))
                {
                    _param.formInfo.nonePropertyTagGuids.Add(wellFolderGuid);
                }
            }
            else
            {
                if (_param.formInfo.BindTagList.CheckTagDataGuidList.Contains(wellFolderGuid))
                {
                    _param.formInfo.BindTagList.CheckTagDataGuidList.Remove(wellFolderGuid);
                }
                if (_param.formInfo.nonePropertyTagGuids.Contains(wellFolderGuid))
                {
                    _param.formInfo.nonePropertyTagGuids.Remove(wellFolderGuid);
                }
            }

            foreach (KeyValuePair<string, string> kvData in wellCodeAndGuid)
            {
                DataProperty prop = GetNodeProp(PropertyType.WellSection2DProperty, kvData.Value);
                if (prop == null)
                {
                    continue;
                }
                // RespondCheck applies the flatten-flag and folder checks for each node, so some
                // wells in the dictionary may end up without an element.
                RespondCheck(bCheck, prop);
                RefreshMiddleWareElem(prop.Guid);
            }
        }
    }
}
