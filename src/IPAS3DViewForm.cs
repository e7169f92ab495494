/*
 * Builds a 3D view window: a VisualControl3D is created, docked to fill panelControl1, and placed
 * in a new parameter object for the project. A fresh FormInfo gets BindTagList(1) and a new GUID.
 * Init(savePath) runs next, then the TGS3DRibbonForm page is added to the ribbon.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using TGS3DBaseModule;
using TGS3DBaseModule.Element;
using TGS.ModuleInterface.Window;
using TGS.Controls.Tree;
using TGSControl3D;
using TGSProjectManage;

namespace GeologyVisual3D
{
    public partial class IPAS3DViewForm : TGS3DViewForm
    {
        public IPAS3DViewForm(TGSProject project, string savePath) : base(project, savePath)
        {
            _param = new TGS3DBaseParam(project);
            _param.VisualCtrl = new VisualControl3D();
            ((System.Windows.Forms.Control)_param.VisualCtrl).Dock = DockStyle.Fill;
            panelControl1.Controls.Add((System.Windows.Forms.Control)_param.VisualCtrl);
            WindowInfo = new WindowInfo();
            _formInfo = new FormInfo()
            {
                BindTagList = new BindTagList(1),
                FormGuid = Guid.NewGuid().ToString()
            };
            Init(savePath);
            _ribbonForm = new TGS3DRibbonForm(this);
            base.ribbon.Pages.AddRange(new RibbonPage[] { _ribbonForm.ribbonPage1 });
            TGS3DRibbonForm ribbonForm = _ribbonForm as TGS3DRibbonForm;
            // These read m_stBasicElemShow only after Init, so the colour bar, axis and compass
            // buttons start pressed according to its current flags.
            ribbonForm.barButtonItem1.Down = m_stBasicElemShow.bColorBarShowFlag;
            ribbonForm.barButtonItem2.Down = m_stBasicElemShow.bAxisShowFlag;
            ribbonForm.barButtonItem3.Down = m_stBasicElemShow.bCompassShowFlag;
        }

        /// <summary>
        /// Returns false without building the settings form when the base dialog returns false.
        /// </summary>
        public override bool OpenWindowSetDialog()
        {
            if (!base.OpenWindowSetDialog())
            {
                return false;
            }
            InitWindowSettingForm(this);
            return true;
        }
    }
}
