/*
 * Handles configuration-unit attribute nodes, each a data field that belongs to a
 * configuration-unit folder. A field only has an effect while its folder node is checked. When it
 * does, a check change asks the 3D configuration-unit operator to rebuild its name list for that
 * folder, and a data refresh goes through the folder operator. Before a check change reaches the
 * base class, RespondCheck removes the folder's first checked field from the checked list and the
 * bound tags, so a newly checked field takes the place of the earlier one. InitDefaultCfgUnitAttr
 * checks the well-name field of every existing folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TGS.ModuleInterface.PropertyManager;
using TGS3DBaseModule.Element;
using GeologyVisual3D.AMProxy;
using TGSProjectManage;
using GeologyVisual3D.Control;
using TGSControl3D;
using TGS.ModuleInterface.Window;
using TGSRendering.Attribute3D;
using TGS.ModuleInterface.PropertyManager.Property;
using TGSRendering.TZ.TETable;
using TGSGeoShape.Model3D;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMConfigUnitAttributeOper : TGS3DAMBaseElemOper
    {
        public TGS3DAMConfigUnitAttributeOper(TGSProject project, TGS3DAMBaseParam param) : base(project, param)
        {

        }

        public override PropertyType GetPropertyType()
        {
            return PropertyType.CfgUnitAttribute;
        }

        public override int GetTypeId()
        {
            return (int)TGS3DBaseElem.TGSElement.AMConfigUnitAttr;
        }

        /// <summary>
        /// Returns null in every case. Its only effect is the name-list refresh, which runs only
        /// when the field's folder node is checked and the 3D configuration-unit operator is
        /// registered.
        /// </summary>
        public override TGS3DBaseElem CheckNodeProcess(bool bCheck, DataProperty prop)
        {
            if (prop == null)
            {
                return null;
            }
            //选中
            string folderGuid = (prop as DataFieldProperty).FolderGuid;
            if (!IsNodeChecked(folderGuid))
                return null;

            int typeId = (int)TGS3DBaseElem.TGSElement.AMConfigUnit3d;
            TGS3DAMConfigUnitOper oper = GetElemOper(typeId) as TGS3DAMConfigUnitOper;
            if (oper == null)
                return null;

            oper.RefreshNameList(folderGuid);
            return null;
        }

        /// <summary>
        /// Reads the checked guids for this property type from the form's global check map and does
        /// nothing if there are none. Both the checked list and the bound tag list are changed in
        /// place.
        /// </summary>
        public void DeleteCheckedCfgUnitAttrPropOfTheFolder(string strFolderGuid)
        {
            List<string> checkedGuids=null;
            PropertyType type = GetPropertyType();
            if (!_param.formInfo.globalElemCheckLst.TryGetValue((int)type, out checkedGuids))
                return;
            List<string> bindTags = _param.formInfo.BindTagList.CheckTagDataGuidList;

            foreach (string guid in checkedGuids)
            {
                DataFieldProperty prop = GetNodeProp(guid) as DataFieldProperty;
                if (prop == null)
                    continue;

                if (strFolderGuid != prop.FolderGuid)
                    continue;

                // Removing from the list being enumerated is allowed here only because the method
                // returns at once, so the enumerator never moves past the change; at most one
                // field is removed per call.
                checkedGuids.Remove(guid);
                bindTags.Remove(guid);
                return;
            }
        }

        /// <summary>
        /// Collects the guids of all configuration-unit folders. Then, for each attribute field
        /// whose folder is among them and whose field name equals the data proxy's well-name field,
        /// it adds the field to the bound tags and checks its node. Example: folders A and B, each
        /// with a well-name field and a depth field, give two checks, one per folder. The method
        /// returns early when there are no folders or no attribute list.
        /// </summary>
        public void InitDefaultCfgUnitAttr()
        {
            PropertyInfo propertyInfo = GetPropertyInfo();
            List<ConfigUnitFolderProperty> listCfgFolder = propertyInfo.GetPropertyList<ConfigUnitFolderProperty>(PropertyType.CfgUnitFolder);
            if (listCfgFolder == null || listCfgFolder.Count==0)
                return;
            List<string> listFolderGuid = listCfgFolder.Select(d => { return d.Guid; }).ToList();

            PropertyType type = GetPropertyType();
            List<DataFieldProperty> list = propertyInfo.GetPropertyList<DataFieldProperty>(type);
            if (list == null)
                return;
            List<string> bindTags = _param.formInfo.BindTagList.CheckTagDataGuidList;
            string fieldName = AMDataProxy3D.s_cfgWellNameField;
            foreach (DataFieldProperty prop in list)
            {
                string folderGuid = prop.FolderGuid;
                string field = prop.FieldName;
                if (!listFolderGuid.Contains(folderGuid))
                    continue;

                if (fieldName != field)
                    continue;

                string guid = prop.Guid;
                // List.Add does not check for duplicates, so running this twice adds each guid to
                // the bound tags a second time.
                bindTags.Add(guid);
                CheckNode(true,guid,type);
            }
        }

        /// <summary>
        /// Finds the field's folder and, if that folder is checked, refreshes it through the folder
        /// operator with sub-element refresh on; the folder operator then refreshes the 3D units
        /// under that folder.
        /// </summary>
        public override void RefreshMiddleWareElem(string propertyID, bool bRefreshSubElem = true)
        {
            //刷新造型
            string folderGuid = (GetNodeProp(propertyID) as DataFieldProperty).FolderGuid;
            if (!IsNodeChecked(folderGuid))
                return;

            int tIdFolder = (int)TGS3DBaseElem.TGSElement.AMConfigUnitFolder;
            TGS3DAMConfigUnitFolderOper folderOper = _param.ElemTypeOper(tIdFolder) as TGS3DAMConfigUnitFolderOper;
            if (folderOper == null)
                return;

            folderOper.RefreshMiddleWareElem(folderGuid, true);
            
        }

        /// <summary>
        /// Anything other than a data field property is rejected with null. The folder's earlier
        /// checked field is cleared before the base call, so the base class works on lists that no
        /// longer hold it.
        /// </summary>
        public override TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            DataFieldProperty fieldProp = prop as DataFieldProperty;
            if (fieldProp == null)
            {
                return null;
            }

            DeleteCheckedCfgUnitAttrPropOfTheFolder(fieldProp.FolderGuid);

            return base.RespondCheck(bCheck, prop);
        }
    }
}
