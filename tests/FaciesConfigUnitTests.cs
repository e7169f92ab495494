/*
 * Tests how the AM page view draws facies bodies and config-unit tubes on a sample project. Each
 * test gets a fresh form and drives it by checking tree nodes through Ui.Check. It then finds the
 * drawn objects in the visual control by property guid. The helpers also host setting panels in a
 * temporary WinForms form, and save and reopen the window's state. Facies tests cover drawing,
 * colour styles, flattening and reverting; config-unit tests cover folder tubes, labels,
 * well-filter events, deletion, panel styling and track width. The rest call the data and colour
 * proxies directly or check inputs that must not throw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GeologyVisual3D.AMElement;
using GeologyVisual3D.AMElement.ElementAssist;
using GeologyVisual3D.AMElement.ElementOper;
using GeologyVisual3D.AMProxy;
using GeologyVisual3D.AMRibbonForm;
using GeologyVisual3D.Control;
using ModuleInteropData;
using ModuleInteropData.DataInterop;
using ModuleInteropData.EventInterop;
using TGS.DataInterface.DataModel;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.Utility.ObjectSerialize;
using TGS3DBaseModule.Element.ElemProperty;
using TGSControl3D;
using TGSProjectManage;
using Xunit;
using DevEx = DevExpress.XtraEditors;

namespace GeologyVisual3D.Tests
{
    /// <summary>Facies bodies and config units in the AM view, driven by the host's events and the setting panels.</summary>
    public class FaciesConfigUnitTests : IDisposable
    {
        /// <summary>
        /// Node type ids passed to Check, Apply and ElemTypeOper, each paired in the tests with its
        /// property type: Facies with single-river bodies, Folder with the config-unit folder, Attr
        /// with folder attribute fields, Tube with well filters and Unit with config units.
        /// </summary>
        private const int Facies = 801, Folder = 172, Attr = 173, Tube = 174, Unit = 184;
        /// <summary>
        /// xUnit builds a new instance of this class for every test, so each test has its own
        /// project, whose path roots the property lookups and the saved config file.
        /// </summary>
        private readonly TGSProject m_project = Ui.NewProject();
        private readonly AM3DPageViewForm m_form;

        public FaciesConfigUnitTests()
        {
            // Set before the form is constructed, so it is already in place for everything the
            // constructor creates.
            Environment.SetEnvironmentVariable("DEVEXPRESS_STUB_NO_DIALOGS", "1");
            // An empty save path opens the form with nothing to restore; Reopen passes the file it
            // has just written instead.
            m_form = new AM3DPageViewForm(m_project, "");
        }

        public void Dispose()
        {
            // Runs after every test; when a test called Reopen, m_form was already disposed there
            // and this call repeats it.
            m_form.Dispose();
        }

        /// <summary>
        /// The casts expose the AM-specific param and form info behind the base form's fields;
        /// tests read and write their state directly to set up and verify behaviour.
        /// </summary>
        private TGS3DAMBaseParam Param => (TGS3DAMBaseParam)m_form._param;
        private AMFormInfo Info => (AMFormInfo)m_form._formInfo;

        private DataProperty Prop(PropertyType type, string guid)
        {
            // Looks the property up by type and guid in the project's property store, so operators
            // and events receive the same objects the form uses.
            return PropertyHelper.Instance.GetPropertyInfo(m_project.getProjectPath()).GetProperty(type, guid);
        }

        private void Check(int nodeType, PropertyType type, string guid, bool check = true)
        {
            // Passing false unchecks the node, which is how tests remove what they showed.
            Ui.Check(m_form, nodeType, type, guid, check);
        }

        private T Obj<T>(string guid, TGS3DBaseModule.TGS3DViewForm form = null) where T : BaseObject3D
        {
            // Searches the given form, or this test's form when none is passed, for the one object
            // of type T bound to the guid; null means nothing is drawn for it, and SingleOrDefault
            // throws if two objects share the guid.
            return (form ?? m_form)._param.VisualCtrl.Objects.OfType<T>().SingleOrDefault(o => o.propertyId == guid);
        }

        /// <summary>Saves the window's state as closing it does, and opens a new window on the saved state.</summary>
        private AM3DPageViewForm Reopen()
        {
            // The file sits in the project folder, so it belongs to the same project the new form
            // is opened on.
            string savePath = Path.Combine(m_project.getProjectPath(), "am.cfg");
            SerializeHelper.SaveConfigFile(savePath, Info);
            // The old window is disposed before the new one is built; the caller owns and disposes
            // the returned window.
            m_form.Dispose();
            return new AM3DPageViewForm(m_project, savePath);
        }

        /// <summary>Checks the three well filters and three units of the sample folder, then the folder.</summary>
        private void ShowFolder()
        {
            // Filters and units go first, so the folder finds them when it is checked at the end;
            // with units left unchecked the tubes come out empty, as the edge-case test shows.
            foreach (string w in new[] { "cfg-W1", "cfg-W2", "cfg-W3" })
                Check(Tube, PropertyType.WellFilter, w);
            foreach (string z in new[] { "cfg-Z1", "cfg-Z2", "cfg-Z3" })
                Check(Unit, PropertyType.ConfigUnit, z);
            Check(Folder, PropertyType.CfgUnitFolder, "cfg-folder");
        }

        /// <summary>Opens the element's setting panel in a window, picks the values (null = keep) and clicks 应用.</summary>
        private BaseSettingControl Apply(int type, string guid, string colorStyle, string transparence, string radius = null)
        {
            // Takes the first setting control the form offers for this element instance; the cast
            // assumes that control is a BaseSettingControl.
            BaseSettingControl panel = (BaseSettingControl)m_form.GetSettingControls(new InstanceSign { InstanceID = guid, TypeID = type })[0].Control;
            using (System.Windows.Forms.Form host = new System.Windows.Forms.Form())
            {
                // The panel is parented and shown in a throwaway form so that its editors exist
                // and accept values; disposing the host at the end of the block also disposes the
                // panel, so callers only check the returned panel's type.
                host.Controls.Add(panel);
                host.Show();
                // Combos are taken in tree order: the first holds the colour style, the second the
                // transparency; a null argument writes the current value back, leaving it
                // unchanged.
                DevEx.ComboBoxEdit[] combos = Ui.All(panel).OfType<DevEx.ComboBoxEdit>().ToArray();
                combos[0].EditValue = colorStyle ?? combos[0].EditValue;
                combos[1].EditValue = transparence ?? combos[1].EditValue;
                // Only the folder test passes a radius, and Single requires the panel to hold
                // exactly one matching text edit.
                if (radius != null)
                    Ui.All(panel).OfType<DevEx.TextEdit>().Single().Text = radius;
                // The panel's single button applies all chosen values to the shown objects at
                // once.
                Ui.All(panel).OfType<DevEx.SimpleButton>().Single().PerformClick();
            }
            return panel;
        }

        private static double[] ZRange(BaseObject3D obj)
        {
            // Lowest and highest Z over every point of the object; callers compare both to one
            // decimal place.
            return new[] { obj.AllPoints().Min(p => p[2]), obj.AllPoints().Max(p => p[2]) };
        }

        // ---- facies bodies ----

        [Fact]
        public void CheckingAFaciesBodyShowsItsGridInTheNodeColourAndUncheckingHidesIt()
        {
            Check(Facies, PropertyType.AutomodelSingleRiver, "facies-river-1");

            FaciesObject3D body = Obj<FaciesObject3D>("facies-river-1");
            Assert.NotNull(body);
            // 2 surfaces x (3 rows + 4 columns) + 9 boundary edges; the top's first point has no depth.
            Assert.Equal(2 * 7 + 9, body.Lines.Count);
            // -1505.4 and -1484.1 are the body's bottom and top; the flattening test picks its
            // clip range around them and reuses the top to measure the offset.
            Assert.Equal(-1505.4, ZRange(body)[0], 1);
            Assert.Equal(-1484.1, ZRange(body)[1], 1);
            // Compared as ARGB because Color equality also compares how a colour was named, not
            // just its channels.
            Assert.Equal(ColorTranslator.FromHtml("#C8A165").ToArgb(), body.Color.ToArgb());

            // Data from a property that is no config result leaves the shown body as it is.
            TGS3DAMFaciesOper oper = (TGS3DAMFaciesOper)Param.ElemTypeOper(Facies);
            oper.SetElemData(oper.GetModuleElem("facies-river-1"), Prop(PropertyType.PT_Surface, "surf-T1"));
            Assert.Equal(2 * 7 + 9, body.Lines.Count);

            // Unchecking removes the object from the visual control entirely, so the lookup
            // returns null.
            Check(Facies, PropertyType.AutomodelSingleRiver, "facies-river-1", false);
            Assert.Null(Obj<FaciesObject3D>("facies-river-1"));
        }

        [Fact]
        public void TheRiverPanelSetsTransparencyAndTheTemplateStyleFollowsTemplateChanges()
        {
            Check(Facies, PropertyType.AutomodelSingleRiver, "facies-river-1");
            Assert.IsType<AMRiverSettingControl>(Apply(Facies, "facies-river-1", "与节点颜色一致", "40%"));
            FaciesObject3D body = Obj<FaciesObject3D>("facies-river-1");
            // 40% transparency gives alpha (1 - 0.4) * 255 = 153 on the node colour and opacity
            // 0.6, checked to two places.
            Assert.Equal(Color.FromArgb(153, ColorTranslator.FromHtml("#C8A165")), body.Color);
            Assert.Equal(0.6f, body.Opacity, 2);

            // Style 11: event 99 gives the body's config property, its template FaciesColors the colour of 单一河道.
            Apply(Facies, "facies-river-1", "与颜色模板一致", null);
            Assert.Equal(ColorTranslator.FromHtml("#F4A261").ToArgb(), Obj<FaciesObject3D>("facies-river-1").Color.ToArgb());
            // Changing the template colour recolours the shown body without another Apply, so the
            // style follows template changes.
            m_project.GetTemplateManager().GetCfgUnitTemplateManager().SetCfgUnitColor("FaciesColors", "单一河道", Color.Red);
            Assert.Equal(Color.Red.ToArgb(), Obj<FaciesObject3D>("facies-river-1").Color.ToArgb());

            // The body's style comes back with the window.
            Apply(Facies, "facies-river-1", "与节点颜色一致", null);
            using (AM3DPageViewForm again = Reopen())
            {
                Check(Facies, PropertyType.AutomodelSingleRiver, "facies-river-1");
                Assert.Equal(153, Obj<FaciesObject3D>("facies-river-1", again).Color.A);
            }
        }

        [Fact]
        public void EveryFaciesKindFindsItsColourField()
        {
            // Collects the facies operators the param returns across every TGSElement value;
            // several element values can map to one operator, hence Distinct.
            List<TGS3DAMFaciesOper> opers = Enum.GetValues(typeof(TGS3DBaseModule.Element.TGS3DBaseElem.TGSElement)).Cast<int>()
                .Select(t => Param.ElemTypeOper(t)).OfType<TGS3DAMFaciesOper>().Distinct().ToList();
            // Eleven distinct facies operators are expected, and the property type of each must
            // have an entry in the colour-field map.
            Assert.Equal(11, opers.Count);
            // The operator's type name is the failure message, naming the kind with no colour
            // field.
            Assert.All(opers, o => Assert.True(TGS3DAMElemAssist.s_elemTypeToColorFieldName.ContainsKey((int)o.GetPropertyType()), o.GetType().Name));
        }

        [Fact]
        public void WhileFlatteningABodyOutsideTheClipRangeIsRefusedAndOneInsideIsShown()
        {
            // The guid is seeded into the check list beforehand, so the test can see that a
            // refused body is taken out of it.
            Info.BindTagList.CheckTagDataGuidList.Add("facies-river-1");
            Info.amRibbonMenuParam.bFlattenFlag = true;
            // Clip range -1300 to -1500 cuts the body, whose Z spans -1505.4 to -1484.1, so the
            // check is refused and nothing is drawn.
            Info.flattenParam.dClipTop = -1300;
            Info.flattenParam.dClipBot = -1500;
            Check(Facies, PropertyType.AutomodelSingleRiver, "facies-river-1");
            Assert.Null(Obj<FaciesObject3D>("facies-river-1"));
            Assert.DoesNotContain("facies-river-1", Info.BindTagList.CheckTagDataGuidList);

            // Inside the range the body moves onto the benchmark Z over surface T1, and goes back when reverted.
            Info.flattenParam.dClipBot = -1600;
            Info.flattenParam.strBenchmarkSurfaceFilePath = Path.Combine(m_project.getProjectPath(), "surfaces", "T1.txt");
            Info.flattenParam.dBenchmarkZValue = -1000;
            Check(Facies, PropertyType.AutomodelSingleRiver, "facies-river-1");
            FaciesObject3D body = Obj<FaciesObject3D>("facies-river-1");
            Assert.DoesNotContain("facies-river-1", Info.flattenParam.fHideObjecDict.Keys);
            // Moving a top near -1484 up towards the benchmark -1000 needs an offset well over
            // 300; the exact value comes from surface T1 under the body.
            Assert.True(body.FlattenZOffset > 300);
            // Every point shifts by the same offset, so the top lands at -1484.1 + FlattenZOffset.
            Assert.Equal(-1484.1 + body.FlattenZOffset, ZRange(body)[1], 1);

            TGS3DAMFaciesOper oper = (TGS3DAMFaciesOper)Param.ElemTypeOper(Facies);
            // Reverting restores the original Z values on the same object, so the body already
            // held needs no second lookup.
            oper.RevertElemZList(oper.GetModuleElem("facies-river-1"));
            Assert.Equal(-1484.1, ZRange(body)[1], 1);
        }

        // ---- config units ----

        [Fact]
        public void CheckingTheFolderDrawsATubeOnEachFilteredWellWithUnitColoursAndWellNames()
        {
            ShowFolder();

            ConfigUnitObject3D w1 = Obj<ConfigUnitObject3D>("cfg-W1");
            // One tube object per checked well filter, three in all, each with one line per
            // checked unit.
            Assert.Equal(3, Param.VisualCtrl.Objects.OfType<ConfigUnitObject3D>().Count());
            Assert.Equal(3, w1.Lines.Count);
            // Z1 starts at MD 1477.27, between the stations at MD 1200 (z -1174) and 1600 (z -1573.5).
            Assert.Equal(-1174 - 277.27 / 400 * 399.5, w1.Lines[0][0][2], 2);
            // Consecutive units share their boundary point, so each tube is continuous from Z1
            // down to Z3.
            Assert.Equal(w1.Lines[0].Last(), w1.Lines[1].First());
            // Colours follow unit order Z1, Z2, Z3, one per interval.
            Assert.Equal(new[] { "#E6B422", "#7FB800", "#3A86FF" }.Select(c => ColorTranslator.FromHtml(c).ToArgb()), w1.ColorList);
            // A new window checks the well-name field of each folder, so every interval is labelled.
            Assert.Equal(new[] { "Well-1", "Well-1", "Well-1" }, w1.NameList);
            // 10 is the default tube radius, also the base of the track-width test (10 + 7 = 17).
            Assert.Equal(10, w1.Radius);
        }

        [Fact]
        public void CheckingAnotherAttributeRelabelsTheTubes()
        {
            ShowFolder();
            // Checking the top-depth field replaces the well-name labels with each interval's top
            // MD.
            Check(Attr, PropertyType.CfgUnitAttribute, "cfg-field-top");
            // ToString makes the expected text follow the current culture's number format, as the
            // labels do.
            Assert.Equal(new[] { (1477.27).ToString(), (1511.27).ToString(), (1550.93).ToString() }, Obj<ConfigUnitObject3D>("cfg-W1").NameList);
            // The attribute check list holds only the new field, so checking one field unchecks
            // the previous one.
            Assert.Equal(new[] { "cfg-field-top" }, Info.globalElemCheckLst[(int)PropertyType.CfgUnitAttribute]);
        }

        [Fact]
        public void TheWellFilterEventHidesAndShowsOneWellsTube()
        {
            ShowFolder();
            // Check false, with W2 mapped to its filter guid, removes only W2's tube from the
            // folder and leaves the others.
            WellFilterArgs args = new WellFilterArgs { DataType = (int)ElementTypeID.AM_INDEXLINECONFIGUNIT, DataGuid = "cfg-folder", Check = false, WellCodeAndGuid = new Dictionary<string, string> { { "W2", "cfg-W2" } } };
            EventHelper.Instance.Invoke((int)EventType.INTEROP_WELLFILTER, args);
            Assert.Null(Obj<ConfigUnitObject3D>("cfg-W2"));
            Assert.NotNull(Obj<ConfigUnitObject3D>("cfg-W1"));

            args.Check = true;
            EventHelper.Instance.Invoke((int)EventType.INTEROP_WELLFILTER, args);
            // Re-checking redraws W2 with all three intervals and records the folder in both tag
            // lists.
            Assert.Equal(3, Obj<ConfigUnitObject3D>("cfg-W2").Lines.Count);
            Assert.Contains("cfg-folder", Info.BindTagList.CheckTagDataGuidList);
            Assert.Contains("cfg-folder", Info.nonePropertyTagGuids);
        }

        [Fact]
        public void DeletingAWellFilterRemovesItsTubeAndUncheckingAUnitRedrawsTheRest()
        {
            ShowFolder();
            // The host's delete event carries the filter property, and its tube is removed from
            // the view.
            EventHelper.Instance.Invoke((int)EventType.CommDeleteDataPropertyUpdate, new DataPropertyArgs { NodeTypeId = Tube, DataProperties = new List<DataProperty> { Prop(PropertyType.WellFilter, "cfg-W3") } });
            Assert.Null(Obj<ConfigUnitObject3D>("cfg-W3"));

            // Unchecking Z2 redraws the remaining tubes with Z1 and Z3 only, each keeping its own
            // colour.
            Check(Unit, PropertyType.ConfigUnit, "cfg-Z2", false);
            ConfigUnitObject3D w1 = Obj<ConfigUnitObject3D>("cfg-W1");
            Assert.Equal(2, w1.Lines.Count);
            Assert.Equal(new[] { "#E6B422", "#3A86FF" }.Select(c => ColorTranslator.FromHtml(c).ToArgb()), w1.ColorList);
        }

        [Fact]
        public void TheFolderPanelRestylesTheTubesFollowsTheTemplateAndIsSavedWithTheWindow()
        {
            ShowFolder();
            // Node colour, 40% transparency and radius 25 are applied by one click.
            Assert.IsType<AMCfgUnitFolderSettingControl>(Apply(Folder, "cfg-folder", "与节点颜色一致", "40%", "25"));
            ConfigUnitObject3D w1 = Obj<ConfigUnitObject3D>("cfg-W1");
            Assert.Equal(25, w1.Radius);
            // 40% transparency: alpha (1 - 0.4) * 255 = 153.
            Assert.All(w1.ColorList, c => Assert.Equal(153, Color.FromArgb(c).A));

            // Template style at full opacity; the first colour belongs to Z1 in the UnitColors
            // template.
            Apply(Folder, "cfg-folder", "与颜色模板一致", "不透明");
            Assert.Equal(ColorTranslator.FromHtml("#FFD166").ToArgb(), Obj<ConfigUnitObject3D>("cfg-W1").ColorList[0]);
            // A template change reaches the tubes without another Apply.
            m_project.GetTemplateManager().GetCfgUnitTemplateManager().SetCfgUnitColor("UnitColors", "Z1", Color.Blue);
            Assert.Equal(Color.Blue.ToArgb(), Obj<ConfigUnitObject3D>("cfg-W1").ColorList[0]);

            // Radius and template style come back with the window, and the blue set above still
            // shows.
            using (AM3DPageViewForm again = Reopen())
            {
                ShowFolder();
                Assert.Equal(25, Obj<ConfigUnitObject3D>("cfg-W1", again).Radius);
                Assert.Equal(Color.Blue.ToArgb(), Obj<ConfigUnitObject3D>("cfg-W1", again).ColorList[0]);
            }
        }

        [Fact]
        public void TheWellHolesTrackWidthWidensTheTubesOfShownWells()
        {
            ShowFolder();
            // Only W1's well is shown, so only W1's tube widens.
            Check((int)ElementTypeID.WELL, PropertyType.PT_Well, "W1");
            TGS3DWellProperty wells = new TGS3DWellProperty();
            wells.trackProp.TrackLineWidth = 7;
            // The track width of 7 is added to the default radius 10, giving 17 for W1 while W2
            // stays at 10.
            Param.ElemTypeOper(20).UpdateElemSetting("wells", wells);
            Assert.Equal(17, Obj<ConfigUnitObject3D>("cfg-W1").Radius);
            Assert.Equal(10, Obj<ConfigUnitObject3D>("cfg-W2").Radius);
        }

        // ---- proxies ----

        private AMDataProxy3D Data => (AMDataProxy3D)Param.DataProxy;

        private List<ConfigUnitItemProperty> Units(params string[] guids)
        {
            // Loads each config unit property by guid; the cast requires every guid to name a
            // config unit.
            return guids.Select(g => (ConfigUnitItemProperty)Prop(PropertyType.ConfigUnit, g)).ToList();
        }

        [Fact]
        public void TheDataProxyGivesTheDepthsOfTheNamedUnits()
        {
            List<double> depths = new List<double>();
            // Top and bottom MD of each named unit are appended in order: Z1 1477.27 to 1511.27,
            // then Z3 1550.93 to 1590.6.
            Assert.True(Data.GetConfigUnitDataTopBottomDepth(ref depths, "W1", new List<string> { "Z1", "Z3" }, "CfgUnitRange"));
            Assert.Equal(new[] { 1477.27, 1511.27, 1550.93, 1590.6 }, depths);
            // An unknown well gives false.
            Assert.False(Data.GetConfigUnitDataTopBottomDepth(ref depths, "W9", new List<string> { "Z1" }, "CfgUnitRange"));
        }

        [Fact]
        public void TheDataProxyMatchesUnitsByFaciesCodeAndName()
        {
            List<double> depths = new List<double>();
            Dictionary<string, List<string>> byCode = new Dictionary<string, List<string>> { { "11", new List<string> { "Z1" } }, { "12", new List<string> { "Z3" } } };
            // The facies-code overload gives two depths for W2's two codes, where the name
            // overload gives four.
            Assert.True(Data.GetConfigUnitDataTopBottomDepth(ref depths, "W2", byCode, "CfgUnitRange"));
            Assert.Equal(new[] { 1476.88, 1510.48 }, depths);
        }

        [Fact]
        public void TheDataProxyGivesThePathPointsOfTheNamedUnits()
        {
            List<int> index = new List<int>();
            List<double> xs = new List<double>(), ys = new List<double>(), zs = new List<double>();
            Assert.True(Data.GetConfigUnitDataTopBottomDepthIndex(ref index, ref xs, ref ys, ref zs, "W1", new List<string> { "Z3" }, "CfgUnitRange"));
            // Z3 spans MD 1550.93-1590.6, inside one station interval: its two ends.
            Assert.Equal(new[] { 0, 1 }, index);
            // X is interpolated from the station at MD 1600 back by 1600 - 1550.93 = 49.07 of the
            // 400-long interval, scaled by a change of 20 in X from 1060.
            Assert.Equal(1060 - 49.07 / 400 * 20, xs[0], 2);
        }

        [Fact]
        public void TheDataProxyGivesThePathPointsOfTheCheckedUnitProperties()
        {
            List<int> index = new List<int>();
            List<double> xs = new List<double>(), ys = new List<double>(), zs = new List<double>();
            // Two adjacent units on W3 give four points, indexed 0 to 3, an index pair per unit.
            Assert.True(Data.GetConfigUnitDataTopBottomDepthIndex(ref index, ref xs, ref ys, ref zs, "W3", Units("cfg-Z1", "cfg-Z2"), "CfgUnitRange"));
            Assert.Equal(new[] { 0, 1, 2, 3 }, index);
            Assert.Equal(4, zs.Count);
        }

        [Fact]
        public void TheDataProxyTurnsMdSpansIntoPathPointsAndMarksAnEmptySpan()
        {
            List<int> index = new List<int>();
            List<double> xs = new List<double>(), ys = new List<double>(), zs = new List<double>();
            Assert.True(Data.GetTrackXYZByMDList(ref index, ref xs, ref ys, ref zs, new List<double> { 0, 800, 3000, 3100 }, "W1"));
            // Index holds a first and last point per span: 0 to 800 yields points 0 to 2, and 3000
            // to 3100 yields none, marked by the pair 3, 2 whose start is after its end.
            Assert.Equal(new[] { 0, 2, 3, 2 }, index);
            Assert.Equal(new[] { 25, -375, -774.5 }, zs);
            Assert.Equal(new double[] { 1000, 1000, 1020 }, xs);
        }

        [Fact]
        public void TheDataProxyListsTheContainedUnitNames()
        {
            List<string> names = new List<string>();
            // Names come back in interval order, Z1 before Z3, whatever order they were asked in.
            Assert.True(Data.GetContainedConfigUnitNameList(ref names, "W2", new List<string> { "Z3", "Z1" }, "CfgUnitRange"));
            Assert.Equal(new[] { "Z1", "Z3" }, names);
        }

        [Fact]
        public void TheDataProxyListsTheContainedUnitPropertiesInIntervalOrder()
        {
            List<ConfigUnitItemProperty> found = new List<ConfigUnitItemProperty>();
            // Properties are returned in interval order, Z2 above Z3, not in the order passed.
            Assert.True(Param.DataProxy.GetContainedConfigUnitNameList(found, "W1", Units("cfg-Z3", "cfg-Z2"), "CfgUnitRange"));
            Assert.Equal(new[] { "cfg-Z2", "cfg-Z3" }, found.Select(p => p.Guid));
        }

        [Fact]
        public void TheDataProxyLabelsIntervalsByWellNameOrDepth()
        {
            // Builds W3's labels for Z1 and Z3 with the given field deciding each interval's text.
            string[] Labels(string fieldGuid)
            {
                List<string> names = new List<string>();
                Assert.True(Data.GetContainedNameList(names, "W3", Units("cfg-Z1", "cfg-Z3"), (DataFieldProperty)Prop(PropertyType.CfgUnitAttribute, fieldGuid), "CfgUnitRange"));
                return names.ToArray();
            }
            Assert.Equal(new[] { "Well-3", "Well-3" }, Labels("cfg-field-well"));
            // The top field gives each interval's top MD, formatted by the current culture.
            Assert.Equal(new[] { (1483.23).ToString(), (1551.84).ToString() }, Labels("cfg-field-top"));
        }

        [Fact]
        public void TheColourProxyAnswersTheStylesItKnowsAndWhiteForTheRest()
        {
            IAMColorProxy3D colors = Param.ColorProxy;
            TGSCurveIndex index = new TGSCurveIndex { WellName = "W2" };
            // Style 0 gives a colour for W2, style 4 black, and styles 3 and 11 fall back to
            // white.
            Assert.Equal(ColorTranslator.FromHtml("#2A9D8F").ToArgb(), colors.GetColor(0, index).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), colors.GetColor(4, index).ToArgb());
            Assert.Equal(Color.White.ToArgb(), colors.GetColor(3, index).ToArgb());
            Assert.Equal(Color.White.ToArgb(), colors.GetColor(11, index).ToArgb());
        }

        // ---- edge cases ----

        [Fact]
        public void RefreshingAFolderWhoseUnitsWereNeverCheckedDoesNotThrow()
        {
            Check(Tube, PropertyType.WellFilter, "cfg-W1");
            Check(Folder, PropertyType.CfgUnitFolder, "cfg-folder");
            // A refresh on a folder with no checked units leaves W1's tube with no intervals
            // instead of throwing.
            EventHelper.Instance.Invoke((int)EventType.INTEROP_DATAPROPERTYREFRESH, new DataPropertyArgs { NodeTypeId = Folder, DataProperty = Prop(PropertyType.CfgUnitFolder, "cfg-folder") });
            Assert.Empty(Obj<ConfigUnitObject3D>("cfg-W1").Lines);
        }

        [Fact]
        public void CheckingAnAttributeWithANodeThatIsNoFieldDoesNothing()
        {
            // A well filter is not a field, so the attribute operator returns null and the default
            // well-name field stays checked.
            Assert.Null(Param.ElemTypeOper(Attr).RespondCheck(true, Prop(PropertyType.WellFilter, "cfg-W1")));
            Assert.Contains("cfg-field-well", Info.globalElemCheckLst[(int)PropertyType.CfgUnitAttribute]);
        }

        [Fact]
        public void DeletingAUnitWhosePropertyIsGoneLeavesTheTubes()
        {
            ShowFolder();
            // Deleting a unit guid with no property still returns true and leaves all three
            // intervals drawn.
            Assert.True(Param.ElemTypeOper(Unit).RespondDelete("cfg-removed"));
            Assert.Equal(3, Obj<ConfigUnitObject3D>("cfg-W1").Lines.Count);
        }
    }
}
