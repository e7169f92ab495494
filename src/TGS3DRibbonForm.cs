/*
 * Ribbon toolbar for a 3D geology view window. Most ribbon actions are forwarded to the
 * IPAS3DViewForm held in m_geoVisual3DForm, which does the view work. The listener-window
 * constructor casts that window to the interface, then InitControlValue copies the depth type, z
 * scale and view direction from the form's _formInfo into the ribbon items. The six view-direction
 * check items act as a radio group by hand: each handler unchecks the other five, sets
 * barSubItem3's caption and image to match, then asks the view form to turn the camera.
 * InitRibbonInfo resyncs the same items from a FormInfo passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace GeologyVisual3D
{
    public partial class TGS3DRibbonForm : TGS3DBaseModule.TGS3DBaseRibbonForm
    {

        /// <summary>
        /// View form that every handler below calls through. Only the listener-window constructor
        /// sets it; the parameterless constructor leaves it null, so the handlers need the other
        /// constructor.
        /// </summary>
        public IPAS3DViewForm m_geoVisual3DForm = null;

        /// <summary>
        /// Projection state kept on the ribbon side; true asks the view form for parallel
        /// (orthogonal) projection. orthogonalViewButton_ItemClick flips it,
        /// orthogonalViewCheck_ItemClick copies the check state into it, and InitRibbonInfo does
        /// not touch it.
        /// </summary>
        public bool m_bOrthogonalViewFlag = false;
        public bool bPolyonVisualization = true;

        private bool InitControlStatus()
        {
            return true;
        }

        public TGS3DRibbonForm() : base()
        {

            InitializeComponent();
        }
        public TGS3DRibbonForm(TGS.ModuleInterface.Window.RibbonListenerWindow form)
            : base(form)
        {

            InitializeComponent();

            // With as, a window that does not implement IPAS3DViewForm gives null, and
            // InitControlValue on the next line reads through it at once.
            m_geoVisual3DForm = form as IPAS3DViewForm;

            // Must follow InitializeComponent, because it writes into ribbon items that method
            // creates.
            InitControlValue();
        }

        public void InitControlValue()
        {

            // Maps the numeric depth type to the combo text. A value outside the three cases
            // leaves the combo unchanged.
            switch (m_geoVisual3DForm._formInfo.DepthType)
            {
                case (int)TGS3DBaseModule.TGS3DAssistStruct.DataDepthType.DATATYPE_TVD:
                    barEditItem1.EditValue = "TVD";
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.DataDepthType.DATATYPE_TWT:
                    barEditItem1.EditValue = "TWT";
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.DataDepthType.DATATYPE_ANY:
                    barEditItem1.EditValue = "ANY";
                    break;
            }
            // The shown value comes from zScale, but barEditItem2_EditValueChanged writes later
            // edits to ZAxisZoomRatio, a different field.
            barEditItem2.EditValue = m_geoVisual3DForm._formInfo.zScale;


            InitViewDirectionCtrl(m_geoVisual3DForm._formInfo.ViewDirect);

        }

        /// <summary>
        /// Sets barSubItem3's caption from the shared direction-name map and its image from the
        /// matching resource, then checks the matching direction item. It only sets one item to
        /// checked and clears none, so it relies on all six starting unchecked, as they are after
        /// InitializeComponent. A code that matches no case falls to default, leaving the image and
        /// checks as they were.
        /// </summary>
        private void InitViewDirectionCtrl(int  iViewDirection)
        {
            barSubItem3.Caption = TGS3DBaseModule.TGS3DAssistStruct.s_mapViewDirectIntToCnName[iViewDirection];
            switch (iViewDirection)
            {
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_ABOVE:
                    this.barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从上看;
                    barCheckItemFromAbove.Checked = true;
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_BELOW:
                    this.barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从下看;
                    barCheckItemFromBelow.Checked = true;
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_EAST:
                    this.barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从东看;
                    barCheckItemFromEast.Checked = true;
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_WEST:
                    this.barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从西看;
                    barCheckItemFromWest.Checked = true;
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_SOUTH:
                    barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从南看;
                    barCheckItemFromSouth.Checked = true;
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_NORTH:
                    barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从北看;
                    barCheckItemFromNorth.Checked = true;
                    break;
                default:
                    break;
            }
        }

        #region Viewer
        private void windowSettingButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_geoVisual3DForm.OpenWindowSetDialog();
        }

        private void showAllButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Reuses the view form's own menu handler and passes the ribbon's sender and args
            // straight through.
            m_geoVisual3DForm.menuItemReset_Click(sender, e);
        }

        private void setDefaultViewButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_geoVisual3DForm.SaveCameraDefaultView();
        }

        private void goToDefaultViewButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_geoVisual3DForm.SetCameraDefaultView();
        }

        private void orthogonalViewButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Toggles the field instead of reading a control, so each click flips the projection
            // whatever state any button shows.
            m_bOrthogonalViewFlag = !m_bOrthogonalViewFlag;

            m_geoVisual3DForm.SetCameraParallelProjection(m_bOrthogonalViewFlag);
        }
        private void sliceVisualizationButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The check-style button's Down state is passed as the on/off flag. The button starts
            // disabled in InitializeComponent, so this runs only once other code enables it.
            m_geoVisual3DForm.SetSliceVisualization(sliceVisualizationButton.Down);
        }

        private void clearViewButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_geoVisual3DForm.ClearAll3DElement();
        }

        /// <summary>
        /// Handler for the 'from above' item. The other five are unchecked first so only one stays
        /// checked, and barSubItem3 gets the matching caption and image before the camera turns.
        /// </summary>
        private void barCheckItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barCheckItemFromAbove.Checked = true;
            barCheckItemFromBelow.Checked = false;
            barCheckItemFromEast.Checked = false;
            barCheckItemFromWest.Checked = false;
            barCheckItemFromSouth.Checked = false;
            barCheckItemFromNorth.Checked = false;
            barSubItem3.Caption = "从上看";
            this.barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从上看;
            m_geoVisual3DForm.menuItemOverLooking_Click(sender, e);
        }

        /// <summary>
        /// Same pattern as the 'from above' handler, for the view from below.
        /// </summary>
        private void barCheckItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barCheckItemFromAbove.Checked = false;
            barCheckItemFromBelow.Checked = true;
            barCheckItemFromEast.Checked = false;
            barCheckItemFromWest.Checked = false;
            barCheckItemFromSouth.Checked = false;
            barCheckItemFromNorth.Checked = false;
            barSubItem3.Caption = "从下看";
            barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从下看;
            m_geoVisual3DForm.ViewFromBelow(sender, e);
        }

        /// <summary>
        /// Wired to barCheckItemFromWest in InitializeComponent despite its name. It routes the
        /// camera through the view form's side-view menu handler.
        /// </summary>
        private void barCheckItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barCheckItemFromAbove.Checked = false;
            barCheckItemFromBelow.Checked = false;
            barCheckItemFromEast.Checked = false;
            barCheckItemFromWest.Checked = true;
            barCheckItemFromSouth.Checked = false;
            barCheckItemFromNorth.Checked = false;
            barSubItem3.Caption = "从西看";
            barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从西看;
            m_geoVisual3DForm.menuItemSideView_Click(sender, e);
        }

        private void barEditItem2_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue may be a number set in InitControlValue or text picked or typed in the
            // combo; ToString then Parse turns either into a double, e.g. "2.5" becomes 2.5. The
            // zoom is applied to the view first, then stored in _formInfo.
            double dZScale = double.Parse(barEditItem2.EditValue.ToString());
            m_geoVisual3DForm.ZAxisZoomRatioProcess(dZScale);
            m_geoVisual3DForm._formInfo.ZAxisZoomRatio = dZScale;
        }
        private void barEditItem1_EditValueChanged(object sender, EventArgs e)
        {
            // Passes the combo text, one of "TVD", "TWT" or "ANY", as a string rather than the
            // numeric depth type.
            m_geoVisual3DForm.DepthTypeSwitchProcess(this.barEditItem1.EditValue.ToString());
        }

        #endregion

        #region visual
        /// <summary>
        /// This handler and the next two pass their check-style button's Down state to the matching
        /// visibility setter on the view form.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_geoVisual3DForm.SetColorBarVisibility(barButtonItem1.Down);
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_geoVisual3DForm.SetAxisVisibility( barButtonItem2.Down);
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_geoVisual3DForm.SetCoorAxesVisibility( barButtonItem3.Down);
        }

        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }
        #endregion

        #region output
        private void barButtonItem7_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string sExtention = "bmp";
            // The format is fixed to "bmp" here. Only the extension name is passed, not an image.
            m_geoVisual3DForm.SaveImageToClipboard(sExtention);
        }

        private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void barButtonItem9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            System.Windows.Forms.SaveFileDialog saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            // JPG is listed first and BMP second. Only the chosen path, with its extension,
            // reaches SaveImage; FilterIndex is not read.
            saveFileDlg.Filter = "JPG文件(*.jpg)|*.jpg|BMP文件(*.bmp)|*.bmp";

            if (System.Windows.Forms.DialogResult.OK == saveFileDlg.ShowDialog())
            {
                string sPicPath = saveFileDlg.FileName;
                m_geoVisual3DForm.SaveImage(sPicPath);
              
            }
            // Reached after both OK and cancel, so the dialog is released either way.
            saveFileDlg.Dispose();
        }
        #endregion

        /// <summary>
        /// Same pattern as the other direction handlers, for the view from the east.
        /// </summary>
        private void barCheckItemFromEast_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barCheckItemFromAbove.Checked = false;
            barCheckItemFromBelow.Checked = false;
            barCheckItemFromEast.Checked = true;
            barCheckItemFromWest.Checked = false;
            barCheckItemFromSouth.Checked = false;
            barCheckItemFromNorth.Checked = false;
            barSubItem3.Caption = "从东看";
            barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从东看;
            m_geoVisual3DForm.ViewFromEast(sender, e);
        }

        /// <summary>
        /// Same pattern for the view from the south; the camera turns through the view form's
        /// face-view menu handler.
        /// </summary>
        private void barCheckItemFromSouth_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barCheckItemFromAbove.Checked = false;
            barCheckItemFromBelow.Checked = false;
            barCheckItemFromEast.Checked = false;
            barCheckItemFromWest.Checked = false;
            barCheckItemFromSouth.Checked = true;
            barCheckItemFromNorth.Checked = false;
            barSubItem3.Caption = "从南看";
            barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从南看;
            m_geoVisual3DForm.menuItemFaceView_Click(sender, e);
        }

        /// <summary>
        /// Same pattern for the view from the north.
        /// </summary>
        private void barCheckItemFromNorth_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barCheckItemFromAbove.Checked = false;
            barCheckItemFromBelow.Checked = false;
            barCheckItemFromEast.Checked = false;
            barCheckItemFromWest.Checked = false;
            barCheckItemFromSouth.Checked = false;
            barCheckItemFromNorth.Checked = true;
            barSubItem3.Caption = "从北看";
            barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从北看;
            m_geoVisual3DForm.ViewFromNorth(sender, e);
        }

        /// <summary>
        /// Screens each pending zoom value before it is committed. Text that does not parse cancels
        /// the change, and so does a parsed value below zero. When parsing fails, dZoomRatio stays
        /// 0, so the second test adds nothing. Example: "abc" and "-1" cancel, while "0" and "2"
        /// pass on to barEditItem2_EditValueChanged.
        /// </summary>
        private void ZAxisZoomRatioItemComboBox_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            double dZoomRatio = 0.0;
            if (!double.TryParse(e.NewValue.ToString(), out dZoomRatio))
            {
                e.Cancel = true;
            }
            if (dZoomRatio < 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Resyncs the ribbon from a FormInfo. It clears all six direction items, then checks one.
        /// barCheckItem starts as the 'from above' item, so a ViewDirect outside the six cases
        /// checks that item while barSubItem3 keeps its old caption and image. The orthogonal check
        /// is set here, but m_bOrthogonalViewFlag only follows on the next click of that item.
        /// </summary>
        public void InitRibbonInfo(TGS3DBaseModule.FormInfo info)
        {

           orthogonalViewCheck.Checked = info.bOrthogonalViewFlag;

            barCheckItemFromAbove.Checked = false;
            barCheckItemFromBelow.Checked = false;
            barCheckItemFromEast.Checked = false;
            barCheckItemFromWest.Checked = false;
            barCheckItemFromSouth.Checked = false;
            barCheckItemFromNorth.Checked = false;

            DevExpress.XtraBars.BarCheckItem barCheckItem = barCheckItemFromAbove;
            switch (info.ViewDirect)
            {
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_ABOVE:
                    barCheckItem = barCheckItemFromAbove;
                    barSubItem3.Caption = "从上看";
                    barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从上看;
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_BELOW:
                    barCheckItem = barCheckItemFromBelow;
                    barSubItem3.Caption = "从下看";
                    barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从下看;
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_EAST:
                    barCheckItem = barCheckItemFromEast;
                    barSubItem3.Caption = "从东看";
                    barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从东看;
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_WEST:
                    barCheckItem = barCheckItemFromWest;
                    barSubItem3.Caption = "从西看";
                    barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从西看;
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_SOUTH:
                    barCheckItem = barCheckItemFromSouth;
                    barSubItem3.Caption = "从南看";
                    barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从南看;
                    break;
                case (int)TGS3DBaseModule.TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_NORTH:
                    barCheckItem = barCheckItemFromNorth;
                    barSubItem3.Caption = "从北看";
                    barSubItem3.ImageOptions.Image = GeologyVisual3D.Properties.Resources._06_3D2D_从北看;
                    break;
            }
            barCheckItem.Checked = true;

        }

        #region attach

        private void orthogonalViewCheck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Copies the item's Checked state instead of toggling, so the flag follows what the
            // check item shows.
            m_bOrthogonalViewFlag = orthogonalViewCheck.Checked;

            m_geoVisual3DForm.SetCameraParallelProjection(m_bOrthogonalViewFlag);
        }

        #endregion 


    }
}
