/*
 * Refuses to show a mark folder while spatial flattening is on. In that case the progress display
 * is ended, a message is shown, the related guids are cleared through CheckFalieClearGuids and
 * null is returned.
 */
using GeologyVisual3D.AMElement.ElementAssist;
using TGS;
using TGS.DataInterface;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.UI.FrameEnvironment;
using TGS.ConfigModel;                         
using TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults;
using DevExpress.XtraEditors;
using TGSProjectManage;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElemProperty;
using TGS3DBaseModule.Element.ElementOper;
using TGSControl3D;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMMarkFolderOper : TGS3DMarkFolderOper
    {
        #region 初始化
        public TGS3DAMMarkFolderOper(TGSProject project, TGS3DAMBaseParam param)
            : base(project, param)
        {
        }   
        #endregion

        #region 响应函数
        public override TGS3DBaseModule.Element.TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            AMFormInfo formInfo = (AMFormInfo)_param.formInfo;
            // Only checking is blocked. An uncheck with the flatten flag on still goes to the base
            // handler, so objects already shown can be removed.
            if (bCheck && (formInfo.amRibbonMenuParam.bFlattenFlag))
            {
                UIFrame.EndProgress("");

                DevExpress.XtraEditors.XtraMessageBox.Show("空间拉平下不显示该对象！", "提示");
                CheckFalieClearGuids(prop);
                return null;
            }

            return base.RespondCheck(bCheck, prop);
        }
        #endregion
    }
}
