/*
 * Hosts an AM 3D view page. The constructor builds the render parameter object and docks its
 * visual control in the panel. It creates fresh form info, runs the base and module-specific
 * setup, and adds a ribbon page whose toggles mirror the stored display flags. While the form is
 * alive it listens to the project's config-unit template manager. On each colour-tag change it
 * rebuilds every facies and config-unit element that has a 3D object, then redraws once. Dispose
 * removes the subscription that the constructor makes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using TGS.ModuleInterface.Window;
using TGSProjectManage;
using TGSRender.Graphics;
using GeologyVisual3D.AMElement;
using GeologyVisual3D.AMElement.ElementOper;
using TGS.ModuleInterface.MenuManager.Command;
using TGS.ModuleInterface.MenuManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.ModuleInterface.PropertyManager.Property.Template;
using TGS.ModuleInterface.PropertyManager;

using GeologyVisual3D.AMElement.ElementAssist;
using TGSRender.Data;
using TGS3DBaseModule.FormInfoInterface;
using TGS3DBaseModule;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElementOper;
using WellDataUsage.Property.InfoProperty;
using TGS.DataInterface.DataModel.Entity;
using System.Security.Cryptography;
using ModuleInteropData.EventInterop;
using System.Runtime.InteropServices;
using TGS.UI;

namespace GeologyVisual3D.AMRibbonForm
{
    /// <summary>
    /// Adds ribbon wiring and template-driven refresh on top of AM3DViewForm, which handles
    /// flattening and event routing.
    /// </summary>
    public class AM3DPageViewForm : AM3DViewForm
    {
        #region member

        #endregion
        
        #region method

        public AM3DPageViewForm( TGSProjectManage.TGSProject project, string savePath )
            : base( project, savePath )
        {
            // The parameter object must exist before anything below, because its VisualCtrl is
            // docked here and InitSpecificData and RefreshCfgTemplate look up element operators
            // through it.
            _param = new TGS3DAMBaseParam( project);
            this._param.VisualCtrl.Dock = DockStyle.Fill;
            this.panelControl1.Controls.Add( this._param.VisualCtrl );
            this.WindowInfo = new WindowInfo();
            // Each window gets a freshly generated GUID string as FormGuid and a bind-tag list
            // created with an argument of 1.
            _formInfo = new AMFormInfo()
            {
                BindTagList = new TGS.Controls.Tree.BindTagList(1),
                FormGuid = Guid.NewGuid().ToString(),
            };

            // Init and InitSpecificData run before the template event is bound, so a colour-tag
            // refresh cannot reach this form before its elements are set up.
            Init(savePath);
            InitSpecificData(savePath);
            BindTemplateEvent();

            _ribbonForm = new AM3DPageForm(this);
            // The page comes from the AM3DPageForm built around this form and is appended to the
            // pages of the base ribbon.
            base.ribbon.Pages.AddRange(new RibbonPage[] { _ribbonForm.ribbonPage1 });
            AM3DPageForm ribbonForm = _ribbonForm as AM3DPageForm;
            // The colour bar, axis and compass toggles start in the state held in
            // m_stBasicElemShow, so the buttons match what the view shows.
            ribbonForm.colorBarCheck.Down = m_stBasicElemShow.bColorBarShowFlag;
            ribbonForm.axisShowCheck.Down = m_stBasicElemShow.bAxisShowFlag;
            ribbonForm.compassCheck.Down = m_stBasicElemShow.bCompassShowFlag;
        }

        protected void BindTemplateEvent()
        {
            // Paired with the removal in Dispose; while subscribed, the template manager holds a
            // reference to this form through the handler.
            _project.GetTemplateManager().GetCfgUnitTemplateManager().RefreshCfgUnitColorTag += RefreshCfgTemplate;
        }

        /// <summary>
        /// The templateName argument is not read. Every element type in the form is scanned, and
        /// only facies and config-unit operators rebuild their elements. Elements without a 3D
        /// object are skipped. The view refreshes once after the loop, not once per element.
        /// </summary>
        protected void RefreshCfgTemplate(string templateName)
        {
            TGS3DBaseElemOper elemOper = null;

            foreach (var pair in _formInfo.Elements)
            {
                elemOper = _param.ElemTypeOper(pair.Key);
                if (null == elemOper)
                {
                    continue;
                }

                var faciesOper = elemOper as TGS3DAMFaciesOper;
                if(null != faciesOper)
                {
                    foreach (var elem in pair.Value)
                    {
                        if (!elem.hasBaseObject3D)
                        {
                            continue;
                        }
                        faciesOper.MiddleWareElemRebuild(elem);
                    }
                }

                //刷新指示曲线样式
                var cfgOper = elemOper as TGS3DAMConfigUnitOper;
                if (null != cfgOper)
                {
                    foreach (var elem in pair.Value)
                    {
                        if (!elem.hasBaseObject3D)
                        {
                            continue;
                        }
                        cfgOper.MiddleWareElemRebuild(elem);
                    }
                }
            }
            _param.VisualCtrl.Refresh();
        }

        public DataProperty GetProperty(PropertyType type, string guid)
        {
            return GetPropertyInfo().GetProperty(type, guid);
        }

        /// <summary>
        /// A null or empty savePath marks a new window, so the config-unit attribute operator fills
        /// in its default attributes. When a save path is given, nothing extra happens here.
        /// </summary>
        protected virtual void InitSpecificData( string savePath )
        {
            if ( String.IsNullOrEmpty( savePath ) )
            {
                ( _param.ElemTypeOper( (int)ModuleInteropData.ElementTypeID.AM_INDEXLINECONFIGUNITATTRIBUTE ) 
                    as TGS3DAMConfigUnitAttributeOper ).InitDefaultCfgUnitAttr();
            }
        }

        /// <summary>
        /// Returns false without touching the setting form when the base dialog returns false.
        /// Otherwise the setting form is initialised from this window and the method returns true.
        /// </summary>
        public override bool OpenWindowSetDialog()
        {
            if ( !base.OpenWindowSetDialog() )
            {
                return false;
            }

            InitWindowSettingForm( this );

            return true;
        }

        #endregion

        #region Designer Generate

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );

            // Removes the handler added in BindTemplateEvent; this runs after base.Dispose.
            _project.GetTemplateManager().GetCfgUnitTemplateManager().RefreshCfgUnitColorTag -= RefreshCfgTemplate;
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;

        private void InitializeComponent()
        {
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationIcon = null;
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.SelectedPage = this.ribbonPage1;
            this.ribbon.Size = new System.Drawing.Size(442, 141);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ribbonPage1";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "ribbonPageGroup1";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 425);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(442, 24);
            // 
            // AM3DPageViewForm
            // 
            this.ClientSize = new System.Drawing.Size(442, 449);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "IPAS3DViewForm";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
