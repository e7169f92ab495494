/*
 * Keeps the base well-top behavior but refuses display while flattening is on. Because this class
 * derives from TGS3DWellTopOper, it borrows flattening from a separate TGS3DAMBaseElemOper built
 * in the constructor with the same project and parameters. Every rebuild is followed by flattening
 * with the form's current settings.
 */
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
using GeologyVisual3D.AMProxy;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMWellTopOper : TGS3DWellTopOper
    {
        public TGS3DAMBaseElemOper baseModuleElemOper;

        public TGS3DAMWellTopOper(TGSProjectManage.TGSProject project, TGS3DAMBaseParam param) : base(project, param)
        {
            baseModuleElemOper = new TGS3DAMBaseElemOper(project, param);
        }

        /// <summary>
        /// 执行拉平元素阶段
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="flattenParam"></param>
        public virtual void FlattenElem(TGS3DBaseElem elem, FlattenParam flattenParam)
        {
            baseModuleElemOper.FlattenElem(elem, flattenParam);
        }

        public override void MiddleWareElemRebuild(TGS3DBaseElem elem)
        {
            base.MiddleWareElemRebuild(elem);
            // Flattening runs after every rebuild, so the rebuilt object uses the current
            // flattening settings.
            baseModuleElemOper.FlattenElem(elem, (_param.formInfo as AMFormInfo).flattenParam);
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
            // Any check while flattening is on is refused: the progress display is closed, the
            // GUID is cleared through CheckFalieClearGuids, and null is returned.
            if (bCheck && info.amRibbonMenuParam.bFlattenFlag)
            {
                UIFrame.EndProgress("");
                XtraMessageBox.Show("空间拉平下不显示该对象！", "提示");
                CheckFalieClearGuids(prop);
                return null;
            }

            return base.RespondCheck(bCheck, prop);
        }

        /// <summary>
        /// 回滚元素
        /// </summary>
        /// <param name="elem"></param>
        public virtual void RevertElemZList(TGS3DBaseElem elem)
        {
            // Reverting is passed to the helper that also did the flattening.
            baseModuleElemOper.RevertElemZList(elem);
        }

    }
}
