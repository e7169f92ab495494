/*
 * Lets the user pick top and bottom surfaces from the project's surface properties, plus a top or
 * bottom flattening mode. It writes the guids and mode into the caller's FlattenParam object in
 * place. Combo items and m_surfaceList positions stay aligned because both combos are filled in
 * one loop over the list, so a selected index maps straight back to a property. Cancel only closes
 * and leaves the param as it was.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;

namespace GeologyVisual3D.Form
{
    /// <summary>
    /// Modeless dialog that picks the top and bottom surfaces of a flattening and whether the top or
    /// the bottom one is the benchmark. OK writes the choice into the FlattenParam it was given;
    /// the view computes the benchmark z and clip values from it afterwards.
    /// </summary>
    public class SurfaceFlattenSetForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Raised by OK after the param was written; DialogResult tells the listener what happened.
        /// </summary>
        public event Action ActionEvent;

        public SurfaceFlattenSetForm(TGSProjectManage.TGSProject project, FlattenParam flattenParam)
        {
            InitializeComponent();

            m_flattenParam = flattenParam;
            // The list order fixes the combo item order that OK later relies on by index.
            m_surfaceList = PropertyHelper.Instance.GetPropertyInfo(project.getProjectPath())
                .GetPropertyList<SurfaceProperty>(PropertyType.TGS_PROPERTY_SURFACE);

            InitControlData();
        }

        private void InitControlData()
        {
            foreach (SurfaceProperty surface in m_surfaceList)
            {
                topSurfaceComboBoxEdit.Properties.Items.Add(surface.ShowName);
                botSurfaceComboBoxEdit.Properties.Items.Add(surface.ShowName);
            }
            // FindIndex gives -1 for an empty or unknown guid, which leaves the combo with no
            // selection.
            topSurfaceComboBoxEdit.SelectedIndex = m_surfaceList.FindIndex(s => s.Guid == m_flattenParam.strTopSurfacePropertyGuid);
            botSurfaceComboBoxEdit.SelectedIndex = m_surfaceList.FindIndex(s => s.Guid == m_flattenParam.strBottomSurfacePropertyGuid);
            // Index 0 is the first radio item (top) and index 1 the second (bottom), as added in
            // InitializeComponent.
            flattenModeRadioGroup.SelectedIndex = m_flattenParam.bUseTopFlatten ? 0 : 1;
        }

        private void OKSimpleButton_Click(object sender, EventArgs e)
        {
            bool bUseTop = flattenModeRadioGroup.SelectedIndex == 0;
            // Index -1 means nothing picked; any other index is a position in m_surfaceList.
            SurfaceProperty top = topSurfaceComboBoxEdit.SelectedIndex < 0 ? null : m_surfaceList[topSurfaceComboBoxEdit.SelectedIndex];
            SurfaceProperty bot = botSurfaceComboBoxEdit.SelectedIndex < 0 ? null : m_surfaceList[botSurfaceComboBoxEdit.SelectedIndex];
            // The benchmark is the surface of the chosen mode, so that one must be picked.
            if ((bUseTop ? top : bot) == null)
            {
                XtraMessageBox.Show(bUseTop ? "请选择顶面！" : "请选择底面！", "提示");
                return;
            }

            m_flattenParam.bUseTopFlatten = bUseTop;
            // The surface not needed by the chosen mode may stay unpicked and is then stored as an
            // empty string.
            m_flattenParam.strTopSurfacePropertyGuid = top == null ? "" : top.Guid;
            m_flattenParam.strBottomSurfacePropertyGuid = bot == null ? "" : bot.Guid;
            // The chosen surface was checked non-null above, so the benchmark guid always comes
            // from a picked surface.
            m_flattenParam.strBenchmarkSurfacePropertyGuid = bUseTop ? top.Guid : bot.Guid;

            // A modeless form is not closed by DialogResult; the listener reads it, then Close
            // disposes the form.
            this.DialogResult = DialogResult.OK;
            // Raised before Close so the listener still sees the open form and its DialogResult;
            // Cancel raises nothing.
            ActionEvent?.Invoke();
            this.Close();
        }

        private void CancelSimpleButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The caller's object, changed only by OK.
        /// </summary>
        private FlattenParam m_flattenParam = null;
        private List<SurfaceProperty> m_surfaceList = null;

        private DevExpress.XtraEditors.LabelControl topLabelControl;
        private DevExpress.XtraEditors.LabelControl botLabelControl;
        private DevExpress.XtraEditors.ComboBoxEdit topSurfaceComboBoxEdit;
        private DevExpress.XtraEditors.ComboBoxEdit botSurfaceComboBoxEdit;
        private DevExpress.XtraEditors.RadioGroup flattenModeRadioGroup;
        private DevExpress.XtraEditors.SimpleButton OKSimpleButton;
        private DevExpress.XtraEditors.SimpleButton CancelSimpleButton;

        /// <summary>
        /// Radio item order must stay top then bottom, because InitControlData and OK read the mode
        /// by index.
        /// </summary>
        private void InitializeComponent()
        {
            this.topLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.botLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.topSurfaceComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.botSurfaceComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.flattenModeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.OKSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.CancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // topLabelControl
            // 
            this.topLabelControl.Location = new System.Drawing.Point(20, 24);
            this.topLabelControl.Name = "topLabelControl";
            this.topLabelControl.Size = new System.Drawing.Size(60, 20);
            this.topLabelControl.Text = "顶面：";
            // 
            // topSurfaceComboBoxEdit
            // 
            this.topSurfaceComboBoxEdit.Location = new System.Drawing.Point(90, 20);
            this.topSurfaceComboBoxEdit.Name = "topSurfaceComboBoxEdit";
            this.topSurfaceComboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.topSurfaceComboBoxEdit.Size = new System.Drawing.Size(200, 24);
            // 
            // botLabelControl
            // 
            this.botLabelControl.Location = new System.Drawing.Point(20, 64);
            this.botLabelControl.Name = "botLabelControl";
            this.botLabelControl.Size = new System.Drawing.Size(60, 20);
            this.botLabelControl.Text = "底面：";
            // 
            // botSurfaceComboBoxEdit
            // 
            this.botSurfaceComboBoxEdit.Location = new System.Drawing.Point(90, 60);
            this.botSurfaceComboBoxEdit.Name = "botSurfaceComboBoxEdit";
            this.botSurfaceComboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.botSurfaceComboBoxEdit.Size = new System.Drawing.Size(200, 24);
            // 
            // flattenModeRadioGroup
            // 
            this.flattenModeRadioGroup.Location = new System.Drawing.Point(20, 100);
            this.flattenModeRadioGroup.Name = "flattenModeRadioGroup";
            this.flattenModeRadioGroup.Properties.Columns = 2;
            this.flattenModeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "顶面拉平"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "底面拉平")});
            this.flattenModeRadioGroup.Size = new System.Drawing.Size(270, 30);
            // 
            // OKSimpleButton
            // 
            this.OKSimpleButton.Location = new System.Drawing.Point(110, 150);
            this.OKSimpleButton.Name = "OKSimpleButton";
            this.OKSimpleButton.Size = new System.Drawing.Size(80, 26);
            this.OKSimpleButton.Text = "确定";
            this.OKSimpleButton.Click += new System.EventHandler(this.OKSimpleButton_Click);
            // 
            // CancelSimpleButton
            // 
            this.CancelSimpleButton.Location = new System.Drawing.Point(210, 150);
            this.CancelSimpleButton.Name = "CancelSimpleButton";
            this.CancelSimpleButton.Size = new System.Drawing.Size(80, 26);
            this.CancelSimpleButton.Text = "取消";
            this.CancelSimpleButton.Click += new System.EventHandler(this.CancelSimpleButton_Click);
            // 
            // SurfaceFlattenSetForm
            // 
            this.ClientSize = new System.Drawing.Size(310, 200);
            this.Controls.Add(this.topLabelControl);
            this.Controls.Add(this.topSurfaceComboBoxEdit);
            this.Controls.Add(this.botLabelControl);
            this.Controls.Add(this.botSurfaceComboBoxEdit);
            this.Controls.Add(this.flattenModeRadioGroup);
            this.Controls.Add(this.OKSimpleButton);
            this.Controls.Add(this.CancelSimpleButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SurfaceFlattenSetForm";
            this.Text = "层面拉平设置";
            this.ResumeLayout(false);
        }
    }
}
