// Stand-in for DevExpress XtraLayout (layout control, group and items), written over System.Windows.Forms.
// Layout items are bookkeeping only: each control keeps the bounds the designer gives it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel, ISupportInitialize, IStyleController
    {
        public LayoutControlGroup Root { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public string Name { get; set; }
        public bool TextVisible { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; } = DefaultBoolean.Default;
        public bool GroupBordersVisible { get; set; } = true;
        public DxCollection<BaseLayoutItem> Items { get; } = new DxCollection<BaseLayoutItem>();
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Size TextSize { get; set; }
    }
}
