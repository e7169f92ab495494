/*
 * Handles check, delete and property changes of single config-unit items, which have no 3D object
 * of their own: CheckNodeProcess always returns null, and SetMiddleWareElemProp only checks for
 * null. Each event instead resolves the item's folder and, only when that folder node is checked,
 * forwards the work to the folder operator registered under type 172. Property changes go to the
 * config-unit operator under 174, which recolors the existing elements.
 */
using System;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElemProperty;
using TGSControl3D;
using DevExpress.XtraEditors;
using TGS.ModuleInterface.UI.FrameEnvironment;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMConfigUnitSubNameOper : TGS3DAMBaseElemOper
    {
        public TGS3DAMConfigUnitSubNameOper(TGSProjectManage.TGSProject project, TGS3DAMBaseParam param)
			:base(project, param)
        {
        }

        public override PropertyType GetPropertyType()
        {
            return PropertyType.ConfigUnit;
        }

        public override int GetTypeId()
        {
            return 184;
        }

        protected override void SetParentID(TGS3DBaseElem elem, DataProperty prop)
        {
            if (elem == null || prop == null)
            {
                return;
            }
            ConfigUnitItemProperty nodeProp = prop as ConfigUnitItemProperty;
            elem.puid = nodeProp.FolderGuid;
        }

        public override TGS3DBaseElem CheckNodeProcess(bool bCheck, DataProperty prop)
        {
            if (prop == null)
            {
                return null;
            }
            // Checking and unchecking are handled alike: only the folder's data is refreshed, so
            // its look shows whether it has checked items, and no element is created.
            string strFolderGuid = (prop as ConfigUnitItemProperty).FolderGuid;

            if (!IsNodeChecked(strFolderGuid))
            {
                return null;
            }

            int elemType = 172;
            TGS3DAMConfigUnitFolderOper folderOper = _param.ElemTypeOper(elemType) as TGS3DAMConfigUnitFolderOper;
            if (folderOper == null)
            {
                return null;
            }
            //当文件夹已被选中，则修改其颜色，这样可以显示有被选中的子构件
            folderOper.RespondRefreshData(strFolderGuid);
            return null;
        }

        public override bool RespondDelete(string propGuid)
        {
            // The item is unchecked first, and its property is then still read to find the folder;
            // every path returns true.
            CheckNode(false, propGuid, GetPropertyType());

            string strFolderGuid = (GetNodeProp(propGuid) as ConfigUnitItemProperty)?.FolderGuid;
            if (!IsNodeChecked(strFolderGuid))
            {
                return true;
            }
            int elemType = 172;
            TGS3DAMConfigUnitFolderOper folderOper = _param.ElemTypeOper(elemType) as TGS3DAMConfigUnitFolderOper;
            if (folderOper == null)
            {
                return true;
            }
            folderOper.RespondRefreshData(strFolderGuid);
            RefreshMiddleWareElem(propGuid);
            return true;
        }

        public override bool SetMiddleWareElemProp(TGS3DBaseElem elem, BaseObject3D obj)
        {
            if(elem == null || obj == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refreshing an item means refreshing its whole folder element, with sub-elements always
        /// refreshed whatever bRefreshSubElem says.
        /// </summary>
        public override void RefreshMiddleWareElem(string propertyID, bool bRefreshSubElem = true)
        {
            string strFolderGuid = (GetNodeProp(propertyID) as TGS.ModuleInterface.PropertyManager.Property.ConfigUnitItemProperty).FolderGuid;
            if(!IsNodeChecked(strFolderGuid))
            {
                return;
            }
            int elemType = 172;
            TGS3DAMConfigUnitFolderOper folderOper = _param.ElemTypeOper(elemType) as TGS3DAMConfigUnitFolderOper;
            if (folderOper == null)
            {
                return;
            }
            folderOper.RefreshMiddleWareElem(strFolderGuid, true);
        }

        public override bool RespondRefreshProperty(DataProperty prop)
        {
            if(prop == null)
            {
                return true;
            }
            ConfigUnitItemProperty nodeProp = prop as ConfigUnitItemProperty;
            string strFolderGuid = nodeProp.FolderGuid;
            // Colors are updated only when both the folder and this item are checked, since
            // SetElemColorList builds colors only from checked items; every path returns true.
            if (!IsNodeChecked(strFolderGuid) || !IsNodeChecked(nodeProp.Guid))
            {
                return true;
            }
            //配置单元修改了颜色等标签标题
            TGS3DAMConfigUnitOper elemOper = GetElemOper(174) as TGS3DAMConfigUnitOper;
            if (elemOper == null)
            {
                return true;
            }
            elemOper.RefreshColorListByCfgUnitItemProp(nodeProp);
            return true;
        }
    }
}
