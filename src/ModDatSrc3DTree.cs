/*
 * Shows a flat list of DS3DTreeItem objects as a DevExpress tree, nesting rows by their UID and
 * PUID fields and binding each checkbox to Visibility. Callers bind the list with BindDataSource
 * first, because GetSelectItem, the delete button and the event handlers all read m_dataSource.
 * Checking a node raises CheckStateChangedEvent with the item found by UID. When recursive
 * checking is off, checking a Table node also cascades to its child nodes and raises the event
 * once per child. GetSelectItem marks the ancestors of checked items visible before returning
 * every visible item, and focus changes go out through FocusItemChangedEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TGS.Control3D;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using GeologyVisual3D.Properties;

namespace GeologyVisual3D
{
    public class ModDatSrc3DTree : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Null until BindDataSource runs, and it is read without a null check, so binding has to
        /// happen first.
        /// </summary>
        List<DS3DTreeItem> m_dataSource;

        /// <summary>
        /// The bool returned by subscribers is ignored here.
        /// </summary>
        public delegate bool CheckStateChanged(DS3DTreeItem changeItem);
        public event CheckStateChanged CheckStateChangedEvent;

        public delegate bool FocusItemChanged(DS3DTreeItem changeItem);
        public event FocusItemChanged FocusItemChangedEvent;

        public ModDatSrc3DTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 控制删除按钮是否可见
        /// </summary>
        /// <param name="visible"></param>
        public void SetDelBtnVisible(bool visible)
        {
            treeColDelete.Visible = visible;
        }

        /// <summary>
        /// 允许递归选中结点
        /// </summary>
        /// <param name="visible"></param>
        public void SetRecursiveVisible(bool visible)
        {
            // When true, the TreeList cascades checks itself, and AfterCheckNode then skips its
            // own Table cascade.
            treeViewElem.OptionsBehavior.AllowRecursiveNodeChecking = visible;
        }

        /// <summary>
        /// Always returns true; ExpandAll opens every level so nested items are visible right after
        /// binding.
        /// </summary>
        public bool BindDataSource(List<DS3DTreeItem> dataSource)
        {
            m_dataSource = dataSource;
            treeViewElem.DataSource = m_dataSource;
            treeViewElem.RefreshDataSource();
            treeViewElem.ExpandAll();
            return true;
        }

        public bool RefreshData()
        {
            treeViewElem.RefreshDataSource();
            treeViewElem.ExpandAll();
            return true;
        }

        /// <summary>
        /// 获取选中的项
        /// </summary>
        /// <returns></returns>
        public List<DS3DTreeItem> GetSelectItem()
        {
            // Changes the items themselves, so parents of checked items stay checked afterwards.
            // For example, a checked Curve under an unchecked Well makes both the Well and the
            // Curve part of the result.
            SetIndeterminateChecked(m_dataSource);

            List<DS3DTreeItem> selectItems = new List<DS3DTreeItem>();
            foreach (var item in m_dataSource)
            {
                if (item.Visibility )
                {
                    selectItems.Add(item);
                }
            }

            return selectItems;
        }

        /// <summary>
        /// 结点选中时，将其父结点选中
        /// </summary>
        /// <param name="dataSource">数据源</param>
        /// <returns></returns>
        public bool SetIndeterminateChecked(List<DS3DTreeItem> dataSource)
        {
            // Only items that are already checked start a walk up their parents.
            foreach (var item in dataSource)
            {
                if (item.Visibility)
                {
                    SetIndeterminateChecked(item);
                }
            }

            return true;
        }

        /// <summary>
        /// 结点选中时，将其父结点选中
        /// </summary>
        /// <param name="dataItem">数据项</param>
        /// <returns></returns>
        public bool SetIndeterminateChecked(DS3DTreeItem dataItem)
        {
            // Stops at a root or at a parent that is already visible. Returns false when nothing
            // above needed changing and true when it walked up. For example, in A→B→C with only C
            // visible, the call on C recurses to B and then to A. A has no parent, so it is set
            // visible and returns false, then B is set visible, then C.
            if (dataItem.Parent == null || dataItem.Parent.Visibility)
            {
                dataItem.Visibility = true;
                return false;
            }

            SetIndeterminateChecked(dataItem.Parent);

            dataItem.Visibility = true;

            return true;
        }



        #region 事件响应

        private void treeViewElem_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Only the drawn text of the type column is replaced, and the underlying DataType
            // value stays the same.
            if (e.Column != treeColType)
            {
                return;
            }

            // Type names not listed here are drawn unchanged.
            if (e.CellText == "Well")
            {
                e.CellText = "井";
            }
            else if (e.CellText == "Curve")
            {
                e.CellText = "曲线";
            }
            else if (e.CellText == "Table")
            {
                e.CellText = "集合";
            }
            else if (e.CellText == "Range")
            {
                e.CellText = "区域";
            }
            else if (e.CellText == "Point")
            {
                e.CellText = "点";
            }
            else if (e.CellText == "Track")
            {
                e.CellText = "轨迹";
            }
            else if (e.CellText == "Seism")
            {
                e.CellText = "地震";
            }
        }

        private void repositoryItemBtnDelete_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DS3DTreeItem rowItem = treeViewElem.GetFocusedRow() as DS3DTreeItem;
            if (rowItem == null)
            {
                return;
            }

            rowItem.RemoveItem(m_dataSource);

            // Refreshes so the tree rebuilds from the list after RemoveItem has run on it.
            treeViewElem.RefreshDataSource();
        }

        private void treeViewElem_AfterCheckNode(object sender, NodeEventArgs e)
        {
            if (CheckStateChangedEvent != null)
            {
                var objDataID = e.Node.GetValue("UID");
                if (objDataID != null)
                {
                    Guid tagertID;
                    // If parsing fails, tagertID stays Guid.Empty, and subscribers may then
                    // receive null when no item matches.
                    Guid.TryParse(objDataID.ToString(), out tagertID);

                    DS3DTreeItem dataItem = m_dataSource.FirstOrDefault(f => f.UID == tagertID);
                    CheckStateChangedEvent(dataItem);
                }
            }

            // The built-in recursive checking already updates the children, so the manual cascade
            // below runs only when it is off.
            if (treeViewElem.OptionsBehavior.AllowRecursiveNodeChecking)
            {
                return;
            }

            // Only Table nodes cascade their check state to their children.
            if (e.Node.GetDisplayText(treeColType) != "Table")
            {
                return;
            }

            if (e.Node.Checked)
            {
                e.Node.CheckAll();
            }
            else
            {
                e.Node.UncheckAll();
            }

            // 将选择事件传递出去
            var objCurDataID = e.Node.GetValue("UID");
            if (objCurDataID == null)
            {
                return;
            }

            Guid curTagertID;
            Guid.TryParse(objCurDataID.ToString(), out curTagertID);

            var selItem = m_dataSource.FirstOrDefault(f => f.UID == curTagertID);
            if (selItem == null || CheckStateChangedEvent == null)
            {
                return;
            }

            // Raises the event for each direct child, after the event for the node itself above,
            // so subscribers see the parent first.
            foreach (var item in selItem.Children)
            {
                CheckStateChangedEvent(item);
            }
        }

        private void treeViewElem_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (FocusItemChangedEvent == null)
            {
                return;
            }
            // No node is focused once the focused one is gone.
            var objDataID = e.Node?.GetValue("UID");
            if (objDataID == null)
            {
                return;
            }

            Guid tagertID;
            Guid.TryParse(objDataID.ToString(), out tagertID);
            DS3DTreeItem dataItem = m_dataSource.FirstOrDefault(f => f.UID == tagertID);
            FocusItemChangedEvent(dataItem);
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Disposed in Dispose together with the base control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraTreeList.TreeList treeViewElem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColType;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemBtnDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColDelete;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColTableAlias;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the tree's checkbox to Visibility, its key to UID and its parent link to PUID. The
        /// TableAlias column is created but never made visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeViewElem = new DevExpress.XtraTreeList.TreeList();
            this.treeColName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeColTableAlias = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeColType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.treeColDelete = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemBtnDelete = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewElem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBtnDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // treeViewElem
            // 
            this.treeViewElem.CheckBoxFieldName = "Visibility";
            this.treeViewElem.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeColName,
            this.treeColTableAlias,
            this.treeColType,
            this.treeColDelete});
            this.treeViewElem.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeViewElem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewElem.KeyFieldName = "UID";
            this.treeViewElem.Location = new System.Drawing.Point(0, 0);
            this.treeViewElem.Name = "treeViewElem";
            this.treeViewElem.OptionsView.ShowCheckBoxes = true;
            this.treeViewElem.ParentFieldName = "PUID";
            this.treeViewElem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBtnDelete,
            this.repositoryItemTextEdit1});
            this.treeViewElem.Size = new System.Drawing.Size(315, 334);
            this.treeViewElem.TabIndex = 1;
            this.treeViewElem.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeViewElem_AfterCheckNode);
            this.treeViewElem.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeViewElem_FocusedNodeChanged);
            this.treeViewElem.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeViewElem_CustomDrawNodeCell);
            // 
            // treeColName
            // 
            this.treeColName.Caption = "名称";
            this.treeColName.FieldName = "Alias";
            this.treeColName.MinWidth = 34;
            this.treeColName.Name = "treeColName";
            this.treeColName.OptionsColumn.AllowEdit = false;
            this.treeColName.OptionsColumn.ReadOnly = true;
            this.treeColName.OptionsFilter.AllowFilter = false;
            this.treeColName.Visible = true;
            this.treeColName.VisibleIndex = 0;
            this.treeColName.Width = 119;
            // 
            // treeColTableAlias
            // 
            this.treeColTableAlias.Caption = "表";
            this.treeColTableAlias.FieldName = "TableAlias";
            this.treeColTableAlias.Name = "treeColTableAlias";
            // 
            // treeColType
            // 
            this.treeColType.Caption = "类型";
            this.treeColType.ColumnEdit = this.repositoryItemTextEdit1;
            this.treeColType.FieldName = "DataType";
            this.treeColType.Name = "treeColType";
            this.treeColType.OptionsColumn.AllowEdit = false;
            this.treeColType.OptionsColumn.FixedWidth = true;
            this.treeColType.OptionsColumn.ReadOnly = true;
            this.treeColType.OptionsColumn.ShowInExpressionEditor = false;
            this.treeColType.OptionsFilter.AllowFilter = false;
            this.treeColType.Visible = true;
            this.treeColType.VisibleIndex = 1;
            this.treeColType.Width = 40;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // treeColDelete
            // 
            this.treeColDelete.Caption = "删除";
            this.treeColDelete.ColumnEdit = this.repositoryItemBtnDelete;
            this.treeColDelete.FieldName = "删除";
            this.treeColDelete.Name = "treeColDelete";
            this.treeColDelete.OptionsColumn.FixedWidth = true;
            this.treeColDelete.Visible = true;
            this.treeColDelete.VisibleIndex = 2;
            this.treeColDelete.Width = 32;
            // 
            // repositoryItemBtnDelete
            // 
            this.repositoryItemBtnDelete.AutoHeight = false;
            this.repositoryItemBtnDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.repositoryItemBtnDelete.Name = "repositoryItemBtnDelete";
            this.repositoryItemBtnDelete.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemBtnDelete.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemBtnDelete_ButtonClick);
            // 
            // ModDatSrc3DTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewElem);
            this.Name = "ModDatSrc3DTree";
            this.Size = new System.Drawing.Size(315, 334);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewElem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBtnDelete)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
