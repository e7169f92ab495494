/*
 * Shows a facies element's colour style and transparency. On Apply it raises UpdatePropEvent with
 * the property guid and a fresh TGS3DAMRiverProperty. Its two static helpers convert between a
 * transparency percentage and the combo text, and AMCfgUnitFolderSettingControl uses them too.
 */
using System;
using GeologyVisual3D.AMElement.ElemProperty;
using TGS3DBaseModule.Element;
using DevEx = DevExpress.XtraEditors;

namespace GeologyVisual3D.Control
{
    /// <summary>
    /// 构型（河道、心滩等）样式设置界面：染色方式与透明度，应用后通过UpdatePropEvent提交新样式
    /// </summary>
    public class AMRiverSettingControl : BaseSettingControl
    {
        private TGS3DAMRiverProperty _riverProp;
        protected DevEx.LabelControl lbl_colorStyle;
        protected DevEx.LabelControl lbl_transparence;
        protected DevEx.ComboBoxEdit cbx_colorStyle;
        protected DevEx.ComboBoxEdit cbx_transparence;
        protected DevEx.SimpleButton btn_apply;

        public AMRiverSettingControl(TGS3DElemProperty prop, string guid, bool bDefault, TGSProjectManage.TGSProject project, bool useOld)
            : base(prop, guid, bDefault, project, useOld)
        {
            // 基类的GetSettingControls把本界面交给所有构件，非构型样式按默认构型样式显示
            _riverProp = prop as TGS3DAMRiverProperty ?? new TGS3DAMRiverProperty();
            // Editors are created first, then their item lists are filled, then the current values
            // are selected.
            InitializeComponent();
            InitUIData();
            InitControlData();
        }

        private void InitializeComponent()
        {
            lbl_colorStyle = new DevEx.LabelControl { Text = "染色方式", Left = 8, Top = 12, Width = 80 };
            cbx_colorStyle = new DevEx.ComboBoxEdit { Left = 96, Top = 8, Width = 150 };
            lbl_transparence = new DevEx.LabelControl { Text = "透明度", Left = 8, Top = 44, Width = 80 };
            cbx_transparence = new DevEx.ComboBoxEdit { Left = 96, Top = 40, Width = 150 };
            btn_apply = new DevEx.SimpleButton { Text = "应用", Left = 166, Top = 74, Width = 80 };
            btn_apply.Click += btn_apply_Click;
            Controls.AddRange(new System.Windows.Forms.Control[] { lbl_colorStyle, cbx_colorStyle, lbl_transparence, cbx_transparence, btn_apply });
            Size = new System.Drawing.Size(256, 112);
        }

        protected override void InitUIData()
        {
            cbx_colorStyle.Properties.Items.Clear();
            foreach (int style in TGS3DAMControlParam.s_faciesColorStyle)
            {
                // Names come from the facies style list only; a code missing from the name map
                // throws KeyNotFoundException.
                cbx_colorStyle.Properties.Items.Add(TGS3DAMControlParam.s_mapColorStyleToName[style]);
            }
            cbx_transparence.Properties.Items.Clear();
            cbx_transparence.Properties.Items.AddRange(TGS3DAMControlParam.s_listTransparence);
        }

        protected override void InitControlData()
        {
            string name = null;
            // TryGetValue keeps the combo empty for a code without a name.
            TGS3DAMControlParam.s_mapColorStyleToName.TryGetValue(_riverProp.iColorStyle, out name);
            cbx_colorStyle.EditValue = name;
            cbx_transparence.EditValue = TransparenceToText(_riverProp.iTransparency);
        }

        private void btn_apply_Click(object sender, EventArgs e)
        {
            int iColorStyle;
            // Empty text, or typed text not in the name map, ends the click with no event.
            if (!TGS3DAMControlParam.s_mapNameToColorStyle.TryGetValue(cbx_colorStyle.Text, out iColorStyle))
            {
                return;
            }
            // 每次应用提交一个新的样式对象，未提交前不改动构件正在使用的样式
            TGS3DAMRiverProperty prop = new TGS3DAMRiverProperty();
            prop.iColorStyle = iColorStyle;
            prop.iTransparency = TextToTransparence(cbx_transparence.Text);
            _riverProp = prop;
            UpdatePropEvent?.Invoke(_propertyGuid, prop);
        }

        /// <summary>
        /// 透明度百分数转界面文字：0为“不透明”，其余如“40%”
        /// </summary>
        internal static string TransparenceToText(int iTransparence)
        {
            // Worked values: 0 or -5 give 不透明, and 40 gives 40%.
            return iTransparence <= 0 ? "不透明" : iTransparence + "%";
        }

        /// <summary>
        /// 界面文字转透明度百分数，限定在0到100之间（构型染色把它换算为alpha，超出则无法换算）
        /// </summary>
        internal static int TextToTransparence(string text)
        {
            int value = 0;
            // On failure TryParse leaves 0, so 不透明, empty or null text gives 0; " 40% " is trimmed
            // to 40% and then to 40.
            int.TryParse((text ?? "").Trim().TrimEnd('%'), out value);
            // Clamping: 150% gives 100 and -20 gives 0. TransparenceToText of any result reads
            // back here to the same number, for example 0 to 不透明 to 0.
            return Math.Max(0, Math.Min(100, value));
        }
    }
}
