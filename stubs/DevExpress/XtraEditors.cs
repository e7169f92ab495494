// Stand-in for DevExpress XtraEditors (forms, panel, buttons, label, text/combo/check/radio/color/font editors), written over System.Windows.Forms.
// XtraMessageBox.Show returns DialogResult.OK without showing anything when the environment variable
// DEVEXPRESS_STUB_NO_DIALOGS is "1" (tests/run.sh sets it), so that tests never block on a modal box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, Horizontal }
    public enum LabelLineOrientation { Default, Horizontal }
    public enum LineLocation { Default, Top }

    public interface IStyleController { }

    public class XtraForm : Form { }

    public class XtraUserControl : UserControl { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption)
        {
            if (Environment.GetEnvironmentVariable("DEVEXPRESS_STUB_NO_DIALOGS") == "1")
                return DialogResult.OK;
            return MessageBox.Show(text, caption);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;
        public PanelControl() { BorderStyle = BorderStyles.Default; }
        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButton : Button
    {
        public IStyleController StyleController { get; set; }
        // At least as tall as its text needs: Mono draws no text line that does not fit, and a
        // fallback CJK font is taller than the designer's 22 px allow.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) =>
            base.SetBoundsCore(x, y, width, Math.Max(height, TextRenderer.MeasureText(Text, Font).Height + 8), specified);
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            SetBoundsCore(Left, Top, Width, Height, BoundsSpecified.Height);
        }
    }

    public class CheckButton : CheckBox
    {
        public CheckButton()
        {
            base.Appearance = System.Windows.Forms.Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            // Only the appearance's Font reaches the button, through this callback when the font
            // is not null. In DevExpress, other appearance settings such as colours also change
            // how the button is drawn.
            Appearance = new AppearanceObject(a => { if (a.Font != null) Font = a.Font; });
        }
        public new AppearanceObject Appearance { get; }
    }

    public class LabelControl : Label
    {
        /// <summary>
        /// AutoSizeMode, LineOrientation and StyleController are only stored and never read, and
        /// the text is always drawn on one line. In DevExpress, AutoSizeMode changes how the label
        /// sizes itself and lets its text wrap.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get; set; }
        public Color LineColor { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        public LineLocation LineLocation { get; set; }
        public bool LineVisible { get; set; }
        public IStyleController StyleController { get; set; }

        // One line of text, not wrapped, as tall as the font needs.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) =>
            base.SetBoundsCore(x, y, width, Math.Max(height, PreferredHeight), specified);

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.SingleLine);
            if (!LineVisible) return;
            using (var pen = new Pen(LineColor.IsEmpty ? Color.Silver : LineColor))
            {
                if (LineLocation == LineLocation.Top) { e.Graphics.DrawLine(pen, 0, 0, Width, 0); return; }
                int x = TextRenderer.MeasureText(Text, Font).Width + 4, y = Height / 2;
                e.Graphics.DrawLine(pen, x, y, Width, y);
            }
        }
    }

    public class TextEdit : TextBox
    {
        /// <summary>
        /// Properties has no link to the TextBox, so nothing set on it changes this editor. In
        /// DevExpress, the repository item's settings configure the TextEdit.
        /// </summary>
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
    }

    // A ComboBox inside a Control. EditValue is kept here, so Text may be set to a value that is not an item;
    // SelectedIndex is the index of EditValue in Properties.Items.
    public class ComboBoxEdit : Control
    {
        readonly ComboBox box = new ComboBox { Dock = DockStyle.Fill };
        object editValue;
        bool syncing;

        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        internal ComboBoxEdit(RepositoryItemComboBox properties)
        {
            Properties = properties;
            properties.Changed += (s, e) => SyncBox();
            box.KeyPress += (s, e) => e.Handled = Properties.TextEditStyle == TextEditStyles.DisableTextEditor;
            box.SelectedIndexChanged += (s, e) => TakeUserValue();
            box.TextChanged += (s, e) => TakeUserValue();
            Controls.Add(box);
            Size = new Size(100, box.Height);
        }

        public RepositoryItemComboBox Properties { get; }
        public object EditValue { get => editValue; set { editValue = value; SyncBox(); } }
        public override string Text { get => editValue?.ToString() ?? ""; set => EditValue = value; }
        public int SelectedIndex
        {
            get => Properties.Items.IndexOf(editValue);
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null;
        }

        void TakeUserValue()
        {
            if (!syncing) editValue = box.SelectedIndex >= 0 ? box.SelectedItem : box.Text;
        }

        void SyncBox()
        {
            if (Properties == null) return;
            syncing = true;
            box.Items.Clear();
            box.Items.AddRange(Properties.Items.ToArray());
            int index = SelectedIndex;
            box.SelectedIndex = index;
            if (index < 0) box.Text = Text;
            syncing = false;
        }
    }

    public class FontEdit : ComboBoxEdit
    {
        public FontEdit() : base(new RepositoryItemFontEdit())
        {
            Properties.Items.AddRange(FontFamily.Families.Select(f => f.Name).ToArray());
        }
        public new RepositoryItemFontEdit Properties => (RepositoryItemFontEdit)base.Properties;
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties.Changed += (s, e) => Text = Properties.Caption; }
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
    }

    // One RadioButton per Properties.Items entry, in Properties.Columns columns.
    public class RadioGroup : Panel
    {
        int selectedIndex = -1;

        public RadioGroup() { Properties.Changed += (s, e) => Rebuild(); }
        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();
        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
            }
        }

        void Rebuild()
        {
            while (Controls.Count > 0) Controls[0].Dispose();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                var radio = new RadioButton { Text = Properties.Items[i].Description };
                radio.CheckedChanged += (s, e) => { if (radio.Checked) selectedIndex = index; };
                Controls.Add(radio);
            }
            SelectedIndex = selectedIndex;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int cols = Math.Max(1, Properties.Columns), rows = Math.Max(1, (Controls.Count + cols - 1) / cols);
            int w = ClientSize.Width / cols, h = ClientSize.Height / rows;
            for (int i = 0; i < Controls.Count; i++) Controls[i].SetBounds(i % cols * w, i / cols * h, w, h);
        }
    }

    // A colour swatch; a click opens a ColorDialog. Color returns exactly what was set (alpha included).
    public class ColorPickEdit : Control
    {
        object editValue = Color.Empty;

        public ColorPickEdit() { SetStyle(ControlStyles.ResizeRedraw, true); }
        public RepositoryItemColorPickEdit Properties { get; } = new RepositoryItemColorPickEdit();
        public object EditValue { get => editValue; set { editValue = value; Invalidate(); } }
        public Color Color { get => editValue is Color c ? c : Color.Empty; set => EditValue = value; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(Enabled ? SystemColors.Window : SystemColors.Control);
            var r = new Rectangle(2, 2, Width - 5, Height - 5);
            using (var brush = new SolidBrush(Color.IsEmpty ? Properties.AutomaticColor : Color)) e.Graphics.FillRectangle(brush, r);
            e.Graphics.DrawRectangle(Pens.Gray, r);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The standard Windows colour dialog opens here. The DevExpress ColorPickEdit instead
            // drops down its own palette popup.
            using (var dialog = new ColorDialog { Color = Color })
                if (dialog.ShowDialog(this) == DialogResult.OK) Color = dialog.Color;
        }
    }
}
