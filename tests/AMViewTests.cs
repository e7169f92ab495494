/*
 * Drives the AM page view the way a user would and checks what reaches the 3D view and the saved
 * form info. Each test gets a fresh form on a new project, because xUnit builds a new class
 * instance per test, and Dispose closes it together with any flatten settings dialog left open.
 * The helpers find ribbon items, editors and dialogs through Ui, check surfaces in the host tree,
 * and read scene objects back by property id. The flattening tests open the modeless settings
 * dialog, pick a top and a bottom surface and a mode, then switch the flatten check item and
 * compare depths before and after.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using GeologyVisual3D.AMElement;
using GeologyVisual3D.AMElement.ElementOper;
using GeologyVisual3D.AMElement.ElemProperty;
using GeologyVisual3D.AMRibbonForm;
using GeologyVisual3D.Form;
using ModuleInteropData;
using ModuleInteropData.EventInterop;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElementOper;
using TGSInterop;
using TGSControl3D;
using Xunit;

namespace GeologyVisual3D.Tests
{
    /// <summary>The AM page view: its ribbon, its saved window state and surface flattening, used as a user would.</summary>
    public class AMViewTests : IDisposable
    {
        /// <summary>
        /// Built with an empty config path, so closing this form writes no window state; the
        /// save-and-restore test builds its own forms with a real path.
        /// </summary>
        private readonly AM3DPageViewForm m_form = new AM3DPageViewForm(Ui.NewProject(), "");

        /// <summary>
        /// Read on each access, so assertions always see the view that is attached to the control
        /// at that moment.
        /// </summary>
        private BELNEZAControl3D.BELNEZAView3D View
        {
            get { return m_form._param.VisualCtrl.GetAttachView(); }
        }

        /// <summary>
        /// Casts _formInfo to AMFormInfo; the first test asserts that this is the concrete type, so
        /// the cast holds for every AM page form.
        /// </summary>
        private FlattenParam Flatten
        {
            get { return ((AMFormInfo)m_form._formInfo).flattenParam; }
        }

        public void Dispose()
        {
            // The settings dialog is modeless and outlives the form, so it is closed here; ToList
            // copies OpenForms first because closing a form removes it from that collection while
            // it is being enumerated.
            foreach (SurfaceFlattenSetForm f in Application.OpenForms.OfType<SurfaceFlattenSetForm>().ToList())
            {
                f.Close();
            }
            m_form.Dispose();
        }

        /// <summary>Checks or unchecks a surface in the host's data tree.</summary>
        private static void CheckSurface(AM3DPageViewForm form, string guid, bool check)
        {
            Ui.Check(form, (int)TGS3DBaseElem.TGSElement.Surface, PropertyType.PT_Surface, guid, check);
        }

        private BaseObject3D SceneObject(string guid)
        {
            // Single throws if the id is missing or appears twice, so each call also asserts that
            // the object is shown exactly once.
            return m_form._param.VisualCtrl.Objects.Single(o => o.propertyId == guid);
        }

        private static double[] Zs(BaseObject3D obj)
        {
            // Index 2 of each point is its depth (z), which is all the flattening tests compare.
            return obj.AllPoints().Select(p => p[2]).ToArray();
        }

        private static SurfaceFlattenSetForm OpenFlattenSettings(AM3DPageViewForm form)
        {
            // While one settings dialog is still open, the ribbon button returns that same dialog
            // rather than opening a second one, so Last() picks up the right form either way.
            Ui.Item<BarButtonItem>(form, "拉平设置").PerformClick();
            return Application.OpenForms.OfType<SurfaceFlattenSetForm>().Last();
        }

        /// <summary>Picks the surfaces (by name, null for none) and the mode in the settings dialog and presses OK.</summary>
        private static SurfaceFlattenSetForm SetFlattening(AM3DPageViewForm form, string top, string bottom, bool useTop)
        {
            SurfaceFlattenSetForm dialog = OpenFlattenSettings(form);
            // The first combo is the top surface and the second is the bottom one; a null value
            // leaves that side empty.
            List<ComboBoxEdit> combos = Ui.All(dialog).OfType<ComboBoxEdit>().ToList();
            combos[0].EditValue = top;
            combos[1].EditValue = bottom;
            // Radio index 0 selects top flattening and index 1 selects bottom flattening.
            Ui.All(dialog).OfType<RadioGroup>().Single().SelectedIndex = useTop ? 0 : 1;
            // The dialog is returned even when OK is refused and it stays open, so callers can
            // check IsDisposed.
            Ui.All(dialog).OfType<SimpleButton>().First(b => b.Text == "确定").PerformClick();
            return dialog;
        }

        [Fact]
        public void OpeningTheViewBuildsItsParamRibbonAndFollowsTheUnitColourTemplate()
        {
            // The page's param must be the AM subtype, with a data proxy and an operator for each
            // element type it handles.
            TGS3DAMBaseParam param = Assert.IsType<TGS3DAMBaseParam>(m_form._param);
            Assert.NotNull(param.DataProxy);
            Assert.IsType<TGS3DSeismOper>(param.ElemTypeOper((int)TGS3DBaseElem.TGSElement.Seism));
            Assert.IsType<TGS3DAMSurfaceOper>(param.ElemTypeOper((int)TGS3DBaseElem.TGSElement.Surface));
            // An unknown element type id yields no operator rather than throwing.
            Assert.Null(param.ElemTypeOper(-1));
            Assert.IsType<AMFormInfo>(m_form._formInfo);
            // Exactly one 3D control is hosted, and the ribbon page appears as a tab page.
            Assert.Single(Ui.All(m_form).OfType<BELNEZAControl3D.VisualControl3D>());
            Assert.Contains(Ui.All(m_form).OfType<TabPage>(), p => p.Text == m_form._ribbonForm.ribbonPage1.Text);

            // A changed unit colour template rebuilds the shown facies; after close nothing is called.
            Ui.Check(m_form, (int)TGS3DBaseElem.TGSElement.AMSimpleSingleRiver, PropertyType.AutomodelSingleRiver, "facies-river-1");
            // The river body is checked first, so the template change has a shown object to
            // rebuild.
            BaseObject3D before = SceneObject("facies-river-1");
            var templates = m_form._project.GetTemplateManager().GetCfgUnitTemplateManager();
            templates.SetCfgUnitColor("FaciesColors", "单一河道", Color.Lime);
            BaseObject3D after = SceneObject("facies-river-1");
            // A different object instance proves the facies was rebuilt rather than only
            // recoloured in place.
            Assert.NotSame(before, after);
            m_form.Dispose();
            // This second colour change comes after Dispose; the unchanged instance shows the form
            // no longer listens to template changes.
            templates.SetCfgUnitColor("FaciesColors", "单一河道", Color.Red);
            Assert.Same(after, SceneObject("facies-river-1"));
        }

        [Fact]
        public void RibbonItemsReachTheView()
        {
            string[] captions = { "从上看", "从下看", "从东看", "从西看", "从南看", "从北看" };
            // The loop index is the expected ViewDirect: the caption at position 0 gives direction
            // 0 and so on up to 5. The Where check proves the six items behave as a radio group
            // with a single check.
            for (int direct = 0; direct < captions.Length; direct++)
            {
                Ui.Item<BarCheckItem>(m_form, captions[direct]).PerformClick();
                Assert.Equal(new[] { captions[direct] }, captions.Where(c => Ui.Item<BarCheckItem>(m_form, c).Checked));
                Assert.Equal(direct, View.ViewDirect);
                Assert.Equal(direct, m_form._formInfo.ViewDirect);
            }
            // The loop ends on direction 5, so 5 is saved as the default; the next click moves the
            // view to 2, and going back to the default must restore 5.
            Ui.Item<BarButtonItem>(m_form, "设置默认视角").PerformClick();
            Ui.Item<BarCheckItem>(m_form, "从东看").PerformClick();
            Ui.Item<BarButtonItem>(m_form, "转到默认视角").PerformClick();
            Assert.Equal(5, View.ViewDirect);

            // Restored as on, the orthogonal view goes off with one click, as its button does, and on with the next.
            BarButtonItem orthogonal = Ui.Item<BarButtonItem>(m_form, "正交视图");
            ((AM3DPageForm)m_form._ribbonForm).InitRibbonInfo(new TGS3DBaseModule.FormInfo { bOrthogonalViewFlag = true, ViewDirect = 5 });
            orthogonal.PerformClick();
            Assert.False(orthogonal.Down || View.ParallelProjection);
            orthogonal.PerformClick();
            Assert.True(orthogonal.Down && View.ParallelProjection);
            // Editing the z scale to 10 must reach both the view and _formInfo, which is what gets
            // saved on close.
            Ui.Editor(m_form, "0.1").EditValue = "10";
            Assert.Equal(10, View.ZScale);
            Assert.Equal(10, m_form._formInfo.zScale);
            // Choosing TWT in the depth editor sets the view's depth type in the form info.
            Ui.Editor(m_form, "TVD").EditValue = "TWT";
            Assert.Equal(TGS.ModuleInterface.EnumDisplay.EViewDepthType.VIEW_DEPTH_TWT, m_form._formInfo.DepthType);

            Ui.Item<BarCheckItem>(m_form, "色标").PerformClick();
            Ui.Item<BarCheckItem>(m_form, "坐标轴").PerformClick();
            Ui.Item<BarCheckItem>(m_form, "罗盘").PerformClick();
            // One click on each of the three items gives colour bar and axis shown and compass
            // hidden, so each click flips the item's state.
            Assert.True(View.ColorBarVisible && View.AxisVisible && !View.CompassVisible);

            // OnNextDialog handles the modal window settings dialog: it sets the background colour
            // button to navy and closes with OK, and the view must then take that colour. ToArgb
            // makes the comparison independent of how each Color was created.
            Ui.OnNextDialog(d => { Ui.All(d).OfType<Button>().First(b => b.Text == "背景颜色").BackColor = Color.Navy; d.DialogResult = DialogResult.OK; });
            Ui.Item<BarButtonItem>(m_form, "窗口设置").PerformClick();
            Assert.Equal(Color.Navy.ToArgb(), View.BackColor.ToArgb());

            m_form.Show();
            // Clearing the clipboard first means ContainsImage can only pass if the copy put a
            // bitmap there.
            Clipboard.Clear();
            Ui.Item<BarButtonItem>(m_form, "复制位图").PerformClick();
            Assert.True(Clipboard.ContainsImage());
            // A unique temp file name keeps test runs from colliding. The save dialog's editable
            // combo is its file name box, and the save button is matched in either English or
            // Chinese UI.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            Ui.OnNextDialog(d =>
            {
                Ui.All(d).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Ui.All(d).OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("保存")).PerformClick();
            });
            Ui.Item<BarButtonItem>(m_form, "导出图片").PerformClick();
            using (Image image = Image.FromFile(path))
            {
                // The raw format must be JPEG, matching the .jpg name typed into the dialog.
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, image.RawFormat);
            }
        }

        [Fact]
        public void AxisSettingsOpenFromTheRibbonAndChangeThePaintedAxis()
        {
            Ui.OnNextDialog(d =>
            {
                // Ticks the grid option in the axis dialog and confirms it; the view's
                // AxisGridVisible must follow.
                Ui.All(d).OfType<CheckEdit>().First(c => c.Text == "显示网格").Checked = true;
                Ui.All(d).OfType<SimpleButton>().First(b => b.Text == "确定").PerformClick();
            });
            Ui.Item<BarButtonItem>(m_form, "坐标轴设置").PerformClick();
            Assert.True(View.AxisGridVisible);
        }

        [Fact]
        public void ClearViewKeepsOnlyTheChecksOfTheFourKeptTypesOnce()
        {
            // A checked surface gives the clear something to remove from the scene.
            CheckSurface(m_form, "surf-T1", true);
            // Three of the global check lists are seeded. "litho" appears in two of them, so the
            // clear must keep it only once.
            m_form._formInfo.globalElemCheckLst[8] = new List<string> { "surf-T1" };
            m_form._formInfo.globalElemCheckLst[9] = new List<string> { "litho" };
            m_form._formInfo.globalElemCheckLst[47] = new List<string> { "litho", "slice" };
            Recorder recorder = new Recorder();
            // The recorder is registered before the click and removed right after it, so it holds
            // only the events raised by the clear.
            EventHelper.Instance.AddListener(recorder);

            Ui.Item<BarButtonItem>(m_form, "清空视图").PerformClick();
            EventHelper.Instance.RemoveListener(recorder.GetEventIDs(), recorder);

            Assert.Empty(m_form._param.VisualCtrl.Objects);
            // The kept checks become the bind tag list in first-seen order with duplicates
            // dropped; the list holding the surface is emptied.
            Assert.Equal(new[] { "litho", "slice" }, m_form._formInfo.BindTagList.CheckTagDataGuidList);
            Assert.Empty(m_form._formInfo.globalElemCheckLst[8]);
            // The base clear tells the tree, and the AM view tells it again once it has kept those checks.
            Assert.Equal(new[] { (int)EventType.INTEROP_REMOVE3DELEMENTFROMCONTROLTREE, (int)EventType.INTEROP_REMOVE3DELEMENTFROMCONTROLTREE }, recorder.Keys);
        }

        [Fact]
        public void ClosingSavesTheWindowStateAndReopeningRestoresIt()
        {
            TGSProjectManage.TGSProject project = Ui.NewProject();
            string path = Path.Combine(project.getProjectPath(), "am.cfg");
            // Both forms share the project and the cfg path, so the second one reads what the
            // first one wrote.
            using (AM3DPageViewForm form = new AM3DPageViewForm(project, path))
            {
                form.Show();
                Ui.Item<BarCheckItem>(form, "从东看").PerformClick();
                Ui.Editor(form, "0.1").EditValue = "10";
                Ui.Editor(form, "TVD").EditValue = "TWT";
                // Surfaces are chosen by name in the dialog, and the view stores their property
                // guids, so T1 comes back as "surf-T1".
                SetFlattening(form, "T1", "T2", true);
                Ui.Item<BarCheckItem>(form, "层面拉平").PerformClick();
                ((TGS3DAMBaseElemOper)form._param.ElemTypeOper((int)TGS3DBaseElem.TGSElement.AMSimpleSingleRiver))
                    .AddUpdateStyleProp("facies-river-1", (int)TGS3DBaseElem.TGSElement.AMSimpleSingleRiver, new TGS3DAMRiverProperty { iTransparency = 40 });
                // Close is called explicitly, so the closing path runs before the using block
                // disposes the form; the file check follows.
                form.Close();
            }
            Assert.True(File.Exists(path));

            using (AM3DPageViewForm form = new AM3DPageViewForm(project, path))
            {
                AMFormInfo info = (AMFormInfo)form._formInfo;
                BELNEZAControl3D.BELNEZAView3D view = form._param.VisualCtrl.GetAttachView();
                // Direction 2 is the third view caption clicked above. The z scale and depth type
                // editors show their saved text again.
                Assert.Equal(2, view.ViewDirect);
                Assert.True(Ui.Item<BarCheckItem>(form, "从东看").Checked);
                Assert.Equal("10", Ui.Editor(form, "0.1").EditValue.ToString());
                Assert.Equal("TWT", Ui.Editor(form, "TVD").EditValue);
                Assert.Equal("surf-T1", info.flattenParam.strBenchmarkSurfacePropertyGuid);
                Assert.Equal("surf-T2", info.flattenParam.strBottomSurfacePropertyGuid);
                Assert.True(Ui.Item<BarCheckItem>(form, "层面拉平").Checked);
                Assert.True(view.FlattenFlag);
                // The per-element style saved under the river's guid must come back with its
                // transparency of 40.
                Assert.Equal(40, ((TGS3DAMRiverProperty)info.mapElemPropParams["facies-river-1"].elemProp).iTransparency);
            }
        }

        [Fact]
        public void ANewProjectOpensWithTheNewWindowDefaultsAndClosingTheHostSavesWhatTheNextStartRestores()
        {
            string projectPath = Ui.NewProject().getProjectPath();
            // StartHost runs a whole host on the project path. The first run checks the new-window
            // defaults (a field well tag checked) and changes the view direction; the second run
            // must see direction 2 restored from what the first host saved when it closed.
            Ui.StartHost(host =>
            {
                AM3DPageViewForm form = Ui.All(host).OfType<AM3DPageViewForm>().Single();
                Assert.Contains("cfg-field-well", form._formInfo.BindTagList.CheckTagDataGuidList);
                Ui.Item<BarCheckItem>(form, "从东看").PerformClick();
            }, projectPath);
            Ui.StartHost(host => Assert.Equal(2, Ui.All(host).OfType<AM3DPageViewForm>().Single()._formInfo.ViewDirect), projectPath);
        }

        [Fact]
        public void FlattenSettingsDialogWritesTheChosenSurfacesAndTheViewComputesTheClip()
        {
            BarCheckItem flatten = Ui.Item<BarCheckItem>(m_form, "层面拉平");
            // Flattening can't be switched on until valid surfaces are set.
            Assert.False(flatten.Enabled);
            SurfaceFlattenSetForm dialog = OpenFlattenSettings(m_form);
            Assert.Same(dialog, OpenFlattenSettings(m_form));

            // Bottom mode with no bottom surface is refused and leaves the param as it was.
            SetFlattening(m_form, "T1", null, false);
            Assert.False(dialog.IsDisposed);
            // The benchmark guid still has its initial value, so the refused settings were not
            // written.
            Assert.Equal("", Flatten.strBenchmarkSurfacePropertyGuid);

            SetFlattening(m_form, "T1", "T2", false);
            // An accepted OK closes and disposes the dialog, so the next open at the end creates a
            // new one.
            Assert.True(dialog.IsDisposed);
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.False(Flatten.bUseTopFlatten);
            // In bottom mode the bottom surface T2 is the benchmark and T1 becomes the top
            // surface.
            Assert.Equal("surf-T2", Flatten.strBenchmarkSurfacePropertyGuid);
            Assert.Equal("surf-T1", Flatten.strTopSurfacePropertyGuid);
            SurfaceProperty top = (SurfaceProperty)m_form.GetProperty(PropertyType.PT_Surface, "surf-T1");
            SurfaceProperty bottom = (SurfaceProperty)m_form.GetProperty(PropertyType.PT_Surface, "surf-T2");
            // The benchmark depth is the bottom surface's minimum, and the clip top sits 0.5 above
            // the top surface's maximum.
            Assert.Equal(bottom.MinValue, Flatten.dBenchmarkZValue);
            Assert.Equal(top.MaxValue + 0.5, Flatten.dClipTop);
            // The benchmark's data file path is resolved as well; the name ends with T2.txt, T2's
            // file.
            Assert.EndsWith("T2.txt", Flatten.strBenchmarkSurfaceFilePath);
            Assert.True(flatten.Enabled);
            Assert.NotSame(dialog, OpenFlattenSettings(m_form));
        }

        [Fact]
        public void FlatteningLaysTheBenchmarkFlatMovesTheOtherSurfaceAndRevertsWhenOff()
        {
            CheckSurface(m_form, "surf-T1", true);
            CheckSurface(m_form, "surf-T2", true);
            // Depths are captured before flattening so they can be compared exactly after it is
            // switched off.
            double[] t1 = Zs(SceneObject("surf-T1")), t2 = Zs(SceneObject("surf-T2"));
            // Top mode with T1 on top: T1 is the benchmark and is laid flat at its own maximum
            // depth.
            SetFlattening(m_form, "T1", "T2", true);

            Ui.Item<BarCheckItem>(m_form, "层面拉平").PerformClick();
            Assert.True(View.FlattenFlag);
            Assert.All(Zs(SceneObject("surf-T1")), z => Assert.Equal(t1.Max(), z));
            // Per-point change of T2's depth; every value equal to the first to 6 decimals means
            // T2 moves as one rigid shift.
            double[] shift = Zs(SceneObject("surf-T2")).Zip(t2, (a, b) => a - b).ToArray();
            Assert.All(shift, d => Assert.Equal(shift[0], d, 6));
            // T1 lies 12 m under its top at T2's centre (1200, 1200); each grid point moves once.
            Assert.Equal(12, shift[0], 6);
            // In top mode the clip bottom is 0.5 below the bottom surface's minimum, mirroring the
            // 0.5 above the top in bottom mode.
            Assert.Equal(Flatten.dClipBot, t2.Min() - 0.5);

            Ui.Item<BarCheckItem>(m_form, "层面拉平").PerformClick();
            Assert.False(View.FlattenFlag);
            // Switching off must restore the original depths exactly, with no rounding left over
            // from the shift.
            Assert.Equal(t1, Zs(SceneObject("surf-T1")));
            Assert.Equal(t2, Zs(SceneObject("surf-T2")));
        }

        [Fact]
        public void FlatteningHidesWhatLiesOutsideItsRangeUntilItGoesOffOrNewSettingsTakeItIn()
        {
            CheckSurface(m_form, "surf-T1", true);
            CheckSurface(m_form, "surf-T2", true);
            BarCheckItem flatten = Ui.Item<BarCheckItem>(m_form, "层面拉平");
            // Checks whether T1 is currently in the scene at all, rather than reading its depths.
            Func<bool> t1Shown = () => m_form._param.VisualCtrl.Objects.Any(o => o.propertyId == "surf-T1");

            // On T2's top T1 lies above the clip range; new settings that take it in show it flattened.
            SetFlattening(m_form, "T2", null, true);
            flatten.PerformClick();
            Assert.False(t1Shown());
            // Settings applied while flattening is on take effect at once: T1 now lies in range
            // and is drawn flat at the new benchmark depth.
            SetFlattening(m_form, "T1", "T2", true);
            Assert.All(Zs(SceneObject("surf-T1")), z => Assert.Equal(Flatten.dBenchmarkZValue, z));

            // Shown again when flattening goes off; unchecked then, it stays away after the next on and off.
            SetFlattening(m_form, "T2", null, true);
            Assert.False(t1Shown());
            // Turning flattening off brings back what it had hidden.
            flatten.PerformClick();
            Assert.True(t1Shown());
            // Once T1 is unchecked, it is no longer a hidden object that flattening can bring
            // back.
            CheckSurface(m_form, "surf-T1", false);
            flatten.PerformClick();
            flatten.PerformClick();
            Assert.False(t1Shown());
        }

        [Fact]
        public void DeletingAFlattenSurfaceTurnsFlatteningOffAndRevertsTheRest()
        {
            CheckSurface(m_form, "surf-T2", true);
            double[] t2 = Zs(SceneObject("surf-T2"));
            SetFlattening(m_form, "T1", "T2", true);
            BarCheckItem flatten = Ui.Item<BarCheckItem>(m_form, "层面拉平");
            flatten.PerformClick();
            // A changed depth confirms flattening is active before the delete.
            Assert.NotEqual(t2, Zs(SceneObject("surf-T2")));

            // Deleting the benchmark surface through the host's delete event must uncheck and
            // disable flattening and restore T2's depths.
            EventHelper.Instance.Invoke((int)EventType.CommDeleteDataPropertyUpdate, new DataPropertyArgs
            {
                NodeTypeId = (int)EGeologyNodeType.PROJECT_PROPERTY_SURFACE,
                DataProperty = m_form.GetProperty(PropertyType.PT_Surface, "surf-T1"),
            });
            Assert.False(flatten.Checked || flatten.Enabled);
            Assert.False(View.FlattenFlag);
            Assert.Equal(t2, Zs(SceneObject("surf-T2")));

            // In bottom mode a deleted top surface resets flattening too.
            SetFlattening(m_form, "T1", "T2", false);
            EventHelper.Instance.Invoke((int)EventType.CommDeleteDataPropertyUpdate, new DataPropertyArgs
            {
                NodeTypeId = (int)EGeologyNodeType.PROJECT_PROPERTY_SURFACE,
                DataProperty = m_form.GetProperty(PropertyType.PT_Surface, "surf-T1"),
            });
            Assert.Equal("", Flatten.strTopSurfacePropertyGuid);
            Assert.False(flatten.Enabled);
        }
    }
}
