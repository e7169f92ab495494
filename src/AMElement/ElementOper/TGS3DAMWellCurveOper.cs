/*
 * Handles well curves, which derive from the common well-curve operator rather than the AM base.
 * Checking a curve while spatial flattening is on is refused: the progress display is ended, a
 * message is shown and the guid is dropped from the form's checked lists. Flattening is passed to
 * a separate AM base operator.
 */
using GeologyVisual3D.AMElement.ElementAssist;
using GeologyVisual3D.Control;
using System;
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
    public class TGS3DAMWellCurveOper : TGS3DWellCurveOper
    {
        /// <summary>
        /// A second operator built on the same project and parameter, used only to reach the AM
        /// FlattenElem. Its IsOutFlattenSpace is the base one and always returns true, so a
        /// flattened curve is added to the hide dictionary rather than flattened.
        /// </summary>
        public TGS3DAMBaseElemOper baseModuleElemOper;
        public TGS3DAMWellCurveOper(TGSProject project, TGS3DAMBaseParam param)
            : base(project, param)
        {
            baseModuleElemOper = new TGS3DAMBaseElemOper(project, param);
        }

        public virtual void FlattenElem(TGS3DBaseElem elem, FlattenParam flattenParam)
        {
            baseModuleElemOper.FlattenElem(elem, flattenParam);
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
            // Only checking is refused under flattening. Unchecking always reaches the base
            // handler.
            if (bCheck && (formInfo.amRibbonMenuParam.bFlattenFlag))
            {
                UIFrame.EndProgress("");
                DevExpress.XtraEditors.XtraMessageBox.Show("空间拉平下不显示该对象！", "提示");
                formInfo.RemoveCheckGuid(prop.Guid);
                return null;
            }

            return base.RespondCheck(bCheck, prop);
        }
    }
}
