/*
 * Checks how the AM view handles host events and tree checks for wells, tracks, log curves, tops,
 * surfaces, river bodies and polyline slices. Every test builds its form on a private copy of the
 * sample project, with a track section row added to its data, so file edits in one test can't
 * reach another. Helpers check nodes through Ui, raise host events carrying a looked-up property,
 * and read scene objects by type and property id. Flattening is switched on directly through the
 * form's methods rather than the dialog, to test what the view refuses while it flattens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GeologyVisual3D.AMElement;
using GeologyVisual3D.AMElement.ElemProperty;
using GeologyVisual3D.AMRibbonForm;
using GeologyVisual3D.Control;
using ModuleInteropData;
using ModuleInteropData.DataInterop;
using ModuleInteropData.EventInterop;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.Window;
using TGS3DBaseModule;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElementOper;
using TGSControl3D;
using TGSProjectManage;
using Xunit;
using E = TGS3DBaseModule.Element.TGS3DBaseElem.TGSElement;

namespace GeologyVisual3D.Tests
{
    /// <summary>The AM view following the host's events for wells, tracks, curves, tops, surfaces and polyline slices.</summary>
    public class AMWellEventsTests : IDisposable
    {
        /// <summary>
        /// One Property row for a track section with guid slice-1, added to the sample project for
        /// the slice test.
        /// </summary>
        private const string Slice = "<Property><guid>slice-1</guid><type>PT_TrackSection</type><name>Section</name></Property>";
        private readonly AM3DPageViewForm m_form = new AM3DPageViewForm(ProjectWith(Slice), "");

        public void Dispose()
        {
            m_form.Dispose();
        }

        /// <summary>A copy of the sample project with extra Property rows.</summary>
        private static TGSProject ProjectWith(string rows)
        {
            // A unique folder per project, so the files a test rewrites are its own.
            string dir = Path.Combine(Path.GetTempPath(), "gv3d-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(Ui.SamplePath, "*", SearchOption.AllDirectories))
            {
                // The relative part of the path: SamplePath plus one separator character is cut
                // off, so SamplePath must not end with a separator.
                string target = Path.Combine(dir, file.Substring(Ui.SamplePath.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // Inserts the rows just before the closing dataset tag; files without that tag
                // come through unchanged, because Replace finds nothing to replace.
                File.WriteAllText(target, File.ReadAllText(file).Replace("</NewDataSet>", rows + "</NewDataSet>"));
            }
            return new TGSProject(dir);
        }

        private void Check(E type, PropertyType propType, string guid, bool check = true)
        {
            Ui.Check(m_form, (int)type, propType, guid, check);
        }

        private void Raise(EventType evt, E type, PropertyType propType, string guid)
        {
            // The property is looked up by type and guid and sent both as the single DataProperty
            // and as a one-item DataProperties list.
            DataProperty prop = m_form.GetPropertyInfo().GetProperty(propType, guid);
            EventHelper.Instance.Invoke((int)evt, new DataPropertyArgs { NodeTypeId = (int)type, DataProperty = prop, DataProperties = new List<DataProperty> { prop } });
        }

        private T Obj<T>(string guid) where T : BaseObject3D
        {
            // Returns null when the object is absent, so tests can assert it was not shown; two
            // matches would throw.
            return m_form._param.VisualCtrl.Objects.OfType<T>().SingleOrDefault(o => o.propertyId == guid);
        }

        private List<string> Tags
        {
            // The live list inside the form info, so adding to it here changes the form's state
            // directly.
            get { return m_form._formInfo.BindTagList.CheckTagDataGuidList; }
        }

        /// <summary>Turns flattening on with T2 as benchmark and bottom: its own depth range is the clip range.</summary>
        private void FlattenOnT2()
        {
            FlattenParam flatten = ((AMFormInfo)m_form._formInfo).flattenParam;
            // T2 is both benchmark and bottom, so the clip range is T2's own depth range.
            flatten.strBenchmarkSurfacePropertyGuid = flatten.strBottomSurfacePropertyGuid = "surf-T2";
            flatten.bUseTopFlatten = true;
            // Called before the flatten switch, so the switch works on parameters already derived
            // from the guids just set.
            m_form.UpdateFlattenSurfaceParam();
            m_form.OnCheckFlattenSurface(true);
        }

        private ISettingControl Settings(E type, string guid)
        {
            // Single asserts that exactly one settings panel comes back for the element.
            return m_form.GetSettingControls(new InstanceSign { TypeID = (int)type, InstanceID = guid }).Single();
        }

        [Fact]
        public void CheckingShowsAWellItsTrackCurveTopsAndASurfaceAndUncheckingHidesThem()
        {
            Check(E.Well, PropertyType.PT_Well, "W1", true);
            Check(E.WellTrack, PropertyType.PT_Track, "W1-track");
            Check(E.WellCurve, PropertyType.PT_WellLog, "W1-GR");
            Check(E.AMMarkFolder, PropertyType.Type_MarkFolder, "tops");
            Check(E.Surface, PropertyType.PT_Surface, "surf-T1");
            // Checking the same surface twice must leave one element and one scene object.
            Check(E.Surface, PropertyType.PT_Surface, "surf-T1");

            Well3D well = Obj<Well3D>("W1");
            Assert.Equal("Well-1", well.name);
            Assert.Equal(6, well.Lines[0].Count);
            // The well line and the track line hold equal coordinates; PointsEqual compares each
            // point's values instead of array references.
            Assert.Equal(well.Lines[0], Obj<Track3D>("W1-track").Lines[0], new PointsEqual());
            Curve3D curve = Obj<Curve3D>("W1-GR");
            Assert.Equal(19, curve.Lines[0].Count);
            // The curve is drawn offset sideways from the well, so its x extent must lie between
            // 60 and 100.
            Assert.InRange(curve.Lines[0].Max(p => p[0]) - curve.Lines[0].Min(p => p[0]), 60, 100);
            DepthPoint3D tops = Obj<DepthPoint3D>("tops");
            // The mark folder gives one T1 and one T2 top for each of the three wells.
            Assert.Equal(new[] { "T1", "T2", "T1", "T2", "T1", "T2" }, tops.PointNames);
            Assert.Equal(System.Drawing.ColorTranslator.FromHtml("#D62828").ToArgb(), tops.ColorList[0]);
            Assert.InRange(tops.Points[0][2], -1460, -1440);
            Assert.Single(m_form._formInfo.Elements[(int)E.Surface]);
            Assert.Single(m_form._param.VisualCtrl.Objects.OfType<Surface3D>());

            foreach (var node in new[] { Tuple.Create(E.Well, PropertyType.PT_Well, "W1"), Tuple.Create(E.WellTrack, PropertyType.PT_Track, "W1-track"),
                Tuple.Create(E.WellCurve, PropertyType.PT_WellLog, "W1-GR"), Tuple.Create(E.AMMarkFolder, PropertyType.Type_MarkFolder, "tops"),
                Tuple.Create(E.Surface, PropertyType.PT_Surface, "surf-T1") })
            {
                Check(node.Item1, node.Item2, node.Item3, false);
            }
            Assert.Empty(m_form._param.VisualCtrl.Objects);
            // Unchecking all of them removes the element entries entirely, not only the objects.
            Assert.Empty(m_form._formInfo.Elements);

            // The global log shows its curve on each well that has it.
            Check(E.GlobalCurve, PropertyType.PT_GlobalLog, "GR");
            // A global log makes one curve per well that has it, each with that well's sample
            // count; OrderBy fixes the order for the comparison.
            Assert.Equal(new[] { "W1-GR 19", "W2-GR 18", "W3-GR 17" }, m_form._param.VisualCtrl.Objects.OfType<Curve3D>().Select(c => c.propertyId + " " + c.Lines[0].Count).OrderBy(c => c));
            Check(E.GlobalCurve, PropertyType.PT_GlobalLog, "GR", false);
            Assert.Empty(m_form._param.VisualCtrl.Objects);
        }

        [Fact]
        public void WhileFlatteningWellsTracksCurvesTopsAndHolesAreRefusedAndUncheckedInTheTree()
        {
            FlattenOnT2();
            var nodes = new[] { Tuple.Create(E.Well, PropertyType.PT_Well, "W1"), Tuple.Create(E.WellTrack, PropertyType.PT_Track, "W1-track"),
                Tuple.Create(E.WellCurve, PropertyType.PT_WellLog, "W1-GR"), Tuple.Create(E.AMMarkFolder, PropertyType.Type_MarkFolder, "tops"),
                Tuple.Create(E.WellHole, PropertyType.WellHoleProterties, "wells") };
            foreach (var node in nodes)
            {
                // The guid is put into the tags first, so its absence afterwards shows it was
                // removed from the tree's checks, not just never added.
                Tags.Add(node.Item3);
                Check(node.Item1, node.Item2, node.Item3);
            }
            Assert.Empty(Tags.Intersect(nodes.Select(n => n.Item3)));
            Assert.Empty(m_form._param.VisualCtrl.Objects);

            // The tops of a well filter are refused too; unchecking still passes.
            EventHelper.Instance.Invoke((int)EventType.INTEROP_WELLFILTER, new WellFilterArgs
            {
                DataType = (int)ElementTypeID.WELLMARK, Check = true, DataGuid = "tops", WellCodeAndGuid = new Dictionary<string, string> { { "W1", "W1" } },
            });
            Assert.Empty(m_form._param.VisualCtrl.Objects);
        }

        [Fact]
        public void WhileFlatteningASurfaceOutsideTheRangeIsRefusedAndOneInsideIsFlattened()
        {
            FlattenOnT2();
            // Pre-tagged so the refusal can be seen removing the check.
            Tags.Add("surf-T1");
            Check(E.Surface, PropertyType.PT_Surface, "surf-T1");
            Assert.DoesNotContain("surf-T1", Tags);
            Assert.Null(Obj<Surface3D>("surf-T1"));

            Check(E.Surface, PropertyType.PT_Surface, "surf-T2");
            double top = ((AMFormInfo)m_form._formInfo).flattenParam.dBenchmarkZValue;
            // T2, inside its own range, is drawn flat at the benchmark depth.
            Assert.All(Obj<Surface3D>("surf-T2").AllPoints(), p => Assert.Equal(top, p[2]));
        }

        [Fact]
        public void DeletingDataRemovesItsObjectElementAndCheck()
        {
            Check(E.Surface, PropertyType.PT_Surface, "surf-T1");
            Check(E.AMMarkFolder, PropertyType.Type_MarkFolder, "tops");
            Check(E.WellHole, PropertyType.WellHoleProterties, "wells");
            Check(E.AMSimpleSingleRiver, PropertyType.AutomodelSingleRiver, "facies-river-1");
            // The same list object is held, so the later Assert.Empty sees the delete act on the
            // form's own list.
            List<string> checkedBodies = m_form._formInfo.globalElemCheckLst[(int)PropertyType.AutomodelSingleRiver];
            Assert.Equal(new[] { "facies-river-1" }, checkedBodies);
            Raise(EventType.CommDeleteDataPropertyUpdate, E.Surface, PropertyType.PT_Surface, "surf-T1");
            Raise(EventType.CommDeleteDataPropertyUpdate, E.AMMarkFolder, PropertyType.Type_MarkFolder, "tops");
            Raise(EventType.CommDeleteDataPropertyUpdate, E.AMSimpleSingleRiver, PropertyType.AutomodelSingleRiver, "facies-river-1");
            Assert.Empty(checkedBodies);
            // Only the well holes were not deleted, and they are the one scene object and the one
            // element type left.
            Assert.Equal(new[] { "wells" }, m_form._param.VisualCtrl.Objects.Select(o => o.propertyId));
            Assert.Equal(new[] { (int)E.WellHole }, m_form._formInfo.Elements.Keys);
        }

        [Fact]
        public void RefreshingAPropertyRestylesItsObject()
        {
            Check(E.Surface, PropertyType.PT_Surface, "surf-T1");
            Check(E.Well, PropertyType.PT_Well, "W2");
            // Colours and the name are wiped on the scene objects, so only a refresh from the
            // stored properties can restore them.
            Obj<Surface3D>("surf-T1").Color = Obj<Well3D>("W2").Color = System.Drawing.Color.Black;
            Obj<Well3D>("W2").name = "";
            Raise(EventType.INTEROP_DATAPROPERTYREFRESH, E.Surface, PropertyType.PT_Surface, "surf-T1");
            Raise(EventType.INTEROP_DATAPROPERTYREFRESH, E.Well, PropertyType.PT_Well, "W2");
            // The refreshed values match the sample project's colours for T1 and W2 and W2's name.
            Assert.Equal(System.Drawing.ColorTranslator.FromHtml("#D62828").ToArgb(), Obj<Surface3D>("surf-T1").Color.ToArgb());
            Assert.Equal(System.Drawing.ColorTranslator.FromHtml("#2A9D8F").ToArgb(), Obj<Well3D>("W2").Color.ToArgb());
            Assert.Equal("Well-2", Obj<Well3D>("W2").name);
        }

        [Fact]
        public void ModifiedDataIsReloadedAndAChangedActiveTrackRebuildsItsWell()
        {
            Check(E.Surface, PropertyType.PT_Surface, "surf-T1");
            double before = Obj<Surface3D>("surf-T1").AllPoints().Min(p => p[2]);
            string file = Path.Combine(m_form._project.getProjectPath(), "surfaces", "T1.txt");
            // Appends a 0 to every data line and leaves "#" header lines as they are; the
            // assertion below expects this to make the minimum depth ten times larger, so it
            // relies on depth being the last field of each line.
            File.WriteAllLines(file, File.ReadAllLines(file).Select(l => l.StartsWith("#") ? l : l + "0"));
            // Modify reloads the surface from its changed file.
            m_form.Modify(new[] { new ModifyParam { Sign = new InstanceSign { InstanceID = "surf-T1", TypeID = (int)E.Surface } } });
            Assert.Equal(before * 10, Obj<Surface3D>("surf-T1").AllPoints().Min(p => p[2]), 6);

            Check(E.Well, PropertyType.PT_Well, "W3");
            Check(E.WellTrack, PropertyType.PT_Track, "W3-track");
            // Clearing the well's lines shows the rebuild below came from the track change and was
            // not left over.
            Obj<Well3D>("W3").Lines.Clear();
            // A modify on the well's track, given with the well path type, rebuilds the well it
            // belongs to from that track's six points.
            m_form.Modify(new[] { new ModifyParam { Sign = new InstanceSign { InstanceID = "W3-track", TypeID = (int)ElementTypeID.WELLPATH } } });
            Assert.Equal(6, Obj<Well3D>("W3").Lines[0].Count);
        }

        [Fact]
        public void AWellFilterOnTheMarkFolderShowsItsTopsOnTheFilteredWellsOnly()
        {
            WellFilterArgs args = new WellFilterArgs
            {
                DataType = (int)ElementTypeID.WELLMARK, Check = true, DataGuid = "tops",
                WellCodeAndGuid = new Dictionary<string, string> { { "W1", "W1" }, { "W3", "W3" } },
            };
            EventHelper.Instance.Invoke((int)EventType.INTEROP_WELLFILTER, args);
            // One tops object per filtered well, keyed by well id, in the filter's order.
            Assert.Equal(new[] { "W1", "W3" }, m_form._param.VisualCtrl.Objects.OfType<DepthPoint3D>().Select(o => o.propertyId));
            Assert.Equal(new[] { "T1", "T2" }, Obj<DepthPoint3D>("W3").PointNames);
            // W3's first top lies at an x between 1100 and 1136.
            Assert.InRange(Obj<DepthPoint3D>("W3").Points[0][0], 1100, 1136);
            Assert.Contains("tops", Tags);
            // A filtered folder is tracked both among the checked tags and among the tags that
            // have no property of their own.
            Assert.Contains("tops", m_form._formInfo.nonePropertyTagGuids);

            // The same args with Check false remove the tops and the tag.
            args.Check = false;
            EventHelper.Instance.Invoke((int)EventType.INTEROP_WELLFILTER, args);
            Assert.Empty(m_form._param.VisualCtrl.Objects);
            Assert.DoesNotContain("tops", Tags);
        }

        [Fact]
        public void SettingPanelsComeFromTheBaseOrTheOperatorAndChangeTheSceneObject()
        {
            Check(E.Surface, PropertyType.PT_Surface, "surf-T1");
            TGS3DStyleSettingControl surface = Assert.IsType<TGS3DStyleSettingControl>(Settings(E.Surface, "surf-T1"));
            // Transparency index 5 gives an opacity of 0.5, and the named colour applies at once
            // to the shown surface.
            surface.TransparenceCombo.SelectedIndex = 5;
            surface.ColorCombo.SelectedItem = "Cyan";
            Assert.Equal(0.5f, Obj<Surface3D>("surf-T1").Opacity, 3);
            Assert.Equal(System.Drawing.Color.Cyan.ToArgb(), Obj<Surface3D>("surf-T1").Color.ToArgb());

            Check(E.WellHole, PropertyType.WellHoleProterties, "wells");
            TGS3DStyleSettingControl hole = Assert.IsType<TGS3DStyleSettingControl>(Settings(E.WellHole, "wells"));
            // Line width index 3 sets the radius of the shared well hole object (three lines, one
            // per well) and the global track line width both to 4.
            hole.LineWidthCombo.SelectedIndex = 3;
            Assert.Equal(3, Obj<Track3D>("wells").Lines.Count);
            Assert.Equal(4, Obj<Track3D>("wells").Radius);
            Assert.Equal(4, m_form._formInfo.globalWellProperty.trackProp.TrackLineWidth);

            Assert.IsType<TGS3DStyleSettingControl>(Settings(E.Well, "W1"));
            // River bodies get their operator's own panel, while the other types get the base
            // style panel; a null sign gives no panels.
            Assert.IsType<AMRiverSettingControl>(Settings(E.AMSimpleSingleRiver, "facies-river-1"));
            Assert.Null(m_form.GetSettingControls(null));
        }

        [Fact]
        public void AStyleChosenBeforeCheckingIsKept()
        {
            ((TGS3DStyleSettingControl)Settings(E.Surface, "surf-T2")).ColorCombo.SelectedItem = "Blue";
            Check(E.Surface, PropertyType.PT_Surface, "surf-T2");
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), Obj<Surface3D>("surf-T2").Color.ToArgb());

            AMRiverSettingControl river = (AMRiverSettingControl)Settings(E.AMSimpleSingleRiver, "facies-river-1");
            // Transparency 50 ends as an opacity of 128/255, half of 255 rounded to a whole value.
            river.UpdatePropEvent("facies-river-1", new TGS3DAMRiverProperty { iColorStyle = 5, iTransparency = 50 });
            Check(E.AMSimpleSingleRiver, PropertyType.AutomodelSingleRiver, "facies-river-1");
            Assert.Equal(128 / 255f, Obj<FaciesObject3D>("facies-river-1").Opacity, 3);
        }

        [Fact]
        public void APolylineSliceProjectsItsDataAndLosesDeletedData()
        {
            Check(E.AMPolyLine, PropertyType.PT_TrackSection, "slice-1");
            TGS3DBaseElem elem = m_form._formInfo.Elements[(int)E.AMPolyLine].Single();
            // The slice element's own list of projected data; adding to it changes what the slice
            // projects.
            List<PropertyGuidType> projected = ((TGS3DAMSliceProperty)elem.Property).listPropertyGuidType;
            projected.Add(new PropertyGuidType { strGuid = "surf-T1", iType = PropertyType.SurfaceData });
            projected.Add(new PropertyGuidType { strGuid = "facies-river-1", iType = PropertyType.AutomodelSingleRiver });
            // A modify on one of the projected items rebuilds the slice with both of them.
            m_form.Modify(new[] { new ModifyParam { Sign = new InstanceSign { InstanceID = "surf-T1", TypeID = (int)E.Surface } } });
            PolygonSlice3D slice = Obj<PolygonSlice3D>("slice-1");
            Assert.Equal(new[] { "surf-T1", "facies-river-1" }, slice.ProjElems.Select(p => p.Guid));
            Assert.EndsWith("T1.txt", slice.ProjElems[0].Filepath);
            // Seven lines result from the slice projecting one surface and one river body.
            Assert.Equal(7, slice.Lines.Count);

            Raise(EventType.CommDeleteDataPropertyUpdate, E.Surface, PropertyType.PT_Surface, "surf-T1");
            // Deleting projected data drops it from the slice; once nothing is projected, the
            // slice object and its element go as well.
            Assert.Equal(new[] { "facies-river-1" }, Obj<PolygonSlice3D>("slice-1").ProjElems.Select(p => p.Guid));
            Raise(EventType.CommDeleteDataPropertyUpdate, E.AMSimpleSingleRiver, PropertyType.AutomodelSingleRiver, "facies-river-1");
            Assert.Empty(m_form._param.VisualCtrl.Objects);
            Assert.Empty(m_form._formInfo.Elements);
        }

        /// <summary>
        /// Compares point arrays by their values. The constant hash code sends every comparison to
        /// Equals, which is all Assert.Equal needs here.
        /// </summary>
        private class PointsEqual : IEqualityComparer<double[]>
        {
            public bool Equals(double[] a, double[] b) { return a.SequenceEqual(b); }
            public int GetHashCode(double[] p) { return 0; }
        }
    }
}
