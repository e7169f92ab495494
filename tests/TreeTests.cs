/*
 * Tests the module's data tree control against a flat item list, which the tree nests by parent
 * and shows through the Windows Forms TreeView inside it. Each test gets a fresh tree bound to
 * four items: a table holding a well that holds a track, plus a top-level surface. A handler
 * records every item the tree reports as check-changed. Some tests attach a 3D view form and wire
 * the tree to it as a host would, so a node's check goes through CheckStateChangedEvent into the
 * event centre and the view answers. Nodes are found through the TreeListNode kept in each
 * TreeNode's Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using GeologyVisual3D.AMRibbonForm;
using ModuleInteropData;
using ModuleInteropData.EventInterop;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.PropertyManager;
using Xunit;

namespace GeologyVisual3D.Tests
{
    /// <summary>The module's data tree (ModDatSrc3DTree with DS3DTreeItems) used as the host uses it.</summary>
    public class TreeTests : IDisposable
    {
        private readonly ModDatSrc3DTree m_tree = new ModDatSrc3DTree();
        private readonly List<DS3DTreeItem> m_items = new List<DS3DTreeItem>();
        /// <summary>
        /// Items passed to CheckStateChangedEvent, in the order the tree reports them; tests
        /// compare it as a sequence.
        /// </summary>
        private readonly List<DS3DTreeItem> m_reported = new List<DS3DTreeItem>();
        private readonly DS3DTreeItem m_wells, m_well, m_track, m_surface;

        public TreeTests()
        {
            // Guids and node kinds of the sample project; NodeType Well/Track/Surface equal the view's type ids.
            m_wells = Add(null, "Wells", NodeType.Table, "wells");
            // The parent argument is what nests the item, and the call order fixes the order of
            // m_items that later assertions compare against.
            m_well = Add(m_wells, "Well-1", NodeType.Well, "W1");
            m_track = Add(m_well, "Deviation", NodeType.Track, "W1-track");
            m_surface = Add(null, "T1", NodeType.Surface, "surf-T1");
            // Binding happens after all four items exist; a test that adds an item later calls
            // RefreshData before looking for its node.
            m_tree.BindDataSource(m_items);
            m_tree.CheckStateChangedEvent += item => { m_reported.Add(item); return true; };
        }

        public void Dispose()
        {
            m_tree.Dispose();
        }

        private DS3DTreeItem Add(DS3DTreeItem parent, string name, NodeType type, string propertyGuid)
        {
            // The name is passed twice and the property guid last; the finders, HostSends and
            // Reread match on these values.
            DS3DTreeItem item = new DS3DTreeItem(parent, name, name, "", "", type, false, Guid.Empty, propertyGuid);
            m_items.Add(item);
            return item;
        }

        private TreeView View
        {
            // Single throws if the tree holds no TreeView or more than one, so a change in the
            // control's layout fails every test that uses View.
            get { return Ui.All(m_tree).OfType<TreeView>().Single(); }
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            // Flattens depth first with each node before its descendants, so the fixture gives
            // Wells, Well-1, Deviation, T1.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        private TreeNode Node(DS3DTreeItem item)
        {
            // Matches the "UID" value of the TreeListNode in the Tag; Single throws when the item
            // has no node or several.
            return Nodes(View.Nodes).Single(n => item.UID.Equals(((TreeListNode)n.Tag).GetValue("UID")));
        }

        /// <summary>The host's part: a checked node goes to the view with its type id and property, and the window keeps its guid.</summary>
        private static void HostSends(ModDatSrc3DTree tree, TGS3DBaseModule.TGS3DViewForm form)
        {
            // The property kinds are tried in this order and the first non-null property wins; if
            // none holds the guid, First throws inside the handler.
            PropertyType[] kinds = { PropertyType.PT_Well, PropertyType.PT_Track, PropertyType.PT_Surface };
            tree.CheckStateChangedEvent += item =>
            {
                DataProperty prop = kinds.Select(k => form.GetPropertyInfo().GetProperty(k, item.PropertyGuid)).First(p => p != null);
                // Removing before adding keeps a repeated check from adding the guid a second
                // time, and an uncheck simply drops it.
                form._formInfo.BindTagList.CheckTagDataGuidList.Remove(prop.Guid);
                if (item.Visibility)
                {
                    form._formInfo.BindTagList.CheckTagDataGuidList.Add(prop.Guid);
                }
                // The node type goes as its int value, which the constructor's comment says equals
                // the view's type id.
                EventHelper.Instance.Invoke((int)EventType.INTEROP_CHECKTREENODE, new CheckTreeNodeArgs { NodeTypeId = (int)item.DataType, DataProperty = prop, Checked = item.Visibility });
                return true;
            };
        }

        private static int Pixels(IPAS3DViewForm form, int argb)
        {
            using (Bitmap bmp = form._param.VisualCtrl.GetImage())
            {
                // Counts pixels whose ARGB exactly equals the value; at 400 by 300 that is 120,000
                // GetPixel calls per count.
                return Enumerable.Range(0, bmp.Width).Sum(x => Enumerable.Range(0, bmp.Height).Count(y => bmp.GetPixel(x, y).ToArgb() == argb));
            }
        }

        [Fact]
        public void CheckingAWellAndASurfaceShowsThemInThePaintedViewAndUncheckingHidesThem()
        {
            using (IPAS3DViewForm form = new IPAS3DViewForm(Ui.NewProject(), ""))
            {
                // The form must listen before any node is checked, or the check events reach
                // nobody.
                form.RegistListener(EventHelper.Instance);
                HostSends(m_tree, form);
                // The control is given a size so the captured image has pixels to count.
                form._param.VisualCtrl.Size = new Size(400, 300);
                int wellArgb = ColorTranslator.FromHtml("#E63946").ToArgb(), surfaceArgb = ColorTranslator.FromHtml("#D62828").ToArgb();

                Node(m_well).Checked = true;
                Node(m_surface).Checked = true;
                Ui.Item<BarButtonItem>(form, "显示所有").PerformClick();
                Assert.True(Pixels(form, wellArgb) > 0);
                Assert.True(Pixels(form, surfaceArgb) > 0);
                // Guids are kept in check order, well first and surface second.
                Assert.Equal(new[] { "W1", "surf-T1" }, form._formInfo.BindTagList.CheckTagDataGuidList);

                Node(m_well).Checked = false;
                Node(m_surface).Checked = false;
                // No button is clicked here: the uncheck events alone are expected to remove both
                // colours and every object.
                Assert.Equal(0, Pixels(form, wellArgb) + Pixels(form, surfaceArgb));
                Assert.Empty(form._param.VisualCtrl.Objects);
            }
        }

        [Fact]
        public void WhenTheViewRefusesAWellTheTreeRereadsItsChecks()
        {
            // Set before the form is built.
            Environment.SetEnvironmentVariable("DEVEXPRESS_STUB_NO_DIALOGS", "1");
            using (AM3DPageViewForm form = new AM3DPageViewForm(Ui.NewProject(), ""))
            {
                form.RegistListener(EventHelper.Instance);
                HostSends(m_tree, form);
                // The listener answers the tree-update event by rereading checks from the window's
                // guid list.
                Reread listener = new Reread(m_tree, m_items, form);
                EventHelper.Instance.AddListener(listener);
                try
                {
                    Node(m_surface).Checked = true;
                    ((AMFormInfo)form._formInfo).amRibbonMenuParam.bFlattenFlag = true;
                    // With the flatten flag set on the form info, the well's check is expected to
                    // be refused; the reread then clears the well's item and node while the
                    // surface stays checked.
                    Node(m_well).Checked = true;
                    Assert.False(m_well.Visibility || Node(m_well).Checked);
                    Assert.True(Node(m_surface).Checked);
                    Assert.Contains("surf-T1", form._formInfo.BindTagList.CheckTagDataGuidList);
                }
                finally
                {
                    // EventHelper.Instance is shared, so the listener is removed even when an
                    // assertion fails; otherwise later events would reach this disposed form.
                    EventHelper.Instance.RemoveListener(listener.GetEventIDs(), listener);
                }
            }
        }

        /// <summary>The host's listener: each node is checked when the window's checked guids hold its property guid.</summary>
        private class Reread : IListener
        {
            private readonly ModDatSrc3DTree m_tree;
            private readonly List<DS3DTreeItem> m_items;
            private readonly TGS3DBaseModule.TGS3DViewForm m_form;

            public Reread(ModDatSrc3DTree tree, List<DS3DTreeItem> items, TGS3DBaseModule.TGS3DViewForm form)
            {
                m_tree = tree;
                m_items = items;
                m_form = form;
            }

            public int[] GetEventIDs()
            {
                // The only event this listener takes.
                return new[] { (int)EnumEventBase.UpdateTreeCheckedEvent };
            }

            public object Invoke(int key, object eArgs = null)
            {
                // Every item's Visibility is overwritten, so an item whose guid is absent from the
                // list ends up unchecked; RefreshData then carries this to the nodes.
                m_items.ForEach(i => i.Visibility = m_form._formInfo.BindTagList.CheckTagDataGuidList.Contains(i.PropertyGuid));
                m_tree.RefreshData();
                return null;
            }
        }

        [Fact]
        public void AfterACheckTheHostsTreeShowsTheChecksTheViewKept()
        {
            // The action runs from a timer once the host window shows, and the host is closed
            // afterwards.
            Ui.StartHost(host =>
            {
                TreeView view = Ui.All(host).OfType<TreeView>().Single();
                // The host builds its own items, so nodes are found by their PropertyGuid value,
                // not by UID.
                Func<string, TreeNode> node = guid => Nodes(view.Nodes).Single(n => guid.Equals(((TreeListNode)n.Tag).GetValue("PropertyGuid")));
                Assert.True(node("cfg-field-well").Checked);
                // The folder's children are checked in turn: its last attribute replaces the first.
                node("cfg-folder").Checked = true;
                // Lets queued messages run before the checks are read.
                Application.DoEvents();
                Assert.False(node("cfg-field-well").Checked);
                Assert.True(node("cfg-field-top").Checked && node("cfg-Z1").Checked);
            }, Ui.NewProject().getProjectPath());
        }

        [Fact]
        public void BoundItemsNestByParentAndRefreshShowsTheirChecks()
        {
            // Only the two roots sit at the top level, in list order.
            Assert.Equal(new object[] { m_wells.UID, m_surface.UID }, View.Nodes.Cast<TreeNode>().Select(n => ((TreeListNode)n.Tag).GetValue("UID")));
            Assert.Same(Node(m_well), Node(m_track).Parent);
            m_surface.Visibility = true;
            // Changing Visibility alone leaves the node as it was until RefreshData.
            Assert.False(Node(m_surface).Checked);
            m_tree.RefreshData();
            Assert.True(Node(m_surface).Checked);
        }

        [Fact]
        public void SelectedItemsIncludeTheParentsOfACheckedItemWhichGetChecked()
        {
            m_track.Visibility = true;
            // Returns the checked track with its ancestors, root first, and marks those ancestors
            // visible; the unrelated surface stays unchecked.
            Assert.Equal(new[] { m_wells, m_well, m_track }, m_tree.GetSelectItem());
            Assert.True(m_wells.Visibility);
            Assert.False(m_surface.Visibility);
        }

        [Fact]
        public void DeleteButtonShowsOnlyWhenSetVisible()
        {
            // Node text carries the delete marker until it is turned off.
            Assert.Contains("[×]", Node(m_well).Text);
            m_tree.SetDelBtnVisible(false);
            Assert.DoesNotContain("[×]", Node(m_well).Text);
        }

        [Fact]
        public void CheckingATableRowChecksAllItsChildrenAndReportsTheDirectOnes()
        {
            // A table check cascades to the grandchild track, yet only the table and its direct
            // child are reported.
            Node(m_wells).Checked = true;
            Assert.Equal(new[] { m_wells, m_well }, m_reported);
            Assert.True(m_track.Visibility && Node(m_track).Checked);

            m_reported.Clear();
            // Unchecking the well reports just the well and leaves its track visible.
            Node(m_well).Checked = false;
            Assert.Equal(new[] { m_well }, m_reported);
            Assert.True(m_track.Visibility);
        }

        [Fact]
        public void RecursiveCheckingLeavesTheCascadeToTheTreeAndReportsOnlyTheClickedRow()
        {
            // In recursive mode each click reports only the clicked row, here the well and then
            // the folder, while the cascade still reaches the descendants.
            m_tree.SetRecursiveVisible(true);
            Node(m_well).Checked = true;
            Assert.True(m_track.Visibility);
            Node(m_wells).Checked = false;
            Assert.Equal(new[] { m_well, m_wells }, m_reported);
            Assert.False(m_well.Visibility || m_track.Visibility);
        }

        private System.Windows.Forms.Form Shown()
        {
            System.Windows.Forms.Form form = new System.Windows.Forms.Form();
            // Docking into a shown form gives nodes real bounds and lets the TreeView handle
            // clicks and selection; callers dispose the form with using.
            m_tree.Dock = DockStyle.Fill;
            form.Controls.Add(m_tree);
            form.Show();
            return form;
        }

        [Fact]
        public void DeleteButtonRemovesTheClickedItemWithItsChildren()
        {
            using (Shown())
            {
                TreeNode node = Node(m_well);
                // OnNodeMouseClick is protected, so it is invoked by reflection at a point 3
                // pixels inside the right end of the node's bounds.
                MethodInfo click = typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                click.Invoke(View, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, node.Bounds.Right - 3, node.Bounds.Top + 2) });

                // Both the well and its track leave the list and the view.
                Assert.Equal(new[] { m_wells, m_surface }, m_items);
                Assert.Equal(new[] { m_wells, m_surface }, Nodes(View.Nodes).Select(n => m_items.Single(i => i.UID.Equals(((TreeListNode)n.Tag).GetValue("UID")))));
                // The deleted well is no longer a child that checking its folder reports.
                Node(m_wells).Checked = true;
                // Only the folder is reported, so the deleted well no longer counts as its child.
                Assert.Equal(new[] { m_wells }, m_reported);
            }
        }

        [Fact]
        public void FocusingANodeReportsItsItem()
        {
            DS3DTreeItem focused = null;
            m_tree.FocusItemChangedEvent += item => { focused = item; return true; };
            using (Shown())
            {
                // Selection happens while the form is shown; the assertion runs after the form is
                // disposed.
                View.SelectedNode = Node(m_surface);
            }
            Assert.Same(m_surface, focused);
        }

        [Fact]
        public void TypeCaptionsAreDrawnInChineseSeismicIncluded()
        {
            // Added after binding, hence the RefreshData before its node is looked up.
            DS3DTreeItem seism = Add(null, "Seis-1", NodeType.Seism, "s1");
            m_tree.RefreshData();
            Assert.Contains("井", Node(m_well).Text);
            Assert.Contains("集合", Node(m_wells).Text);
            Assert.Contains("地震", Node(seism).Text);
            Assert.Contains("Surface", Node(m_surface).Text);
            Assert.Equal(NodeType.Seism, seism.DataType);
        }

        [Fact]
        public void FindersKeepTheirMatchingRules()
        {
            DS3DTreeItem gr = Add(m_well, "GR", NodeType.Curve, "W1-GR");
            gr.TableName = "WellLogs";
            gr.ColorTagPath = "ramp";
            // GR's parent is Well-1, whose parent is Wells, so it matches; the root table has no
            // grandparent and gives null.
            Assert.Same(gr, DS3DTreeItem.FindItemByTypeAliasParentParentName(m_items, NodeType.Curve, "GR", "Wells"));
            Assert.Null(DS3DTreeItem.FindItemByTypeAliasParentParentName(m_items, NodeType.Table, "Wells", "Wells"));
            // Lower-case "well-1" finds nothing, so the name match is case-sensitive.
            Assert.Null(DS3DTreeItem.FindItemByTypeName(m_items, NodeType.Well, "well-1"));
            Assert.Same(gr, DS3DTreeItem.FindItemByTypeTableName(m_items, NodeType.Curve, "WellLogs", "GR"));
            // Without a name the lookup returns a list, empty here; a null list gives null
            // instead.
            Assert.Empty(DS3DTreeItem.FindItemByTypeTableName(m_items, NodeType.Curve, "Other"));
            Assert.Null(DS3DTreeItem.FindItemByTypeTableName(null, NodeType.Curve, "Other"));
            Assert.Equal(new[] { gr }, DS3DTreeItem.FindListByColorTagPath(m_items, "ramp"));
            Assert.Empty(DS3DTreeItem.FindListByColorTagPath(m_items, null));
            // The property-guid lookup returns a list, but a null guid gives null, not an empty
            // list.
            Assert.Equal(new[] { m_well }, DS3DTreeItem.FindItemByTypePropertyGuid(m_items, NodeType.Well, "W1"));
            Assert.Null(DS3DTreeItem.FindItemByTypePropertyGuid(m_items, NodeType.Well, null));
        }

        [Fact]
        public void RemoveItemTakesTheSubtreeOutOfTheListOnlyWhenTheItemIsInIt()
        {
            // False when the item is not in the given list.
            Assert.False(m_well.RemoveItem(new List<DS3DTreeItem> { m_track }));
            // On success the well and its track leave the list, and the well is detached from its
            // parent and loses its children.
            Assert.True(m_well.RemoveItem(m_items));
            Assert.Equal(new[] { m_wells, m_surface }, m_items);
            Assert.Null(m_well.Parent);
            Assert.Empty(m_well.Children);
        }
    }
}
