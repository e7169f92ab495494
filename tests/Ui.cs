using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using ModuleInteropData;
using ModuleInteropData.EventInterop;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.PropertyManager;
using TGS3DBaseModule;
using TGSProjectManage;

namespace GeologyVisual3D.Tests
{
    /// <summary>Finds what a user sees in a view and acts on it as a user would.</summary>
    internal static class Ui
    {
        public static readonly string SamplePath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "../../../../example/sample"));

        /// <summary>A fresh copy of the sample project, so a test may change it.</summary>
        public static TGSProject NewProject()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gv3d-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(SamplePath, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(dir, file.Substring(SamplePath.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Directory.CreateDirectory(dir);
            return new TGSProject(dir);
        }

        public static IEnumerable<BarItem> Items(RibbonPage page)
        {
            foreach (BarItem item in page.Groups.SelectMany(g => g.ItemLinks))
            {
                yield return item;
                if (item is BarSubItem sub)
                {
                    foreach (LinkPersistInfo link in sub.LinksPersistInfo)
                    {
                        yield return link.Item;
                    }
                }
            }
        }

        public static T Item<T>(TGS3DViewForm form, string caption) where T : BarItem
        {
            return Items(form._ribbonForm.ribbonPage1).OfType<T>().First(i => i.Caption == caption);
        }

        /// <summary>The combo editor that offers the given entry.</summary>
        public static BarEditItem Editor(TGS3DViewForm form, string entry)
        {
            return Items(form._ribbonForm.ribbonPage1).OfType<BarEditItem>().First(e => ((RepositoryItemComboBox)e.Edit).Items.Contains(entry));
        }

        public static IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control root)
        {
            return root.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>The host's tree check of a node, as the view receives it through the event centre.</summary>
        public static void Check(TGS3DViewForm form, int nodeType, PropertyType type, string guid, bool check = true)
        {
            EventHelper.Instance.Invoke((int)EventType.INTEROP_CHECKTREENODE, new CheckTreeNodeArgs
            {
                NodeTypeId = nodeType, DataProperty = form.GetPropertyInfo().GetProperty(type, guid), Checked = check,
            });
        }

        /// <summary>Runs the action on the next modal form that opens, once it shows.</summary>
        public static void OnNextDialog(Action<System.Windows.Forms.Form> action)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                System.Windows.Forms.Form dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Modal);
                if (dialog != null)
                {
                    timer.Dispose();
                    action(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Starts the example host with the README's arguments, runs the action on its window once it shows and
        /// closes the window, as a user would; what the action throws is thrown here.
        /// </summary>
        public static void StartHost(Action<System.Windows.Forms.Form> action, params string[] args)
        {
            ExceptionDispatchInfo error = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                System.Windows.Forms.Form host = Application.OpenForms.Cast<System.Windows.Forms.Form>().Last(f => f.GetType().Name == "HostForm");
                try
                {
                    action(host);
                }
                catch (Exception ex)
                {
                    error = ExceptionDispatchInfo.Capture(ex);
                }
                host.Close();
            };
            timer.Start();
            Assembly.Load("GeologyVisual3D.Example").EntryPoint.Invoke(null, new object[] { args });
            error?.Throw();
        }

        /// <summary>Types text into the shown combo box of an editor and leaves it.</summary>
        public static void Type(TGS3DViewForm form, BarEditItem editor, string text)
        {
            ComboBox combo = All(form).OfType<ComboBox>().First(c => c.Items.Contains(((RepositoryItemComboBox)editor.Edit).Items[0]));
            combo.Text = text;
            typeof(System.Windows.Forms.Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
        }
    }

    /// <summary>Records each time the view tells the host's tree that it removed its elements.</summary>
    internal class Recorder : IListener
    {
        public readonly List<int> Keys = new List<int>();
        public int[] GetEventIDs() { return new[] { (int)EventType.INTEROP_REMOVE3DELEMENTFROMCONTROLTREE }; }
        public object Invoke(int key, object eArgs = null) { Keys.Add(key); return null; }
    }
}
