// Stand-in for the host program's part, and no more: it opens a project folder, creates the module's 3D view form
// (AM3DPageViewForm, or IPAS3DViewForm when the second argument is "ipas"), registers it with the event centre,
// and shows it beside the module's own data tree (ModDatSrc3DTree) filled with the project's data. Checking a node
// raises the platform's tree-check event, and the tree then re-reads its checks from the window's checked guids
// (BindTagList), as it does when the view changes them and says so. Closing the window saves the view's state.
// Usage: GeologyVisual3D.Example.exe [projectFolder] [ipas]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeologyVisual3D.AMRibbonForm;
using ModuleInteropData;
using ModuleInteropData.DataInterop;
using ModuleInteropData.EventInterop;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.Window;
using TGS.Utility.ObjectSerialize;
using TGS3DBaseModule;
using TGSProjectManage;
using E = TGS3DBaseModule.Element.TGS3DBaseElem.TGSElement;

namespace GeologyVisual3D.Example
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string projectPath = args.Length > 0 ? args[0] : Path.Combine("example", "sample");
            TGSProject project = new TGSProject(projectPath);
            Application.EnableVisualStyles();
            // The window state is kept in the user's temp folder, one file per project and view kind, so
            // nothing is written into the project; the host saves it when its window closes, and the view
            // restores it when it opens. Without a saved state the view opens as a new window (empty save path),
            // which gets the module's defaults.
            bool ipas = args.Length > 1 && args[1] == "ipas";
            string savePath = Path.Combine(Path.GetTempPath(), "GeologyVisual3D-" + (ipas ? "ipas-" : "am-") + project.getProjectPath().GetHashCode().ToString("x") + ".cfg");
            string openPath = File.Exists(savePath) ? savePath : "";
            TGS3DViewForm view = ipas ? new IPAS3DViewForm(project, openPath) : new AM3DPageViewForm(project, openPath);
            view.RegistListener(EventHelper.Instance);
            Application.Run(new HostForm(project, view, savePath));
        }
    }

    /// <summary>The host's window: the data tree on the left, the view on the right.</summary>
    internal class HostForm : System.Windows.Forms.Form, IListener
    {
        // Property kind -> the tree's node kind and the element type id (the key of the view's operator for it).
        private static readonly Tuple<PropertyType, NodeType, E>[] s_kinds =
        {
            Tuple.Create(PropertyType.WellHoleProterties, NodeType.Table, E.WellHole),
            Tuple.Create(PropertyType.PT_Well, NodeType.Well, E.Well),
            Tuple.Create(PropertyType.PT_Track, NodeType.Track, E.WellTrack),
            Tuple.Create(PropertyType.PT_WellLog, NodeType.Curve, E.WellCurve),
            Tuple.Create(PropertyType.PT_Surface, NodeType.Surface, E.Surface),
            Tuple.Create(PropertyType.PT_Seism, NodeType.Seism, E.Seism),
            Tuple.Create(PropertyType.PT_GlobalLog, NodeType.Curve, E.GlobalCurve),
            Tuple.Create(PropertyType.Type_MarkFolder, NodeType.Point, E.AMMarkFolder),
            Tuple.Create(PropertyType.ConfigUnitFolder, NodeType.Table, E.AMConfigUnitFolder),
            Tuple.Create(PropertyType.CfgUnitCode, NodeType.Layer, E.AMConfigUnitCode),
            Tuple.Create(PropertyType.ConfigUnit, NodeType.ConfigUnit, E.AMConfigUnitName),
            Tuple.Create(PropertyType.WellFilter, NodeType.Range, E.AMConfigUnit3d),
            Tuple.Create(PropertyType.CfgUnitAttribute, NodeType.Curve, E.AMConfigUnitAttr),
            Tuple.Create(PropertyType.AutomodelSingleRiver, NodeType.SingleRiver, E.AMSimpleSingleRiver),
            Tuple.Create(PropertyType.CfgComplexSingleRiver, NodeType.ComplexSingleRiver, E.AMComplexSingleRiver),
            Tuple.Create(PropertyType.ArcLastRiver, NodeType.LastRiver, E.AMLastRiver),
            Tuple.Create(PropertyType.SchemacticInterlayer, NodeType.SideInterLayer, E.AMSideInterLayer),
            Tuple.Create(PropertyType.CfgAbandonRiver, NodeType.AbandonRiver, E.AMAbandonRiver),
            Tuple.Create(PropertyType.CfgBraidSimpleRiver, NodeType.BraidSingleRiver, E.AMBraidSimpleRiver),
            Tuple.Create(PropertyType.CfgComplexDiara, NodeType.ModelDiara, E.AMComplexDiara),
            Tuple.Create(PropertyType.SchemacticSingleDelta, NodeType.CustomDiara, E.AMSimpleDiara),
            Tuple.Create(PropertyType.ArcSilting, NodeType.SiltingLayer, E.AMSiltingLayer),
            Tuple.Create(PropertyType.CfgBraidComplexRiver, NodeType.BraidComplexRiver, E.AMBraidComplexRiver),
            Tuple.Create(PropertyType.SchemacticCrossDelta, NodeType.SideDiara, E.AMSideDiara),
        };

        private readonly TGS3DViewForm m_view;
        private readonly PropertyInfo m_info;
        private readonly ModDatSrc3DTree m_tree = new ModDatSrc3DTree { Dock = DockStyle.Fill };
        private readonly Panel m_settings = new Panel { Dock = DockStyle.Bottom, Height = 260, AutoScroll = true };
        private readonly List<DS3DTreeItem> m_items = new List<DS3DTreeItem>();
        private readonly Dictionary<DS3DTreeItem, Tuple<DataProperty, int>> m_nodes = new Dictionary<DS3DTreeItem, Tuple<DataProperty, int>>();

        public HostForm(TGSProject project, TGS3DViewForm view, string savePath)
        {
            m_view = view;
            m_info = PropertyHelper.Instance.GetPropertyInfo(project.getProjectPath());
            Text = "GeologyVisual3D example host - " + project.getProjectPath();
            Size = new System.Drawing.Size(1240, 860);
            AddNodes(null, "");
            m_tree.SetDelBtnVisible(false);
            m_tree.BindDataSource(m_items);
            ReadChecks();
            m_tree.CheckStateChangedEvent += OnCheck;
            m_tree.FocusItemChangedEvent += ShowSettings;
            EventHelper.Instance.AddListener(this);
            FormClosed += (s, e) => SerializeHelper.SaveConfigFile(savePath, view._formInfo);

            view.TopLevel = false;
            view.FormBorderStyle = FormBorderStyle.None;
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Panel left = new Panel { Dock = DockStyle.Left, Width = 330 };
            left.Controls.Add(m_tree);
            left.Controls.Add(m_settings);
            Controls.Add(left);
            view.Show();
        }

        private void AddNodes(DS3DTreeItem parent, string parentGuid)
        {
            foreach (Tuple<PropertyType, NodeType, E> kind in s_kinds)
            {
                foreach (DataProperty prop in m_info.GetPropertyList<DataProperty>(kind.Item1).Where(p => p.ParentGuid == parentGuid))
                {
                    DS3DTreeItem item = new DS3DTreeItem(parent, prop.ShowName, prop.ShowName, "", "", kind.Item2, false, Guid.Empty, prop.Guid);
                    m_items.Add(item);
                    m_nodes.Add(item, Tuple.Create(prop, (int)kind.Item3));
                    AddNodes(item, prop.Guid);
                }
            }
        }

        /// <summary>
        /// The window keeps the checked guids; the view hears of the change through the event centre. Once the tree
        /// has passed on the whole check (a table row's children too), it shows the window's checks, which the view
        /// may have changed.
        /// </summary>
        private bool OnCheck(DS3DTreeItem item)
        {
            Tuple<DataProperty, int> node;
            if (item == null || !m_nodes.TryGetValue(item, out node))
            {
                return false;
            }
            List<string> checkedGuids = m_view._formInfo.BindTagList.CheckTagDataGuidList;
            checkedGuids.Remove(node.Item1.Guid);
            if (item.Visibility)
            {
                checkedGuids.Add(node.Item1.Guid);
            }
            EventHelper.Instance.Invoke((int)EventType.INTEROP_CHECKTREENODE,
                new CheckTreeNodeArgs { NodeTypeId = node.Item2, DataProperty = node.Item1, Checked = item.Visibility });
            BeginInvoke((Action)ReadChecks);
            return true;
        }

        /// <summary>The host's settings pane shows the view's setting panel for the focused node.</summary>
        private bool ShowSettings(DS3DTreeItem item)
        {
            Tuple<DataProperty, int> node;
            m_settings.Controls.Clear();
            if (item == null || !m_nodes.TryGetValue(item, out node))
            {
                return false;
            }
            ISettingControl[] controls = m_view.GetSettingControls(new InstanceSign { InstanceID = node.Item1.Guid, TypeID = node.Item2 });
            foreach (ISettingControl control in controls ?? new ISettingControl[0])
            {
                control.Control.Dock = DockStyle.Top;
                m_settings.Controls.Add(control.Control);
            }
            return true;
        }

        public int[] GetEventIDs()
        {
            return new[] { (int)EnumEventBase.UpdateTreeCheckedEvent, (int)EventType.INTEROP_REMOVE3DELEMENTFROMCONTROLTREE };
        }

        /// <summary>The view changed the window's checked guids: the tree shows them again.</summary>
        public object Invoke(int key, object eArgs = null)
        {
            ReadChecks();
            return null;
        }

        private void ReadChecks()
        {
            List<string> checkedGuids = m_view._formInfo.BindTagList.CheckTagDataGuidList;
            foreach (KeyValuePair<DS3DTreeItem, Tuple<DataProperty, int>> node in m_nodes)
            {
                node.Key.Visibility = checkedGuids.Contains(node.Value.Item1.Guid);
            }
            m_tree.RefreshData();
        }
    }
}
