// Stand-in for DevExpress XtraTreeList (data-bound tree list with check boxes), written over System.Windows.Forms.
// TreeList is a TreeView with check boxes, refilled from DataSource: a flat list whose rows are read through their
// properties. KeyFieldName / ParentFieldName link the rows; a row whose parent key matches no row is a root.
// The check box is bound to the property named by CheckBoxFieldName. A node's text is the visible columns' cell
// texts (after CustomDrawNodeCell); a column whose ColumnEdit is a RepositoryItemButtonEdit shows "[×]", and a
// click on it focuses the row and raises that item's ButtonClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowInExpressionEditor { get; set; } = true;
    }

    public class TreeListOptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    public class TreeListColumn : Component
    {
        bool visible;
        internal TreeList TreeList;
        /// <summary>
        /// Caption, Width, MinWidth, OptionsColumn and OptionsFilter are only stored. This stub
        /// shows no column headers, in-place editors or filters. The DevExpress tree list draws
        /// headers with these captions and widths, and it edits cells in place when AllowEdit is
        /// true.
        /// </summary>
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public int MinWidth { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
        public bool Visible { get => visible; set { visible = value; TreeList?.RefreshTexts(); } }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        readonly TreeList tree;
        internal readonly TreeNode View = new TreeNode();
        internal readonly object Row;

        internal TreeListNode(TreeList tree, object row) { this.tree = tree; Row = row; View.Tag = this; }

        internal PropertyDescriptor Property(string name) =>
            Row == null || string.IsNullOrEmpty(name) ? null : TypeDescriptor.GetProperties(Row)[name];

        // Takes a TreeListColumn or any property name of the row, with or without a column.
        public object GetValue(object column) =>
            Property(column is TreeListColumn c ? c.FieldName : column as string)?.GetValue(Row);
        // The value's own text; what CustomDrawNodeCell draws does not change it.
        public string GetDisplayText(TreeListColumn column) => GetValue(column)?.ToString() ?? "";
        public bool Checked => View.Checked;
        public void CheckAll() => tree.SetChecked(this, true, true);
        public void UncheckAll() => tree.SetChecked(this, false, true);
    }
}

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsView
    {
        public bool ShowCheckBoxes { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool AllowRecursiveNodeChecking { get; set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode node) : base(node) { }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListColumn column, string cellText) { Column = column; CellText = cellText; }
        public TreeListColumn Column { get; }
        public string CellText { get; set; }
    }

    public class TreeList : Control, ISupportInitialize
    {
        const string ButtonText = "[×]", Gap = "   ";
        readonly TreeView view = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        object dataSource;
        bool quiet;

        public TreeList()
        {
            Columns = new DxCollection<TreeListColumn>(() => { foreach (TreeListColumn c in Columns) c.TreeList = this; RefreshTexts(); });
            view.AfterCheck += OnAfterCheck;
            view.AfterSelect += OnAfterSelect;
            view.NodeMouseClick += OnNodeMouseClick;
            Controls.Add(view);
        }

        public string CheckBoxFieldName { get; set; }
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public DxCollection<TreeListColumn> Columns { get; }
        public DxCollection<RepositoryItem> RepositoryItems { get; } = new DxCollection<RepositoryItem>();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public object DataSource { get => dataSource; set { dataSource = value; RefreshDataSource(); } }
        public event NodeEventHandler AfterCheckNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        /// <summary>
        /// This event is raised while node texts are built and on each node click, but never for
        /// button columns, and it carries only the column and the cell text. DevExpress raises it
        /// during painting, with the graphics and bounds to draw into.
        /// </summary>
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

        public void BeginInit() { }
        public void EndInit() { }
        public void ExpandAll() => view.ExpandAll();
        public object GetFocusedRow() => (view.SelectedNode?.Tag as TreeListNode)?.Row;

        // Rebuilds every node from the rows now in DataSource, check states included.
        public void RefreshDataSource()
        {
            quiet = true;
            view.BeginUpdate();
            view.Nodes.Clear();
            view.CheckBoxes = OptionsView.ShowCheckBoxes;
            var nodes = (dataSource as IEnumerable)?.Cast<object>().Select(row => new TreeListNode(this, row)).ToList() ?? new List<TreeListNode>();
            var byKey = new Dictionary<object, TreeListNode>();
            foreach (TreeListNode node in nodes)
            {
                object key = node.GetValue(KeyFieldName);
                if (key != null && !byKey.ContainsKey(key)) byKey[key] = node;
            }
            foreach (TreeListNode node in nodes)
            {
                object parentKey = node.GetValue(ParentFieldName);
                bool hasParent = parentKey != null && byKey.TryGetValue(parentKey, out TreeListNode parent) && parent != node;
                (hasParent ? byKey[parentKey].View.Nodes : view.Nodes).Add(node.View);
                node.View.Checked = node.GetValue(CheckBoxFieldName) as bool? ?? false;
            }
            RefreshTexts();
            view.EndUpdate();
            quiet = false;
        }

        internal void RefreshTexts()
        {
            foreach (TreeListNode node in All(view.Nodes)) node.View.Text = string.Join(Gap, VisibleColumns().Select(c => CellText(node, c)));
        }

        internal void SetChecked(TreeListNode node, bool value, bool descendants)
        {
            bool wasQuiet = quiet;
            quiet = true;
            node.View.Checked = value;
            PropertyDescriptor p = node.Property(CheckBoxFieldName);
            if (p != null && !p.IsReadOnly) p.SetValue(node.Row, value);
            if (descendants)
                foreach (TreeNode child in node.View.Nodes) SetChecked((TreeListNode)child.Tag, value, true);
            quiet = wasQuiet;
        }

        static IEnumerable<TreeListNode> All(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { (TreeListNode)n.Tag }.Concat(All(n.Nodes)));

        IEnumerable<TreeListColumn> VisibleColumns() => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);

        string CellText(TreeListNode node, TreeListColumn column)
        {
            if (column.ColumnEdit is RepositoryItemButtonEdit) return ButtonText;
            var e = new CustomDrawNodeCellEventArgs(column, node.GetDisplayText(column));
            CustomDrawNodeCell?.Invoke(this, e);
            return e.CellText;
        }

        void OnAfterCheck(object sender, TreeViewEventArgs e)
        {
            if (quiet) return;
            var node = (TreeListNode)e.Node.Tag;
            bool recursive = OptionsBehavior.AllowRecursiveNodeChecking;
            SetChecked(node, e.Node.Checked, recursive);
            if (recursive)
                for (TreeNode parent = e.Node.Parent; parent != null; parent = parent.Parent)
                    SetChecked((TreeListNode)parent.Tag, parent.Nodes.Cast<TreeNode>().All(n => n.Checked), false);
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!quiet && e.Node != null) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs((TreeListNode)e.Node.Tag));
        }

        // Finds the clicked cell from the node's text; a click on a button cell focuses the row, then raises ButtonClick.
        void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var node = (TreeListNode)e.Node.Tag;
            string before = "";
            foreach (TreeListColumn column in VisibleColumns())
            {
                string text = CellText(node, column);
                int start = e.Node.Bounds.Left + TextRenderer.MeasureText(before, view.Font).Width;
                int end = e.Node.Bounds.Left + TextRenderer.MeasureText(before + text, view.Font).Width;
                if (column.ColumnEdit is RepositoryItemButtonEdit edit && e.X >= start && e.X <= end)
                {
                    view.SelectedNode = e.Node;
                    edit.RaiseButtonClick(this);
                    return;
                }
                before += text + Gap;
            }
        }
    }
}
