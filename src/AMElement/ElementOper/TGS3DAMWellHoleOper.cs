/*
 * Handles well holes. Checking while spatial flattening is on is refused, and the clean-up then
 * drops every well's guid and the wells collection node from the form's checked lists. Changing
 * the well-hole style also pushes the new radius to the configuration-unit operator for displayed
 * wells, before the base applies the style.
 */
using GeologyVisual3D.AMElement.ElemProperty;
using GeologyVisual3D.AMElement.ElementAssist;
using GeologyVisual3D.Control;
using System;
using System.Collections.Generic;
using System.Linq;
using TGS;
using TGS.DataInterface;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.ModuleInterface.UI;
using TGS.ModuleInterface.UI.FrameEnvironment;
using TGS.ConfigModel;
using TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults;
using TGSProjectManage;
using TGS.Utility;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElemProperty;
using TGS3DBaseModule.Element.ElementOper;
using TGSControl3D;
using DevExpress.XtraEditors;





namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMWellHoleOper : TGS3DWellHoleOper
    {
        public TGS3DAMWellHoleOper(TGSProject project, TGS3DAMBaseParam param)
            : base(project, param)
        {
 
        }

        /// <summary>
        /// 响应RespondCheck函数
        /// </summary>
        /// <param name="bCheck"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        public override TGS3DBaseModule.Element.TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            AMFormInfo formInfo = (AMFormInfo)_param.formInfo;
            // Under flattening, a check is refused and the wells are cleared through the override
            // below, not just the one node. Unchecking passes through.
            if (bCheck && (formInfo.amRibbonMenuParam.bFlattenFlag))
            {
                UIFrame.EndProgress("");
                DevExpress.XtraEditors.XtraMessageBox.Show("空间拉平下不显示井对象！", "提示");
                CheckFalieClearGuids(prop);
                return null;
            }

            return base.RespondCheck(bCheck, prop);
        }

        #region  检查

        /// <summary>
        /// Clears more than the given node: every well's guid and the first WellsProperty of the
        /// well-hole properties type are removed from the form's checked lists.
        /// </summary>
        public override void CheckFalieClearGuids(DataProperty prop)
        {
            //检查设置井的所有guid
            List<string> clearGuidLst = GetWellGuids();
            //检查设置井筒，以方便后面设置
            AMFormInfo formInfo = (AMFormInfo)_param.formInfo;
            formInfo.RemoveCheckGuids(clearGuidLst);

            // Only the first wells collection node is cleared. When there is none, only the
            // individual wells are removed.
            WellsProperty wellsProp = GetPropertyInfo().GetPropertyList<WellsProperty>(TGS.ModuleInterface.PropertyManager.PropertyType.WellHoleProterties).FirstOrDefault();
            if (wellsProp!= null)
            {
                formInfo.RemoveCheckGuid(wellsProp.Guid);
            }
        }

        private List<string> GetWellGuids()
        {
            List<string> clearGuidLst = new List<string>();
            // Null entries in the well list are skipped, so the result holds only real guids and
            // may be empty.
            foreach (WellProperty prop in GetPropertyInfo().GetAllWellProperties())
            {
                if (prop != null)
                {
                    clearGuidLst.Add(prop.Guid);
                }
            }
            return clearGuidLst;
        }
        #endregion

        #region 刷新图元

        /// <summary>
        /// 刷新构型井筒直径
        /// </summary>
        /// <param name="wellsStyleProp"></param>
        public void RefreshCfgUnitRadius(TGS3DWellProperty wellsStyleProp)
        {
            if (wellsStyleProp == null)
            {
                return;
            }

            // The operator registered under this type id must be a TGS3DAMConfigUnitOper. If it is
            // missing or of another type, no radius is refreshed.
            int cfgUnitType = 174;
            TGS3DAMConfigUnitOper configUnitOper = GetElemOper(cfgUnitType) as TGS3DAMConfigUnitOper;
            if (configUnitOper == null)
            {
                return;
            }

            // The property ids of the elements returned by GetModuleTypeElemsHasObj(1) decide
            // which wells get the new radius.
            List<string> checkedPropGuidLst = GetModuleTypeElemsHasObj(1).Select((d) => { return d.propertyId; }).ToList();
            configUnitOper.RefreshRadius(wellsStyleProp, checkedPropGuidLst);
        }
        #endregion

        public override void  UpdateElemSetting(string propGuid, TGS3DElemProperty property)
        {
            // The radius refresh runs before the base applies the style. The direct cast throws
            // InvalidCastException for a property that is not a TGS3DWellProperty, while null
            // passes the cast and RefreshCfgUnitRadius returns at once.
            RefreshCfgUnitRadius((TGS3DWellProperty)property);
            base.UpdateElemSetting(propGuid, property);
        }
    }
}
