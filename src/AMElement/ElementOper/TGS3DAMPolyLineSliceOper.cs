/*
 * Builds and refreshes polygon slices that show config-unit results and surfaces projected onto
 * them. A slice element keeps a TGS3DAMSliceProperty whose listPropertyGuidType holds the GUID and
 * property type of each attached item. MakeProjElemList turns that list into a protobuf
 * ProjElemDataList, and its bytes go to the PolygonSlice3D either at setup through
 * SetMiddleWareElemProp or later through UpdateProjElemData. Removing an attached GUID shrinks the
 * list and rebuilds the slice, and the element is reported removed once the list is empty.
 */
using System;
using System.Collections.Generic;
using TGS;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElementOper;
using TGSControl3D;
using System.Windows.Forms;
using TGS.ModuleInterface.PropertyManager.BaseClass;
using DevExpress.XtraEditors;
using TGS.ModuleInterface.UI.FrameEnvironment;
using TGSProjectManage.Data;
using TGS.DataInterface.DataManageLib;
using TGS3DBaseModule.Element.ElementAssist;
using GeologyVisual3D.AMElement.ElementAssist;
using GeologyVisual3D.AMElement.ElemProperty;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.ConfigModel;
using Google.Protobuf;
using TGS.DataInterface.DataModel;

using TGS.Visual;
using System.Reflection;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMPolyLineSliceOper : TGS3DPolyLineSliceOper
    {
        public TGS3DAMPolyLineSliceOper(TGSProjectManage.TGSProject project, TGS3DAMBaseParam param) : base(project, param)
        {

        }

        /// <summary>
        /// Reuses the element already registered for this property ID, so a second call returns the
        /// same element rather than a duplicate. A new element takes this operator's type ID and an
        /// empty slice property.
        /// </summary>
        public override TGS3DBaseElem CreateModuleElem(string propertyID)
        {
            TGS3DBaseElem elem = GetModuleElem(propertyID);
            if (elem != null)
            {
                return elem;
            }

            elem = new TGS3DBaseElem(propertyID);
            elem.type = GetTypeId();
            elem.Property = new TGS3DAMSliceProperty();
            return elem;
        }

        public override bool UpdateProjElemData(TGS3DBaseElem elem, string updateGuid)
        {
            // The null check runs on the cast, so a missing object and an object of another type
            // both return false.
            BaseObject3D baseElem = GetMiddleWareElem(elem.uid);
            PolygonSlice3D slice3dPolygon = baseElem as PolygonSlice3D;

            if (slice3dPolygon == null)
            {
                return false;
            }

            TGS3DAMSliceProperty slice3DProp = elem.Property as TGS3DAMSliceProperty;
            var projElemDataList = MakeProjElemList(slice3DProp);
            // With no slice property no projected data is sent, but the slice is still refreshed
            // below.
            if (projElemDataList != null && projElemDataList.ProjElemList != null)
            {
                slice3dPolygon.UpdateProjElemData(new DataParameter(projElemDataList.ToByteArray()));
            }
            slice3dPolygon.RefreshData(true);
            return true;
        }

        /// <summary>
        /// Returns true only when the whole element should go: either the base removal succeeds, or
        /// the removed GUID was the last one in the slice's list. Example: with two attached GUIDs,
        /// removing one rebuilds the slice and returns false, and removing the other returns true.
        /// </summary>
        public override bool RemoveVisualElem(TGS3DBaseElem elem, String guid)
        {
            if (base.RemoveVisualElem(elem, guid))
            {
                return true;
            }

            TGS3DAMSliceProperty slice3DProp = elem.Property as TGS3DAMSliceProperty;

            PropertyGuidType delPropertyGuidType = null;
            foreach (PropertyGuidType propGuidItem in slice3DProp.listPropertyGuidType)
            {
                if (propGuidItem.strGuid == guid)
                {
                    delPropertyGuidType = propGuidItem;
                    break;
                }
            }

            // A GUID not attached to this slice leaves both the list and the display untouched.
            if (delPropertyGuidType == null)
            {
                return false;
            }

            //删除数据
            slice3DProp.listPropertyGuidType.Remove(delPropertyGuidType);
            MiddleWareElemRebuild(elem);

            return slice3DProp.listPropertyGuidType.Count == 0;
        }

        public override bool SetMiddleWareElemProp(TGS3DBaseElem elem, BaseObject3D obj)
        {
            // The base setup runs first and its result is returned; the projected data is added
            // afterwards and does not change that result.
            bool bResult = base.SetMiddleWareElemProp(elem, obj);

            PolygonSlice3D slice3DPolygon = obj as PolygonSlice3D;

            TGS3DAMSliceProperty slice3DProp = elem.Property as TGS3DAMSliceProperty;

            var projElemDataList = MakeProjElemList(slice3DProp);

            if (projElemDataList != null)
            {
                slice3DPolygon.SetProjElemData(new DataParameter(projElemDataList.ToByteArray()));
            }

            return bResult;
        }

        /// <summary>
        /// 组织配置单元文件夹的数据
        /// </summary>
        /// <param name="slice3dProp"></param>
        /// <returns></returns>
        private ProjElemDataList MakeProjElemList(TGS3DAMSliceProperty slice3dProp)
        {
            // A null property yields null rather than an empty list, and both callers then skip
            // sending data.
            if (slice3dProp == null)
            {
                return null;
            }
            ProjElemDataList projElemList = new ProjElemDataList();
            //配置单元所属配置单元属性系列

            foreach (PropertyGuidType guidType in
                slice3dProp.listPropertyGuidType)
            {
                PropertyType iPropertyType = guidType.iType;

                string strGuid = guidType.strGuid;

                // Config-unit property types are read from stored property data, and surface data
                // is described by its file path. Any other type in the list is skipped without
                // error.
                if (TGS3DAMElemAssist.IsCfgPropertyType((int)iPropertyType))
                {
                    //根据配置单元文件夹的GUID，获取配置单元属性
                    CfgModuleDataProperty tableProperty =
                        GetPropertyInfo().GetProperty(iPropertyType, strGuid) as CfgModuleDataProperty;
                    if (tableProperty != null)
                    {
                        // arrayData holds a serialized CommonCfgModelData. It is parsed and then
                        // merged into a fresh message, so the list entry does not hold the parsed
                        // instance itself.
                        CommonCfgModelData commonCfgModelData = CommonCfgModelData.Parser.ParseFrom(tableProperty.arrayData);

                        ProjElemData projElemData=new ProjElemData();
                        projElemData.Data = new CommonCfgModelData();
                        projElemData.Data.MergeFrom(commonCfgModelData);
                        // The entry GUID comes from the model data's ObjectId, not from the GUID
                        // used to look the property up.
                        projElemData.Guid = commonCfgModelData.ObjectId;
                        projElemData.DepthType =(int) DepthCoordinatetype.COUNTDOWN_DEPTH;
                        // Every config-unit type, whatever its kind, is tagged as facies in the
                        // output.
                        projElemData.ElemType = (int)AMElemType.ET3D_Facies;
                        projElemData.Filepath = string.Empty;

                        projElemList.ProjElemList.Add(projElemData);
                    }
                }
                else if (iPropertyType == PropertyType.SurfaceData)
                {
                    string strFilePath = "";
                    int nDepthType = 0;
                    // The assistor fills in the path and depth type from the project; if it leaves
                    // them unset, they keep their initial empty and zero values.
                    TGS3DDataAssistor.GetSurfaceBaseInfo(_project,
                        strGuid, ref strFilePath, ref nDepthType);
                    ProjElemData projElemData = new ProjElemData();
                    // Surface entries carry an empty model message and are told apart from
                    // config-unit entries by the discrete-surface element type.
                    projElemData.Data = new CommonCfgModelData();
                    projElemData.Guid = strGuid;
                    projElemData.DepthType = nDepthType;
                    projElemData.ElemType = (int)ElemType.ET3D_DiscreteSurface;
                    projElemData.Filepath = strFilePath;
                    projElemList.ProjElemList.Add(projElemData);
                }
            }

            return projElemList;
        }
    }
}
