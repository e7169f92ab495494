/*
 * Operates configuration-unit folder nodes, which group well filters and hold the display style
 * used by the 3D configuration units under them. Most actions fetch the 3D configuration-unit
 * operator from the shared parameter object and pass work on to the unit elements whose puid
 * equals the folder guid. Checking forwards each checked well filter of the folder, deleting
 * removes the folder's units, and data or style changes refresh them. Checking is refused while
 * the ribbon's flatten flag is set. Styles are stored per folder through AddUpdateStyleProp and
 * edited in a folder setting control.
 */
using System;
using System.Collections.Generic;

using TGS.ModuleInterface.PropertyManager;
using TGS3DBaseModule.Element;
using TGSProjectManage;
using GeologyVisual3D.Control;
using TGSControl3D;
using TGS.ModuleInterface.Window;
using GeologyVisual3D.AMElement.ElementAssist;
using DevExpress.XtraEditors;
using TGS.ModuleInterface.UI.FrameEnvironment;
using TGS.ModuleInterface.PropertyManager.Property;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMConfigUnitFolderOper : TGS3DAMBaseElemOper
    {
        public TGS3DAMConfigUnitFolderOper(TGSProject project, TGS3DAMBaseParam param) : base(project, param)
        {

        }

        public override PropertyType GetPropertyType()
        {
            return PropertyType.CfgUnitFolder;
        }

        public override int GetTypeId()
        {
            return (int)TGS3DBaseElem.TGSElement.AMConfigUnitFolder;
        }

        /// <summary>
        /// A check is refused while flattening is on: progress is ended, a notice says this object
        /// is not shown under spatial flattening, and CheckFalieClearGuids clears the check.
        /// Unchecking is never blocked. Otherwise the node state is recorded before
        /// CheckNodeProcess runs.
        /// </summary>
        public override TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            if (prop == null)
            {
                return null;
            }

            AMFormInfo formInfo = (AMFormInfo)_param.formInfo;
            if (bCheck && formInfo.amRibbonMenuParam.bFlattenFlag)
            {
                UIFrame.EndProgress("");
                XtraMessageBox.Show("空间拉平下不显示该对象！", "提示");
                CheckFalieClearGuids(prop);
                return null;
            }

            CheckNode(bCheck, prop.Guid, GetPropertyType());
            return CheckNodeProcess(bCheck, prop);
        }

        /// <summary>
        /// Forwards the check state to the 3D configuration-unit operator once for each checked
        /// well filter of this folder. Returns null in every case, including when the operator is
        /// missing or no filters match.
        /// </summary>
        public override TGS3DBaseElem CheckNodeProcess(bool bCheck, DataProperty prop)
        {
            if (prop == null)
            {
                return null;
            }

            TGS3DAMConfigUnitOper cfgUnitOper = _param.ElemTypeOper((int)TGS3DAMBaseElem.TGSElement.AMConfigUnit3d) as TGS3DAMConfigUnitOper;
            if (cfgUnitOper == null)
                return null;

            List<WellFilterProperty> listProp = GetAllCheckedWellFilterOfTheFolder(prop.Guid);
            if (listProp == null)
                return null;

            foreach (WellFilterProperty p in listProp)
            {
                cfgUnitOper.CheckNodeProcess(bCheck, p);
            }
            return null; 
        }

        protected override BaseSettingControl CreateSettingCtrl(TGS3DElemProperty prop, string guid, bool bDefault, bool useOld)
        {
            return new AMCfgUnitFolderSettingControl(prop, guid, bDefault, _project, false);
        }

        /// <summary>
        /// Keeps only the checked well filters whose property exists and whose FolderGuid equals
        /// the given folder. Example: checked filters F1 in folder A and F2 in folder B, asked for
        /// folder A, give [F1]. Returns null only when the checked-guid lookup gives null; an empty
        /// list means nothing matched.
        /// </summary>
        public List<WellFilterProperty> GetAllCheckedWellFilterOfTheFolder(string strFolderGuid)
        {
            //检查是否有显示
            List<string> checkPropGuids = GetCheckedPropGuidList(PropertyType.WellFilter);
            if (checkPropGuids == null)
                return null;


            List<WellFilterProperty> listProps = new List<WellFilterProperty>();
            foreach (string guid in checkPropGuids)
            {
                WellFilterProperty filterProp = GetNodeProp(PropertyType.WellFilter, guid) as WellFilterProperty;
                if (filterProp == null)
                    continue;
                if (strFolderGuid != filterProp.FolderGuid)
                    continue;

                listProps.Add(filterProp);
            }
            return listProps;
        }

        /// <summary>
        /// Builds a single setting control. When no style is stored for the guid, a default
        /// property for this type id is created and flagged as default, so the control starts from
        /// defaults.
        /// </summary>
        public override ISettingControl[] GetSettingControls(string propGuid)
        {
            ISettingControl[] ctrl = new ISettingControl[1];

            //  获得设置属性            
            bool bDefault = false;
            TGS3DElemProperty property = GetElemProp(propGuid);
            if (property == null)
            {
                property = TGS3DAMElemAssist.ElemPropertyInstatance(GetTypeId());
                bDefault = true;
            }

            BaseSettingControl settingContrl = CreateSettingCtrl(property, propGuid, bDefault, false);
            // When the control saves, it raises UpdatePropEvent, which lands in UpdateElemSetting
            // and stores and applies the new style.
            settingContrl.UpdatePropEvent += UpdateElemSetting;
            ctrl[0] = settingContrl;

            return ctrl;
        }

        /// <summary>
        /// Does nothing when bRefreshSubElem is false. Otherwise it refreshes every 3D
        /// configuration unit that has a middleware object and whose puid is this folder; this is
        /// how the attribute operator's refresh reaches the units.
        /// </summary>
        public override void RefreshMiddleWareElem(string propertyID, bool bRefreshSubElem = true)
        {
            if (!bRefreshSubElem)
            {
                return;
            }

            //刷新对应的属性
            int typeCfgUnit3D = (int)TGS3DBaseElem.TGSElement.AMConfigUnit3d;
            TGS3DAMConfigUnitOper elemOper = _param.ElemTypeOper(typeCfgUnit3D) as TGS3DAMConfigUnitOper;
            if (elemOper == null)
                return;

            foreach (TGS3DBaseElem elem in GetModuleTypeElemsHasObj(typeCfgUnit3D))
            {
                if (elem.puid != propertyID)
                    continue;
                elemOper.RefreshMiddleWareElem(elem, true);
            }
        }

        /// <summary>
        /// Returns false when the folder has no module element. If the folder is checked, each 3D
        /// unit under it is first deleted by its property id through the unit operator. After that
        /// the folder's style is removed and its node is unchecked.
        /// </summary>
        public override bool RespondDelete(string propGuid)
        {
            if (GetModuleElem(propGuid) == null)
                return false;

            //检查造型配置单元，删除
            if (IsNodeChecked(propGuid))
            {
                int tId = (int)TGS3DAMBaseElem.TGSElement.AMConfigUnit3d;
                TGS3DAMConfigUnitOper elemOper = _param.ElemTypeOper(tId) as TGS3DAMConfigUnitOper;
                if (elemOper != null)
                {
                    foreach (TGS3DBaseElem elem in GetModuleTypeElems(tId))
                    {
                        if (elem == null || elem.puid != propGuid)
                            continue;

                        elemOper.RespondDelete(elem.propertyId);
                    }
                }
            }

            DeleteStyleProp(propGuid);
            CheckNode(false, propGuid, GetPropertyType());
            return true;
        }

        /// <summary>
        /// Applies a changed folder property to the units' colour lists. Returns false when the
        /// property is not a folder property or the unit operator is missing.
        /// </summary>
        public override bool RespondRefreshProperty(DataProperty prop)
        {
            ConfigUnitFolderProperty folderProp = prop as ConfigUnitFolderProperty;
            int tId = (int)TGS3DAMBaseElem.TGSElement.AMConfigUnit3d;
            TGS3DAMConfigUnitOper elemOper = _param.ElemTypeOper(tId) as TGS3DAMConfigUnitOper;
            if (folderProp == null || elemOper == null)
                return false;

            elemOper.RefreshColorListByFloderProp(folderProp);
            return true;
        }

        /// <summary>
        /// Returns true even when nothing is done, as when the folder is unchecked or the operator
        /// is missing. For a checked folder, each unit with a middleware object has its data reset
        /// by SetElemData with null.
        /// </summary>
        public override bool RespondRefreshData(string propGuid)
        {
            if (!IsNodeChecked(propGuid))
                return true;

            int tId = (int)TGS3DAMBaseElem.TGSElement.AMConfigUnit3d;
            TGS3DAMConfigUnitOper elemOper = _param.ElemTypeOper(tId) as TGS3DAMConfigUnitOper;
            if (elemOper == null)
                return true;

            foreach (TGS3DBaseElem elem in GetModuleTypeElemsHasObj(tId))
            {
                if (elem == null || elem.puid != propGuid)
                    continue;

                elemOper.SetElemData(elem, null);
            }
            return true;
        }

        /// <summary>
        /// The new style is stored first, so it is kept even when the folder is unchecked. For a
        /// checked folder, each unit's middleware object gets the new properties and refreshes, and
        /// then the 3D view control is redrawn once after the loop.
        /// </summary>
        public override void UpdateElemSetting(string propGuid, TGS3DElemProperty property)
        {
            AddUpdateStyleProp(propGuid, GetTypeId(), property);

            if (!IsNodeChecked(propGuid))
                return;

            int tId = (int)TGS3DAMBaseElem.TGSElement.AMConfigUnit3d;
            TGS3DAMConfigUnitOper elemOper = _param.ElemTypeOper(tId) as TGS3DAMConfigUnitOper;
            if (elemOper == null)
                return;

            foreach (TGS3DBaseElem elem in GetModuleTypeElemsHasObj(tId))
            {
                if (elem == null || elem.puid != propGuid)
                    continue;
                // Units with no middleware object are skipped. For the rest, the properties are
                // set before RefreshData, so the refresh uses the new style.
                BaseObject3D mObj = GetMiddleWareElem(elem.uid);
                if (mObj == null)
                    continue;

                elemOper.SetMiddleWareElemProp(elem, mObj);
                mObj.RefreshData(false);

            }
            ((System.Windows.Forms.Control)_param.VisualCtrl).Refresh();
        }
    }
}
