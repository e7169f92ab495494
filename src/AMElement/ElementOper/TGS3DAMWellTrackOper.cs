/*
 * Wraps the base well-track operator, adding flattening and a deferred refresh for a well's active
 * track. SetElemData always sets elem.bDataFlag, and RevertElemZList sets it only on the active
 * track. The next RefreshMiddleWareElem on an active track with the flag set rebuilds and
 * refreshes the whole well object and clears the flag instead of doing the normal refresh. Most
 * other calls go to the inner TGS3DWellTrackOper, and tracks cannot be shown while flattening is
 * on.
 */
using System;
using TGS.ModuleInterface.PropertyManager;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElementOper;
using TGSControl3D;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TGS.ModuleInterface.UI.FrameEnvironment;
using TGSProjectManage.Data;
using GeologyVisual3D.AMElement.ElementAssist;
using GeologyVisual3D.AMElement.ElemProperty;
using TGS.DataInterface.DataModel;
using TGS.ModuleInterface.PropertyManager.Property;
using GeologyVisual3D.AMProxy;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMWellTrackOper : TGS3DAMBaseElemOper
    {
        /// <summary>
        /// Built in the constructor with the same project and parameters.
        /// </summary>
        public TGS3DWellTrackOper baseModuleElemOper;

        public TGS3DAMWellTrackOper(TGSProjectManage.TGSProject project, TGS3DAMBaseParam param) : base(project, param)
        {
            baseModuleElemOper = new TGS3DWellTrackOper(project, param);
        }

        public override PropertyType GetPropertyType()
        {
            return baseModuleElemOper.GetPropertyType();
        }

        public override int GetTypeId()
        {
            return baseModuleElemOper.GetTypeId();
        }

        public override TGS3DBaseElem CreateModuleElem(string propertyID)
        {
            return baseModuleElemOper.CreateModuleElem(propertyID);
        }

        /// <summary>
        /// 是否为主体Track
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public virtual bool IsActiveTrack(TGS3DBaseElem elem)
        {
            if (elem == null)
            {
                return false;
            }

            TrackProperty prop;
            // Asks the property manager for the track marked active under the element's parent
            // well, given by puid. The element is active when that track's GUID equals its own
            // property ID.
            GetPropertyInfo().GetActivationTrack(elem.puid, out prop);

            return prop.Guid == elem.propertyId;
        }

        public override void MiddleWareElemRebuild(TGS3DBaseElem elem)
        {
            baseModuleElemOper.MiddleWareElemRebuild(elem);
        }

        /// <summary>
        /// 刷新有井下某节点相关的所有的子节点
        /// </summary>
        public virtual void RefreshAllSubElemsOfTheWell(string strWellPropGuid)
        {
            if (string.IsNullOrEmpty(strWellPropGuid))
            {
                return;
            }

            // A missing well element or 3D well object ends the refresh quietly.
            TGS3DBaseElem elemWell = GetModuleElem(strWellPropGuid, 1);
            if (elemWell == null)
            {
                return;
            }

            Well3D well3D = GetMiddleWareElem(elemWell.uid) as Well3D;
            if (well3D == null)
            {
                return;
            }

            // SetRebuild comes before RefreshData, so the refresh runs with the rebuild flag
            // already set.
            well3D.SetRebuild();
            well3D.RefreshData(true);
        }

        /// <summary>
        /// 刷新中间层节点
        /// </summary>
        /// <param name="elem"></param>
        public override void RefreshMiddleWareElem(TGS3DBaseElem elem, bool bRefreshSubElem = true)
        {
            if (elem == null)
            {
                return;
            }
            // Only the active track with pending data triggers the whole-well refresh, and
            // clearing the flag sends the next refresh down the normal path. Other tracks, and the
            // active one with nothing pending, use the base refresh.
            if (IsActiveTrack(elem) && elem.bDataFlag == true)
            {
                RefreshAllSubElemsOfTheWell(elem.puid);
                elem.bDataFlag = false;
                return;
            }

            base.RefreshMiddleWareElem(elem, bRefreshSubElem);
        }

        /// <summary>
        /// 检查节点
        /// </summary>
        /// <param name="bCheck"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        public override TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            AMFormInfo info = _param.formInfo as AMFormInfo;
            if (bCheck && info.amRibbonMenuParam.bFlattenFlag)
            {
                UIFrame.EndProgress("");
                XtraMessageBox.Show("空间拉平下不显示井轨迹！", "提示");
                // Unlike TGS3DAMWellTopOper, this removes the GUID from the form's checked list
                // directly.
                info.RemoveCheckGuid(prop.Guid);
                return null;
            }

            return baseModuleElemOper.RespondCheck(bCheck, prop);
        }

        public override bool RespondDelete(string propGuid)
        {
            return baseModuleElemOper.RespondDelete(propGuid);
        }

        public override bool RespondRefreshData(string propGuid)
        {
            // A missing element, or one without a 3D object, returns false even when the base call
            // loaded data. Otherwise the element is flattened and the base result is returned.
            bool bLoaded = base.RespondRefreshData(propGuid);
            TGS3DBaseElem elem = GetModuleElem(propGuid);
            if (elem == null || elem.hasBaseObject3D == false)
            {
                return false;
            }

            FlattenElem(elem, (_param.formInfo as AMFormInfo).flattenParam);

            return bLoaded;
        }

        public override void RevertElemZList(TGS3DBaseElem elem)
        {
            if (elem == null)
            {
                return;
            }

            // Only the active track marks its data as pending after reverting, so only it triggers
            // the whole-well refresh later.
            base.RevertElemZList(elem);

            if (IsActiveTrack(elem) == false)
            {
                return;
            }

            elem.bDataFlag = true;
        }

        public override void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
            baseModuleElemOper.SetElemData(elem, prop);
            // Every data set marks the element as pending for the next refresh.
            elem.bDataFlag = true;
        }

        public override bool SetMiddleWareElemProp(TGS3DBaseElem elem, BaseObject3D obj)
        {
            return baseModuleElemOper.SetMiddleWareElemProp(elem, obj);
        }
    }
}
