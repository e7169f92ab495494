/*
 * Shows a config-unit folder's radius, colour style and transparency. On Apply it builds a new
 * TGS3DAMCfgUnitFolderProperty and raises UpdatePropEvent with the property guid. The constructor
 * fills the edits from the given property and the combos from the TGS3DAMControlParam tables.
 * Transparency text goes through AMRiverSettingControl's helpers, so both setting controls share
 * one text format.
 */
using System;
using System.Globalization;
using GeologyVisual3D.AMElement.ElemProperty;
using TGS3DBaseModule.Element;
using DevEx = DevExpress.XtraEditors;

namespace GeologyVisual3D.Control
{
    /// <summary>
    /// 配置单元文件夹样式设置界面：管径、染色方式与透明度，应用后通过UpdatePropEvent提交新样式
    /// </summary>
    public class AMCfgUnitFolderSettingControl : BaseSettingControl
    {
        /// <summary>
        /// Last style shown or applied; Apply replaces it with a new object rather than editing it.
        /// </summary>
        private TGS3DAMCfgUnitFolderProperty _folderProp;
        protected DevEx.LabelControl lbl_radius;
        protected DevEx.LabelControl lbl_colorStyle;
        protected DevEx.LabelControl lbl_transparence;
        protected DevEx.TextEdit txt_radius;
        protected DevEx.ComboBoxEdit cbx_colorStyle;
        protected DevEx.ComboBoxEdit cbx_transparence;
        protected DevEx.SimpleButton btn_apply;

        public AMCfgUnitFolderSettingControl(TGS3DElemProperty prop, string guid, bool bDefault, TGSProjectManage.TGSProject project, bool useOld)
            : base(prop, guid, bDefault, project, useOld)
        {
            _folderProp = prop as TGS3DAMCfgUnitFolderProperty ?? new TGS3DAMCfgUnitFolderProperty();
            // Order matters: the editors must exist before InitUIData fills their lists, and the
            // lists must be filled before InitControlData selects values in them.
            InitializeComponent();
            InitUIData();
            InitControlData();
        }

        private void InitializeComponent()
        {
            lbl_radius = new DevEx.LabelControl { Text = "半径", Left = 8, Top = 12, Width = 80 };
            txt_radius = new DevEx.TextEdit { Left = 96, Top = 8, Width = 150 };
            lbl_colorStyle = new DevEx.LabelControl { Text = "染色方式", Left = 8, Top = 44, Width = 80 };
            cbx_colorStyle = new DevEx.ComboBoxEdit { Left = 96, Top = 40, Width = 150 };
            lbl_transparence = new DevEx.LabelControl { Text = "透明度", Left = 8, Top = 76, Width = 80 };
            cbx_transparence = new DevEx.ComboBoxEdit { Left = 96, Top = 72, Width = 150 };
            btn_apply = new DevEx.SimpleButton { Text = "应用", Left = 166, Top = 106, Width = 80 };
            btn_apply.Click += btn_apply_Click;
            Controls.AddRange(new System.Windows.Forms.Control[] { lbl_radius, txt_radius, lbl_colorStyle, cbx_colorStyle, lbl_transparence, cbx_transparence, btn_apply });
            Size = new System.Drawing.Size(256, 144);
        }

        protected override void InitUIData()
        {
            cbx_colorStyle.Properties.Items.Clear();
            foreach (int style in TGS3DAMControlParam.s_cfgUnitFolderColorStyle)
            {
                // Indexer lookup: a code in s_cfgUnitFolderColorStyle with no entry in
                // s_mapColorStyleToName throws here.
                cbx_colorStyle.Properties.Items.Add(TGS3DAMControlParam.s_mapColorStyleToName[style]);
            }
            cbx_transparence.Properties.Items.Clear();
            cbx_transparence.Properties.Items.AddRange(TGS3DAMControlParam.s_listTransparence);
        }

        protected override void InitControlData()
        {
            // Invariant culture matches the parse in btn_apply_Click, so a radius of 2.5 shows as
            // 2.5 and reads back as 2.5 under any locale.
            txt_radius.Text = _folderProp.dRadius.ToString(CultureInfo.InvariantCulture);
            string name = null;
            // An unknown code leaves name null, so the combo shows nothing; Apply then finds no
            // code for its text and submits nothing.
            TGS3DAMControlParam.s_mapColorStyleToName.TryGetValue(_folderProp.iColorStyle, out name);
            cbx_colorStyle.EditValue = name;
            cbx_transparence.EditValue = AMRiverSettingControl.TransparenceToText(_folderProp.fTransparence);
        }

        private void btn_apply_Click(object sender, EventArgs e)
        {
            int iColorStyle;
            double dRadius;
            // 管径须为正数，否则不提交
            if (!TGS3DAMControlParam.s_mapNameToColorStyle.TryGetValue(cbx_colorStyle.Text, out iColorStyle)
                || !double.TryParse(txt_radius.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dRadius) || dRadius <= 0)
            {
                return;
            }
            TGS3DAMCfgUnitFolderProperty prop = new TGS3DAMCfgUnitFolderProperty();
            prop.dRadius = dRadius;
            prop.iColorStyle = iColorStyle;
            // Example: text such as 40% gives 40, and text that does not parse gives 0.
            prop.fTransparence = AMRiverSettingControl.TextToTransparence(cbx_transparence.Text);
            _folderProp = prop;
            UpdatePropEvent?.Invoke(_propertyGuid, prop);
        }
    }
}
