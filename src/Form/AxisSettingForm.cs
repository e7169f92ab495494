/*
 * A DevExpress dialog that edits one axis style held by a VisualTemplate. The constructor fetches
 * the AxisStyleParam for a guid, fills every combo box with its option list and a default choice,
 * then overwrites those defaults with the stored values. Apply reads each control back into the
 * same param object through its setters, passes it to ApplyStyleParam and refreshes the template;
 * OK runs Apply and then closes, while Cancel only closes. InitUIData must run before
 * InitControlData, because loading finds stored values by searching the item lists that InitUIData
 * builds.
 */
using DevExpress.XtraEditors;
using GeologyVisual3D.Template;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GeologyVisual3D.Form
{
    /// <summary>
    /// Loading and saving both work on the single AxisStyleParam in m_styleParam, so every edit
    /// from Apply is written into that object before it is handed back to the template.
    /// </summary>
    public class AxisSettingForm : DevExpress.XtraEditors.XtraForm
    {
        public AxisSettingForm(VisualTemplate visualTemplate, string strGuid)
        {
            InitializeComponent();

            m_visualTemplate = visualTemplate;
            m_styleParam = m_visualTemplate.GetStyleParam(strGuid, StyleType.ST_Axis) as AxisStyleParam;
            // A param with no guid is stamped with the one this form was opened for, so the object
            // later passed to ApplyStyleParam carries it.
            if (string.IsNullOrEmpty(m_styleParam.m_strGuid))
            {
                m_styleParam.m_strGuid = strGuid;
            }
            // If the item lists were still empty, each IndexOf in InitControlData would return -1,
            // so stored values would land only as Text, and the grid line type would get no
            // selection at all.
            InitUIData();

            InitControlData(m_styleParam);
        }

        /// <summary>
        /// Setters run one after another, so a parse exception in getCurPropertyStyle leaves the
        /// earlier fields updated and skips both ApplyStyleParam and Refresh.
        /// </summary>
        private void ApplySimpleButton_Click(object sender, EventArgs e)
        {
            getCurPropertyStyle();
            m_visualTemplate.ApplyStyleParam(m_styleParam, false, true);
            m_visualTemplate.Refresh();
        }

        /// <summary>
        /// Close comes after the Apply steps, so an exception during Apply leaves the dialog open.
        /// </summary>
        private void OKSimpleButton_Click(object sender, EventArgs e)
        {
            //为ApplyButton事件赋值
            this.ApplySimpleButton_Click(sender, e);
            this.Close();
        }

        /// <summary>
        /// Anything already pushed by an earlier Apply stays in the param and the template; Cancel
        /// does not undo it.
        /// </summary>
        private void CancelSimpleButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This also fires when InitControlData sets Checked from the stored param, and that is how
        /// the grid editors disabled by InitUIData become enabled for a visible grid.
        /// </summary>
        private void gridVisibleCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            bool bChecked = gridVisibleCheckEdit.Checked;
            GridControlEnable(bChecked);
        }
        // Generate default value for each UI controls
        private void InitUIData()
        {
            // Each Init method fills one list and selects a default index; InitControlData later
            // replaces that default when the stored value is found.
            InitMainTickSegNum();
            InitMarkFtSz();
            InitXMarkSpace();
            InitYMarkSpace();
            InitZMarkSpace();
            InitGridLineType();
            InitGridLineWidth();

           
            // Only the appearance of the font picker's drop-down list changes here, not the font
            // name it edits.
            markFtNameFontEdit.Properties.AppearanceDropDown.Font = new System.Drawing.Font("宋体", 16);
            // The underline button is hidden, and getCurPropertyStyle never reads it, so underline
            // is never written to the param.
            markFtUCheckButton.Visible = false;

            // These editors are disabled, but getCurPropertyStyle still reads them, so the loaded
            // tick length and count are written back unchanged on Apply.
            mainTickLenTextEdit.Enabled = false;
            mainTickSegComboBoxEdit.Enabled = false;
            

            // The grid editors start disabled and are enabled only through the checkbox handler.
            GridControlEnable(false);

        }
        /// <summary>
        /// Only color and width follow the checkbox; the line-type combo stays disabled as the
        /// designer set it.
        /// </summary>
        private void GridControlEnable(bool bEnable)
        {

            gridLineColorColorPickEdit.Enabled = bEnable;
            gridLineWidthComboBoxEdit.Enabled = bEnable;
            
            
        }

        /// <summary>
        /// For each field, the stored value is turned into a string and searched for in the combo's
        /// items: a hit selects that index, a miss writes the string as Text. A null param returns
        /// false and leaves the InitUIData defaults; the constructor ignores the result.
        /// </summary>
        private bool InitControlData(AxisStyleParam styleParam)
        {
            if (styleParam == null)
            {
                return false;
            }

            String strDefaultValue = "";
            int iIndex = 0;//由于要设定显示次序，所有InsertItem 和 Text共同决定显示。
                                              //为简单期间，采用直接定义替换。Text较短时直接用InsertItem即可，否则采用Text显示

            mainTickLenTextEdit.Text = styleParam.fMainTickLength.ToString();

            strDefaultValue = styleParam.iMainTickCount.ToString();
            if (!string.IsNullOrEmpty(strDefaultValue))
            {
                // Items are "0" to "20" in order, so a stored count of 5 is found at index 5, and
                // a count of 25 is not found and goes to Text.
                iIndex = mainTickSegComboBoxEdit.Properties.Items.IndexOf(strDefaultValue);
                if (iIndex >= 0)
                {
                    mainTickSegComboBoxEdit.SelectedIndex = iIndex;
                }
                else
                {
                    mainTickSegComboBoxEdit.Text = strDefaultValue;
                }
            }

            //由dialog 的装入初始化 
            strDefaultValue = styleParam.fMarkFontSize.ToString();
            // float.ToString uses the current culture, so 10.5 becomes "10,5" under a comma
            // culture; a match needs list entries equal to that exact string form.
            iIndex = markFtSzComboBoxEdit.Properties.Items.IndexOf(strDefaultValue);
            if (iIndex >= 0)
            {
                markFtSzComboBoxEdit.SelectedIndex = iIndex;
            }
            else
            {
                markFtSzComboBoxEdit.Text = strDefaultValue;
            }

            // Read back at save time with EditValue.ToString, so whatever object is stored here
            // must print as the font name.
            markFtNameFontEdit.EditValue = styleParam.strMarkFontName;
            // Bold and italic are disabled in the designer, yet they are loaded here and saved
            // again, so they pass through unchanged.
            markFtBCheckButton.Checked = styleParam.bMarkFontBlod;
            markFtICheckButton.Checked = styleParam.bMarkFontItalic;
            strDefaultValue = styleParam.iXMarkStep.ToString();
            iIndex = XMarkSpaceComboBoxEdit.Properties.Items.IndexOf(strDefaultValue);
            if (iIndex >= 0)
            {
                XMarkSpaceComboBoxEdit.SelectedIndex = iIndex;
            }
            else
            {
                XMarkSpaceComboBoxEdit.Text = strDefaultValue;
            }

            // Only MD_Horizonal selects index 0; any other direction selects index 1, which saving
            // then writes back as MD_Vertical.
            if (styleParam.iXMarkDirection == AxisStyleParam.MarkDirection.MD_Horizonal)
            {
                XMarkDirRadioGroup.SelectedIndex = 0;
            }
            else
            {
                XMarkDirRadioGroup.SelectedIndex = 1;
            }

            strDefaultValue = styleParam.iYMarkStep.ToString();
            iIndex = YMarkSpaceComboBoxEdit.Properties.Items.IndexOf(strDefaultValue);
            if (iIndex >= 0)
            {
                YMarkSpaceComboBoxEdit.SelectedIndex = iIndex;
            }
            else
            {
                YMarkSpaceComboBoxEdit.Text = strDefaultValue;
            }

            if (styleParam.iYMarkDirection == AxisStyleParam.MarkDirection.MD_Horizonal)
            {
                YMarkDirRadioGroup.SelectedIndex = 0;
            }
            else
            {
                YMarkDirRadioGroup.SelectedIndex = 1;
            }

            strDefaultValue = styleParam.iZMarkStep.ToString();
            iIndex = ZMarkSpaceComboBoxEdit.Properties.Items.IndexOf(strDefaultValue);
            if (iIndex >= 0)
            {
                ZMarkSpaceComboBoxEdit.SelectedIndex = iIndex;
            }
            else
            {
                ZMarkSpaceComboBoxEdit.Text = strDefaultValue;
            }

            if (styleParam.iZMarkDirection == AxisStyleParam.MarkDirection.MD_Horizonal)
            {
                ZMarkDirRadioGroup.SelectedIndex = 0;
            }
            else
            {
                ZMarkDirRadioGroup.SelectedIndex = 1;
            }

            // Going from unchecked to checked fires gridVisibleCheckEdit_CheckedChanged, enabling
            // color and width.
            gridVisibleCheckEdit.Checked = styleParam.bGridVisibility;
            //由以下四个控件决定网格的显示顺序与效果
            strDefaultValue = LineStyleConstantDefine.s_mapLineStyleToName[(int)styleParam.iGridLineStyle];
            iIndex = gridLintTypeComboBoxEdit.Properties.Items.IndexOf(strDefaultValue);
            if (iIndex >= 0)
            {
                gridLintTypeComboBoxEdit.SelectedIndex = iIndex;
            }

            strDefaultValue = styleParam.fGridLineWidth.ToString();
            iIndex = gridLineWidthComboBoxEdit.Properties.Items.IndexOf(strDefaultValue);
            if (iIndex >= 0)
            {
                gridLineWidthComboBoxEdit.SelectedIndex = iIndex;
            }
            else
            {
                gridLineWidthComboBoxEdit.Text = strDefaultValue;
            }

            // FromArgb(int) undoes the ToArgb used when saving, so alpha survives the round trip.
            gridLineColorColorPickEdit.Color = Color.FromArgb(styleParam.iGridLineColor);

            return true;

        }

        /// <summary>
        /// The count list holds 21 strings, "0" to "20"; index 8 selects "8".
        /// </summary>
        protected bool InitMainTickSegNum()
        {
            mainTickSegComboBoxEdit.Properties.Items.Clear();
            int maxInsNum = 20;
            for (int index = 0; index <= maxInsNum; index++)
            {
                mainTickSegComboBoxEdit.Properties.Items.Add(Convert.ToString(index));
            }
            mainTickSegComboBoxEdit.SelectedIndex = 8;//默认选择中间刻度。
            return true;
        }

        /// <summary>
        /// The size list must hold at least five entries for index 4 to name an item.
        /// </summary>
        protected bool InitMarkFtSz()
        {
            markFtSzComboBoxEdit.Properties.Items.Clear();

            for (int i = 0; i < FontStyleConstantDefine.s_list2DFontSize.Count; i++)
            {
                markFtSzComboBoxEdit.Properties.Items.Add(FontStyleConstantDefine.s_list2DFontSize[i]);
            }
            markFtSzComboBoxEdit.SelectedIndex = 4;//默认选择中间刻度。
            return true;
        }

        /// <summary>
        /// X, Y and Z use the same step list and the same default index 4, so a stored step matches
        /// equally on any axis.
        /// </summary>
        protected bool InitXMarkSpace()
        {
            XMarkSpaceComboBoxEdit.Properties.Items.Clear();

            for (int i = 0; i < MarkStyleConstantDefine.s_listMarkStep.Count; i++)
            {
                XMarkSpaceComboBoxEdit.Properties.Items.Add(MarkStyleConstantDefine.s_listMarkStep[i]);
            }
            XMarkSpaceComboBoxEdit.SelectedIndex = 4;//默认选择中间刻度。
            return true;
        }

        protected bool InitYMarkSpace()
        {
            YMarkSpaceComboBoxEdit.Properties.Items.Clear();

            for (int i = 0; i < MarkStyleConstantDefine.s_listMarkStep.Count; i++)
            {
                YMarkSpaceComboBoxEdit.Properties.Items.Add(MarkStyleConstantDefine.s_listMarkStep[i]);
            }
            YMarkSpaceComboBoxEdit.SelectedIndex = 4;//默认选择中间刻度。
            return true;
        }

        protected bool InitZMarkSpace()
        {
            ZMarkSpaceComboBoxEdit.Properties.Items.Clear();

            for (int i = 0; i < MarkStyleConstantDefine.s_listMarkStep.Count; i++)
            {
                ZMarkSpaceComboBoxEdit.Properties.Items.Add(MarkStyleConstantDefine.s_listMarkStep[i]);
            }
            ZMarkSpaceComboBoxEdit.SelectedIndex = 4;//默认选择中间刻度。
            return true;
        }

        /// <summary>
        /// Items are the map's keys in its enumeration order, and saving looks the chosen key up in
        /// the same map, so the two stay in step.
        /// </summary>
        protected bool InitGridLineType()
        {
            gridLintTypeComboBoxEdit.Properties.Items.Clear();

            foreach (var item in LineStyleConstantDefine.s_mapNameToLineStyle)
            {
                gridLintTypeComboBoxEdit.Properties.Items.Add(item.Key);
            }
            gridLintTypeComboBoxEdit.SelectedIndex = 0;
            return true;
        }

        /// <summary>
        /// Index 2 is the third width in the shared list, so that list needs at least three
        /// entries.
        /// </summary>
        protected bool InitGridLineWidth()
        {
            gridLineWidthComboBoxEdit.Properties.Items.Clear();

            for (int i = 0; i < BaseStyleParam.s_listLineWidth.Count; i++)
            {
                gridLineWidthComboBoxEdit.Properties.Items.Add(BaseStyleParam.s_listLineWidth[i]);
            }
            gridLineWidthComboBoxEdit.SelectedIndex = 2;//默认选择中间刻度。
            return true;
        }

        /// <summary>
        /// Each control is read in a fixed order, parsed with the current culture and pushed
        /// through a setter on m_styleParam. It returns true unless a parse or lookup throws, and
        /// then the fields set before the failure keep their new values.
        /// </summary>
        protected bool getCurPropertyStyle()
        {
            String strDefaultValue = "";
            strDefaultValue = mainTickLenTextEdit.Text.Trim();
            // An empty length box leaves the stored tick length as it was, instead of failing the
            // parse.
            if (!string.IsNullOrEmpty(strDefaultValue))
            {
                m_styleParam.SetMainTickLength(float.Parse(strDefaultValue));
            }

            // Reads Text, so a stored count outside the 0 to 20 list, shown as text, is kept.
            strDefaultValue = mainTickSegComboBoxEdit.Text;
            // An empty Text here throws a FormatException out of Apply.
            m_styleParam.SetMainTickCount(int.Parse(strDefaultValue));


            // EditValue holds either the init selection or the loaded value; its string form is
            // parsed back with the same culture that formatted it.
            strDefaultValue = markFtSzComboBoxEdit.EditValue.ToString();
            m_styleParam.SetMarkFontSize(float.Parse(strDefaultValue));

            strDefaultValue = markFtNameFontEdit.EditValue.ToString();
            m_styleParam.SetMarkFontName(strDefaultValue);

            m_styleParam.SetMarkFontBlod(markFtBCheckButton.Checked);
            m_styleParam.SetMarkFontItalic(markFtICheckButton.Checked);

            strDefaultValue = XMarkSpaceComboBoxEdit.EditValue.ToString();
            m_styleParam.SetXMarkStep(int.Parse(strDefaultValue));

            // Index 0 maps to horizontal, and any other index, including -1 for no selection, maps
            // to vertical.
            if (XMarkDirRadioGroup.SelectedIndex == 0)
            {
                m_styleParam.SetXMarkDirection(AxisStyleParam.MarkDirection.MD_Horizonal);
            }
            else
            {
                m_styleParam.SetXMarkDirection(AxisStyleParam.MarkDirection.MD_Vertical);
            }

            strDefaultValue = YMarkSpaceComboBoxEdit.EditValue.ToString();
            m_styleParam.SetYMarkStep(int.Parse(strDefaultValue));
            if (YMarkDirRadioGroup.SelectedIndex == 0)
            {
                m_styleParam.SetYMarkDirection(AxisStyleParam.MarkDirection.MD_Horizonal);
            }
            else
            {
                m_styleParam.SetYMarkDirection(AxisStyleParam.MarkDirection.MD_Vertical);
            }

            strDefaultValue = ZMarkSpaceComboBoxEdit.EditValue.ToString();
            m_styleParam.SetZMarkStep(int.Parse(strDefaultValue));
            if (ZMarkDirRadioGroup.SelectedIndex == 0)
            {
                m_styleParam.SetZMarkDirection(AxisStyleParam.MarkDirection.MD_Horizonal);
            }
            else
            {
                m_styleParam.SetZMarkDirection(AxisStyleParam.MarkDirection.MD_Vertical);
            }

            m_styleParam.SetGridVisibility(gridVisibleCheckEdit.Checked);
            strDefaultValue = gridLintTypeComboBoxEdit.EditValue.ToString();
            // Every item came from this map's keys in InitGridLineType, so any selected item is
            // found in it.
            m_styleParam.SetGridLineStyle(LineStyleConstantDefine.s_mapNameToLineStyle[strDefaultValue]);

            strDefaultValue = gridLineWidthComboBoxEdit.EditValue.ToString();
            m_styleParam.SetGridLineWidth(float.Parse(strDefaultValue));

            // ToArgb packs alpha, red, green and blue into one int, matching the Color.FromArgb
            // used at load.
            m_styleParam.SetGridLineColor(gridLineColorColorPickEdit.Color.ToArgb());


            return true;
        }



        /// <summary>
        /// This is the object returned by GetStyleParam; it is edited in place and passed back to
        /// ApplyStyleParam.
        /// </summary>
        private GeologyVisual3D.Template.AxisStyleParam m_styleParam = null;
        /// <summary>
        /// The same template both supplies the param and receives it on Apply, followed by Refresh.
        /// </summary>
        private GeologyVisual3D.Template.VisualTemplate m_visualTemplate = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.CancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.OKSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.ApplySimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.ZMarkDirRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.ZMarkSpaceComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.YMarkDirRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.XMarkDirRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.gridLineColorColorPickEdit = new DevExpress.XtraEditors.ColorPickEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.gridLineWidthComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gridLintTypeComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gridVisibleCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.YMarkSpaceComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.XMarkSpaceComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.markFtUCheckButton = new DevExpress.XtraEditors.CheckButton();
            this.markFtICheckButton = new DevExpress.XtraEditors.CheckButton();
            this.markFtBCheckButton = new DevExpress.XtraEditors.CheckButton();
            this.markFtNameFontEdit = new DevExpress.XtraEditors.FontEdit();
            this.markFtSzComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.mainTickSegComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.mainTickLenTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.btApp = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.btCancle = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZMarkDirRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZMarkSpaceComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YMarkDirRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMarkDirRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLineColorColorPickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLineWidthComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLintTypeComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridVisibleCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YMarkSpaceComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMarkSpaceComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.markFtNameFontEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.markFtSzComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTickSegComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTickLenTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.labelControl21);
            this.layoutControl1.Controls.Add(this.labelControl20);
            this.layoutControl1.Controls.Add(this.CancelSimpleButton);
            this.layoutControl1.Controls.Add(this.labelControl19);
            this.layoutControl1.Controls.Add(this.OKSimpleButton);
            this.layoutControl1.Controls.Add(this.ApplySimpleButton);
            this.layoutControl1.Controls.Add(this.xtraTabControl2);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(462, 512);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(367, 478);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(21, 14);
            this.labelControl21.StyleController = this.layoutControl1;
            this.labelControl21.TabIndex = 11;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(278, 478);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(28, 14);
            this.labelControl20.StyleController = this.layoutControl1;
            this.labelControl20.TabIndex = 10;
            // 
            // CancelSimpleButton
            // 
            this.CancelSimpleButton.Location = new System.Drawing.Point(392, 478);
            this.CancelSimpleButton.Name = "CancelSimpleButton";
            this.CancelSimpleButton.Size = new System.Drawing.Size(58, 22);
            this.CancelSimpleButton.StyleController = this.layoutControl1;
            this.CancelSimpleButton.TabIndex = 9;
            this.CancelSimpleButton.Text = "取消";
            this.CancelSimpleButton.Click += new System.EventHandler(this.CancelSimpleButton_Click);
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(12, 478);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(205, 14);
            this.labelControl19.StyleController = this.layoutControl1;
            this.labelControl19.TabIndex = 8;
            // 
            // OKSimpleButton
            // 
            this.OKSimpleButton.Location = new System.Drawing.Point(310, 478);
            this.OKSimpleButton.Name = "OKSimpleButton";
            this.OKSimpleButton.Size = new System.Drawing.Size(53, 22);
            this.OKSimpleButton.StyleController = this.layoutControl1;
            this.OKSimpleButton.TabIndex = 7;
            this.OKSimpleButton.Text = "确定";
            this.OKSimpleButton.Click += new System.EventHandler(this.OKSimpleButton_Click);
            // 
            // ApplySimpleButton
            // 
            this.ApplySimpleButton.Location = new System.Drawing.Point(221, 478);
            this.ApplySimpleButton.Name = "ApplySimpleButton";
            this.ApplySimpleButton.Size = new System.Drawing.Size(53, 22);
            this.ApplySimpleButton.StyleController = this.layoutControl1;
            this.ApplySimpleButton.TabIndex = 6;
            this.ApplySimpleButton.Text = "应用";
            this.ApplySimpleButton.Click += new System.EventHandler(this.ApplySimpleButton_Click);
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Location = new System.Drawing.Point(12, 12);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabControl2.Size = new System.Drawing.Size(438, 462);
            this.xtraTabControl2.TabIndex = 5;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2});
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.ZMarkDirRadioGroup);
            this.xtraTabPage2.Controls.Add(this.ZMarkSpaceComboBoxEdit);
            this.xtraTabPage2.Controls.Add(this.labelControl14);
            this.xtraTabPage2.Controls.Add(this.YMarkDirRadioGroup);
            this.xtraTabPage2.Controls.Add(this.XMarkDirRadioGroup);
            this.xtraTabPage2.Controls.Add(this.gridLineColorColorPickEdit);
            this.xtraTabPage2.Controls.Add(this.labelControl18);
            this.xtraTabPage2.Controls.Add(this.labelControl13);
            this.xtraTabPage2.Controls.Add(this.labelControl12);
            this.xtraTabPage2.Controls.Add(this.gridLineWidthComboBoxEdit);
            this.xtraTabPage2.Controls.Add(this.gridLintTypeComboBoxEdit);
            this.xtraTabPage2.Controls.Add(this.gridVisibleCheckEdit);
            this.xtraTabPage2.Controls.Add(this.labelControl11);
            this.xtraTabPage2.Controls.Add(this.YMarkSpaceComboBoxEdit);
            this.xtraTabPage2.Controls.Add(this.labelControl10);
            this.xtraTabPage2.Controls.Add(this.XMarkSpaceComboBoxEdit);
            this.xtraTabPage2.Controls.Add(this.labelControl9);
            this.xtraTabPage2.Controls.Add(this.labelControl8);
            this.xtraTabPage2.Controls.Add(this.labelControl7);
            this.xtraTabPage2.Controls.Add(this.markFtUCheckButton);
            this.xtraTabPage2.Controls.Add(this.markFtICheckButton);
            this.xtraTabPage2.Controls.Add(this.markFtBCheckButton);
            this.xtraTabPage2.Controls.Add(this.markFtNameFontEdit);
            this.xtraTabPage2.Controls.Add(this.markFtSzComboBoxEdit);
            this.xtraTabPage2.Controls.Add(this.labelControl6);
            this.xtraTabPage2.Controls.Add(this.labelControl5);
            this.xtraTabPage2.Controls.Add(this.labelControl4);
            this.xtraTabPage2.Controls.Add(this.mainTickSegComboBoxEdit);
            this.xtraTabPage2.Controls.Add(this.labelControl3);
            this.xtraTabPage2.Controls.Add(this.mainTickLenTextEdit);
            this.xtraTabPage2.Controls.Add(this.labelControl2);
            this.xtraTabPage2.Controls.Add(this.labelControl1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(432, 433);
            this.xtraTabPage2.Text = "样式";
            // 
            // ZMarkDirRadioGroup
            // 
            this.ZMarkDirRadioGroup.Location = new System.Drawing.Point(181, 258);
            this.ZMarkDirRadioGroup.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ZMarkDirRadioGroup.Name = "ZMarkDirRadioGroup";
            this.ZMarkDirRadioGroup.Properties.Columns = 2;
            this.ZMarkDirRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "水平"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "垂直")});
            this.ZMarkDirRadioGroup.Size = new System.Drawing.Size(136, 21);
            this.ZMarkDirRadioGroup.TabIndex = 41;
            // 
            // ZMarkSpaceComboBoxEdit
            // 
            this.ZMarkSpaceComboBoxEdit.Enabled = false;
            this.ZMarkSpaceComboBoxEdit.Location = new System.Drawing.Point(91, 259);
            this.ZMarkSpaceComboBoxEdit.Name = "ZMarkSpaceComboBoxEdit";
            this.ZMarkSpaceComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ZMarkSpaceComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ZMarkSpaceComboBoxEdit.Size = new System.Drawing.Size(57, 20);
            this.ZMarkSpaceComboBoxEdit.TabIndex = 40;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(0, 261);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(71, 14);
            this.labelControl14.TabIndex = 39;
            this.labelControl14.Text = "       Z标注：";
            // 
            // YMarkDirRadioGroup
            // 
            this.YMarkDirRadioGroup.Location = new System.Drawing.Point(181, 220);
            this.YMarkDirRadioGroup.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.YMarkDirRadioGroup.Name = "YMarkDirRadioGroup";
            this.YMarkDirRadioGroup.Properties.Columns = 2;
            this.YMarkDirRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "水平"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "垂直")});
            this.YMarkDirRadioGroup.Size = new System.Drawing.Size(136, 21);
            this.YMarkDirRadioGroup.TabIndex = 38;
            // 
            // XMarkDirRadioGroup
            // 
            this.XMarkDirRadioGroup.Location = new System.Drawing.Point(182, 187);
            this.XMarkDirRadioGroup.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.XMarkDirRadioGroup.Name = "XMarkDirRadioGroup";
            this.XMarkDirRadioGroup.Properties.Columns = 2;
            this.XMarkDirRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "水平"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "垂直")});
            this.XMarkDirRadioGroup.Size = new System.Drawing.Size(136, 21);
            this.XMarkDirRadioGroup.TabIndex = 38;
            // 
            // gridLineColorColorPickEdit
            // 
            this.gridLineColorColorPickEdit.EditValue = System.Drawing.Color.Empty;
            this.gridLineColorColorPickEdit.Location = new System.Drawing.Point(92, 392);
            this.gridLineColorColorPickEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridLineColorColorPickEdit.Name = "gridLineColorColorPickEdit";
            this.gridLineColorColorPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.gridLineColorColorPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gridLineColorColorPickEdit.Size = new System.Drawing.Size(220, 20);
            this.gridLineColorColorPickEdit.TabIndex = 37;
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(3, 394);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(64, 14);
            this.labelControl18.TabIndex = 36;
            this.labelControl18.Text = "       颜色：";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(3, 367);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(64, 14);
            this.labelControl13.TabIndex = 34;
            this.labelControl13.Text = "       线宽：";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(2, 339);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(64, 14);
            this.labelControl12.TabIndex = 30;
            this.labelControl12.Text = "       线型：";
            // 
            // gridLineWidthComboBoxEdit
            // 
            this.gridLineWidthComboBoxEdit.Location = new System.Drawing.Point(92, 365);
            this.gridLineWidthComboBoxEdit.Name = "gridLineWidthComboBoxEdit";
            this.gridLineWidthComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gridLineWidthComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.gridLineWidthComboBoxEdit.Size = new System.Drawing.Size(220, 20);
            this.gridLineWidthComboBoxEdit.TabIndex = 35;
            // 
            // gridLintTypeComboBoxEdit
            // 
            this.gridLintTypeComboBoxEdit.Enabled = false;
            this.gridLintTypeComboBoxEdit.Location = new System.Drawing.Point(92, 337);
            this.gridLintTypeComboBoxEdit.Name = "gridLintTypeComboBoxEdit";
            this.gridLintTypeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gridLintTypeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.gridLintTypeComboBoxEdit.Size = new System.Drawing.Size(220, 20);
            this.gridLintTypeComboBoxEdit.TabIndex = 31;
            // 
            // gridVisibleCheckEdit
            // 
            this.gridVisibleCheckEdit.Location = new System.Drawing.Point(36, 302);
            this.gridVisibleCheckEdit.Name = "gridVisibleCheckEdit";
            this.gridVisibleCheckEdit.Properties.Caption = "显示网格";
            this.gridVisibleCheckEdit.Size = new System.Drawing.Size(347, 19);
            this.gridVisibleCheckEdit.TabIndex = 29;
            this.gridVisibleCheckEdit.CheckedChanged += new System.EventHandler(this.gridVisibleCheckEdit_CheckedChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl11.LineColor = System.Drawing.Color.Silver;
            this.labelControl11.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl11.LineVisible = true;
            this.labelControl11.Location = new System.Drawing.Point(13, 281);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(396, 14);
            this.labelControl11.TabIndex = 28;
            this.labelControl11.Text = "网格";
            // 
            // YMarkSpaceComboBoxEdit
            // 
            this.YMarkSpaceComboBoxEdit.Enabled = false;
            this.YMarkSpaceComboBoxEdit.Location = new System.Drawing.Point(92, 222);
            this.YMarkSpaceComboBoxEdit.Name = "YMarkSpaceComboBoxEdit";
            this.YMarkSpaceComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.YMarkSpaceComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.YMarkSpaceComboBoxEdit.Size = new System.Drawing.Size(57, 20);
            this.YMarkSpaceComboBoxEdit.TabIndex = 25;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(1, 224);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(72, 14);
            this.labelControl10.TabIndex = 24;
            this.labelControl10.Text = "       Y标注：";
            // 
            // XMarkSpaceComboBoxEdit
            // 
            this.XMarkSpaceComboBoxEdit.Enabled = false;
            this.XMarkSpaceComboBoxEdit.Location = new System.Drawing.Point(92, 188);
            this.XMarkSpaceComboBoxEdit.Name = "XMarkSpaceComboBoxEdit";
            this.XMarkSpaceComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.XMarkSpaceComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.XMarkSpaceComboBoxEdit.Size = new System.Drawing.Size(57, 20);
            this.XMarkSpaceComboBoxEdit.TabIndex = 21;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(1, 191);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(71, 14);
            this.labelControl9.TabIndex = 20;
            this.labelControl9.Text = "       X标注：";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(167, 161);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(132, 14);
            this.labelControl8.TabIndex = 19;
            this.labelControl8.Text = "            标注方向：      ";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(74, 161);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 14);
            this.labelControl7.TabIndex = 18;
            this.labelControl7.Text = "标注间隔：";
            // 
            // markFtUCheckButton
            // 
            this.markFtUCheckButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.markFtUCheckButton.Appearance.Options.UseFont = true;
            this.markFtUCheckButton.Enabled = false;
            this.markFtUCheckButton.Location = new System.Drawing.Point(372, 124);
            this.markFtUCheckButton.Name = "markFtUCheckButton";
            this.markFtUCheckButton.Size = new System.Drawing.Size(26, 25);
            this.markFtUCheckButton.TabIndex = 17;
            this.markFtUCheckButton.Text = "U";
            // 
            // markFtICheckButton
            // 
            this.markFtICheckButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.markFtICheckButton.Appearance.Options.UseFont = true;
            this.markFtICheckButton.Enabled = false;
            this.markFtICheckButton.Location = new System.Drawing.Point(333, 124);
            this.markFtICheckButton.Name = "markFtICheckButton";
            this.markFtICheckButton.Size = new System.Drawing.Size(26, 25);
            this.markFtICheckButton.TabIndex = 16;
            this.markFtICheckButton.Text = "I";
            // 
            // markFtBCheckButton
            // 
            this.markFtBCheckButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.markFtBCheckButton.Appearance.Options.UseFont = true;
            this.markFtBCheckButton.Enabled = false;
            this.markFtBCheckButton.Location = new System.Drawing.Point(295, 124);
            this.markFtBCheckButton.Name = "markFtBCheckButton";
            this.markFtBCheckButton.Size = new System.Drawing.Size(26, 25);
            this.markFtBCheckButton.TabIndex = 15;
            this.markFtBCheckButton.Text = "B";
            // 
            // markFtNameFontEdit
            // 
            this.markFtNameFontEdit.Enabled = false;
            this.markFtNameFontEdit.Location = new System.Drawing.Point(152, 127);
            this.markFtNameFontEdit.Name = "markFtNameFontEdit";
            this.markFtNameFontEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.markFtNameFontEdit.Size = new System.Drawing.Size(130, 20);
            this.markFtNameFontEdit.TabIndex = 14;
            // 
            // markFtSzComboBoxEdit
            // 
            this.markFtSzComboBoxEdit.Enabled = false;
            this.markFtSzComboBoxEdit.Location = new System.Drawing.Point(92, 127);
            this.markFtSzComboBoxEdit.Name = "markFtSzComboBoxEdit";
            this.markFtSzComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.markFtSzComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.markFtSzComboBoxEdit.Size = new System.Drawing.Size(48, 20);
            this.markFtSzComboBoxEdit.TabIndex = 13;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(3, 130);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(64, 14);
            this.labelControl6.TabIndex = 12;
            this.labelControl6.Text = "       字体：";
            // 
            // labelControl5
            // 
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl5.LineColor = System.Drawing.Color.Silver;
            this.labelControl5.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl5.LineVisible = true;
            this.labelControl5.Location = new System.Drawing.Point(13, 99);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(396, 14);
            this.labelControl5.TabIndex = 11;
            this.labelControl5.Text = "标注";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(324, 32);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(64, 14);
            this.labelControl4.TabIndex = 8;
            this.labelControl4.Text = " mm          ";
            // 
            // mainTickSegComboBoxEdit
            // 
            this.mainTickSegComboBoxEdit.Enabled = false;
            this.mainTickSegComboBoxEdit.Location = new System.Drawing.Point(131, 64);
            this.mainTickSegComboBoxEdit.Name = "mainTickSegComboBoxEdit";
            this.mainTickSegComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mainTickSegComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mainTickSegComboBoxEdit.Size = new System.Drawing.Size(180, 20);
            this.mainTickSegComboBoxEdit.TabIndex = 10;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(3, 66);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(112, 14);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "       主刻度分段数：";
            // 
            // mainTickLenTextEdit
            //
            this.mainTickLenTextEdit.Enabled = false;
            this.mainTickLenTextEdit.Location = new System.Drawing.Point(131, 30);
            this.mainTickLenTextEdit.Name = "mainTickLenTextEdit";
            this.mainTickLenTextEdit.Size = new System.Drawing.Size(180, 20);
            this.mainTickLenTextEdit.TabIndex = 7;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 32);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(100, 14);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "       主刻度长度：";
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.LineColor = System.Drawing.Color.Silver;
            this.labelControl1.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.labelControl1.LineVisible = true;
            this.labelControl1.Location = new System.Drawing.Point(13, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(396, 14);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "刻度";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(462, 512);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.xtraTabControl2;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(442, 466);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.ApplySimpleButton;
            this.layoutControlItem2.Location = new System.Drawing.Point(209, 466);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(57, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.OKSimpleButton;
            this.layoutControlItem3.Location = new System.Drawing.Point(298, 466);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(57, 26);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.labelControl19;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 466);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(209, 26);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.CancelSimpleButton;
            this.layoutControlItem5.Location = new System.Drawing.Point(380, 466);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(62, 26);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.labelControl20;
            this.layoutControlItem6.Location = new System.Drawing.Point(266, 466);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(32, 26);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.labelControl21;
            this.layoutControlItem7.Location = new System.Drawing.Point(355, 466);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(25, 26);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(271, 444);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(64, 29);
            this.btOK.TabIndex = 6;
            this.btOK.Text = "确定";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(339, 444);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(29, 29);
            this.labelControl17.TabIndex = 10;
            this.labelControl17.Text = "    ";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(12, 444);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(151, 29);
            this.labelControl15.TabIndex = 8;
            this.labelControl15.Text = "                  ";
            // 
            // btApp
            // 
            this.btApp.Location = new System.Drawing.Point(167, 444);
            this.btApp.Name = "btApp";
            this.btApp.Size = new System.Drawing.Size(62, 29);
            this.btApp.TabIndex = 5;
            this.btApp.Text = "应用";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(233, 444);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(34, 29);
            this.labelControl16.TabIndex = 9;
            this.labelControl16.Text = "    ";
            // 
            // btCancle
            // 
            this.btCancle.Location = new System.Drawing.Point(372, 444);
            this.btCancle.Name = "btCancle";
            this.btCancle.Size = new System.Drawing.Size(61, 29);
            this.btCancle.TabIndex = 7;
            this.btCancle.Text = "取消";
            // 
            // AxisSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 512);
            this.Controls.Add(this.layoutControl1);
            this.Name = "AxisSettingForm";
            this.ShowIcon = false;
            this.Text = "设置坐标轴";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZMarkDirRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZMarkSpaceComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YMarkDirRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMarkDirRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLineColorColorPickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLineWidthComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLintTypeComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridVisibleCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YMarkSpaceComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMarkSpaceComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.markFtNameFontEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.markFtSzComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTickSegComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTickLenTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private SimpleButton btOK;
        private LabelControl labelControl17;
        private LabelControl labelControl15;
        private SimpleButton btApp;
        private LabelControl labelControl16;
        private SimpleButton btCancle;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        /// <summary>
        /// Items are added as horizontal then vertical, and the index 0 or 1 mapping in loading and
        /// saving relies on that order.
        /// </summary>
        private RadioGroup ZMarkDirRadioGroup;
        /// <summary>
        /// The designer disables the step combos and turns off typing, so users can't change the
        /// loaded steps here.
        /// </summary>
        private ComboBoxEdit ZMarkSpaceComboBoxEdit;
        private LabelControl labelControl14;
        private RadioGroup YMarkDirRadioGroup;
        private RadioGroup XMarkDirRadioGroup;
        /// <summary>
        /// Its Color is stored in the param as an ARGB int.
        /// </summary>
        private DevExpress.XtraEditors.ColorPickEdit gridLineColorColorPickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.ComboBoxEdit gridLineWidthComboBoxEdit;
        /// <summary>
        /// Disabled in the designer and untouched by GridControlEnable, so it keeps its loaded
        /// value.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit gridLintTypeComboBoxEdit;
        private DevExpress.XtraEditors.CheckEdit gridVisibleCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.ComboBoxEdit YMarkSpaceComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.ComboBoxEdit XMarkSpaceComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        /// <summary>
        /// Hidden by InitUIData and never read.
        /// </summary>
        private DevExpress.XtraEditors.CheckButton markFtUCheckButton;
        private DevExpress.XtraEditors.CheckButton markFtICheckButton;
        private DevExpress.XtraEditors.CheckButton markFtBCheckButton;
        private DevExpress.XtraEditors.FontEdit markFtNameFontEdit;
        private DevExpress.XtraEditors.ComboBoxEdit markFtSzComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit mainTickSegComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit mainTickLenTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Wired to OKSimpleButton_Click, which runs the Apply steps before closing.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton OKSimpleButton;
        /// <summary>
        /// Wired to ApplySimpleButton_Click, the only path that writes control values into the
        /// param.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton ApplySimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        /// <summary>
        /// Wired to CancelSimpleButton_Click, which only closes the form.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton CancelSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;


    }
}
