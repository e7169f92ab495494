// Stand-in for DevExpress XtraBars.Ribbon (ribbon form, ribbon control, pages, groups, status bar), written over System.Windows.Forms.
// The ribbon is a TabControl docked at the top: one tab per visible page, its visible groups in wrapping rows, one bordered box per group,
// holding a real control for each item link. A page may be added to several ribbons and shows in each.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class RibbonPage : Component
    {
        public DxCollection<RibbonPageGroup> Groups { get; } = new DxCollection<RibbonPageGroup>();
        public string Name { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Changing Visible, Text or Groups on a page already added does not rebuild the tabs here.
        /// Only changes to Pages or PageCategories, or EndInit, do, whereas DevExpress updates the
        /// ribbon at once.
        /// </summary>
        public bool Visible { get; set; } = true;
    }

    public class RibbonPageGroup : Component
    {
        public DxCollection<BarItem> ItemLinks { get; } = new DxCollection<BarItem>();
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        /// <summary>
        /// ShowCaptionButton is stored, but BuildGroup draws no caption button, whereas DevExpress
        /// shows one in the group caption when this is true.
        /// </summary>
        public bool ShowCaptionButton { get; set; } = true;
        public bool AllowTextClipping { get; set; } = true;
    }

    public class RibbonPageCategory : Component
    {
        public DxCollection<RibbonPage> Pages { get; } = new DxCollection<RibbonPage>();
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonStatusBar : Control
    {
        public RibbonStatusBar() { Dock = DockStyle.Bottom; }
        public RibbonControl Ribbon { get; set; }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        bool initializing;
        RibbonPage selectedPage;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 147;
            Pages = new DxCollection<RibbonPage>(Rebuild);
            PageCategories = new DxCollection<RibbonPageCategory>(Rebuild);
            Controls.Add(tabs);
        }

        public BarItem ExpandCollapseItem { get; } = new BarItem();
        public DxCollection<BarItem> Items { get; } = new DxCollection<BarItem>();
        public DxCollection<RepositoryItem> RepositoryItems { get; } = new DxCollection<RepositoryItem>();
        public DxCollection<RibbonPage> Pages { get; }
        public DxCollection<RibbonPageCategory> PageCategories { get; }
        public int MaxItemId { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public Image ApplicationIcon { get; set; }
        public RibbonPage SelectedPage { get => selectedPage; set { selectedPage = value; SelectTab(); } }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Rebuild(); }

        void SelectTab()
        {
            foreach (TabPage tab in tabs.TabPages)
                if (tab.Tag == selectedPage) tabs.SelectedTab = tab;
        }

        // Shows Pages, then the pages of PageCategories, from their current groups and item links.
        void Rebuild()
        {
            if (initializing) return;
            TabPage[] old = tabs.TabPages.Cast<TabPage>().ToArray();
            tabs.TabPages.Clear();
            foreach (TabPage tab in old) tab.Dispose();
            foreach (RibbonPage page in Pages.Concat(PageCategories.SelectMany(c => c.Pages)).Where(p => p.Visible))
            {
                var row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = true };
                foreach (RibbonPageGroup group in page.Groups.Where(g => g.Visible)) row.Controls.Add(BuildGroup(group));
                var tab = new TabPage(page.Text) { Tag = page };
                tab.Controls.Add(row);
                tabs.TabPages.Add(tab);
            }
            SelectTab();
            FitHeight();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            FitHeight();
        }

        // The groups wrap onto more rows when the ribbon is narrow, and the ribbon grows to show them all.
        void FitHeight()
        {
            if (tabs.SelectedTab == null || tabs.SelectedTab.Controls.Count == 0) return;
            int height = tabs.SelectedTab.Controls[0].GetPreferredSize(new Size(Math.Max(ClientSize.Width - 8, 1), 0)).Height + tabs.ItemSize.Height + 28;
            if (height != Height) Height = height;
        }

        static Control BuildGroup(RibbonPageGroup group)
        {
            var body = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
            foreach (BarItem item in group.ItemLinks) body.Controls.Add(item.BuildControl());
            var box = new FlowLayoutPanel
            {
                AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false,
                BorderStyle = BorderStyle.FixedSingle, Margin = new Padding(2), Tag = group,
            };
            box.Controls.Add(body);
            box.Controls.Add(new Label { Text = group.Text, AutoSize = true, Anchor = AnchorStyles.None });
            return box;
        }
    }
}
