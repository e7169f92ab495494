// Stand-in for DevExpress XtraBars (bar items: buttons, check items, sub-menus, editors), written over System.Windows.Forms.
// A RibbonControl shows each item through BuildControl; every shown control follows the item's state.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check }
    public enum BarItemVisibility { Always, Never }
    public enum CheckBoxVisibility { None, BeforeText }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// These args carry nothing, unlike the DevExpress ItemClickEventArgs, which exposes the
    /// clicked Item and Link.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarItemImageOptions
    {
        readonly BarItem owner;
        Image image, largeImage;
        internal BarItemImageOptions(BarItem owner) { this.owner = owner; }
        public Image Image { get => image; set { image = value; owner.OnChanged(); } }
        public Image LargeImage { get => largeImage; set { largeImage = value; owner.OnChanged(); } }
    }

    public class BarItemAppearances
    {
        /// <summary>
        /// Pressed is kept, but no shown control reads it, whereas DevExpress paints pressed items
        /// with this appearance.
        /// </summary>
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    public class BarItem : Component
    {
        string caption;
        bool enabled = true;
        BarItemVisibility visibility;

        public BarItem() { ImageOptions = new BarItemImageOptions(this); }
        public string Caption { get => caption; set { caption = value; OnChanged(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Enabled { get => enabled; set { enabled = value; OnChanged(); } }
        public BarItemImageOptions ImageOptions { get; }
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; OnChanged(); } }
        public event ItemClickEventHandler ItemClick;

        internal event EventHandler Changed;
        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public virtual void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs());

        internal virtual Control BuildControl()
        {
            var b = NewButton<Button>(PerformClick);
            return Bind(b, () => ShowOn(b));
        }

        internal ToolStripMenuItem BuildMenuItem()
        {
            var m = new ToolStripMenuItem(Caption, ImageOptions.Image ?? ImageOptions.LargeImage)
            {
                Enabled = Enabled,
                Available = Visibility != BarItemVisibility.Never,
                Checked = (this as BarCheckItem)?.Checked ?? (this as BarButtonItem)?.Down ?? false,
            };
            m.Click += (s, e) => PerformClick();
            return m;
        }

        internal T NewButton<T>(Action click) where T : ButtonBase, new()
        {
            var b = new T { AutoSize = true, Margin = new Padding(1), TextAlign = ContentAlignment.MiddleCenter };
            b.Click += (s, e) => click();
            return b;
        }

        // Caption, image, enabled state and visibility, as every shown button shows them.
        internal void ShowOn(ButtonBase b)
        {
            bool large = (RibbonStyle & RibbonItemStyles.Large) != 0;
            b.Text = Caption;
            b.Image = large ? ImageOptions.LargeImage ?? ImageOptions.Image : ImageOptions.Image ?? ImageOptions.LargeImage;
            b.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            b.Enabled = Enabled;
            b.Visible = Visibility != BarItemVisibility.Never;
        }

        // Runs sync now and after every change of this item, until the control is disposed.
        internal Control Bind(Control c, Action sync)
        {
            EventHandler handler = (s, e) => sync();
            sync();
            Changed += handler;
            c.Disposed += (s, e) => Changed -= handler;
            return c;
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;
        public BarButtonStyle ButtonStyle { get; set; }
        // Setting Down from code does not raise ItemClick.
        public bool Down { get => down; set { down = value; OnChanged(); } }

        public override void PerformClick()
        {
            if (ButtonStyle == BarButtonStyle.Check) Down = !Down;
            base.PerformClick();
        }

        internal override Control BuildControl()
        {
            if (ButtonStyle != BarButtonStyle.Check) return base.BuildControl();
            var b = NewButton<CheckBox>(PerformClick);
            b.Appearance = Appearance.Button;
            b.AutoCheck = false;
            return Bind(b, () => { ShowOn(b); b.Checked = Down; });
        }
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;
        // Setting Checked (or Down, the same state) raises CheckedChanged when the value changes.
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                OnChanged();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs());
            }
        }
        public bool Down { get => Checked; set => Checked = value; }
        public CheckBoxVisibility CheckBoxVisibility { get; set; }
        public event ItemClickEventHandler CheckedChanged;

        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }

        internal override Control BuildControl()
        {
            var b = NewButton<CheckBox>(PerformClick);
            b.AutoCheck = false;
            b.Appearance = CheckBoxVisibility == CheckBoxVisibility.None ? Appearance.Button : Appearance.Normal;
            return Bind(b, () => { ShowOn(b); b.Checked = Checked; });
        }
    }

    // Shown as a button that drops down a menu of its LinksPersistInfo items.
    public class BarSubItem : BarItem
    {
        public DxCollection<LinkPersistInfo> LinksPersistInfo { get; } = new DxCollection<LinkPersistInfo>();

        internal override Control BuildControl()
        {
            var menu = new ContextMenuStrip();
            menu.Opening += (s, e) =>
            {
                while (menu.Items.Count > 0) menu.Items[0].Dispose();
                foreach (LinkPersistInfo link in LinksPersistInfo) menu.Items.Add(link.Item.BuildMenuItem());
            };
            Button b = null;
            b = NewButton<Button>(() => menu.Show(b, 0, b.Height));
            b.ContextMenuStrip = menu;
            b.Disposed += (s, e) => menu.Dispose();
            return Bind(b, () => { ShowOn(b); b.Text += " ▾"; });
        }
    }

    // Shown as a ComboBox filled from Edit (a RepositoryItemComboBox). A user's choice goes through the
    // repository item's EditValueChanging (which may cancel it) and then into EditValue.
    public class BarEditItem : BarItem
    {
        object editValue;
        public RepositoryItem Edit { get; set; }
        /// <summary>
        /// EditWidth is read only when the control is built, so later changes do not resize a combo
        /// already shown, unlike DevExpress.
        /// </summary>
        public int EditWidth { get; set; } = 100;
        // Setting EditValue raises EditValueChanged when the value changes.
        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                OnChanged();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public event EventHandler EditValueChanged;

        internal override Control BuildControl()
        {
            // An Edit that is not a RepositoryItemComboBox, such as a check, radio or color
            // editor, is still shown as an empty combo here, whereas DevExpress shows the matching
            // editor.
            var repo = Edit as RepositoryItemComboBox;
            var panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(1) };
            var picture = new PictureBox { Size = new Size(20, 20), SizeMode = PictureBoxSizeMode.Zoom };
            var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
            var combo = new ComboBox { Width = EditWidth };
            panel.Controls.AddRange(new Control[] { picture, label, combo });
            bool syncing = false;
            Action sync = () =>
            {
                syncing = true;
                panel.Enabled = Enabled;
                panel.Visible = Visibility != BarItemVisibility.Never;
                picture.Image = ImageOptions.Image;
                picture.Visible = picture.Image != null;
                label.Text = Caption;
                label.Visible = !string.IsNullOrEmpty(Caption);
                combo.DropDownStyle = repo?.TextEditStyle == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                combo.Items.Clear();
                if (repo != null) combo.Items.AddRange(repo.Items.ToArray());
                combo.SelectedIndex = EditValue == null ? -1 : combo.FindStringExact(EditValue.ToString());
                if (combo.SelectedIndex < 0 && combo.DropDownStyle == ComboBoxStyle.DropDown) combo.Text = EditValue?.ToString() ?? "";
                syncing = false;
            };
            Action<object> commit = value =>
            {
                if (syncing || Equals(value?.ToString(), EditValue?.ToString())) return;
                if (repo == null || repo.RaiseEditValueChanging(combo, value)) EditValue = value;
                sync();
            };
            combo.SelectedIndexChanged += (s, e) => { if (combo.SelectedIndex >= 0) commit(combo.SelectedItem); };
            combo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && combo.DropDownStyle == ComboBoxStyle.DropDown) commit(combo.Text); };
            combo.Leave += (s, e) => { if (combo.DropDownStyle == ComboBoxStyle.DropDown) commit(combo.Text); };
            if (repo != null)
            {
                EventHandler handler = (s, e) => sync();
                repo.Changed += handler;
                panel.Disposed += (s, e) => repo.Changed -= handler;
            }
            return Bind(panel, sync);
        }
    }

    // Shown as a row of its ItemLinks.
    public class BarButtonGroup : BarItem
    {
        public DxCollection<BarItem> ItemLinks { get; } = new DxCollection<BarItem>();

        internal override Control BuildControl()
        {
            var panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(1) };
            foreach (BarItem item in ItemLinks) panel.Controls.Add(item.BuildControl());
            return Bind(panel, () => { panel.Enabled = Enabled; panel.Visible = Visibility != BarItemVisibility.Never; });
        }
    }

    /// <summary>
    /// No gallery is shown: this item falls back to the plain button of BarItem, whereas DevExpress
    /// shows a gallery of items.
    /// </summary>
    public class RibbonGalleryBarItem : BarItem { }
}
