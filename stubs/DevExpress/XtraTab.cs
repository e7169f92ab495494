// Stand-in for DevExpress XtraTab (tab control and tab page), written over System.Windows.Forms.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage pending;
        // May be set before the page is added; it is then selected at EndInit.
        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set { pending = value; if (TabPages.Contains(value)) SelectedTab = value; }
        }
        public void BeginInit() { }
        public void EndInit() { if (pending != null && TabPages.Contains(pending)) SelectedTab = pending; }
    }

    public class XtraTabPage : TabPage { }
}
