/*
 * Handles individual wells. Checking while spatial flattening is on is refused, and only that
 * well's guid is dropped. After any other check or uncheck, the configuration-unit operator under
 * type id 174, when present, refreshes the radius for that well from the form's global well style.
 * After a property refresh it updates the names tied to the well's code.
 */
using GeologyVisual3D.AMElement.ElementAssist;
using GeologyVisual3D.Control;
using System;
using System.Collections.Generic;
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
    public class TGS3DAMWellOper : TGS3DWellOper
    {
        public TGS3DAMWellOper(TGSProject project, TGS3DAMBaseParam param)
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
            TGS3DBaseModule.Element.TGS3DBaseElem elem = null;
            AMFormInfo formInfo = (AMFormInfo)_param.formInfo;
            // Only checking is refused under flattening. The guid is removed from the form's
            // checked lists and null is returned without calling the base.
            if (bCheck && (formInfo.amRibbonMenuParam.bFlattenFlag))
            {
                UIFrame.EndProgress("");
                DevExpress.XtraEditors.XtraMessageBox.Show("空间拉平下不显示井对象！", "提示");
                formInfo.RemoveCheckGuid(prop.Guid);
                return elem;
            }

             // The base runs first, for both check and uncheck, so the radius refresh below
             // follows either one.
             elem = base.RespondCheck(bCheck, prop);

            // The null test comes after the base call, so the base also receives a null prop. Here
            // it only skips the radius refresh.
            if (prop == null)
            {
                return elem;
            }

            int cfgUnitType = 174;
            TGS3DAMConfigUnitOper configUnitOper = GetElemOper(cfgUnitType) as TGS3DAMConfigUnitOper;
            if (configUnitOper == null)
            {
                return elem;
            }


            // Only this one well is refreshed, with the form's globalWellProperty as the style
            // source.
            List<string> checkedPropGuidLst = new List<string>() { prop.Guid};
            configUnitOper.RefreshRadius(formInfo.globalWellProperty, checkedPropGuidLst);

            return elem;
        }


        public override bool RespondRefreshProperty(DataProperty prop)
        {
            if (prop == null)
            {
                return false;
            }
            // The base result is returned whether or not a configuration-unit operator exists.
            bool flag = base.RespondRefreshProperty(prop);

            //刷新构型井筒名称            
            int cfgUnitType = 174;
            TGS3DAMConfigUnitOper configUnitOper = GetElemOper(cfgUnitType) as TGS3DAMConfigUnitOper;
            if (configUnitOper == null)
            {
                return flag;
            }

            // The names are refreshed from the well's guid once the base has applied the property
            // change.
            configUnitOper.RefreshNameListByWellCode(prop.Guid);
            return flag;
        }
    }
}
