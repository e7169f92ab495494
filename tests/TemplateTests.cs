/*
 * Tests VisualTemplate against a live AM3DPageViewForm. Each test shows or creates 3D objects,
 * adds data-source nodes that point at them, edits a style parameter and applies it. It then
 * checks the object, its node, the view, or the pixels of a rendered image. The constructor copies
 * the sample project into a fresh temporary folder with extra records spliced in, so each test
 * gets its own project, form and template. All helpers share m_items, which the template receives
 * as its data source before any node is added. The last tests cover stored-style bookkeeping, the
 * axis dialog, and saving and loading the form info.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using GeologyVisual3D.AMElement;
using GeologyVisual3D.AMRibbonForm;
using GeologyVisual3D.Template;
using GeologyVisual3D.VisualFormInfo;
using ModuleInteropData;
using ModuleInteropData.EventInterop;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.PropertyManager;
using TGS3DBaseModule.Element.ElementAssist;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using TGSControl3D.Template;
using TGSProjectManage;
using Xunit;

namespace GeologyVisual3D.Tests
{
    /// <summary>Style templates made from the AM view's own project, proxies and renderer, applied to what it shows.</summary>
    public class TemplateTests : IDisposable
    {
        // A section, a seismic volume, a point cloud and a fault added to the sample project.
        private const string Extra = @"
  <Property><guid>slice-1</guid><type>PT_TrackSection</type><name>Section A</name><color>#00FF00</color></Property>
  <Property><guid>seis-1</guid><type>PT_Seism</type><name>Seismic A</name><depth_type>1</depth_type></Property>
  <SesmicEntity><guid>seis-1</guid><file_path>seismic/a.sgy</file_path></SesmicEntity>
  <Property><guid>cloud-1</guid><type>PT_PointData</type><name>Cloud</name><color>#FFFF00</color></Property>
  <PointDataEntity><guid>cloud-1</guid><x>1000</x><y>1000</y><z>-1500</z><value>1</value></PointDataEntity>
  <PointDataEntity><guid>cloud-1</guid><x>1100</x><y>1000</y><z>-1400</z><value>2</value></PointDataEntity>
  <Property><guid>fault-1</guid><type>PT_Interpretation</type><name>F1</name><color>#0000FF</color></Property>
  <FaultEntity><guid>fault-1</guid><x>900</x><y>900</y><z>-1600</z></FaultEntity>
  <FaultEntity><guid>fault-1</guid><x>900</x><y>1500</y><z>-1300</z></FaultEntity>
</NewDataSet>";

        /// <summary>
        /// The private copy of the sample project built in the constructor; seismic file paths in
        /// the tests are resolved against its folder.
        /// </summary>
        private readonly TGSProject m_project;
        /// <summary>
        /// The view under test; its _param supplies the visual control, colour proxy and data proxy
        /// that the template is built from.
        /// </summary>
        private readonly AM3DPageViewForm m_form;
        /// <summary>
        /// Built on the same project and proxies as m_form, so styles applied here act on the
        /// objects that form shows.
        /// </summary>
        private readonly VisualTemplate m_template;
        /// <summary>
        /// Data-source nodes that Item appends to; this list is passed to SetDataSource in the
        /// constructor, before any test adds nodes.
        /// </summary>
        private readonly List<DS3DTreeItem> m_items = new List<DS3DTreeItem>();

        /// <summary>
        /// Builds an isolated project, a sized view and a template over it, so tests never write to
        /// the shared sample folder.
        /// </summary>
        public TemplateTests()
        {
            // A GUID in "N" format (32 hex digits, no dashes) makes the folder name unique for
            // each test instance.
            string dir = Path.Combine(Path.GetTempPath(), "gv3d-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(Ui.SamplePath, "*", SearchOption.AllDirectories))
            {
                // Strips the sample root and its separator to get the file's relative path, then
                // re-roots it under the new folder.
                string target = Path.Combine(dir, file.Substring(Ui.SamplePath.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // Each file is rewritten as text. Any file that contains the closing dataset tag
                // gets the Extra records before it; Extra ends with that tag again, so the
                // document stays closed. Files without the tag are copied unchanged.
                File.WriteAllText(target, File.ReadAllText(file).Replace("</NewDataSet>", Extra));
            }
            m_project = new TGSProject(dir);
            m_form = new AM3DPageViewForm(m_project, "");
            // The control is given a fixed 400 by 300 size, so the images that Count renders have
            // a known area to scan.
            m_form._param.VisualCtrl.Size = new Size(400, 300);
            m_template = new VisualTemplate(m_project, Param.ColorProxy, Param.VisualCtrl, Param.DataProxy);
            m_template.SetDataSource(m_items);
        }

        /// <summary>
        /// Only the form is disposed; the temporary project folder stays on disk.
        /// </summary>
        public void Dispose()
        {
            m_form.Dispose();
        }

        /// <summary>
        /// The form's parameter object, cast to the AM type whose proxies the template needs.
        /// </summary>
        private TGS3DAMBaseParam Param => (TGS3DAMBaseParam)m_form._param;
        private BELNEZAControl3D.BELNEZAView3D View => Param.VisualCtrl.GetAttachView();

        private void Check(int nodeType, PropertyType type, string guid)
        {
            // Ticks the given node in the form's tree through the shared UI helper, which is what
            // makes the form show the object.
            Ui.Check(m_form, nodeType, type, guid);
        }

        private T Obj<T>(string guid) where T : BaseObject3D
        {
            // Finds the first shown object of type T whose propertyId matches; LINQ's First throws
            // InvalidOperationException if the form shows none.
            return Param.VisualCtrl.Objects.OfType<T>().First(o => o.propertyId == guid);
        }

        private T Show<T>(int nodeType, PropertyType type, string guid) where T : BaseObject3D
        {
            // Checking must happen first, because Obj only finds objects the form has already
            // created.
            Check(nodeType, type, guid);
            return Obj<T>(guid);
        }

        private T Create<T>(int elemType, string guid, params double[][] line) where T : BaseObject3D
        {
            // Creates an object directly on the control without ticking a tree node. The guid is
            // passed as both of the first two names, with a fresh GUID as the last argument.
            T obj = (T)Param.VisualCtrl.CreateObject(elemType, guid, guid, Guid.NewGuid().ToString());
            // All given points become a single line, appended as one entry in Lines; with no
            // points the entry is an empty list.
            obj.Lines.Add(line.ToList());
            return obj;
        }

        /// <summary>A data-source node for a shown object (EID = its uid).</summary>
        private DS3DTreeItem Item(DS3DTreeItem parent, string name, NodeType type, BaseObject3D obj, string propertyGuid, string table = "", string correlative = "")
        {
            // The node's EID is the object's uid parsed as a Guid, or Guid.Empty when no object is
            // given; the uid must therefore be in GUID form. The node is always appended to the
            // template's data source.
            DS3DTreeItem item = new DS3DTreeItem(parent, name, name, type, true, obj == null ? Guid.Empty : Guid.Parse(obj.uid), propertyGuid, 0, table, "", correlative);
            m_items.Add(item);
            return item;
        }

        private T Style<T>(string guid, StyleType type) where T : BaseStyleParam
        {
            // The template returns a style for the guid and type. Deleted or unknown guids give a
            // parameter whose m_strGuid is empty (see the stored-styles test), so the next line
            // always stamps the key.
            T style = (T)m_template.GetStyleParam(guid, type);
            style.m_strGuid = guid;
            return style;
        }

        private void Apply(BaseStyleParam style)
        {
            // Every apply in these tests is expected to succeed; a false return fails the test at
            // this point.
            Assert.True(m_template.AddUpdateStyleParam(new List<BaseStyleParam> { style }));
        }

        private int Count(Func<Color, bool> match)
        {
            // Resets the view before rendering so each pixel count starts from the same camera.
            m_form.menuItemReset_Click(null, EventArgs.Empty);
            using (Bitmap bmp = Param.VisualCtrl.GetImage())
            {
                // Scans every column and row of the rendered bitmap and counts the pixels the
                // predicate accepts; GetPixel is slow but the image is only 400 by 300.
                return Enumerable.Range(0, bmp.Width).Sum(x => Enumerable.Range(0, bmp.Height).Count(y => match(bmp.GetPixel(x, y))));
            }
        }

        private static int Argb(string html)
        {
            // Turns an HTML colour string into a packed ARGB int, so expected colours can be
            // compared with Color.ToArgb results.
            return ColorTranslator.FromHtml(html).ToArgb();
        }

        [Fact]
        public void ASurfaceStyleSetsContoursOverTheDataRangeAndColoursTheShownSurface()
        {
            // Surface T1 must be shown through the tree first, so the style has a real surface to
            // colour.
            Surface3D surface = Show<Surface3D>((int)NodeType.Surface, PropertyType.PT_Surface, "surf-T1");
            Item(null, "T1", NodeType.Surface, surface, "surf-T1");

            // A contour interval of 5 with white contours and a black surface; the expected min
            // and max below come from the surface's data, not from the style.
            SurfaceStyleParam style = Style<SurfaceStyleParam>("surf-T1", StyleType.ST_Surface);
            style.SetContourLineInterval(5);
            style.SetContourLineColorStyle(ColorStyle.CS_White);
            style.SetSurfaceColorStyle(ColorStyle.CS_Black);
            Apply(style);

            // T1 runs from -1462 to -1438: the contours span its own min and max, in white.
            Assert.Equal(new object[] { true, -1462.0, -1438.0, 5.0 }, new object[] { surface.ContourVisible, surface.ContourMin, surface.ContourMax, surface.ContourInterval });
            // The contour colour comes from the contour colour style, and the body colour from the
            // separate surface colour style.
            Assert.Equal(Color.White.ToArgb(), surface.ContourColor.ToArgb());
            Assert.Equal(Color.Black.ToArgb(), surface.Color.ToArgb());
        }

        [Fact]
        public void AWellsStyleMovesTheNameColoursItAndRestylesTheTrack()
        {
            // The well and its track are both shown, so the wells style can reach the track
            // through the node tree built below.
            Well3D well = Show<Well3D>((int)NodeType.Well, PropertyType.PT_Well, "W1");
            Track3D track = Show<Track3D>((int)NodeType.Track, PropertyType.PT_Track, "W1-track");
            DS3DTreeItem wellItem = Item(null, "W1", NodeType.Well, well, "W1");
            // The Deviation track node sits under a Table node under the well node; this nesting
            // is how the track is tied to its well.
            Item(Item(wellItem, "Tracks", NodeType.Table, null, ""), "Deviation", NodeType.Track, track, "W1-track");

            // The wells style has its own getter and is not fetched by guid like the others.
            WellsStyleParam style = m_template.GetWellsStyleParam();
            style.SetWellNamePos((int)ElemPosType.EPT_Bottom);
            style.SetWellNameColorStyle(ColorStyle.Blue);
            style.SetTrackLineStyle(0);
            style.SetTrackLineWidth(4);
            style.SetTrackLeftMarkShow(true);
            style.SetTrackMarkInterval(100);
            Apply(style);

            // With the name at the bottom, the well's single label point is expected to equal the
            // last point of its first line.
            Assert.Equal(well.Lines[0].Last(), well.Points.Single());
            Assert.Equal(Color.Blue.ToArgb(), well.Color.ToArgb());
            // The track follows its well's colour (the default), drawn as a 4 pixel line with left ticks every 100.
            Assert.Equal(Argb("#E63946"), track.Color.ToArgb());
            // The assertion expects line style 0 in DispMode and width 4 in Radius; TickVisible[0]
            // is the left ticks, and DepthInterval is the mark interval of 100.
            Assert.Equal(new object[] { 0, 4.0, true, 100.0 }, new object[] { track.DispMode, track.Radius, track.TickVisible[0], track.DepthInterval });
            // The applied width is stored, so a later read of the wells style returns it.
            Assert.Equal(4, m_template.GetWellsStyleParam().fTrackLineWidth);
            // Each read returns a new instance, so editing a returned style changes nothing until
            // it is applied again.
            Assert.NotSame(m_template.GetWellsStyleParam(), m_template.GetWellsStyleParam());
        }

        [Fact]
        public void ACurveOwnStyleSetsItsWidthAndAColourBarOverItsWellsValues()
        {
            // A curve created with no points; its colour bar range is expected to come from the
            // W1-GR log values in the sample project.
            Curve3D curve = Create<Curve3D>((int)ElemType.ET3D_Curve, "W1-GR");
            DS3DTreeItem item = Item(null, "GR", NodeType.Curve, curve, "W1-GR");

            CurveStyleParam style = Style<CurveStyleParam>("W1-GR", StyleType.ST_Curve);
            // Custom settings must be switched on for the curve's own width and colour bar to
            // apply.
            style.SetUseCustomSetting(true);
            style.SetUseMaxWidth(true);
            style.SetMaxWidth(40);
            style.SetColorTagName("Rainbow");
            Apply(style);

            Assert.Equal(40, curve.Radius);
            // The colour tag name is also written to the data-source node, as its ColorTagPath.
            Assert.Equal("Rainbow", item.ColorTagPath);
            Assert.Equal(new[] { 35.1f, 94.8f }, new[] { curve.ColorBar.MinValue, curve.ColorBar.MaxValue });
            // The Rainbow tag is expected to resolve to three stops, blue to green to red, in that
            // order.
            Assert.Equal(new[] { "#0000FF", "#00FF00", "#FF0000" }.Select(Argb), curve.ColorBar.Colors);
        }

        [Fact]
        public void AGlobalCurveStyleReachesEveryCurveOfThatLogWithoutItsOwnSettings()
        {
            // Two curves of the same log: W1-GR will carry its own style, and W2-GR will carry
            // none.
            Curve3D own = Create<Curve3D>((int)ElemType.ET3D_Curve, "W1-GR"), plain = Create<Curve3D>((int)ElemType.ET3D_Curve, "W2-GR");
            Item(null, "GR", NodeType.Curve, own, "W1-GR");
            Item(null, "GR", NodeType.Curve, plain, "W2-GR");
            CurveStyleParam custom = Style<CurveStyleParam>("W1-GR", StyleType.ST_Curve);
            custom.SetUseCustomSetting(true);
            // ModifyStyleParam only stores the custom flag; nothing is applied to the curve here.
            m_template.ModifyStyleParam(custom);

            // The global curve style is keyed by the log name GR, which matches both nodes' names.
            GlobalCurveStyleParam style = Style<GlobalCurveStyleParam>("GR", StyleType.ST_GlobalCurve);
            style.SetUseMaxWidth(true);
            style.SetMaxWidth(25);
            style.SetColorTagName("Rainbow");
            Apply(style);

            // Only the curve without custom settings takes the global width of 25 and a range from
            // its own well's values.
            Assert.Equal(25, plain.Radius);
            Assert.Equal(new[] { 40.1f, 99.8f }, new[] { plain.ColorBar.MinValue, plain.ColorBar.MaxValue });
            // The curve with custom settings keeps its initial width of 0 and ignores the global
            // style.
            Assert.Equal(0, own.Radius);

            // The wells style's column width reaches the curve with its own settings; the other keeps the global width.
            WellsStyleParam wells = m_template.GetWellsStyleParam();
            wells.SetCurveColumnWidth(60);
            Apply(wells);
            // The array is inferred as double, so the int 25 is compared as 25.0.
            Assert.Equal(new[] { 60.0, 25 }, new[] { own.Radius, plain.Radius });
        }

        [Fact]
        public void AWellTopStyleColoursTheTopsOfTheFilteredWells()
        {
            // One depth-point object holds the marks; its node names the top (T1), the table
            // (WellTops) and the folder guid "tops" as the correlative property.
            DepthPoint3D tops = Create<DepthPoint3D>((int)ElemType.ET3D_DepthPoint, "tops");
            Item(null, "T1", NodeType.DepthPoint, tops, "tops-T1", "WellTops", "tops");
            // The well filter for the folder is written straight into the template's public map,
            // limiting the marks to W1 and W2.
            m_template.m_mapMarkFolderPropertyGuidToCheckedWellCodeFilter["tops"] = new HashSet<string> { "W1", "W2" };

            WellTopStyleParam style = Style<WellTopStyleParam>("tops", StyleType.ST_WellTop);
            style.SetShowMark(false);
            style.SetSymbolSize(30);
            // FollowName ties each symbol's colour to its well's colour, giving the two per-well
            // colours asserted below.
            style.SetSymbolColorStyle(ColorStyle.FollowName);
            Apply(style);

            // One colour per top named T1 on the listed wells: yellow marks (the default) and each well's own colour.
            Assert.Equal(new[] { Color.Yellow.ToArgb(), Color.Yellow.ToArgb() }, tops.ColorList);
            Assert.Equal(new[] { Argb("#E63946"), Argb("#2A9D8F") }, tops.SymbolColorList);
            // The name is hidden, the size of 30 becomes PointSize, and the points are expected to
            // draw as spheres.
            Assert.Equal(new object[] { false, 30f, true }, new object[] { tops.NameVisible, tops.PointSize, tops.PointSphere });
            // Clearing the returned list leaves the stored filter at two wells, so the getter
            // hands out a copy.
            m_template.GetWellCodeListByWellTopPropertyGuid("tops").Clear();
            Assert.Equal(2, m_template.GetWellCodeListByWellTopPropertyGuid("tops").Count);
            // A folder with no filter gives null rather than an empty list.
            Assert.Null(m_template.GetWellCodeListByWellTopPropertyGuid("other"));
        }

        [Fact]
        public void AWellSliceStyleFramesTheSectionAndSwapsItForItsSeismicAndBack()
        {
            // A two-point section line at depth -1500 is enough for the slice to have a frame.
            WellSlice3D slice = Create<WellSlice3D>((int)ElemType.ET3D_WellSlice, "slice-1", new[] { 1000.0, 1000, -1500 }, new[] { 1100.0, 1000, -1500 });
            DS3DTreeItem item = Item(null, "Section A", NodeType.WellSlice, slice, "slice-1");

            // The frame line colour alone is a change to apply.
            WellSliceStyleParam style = Style<WellSliceStyleParam>("slice-1", StyleType.ST_WellSlice);
            // Only the frame colour changes on this first apply, and Apply still expects it to
            // succeed.
            style.SetFrameLineColor(Color.Red.ToArgb());
            Apply(style);
            Assert.Equal(Color.Red.ToArgb(), slice.FrameLineColor.ToArgb());

            style.SetFrameLineWidth(3);
            // A transparence of 25 means opacity 1 - 25/100 = 0.75, as asserted below.
            style.SetFrameTransparence(25);
            // Listing a seismic volume swaps the section for that volume's slice.
            style.SetSeismGuidList(new List<string> { "seis-1" });
            Apply(style);

            // The body keeps the section's property colour from the Extra records.
            Assert.Equal(Argb("#00FF00"), slice.Color.ToArgb());
            Assert.Equal(3, slice.FrameLineWidth);
            Assert.Equal(0.75f, slice.Opacity);
            // Element 7 holds the seismic guid, its depth_type of 1 and the absolute SEG-Y path:
            // the project folder joined with file_path from the Extra records.
            Assert.Equal(new object[] { "seis-1", 1, Path.Combine(m_project.getProjectPath(), "seismic/a.sgy") }, slice.Elements[7]);
            // The seismic name becomes the slice's alias and the node's tag path, and seis-1
            // becomes the node's correlative property.
            Assert.Equal(new[] { "Seismic A", "Seismic A", "seis-1" }, new[] { slice.Alias, item.ColorTagPath, item.strCorrelativePropertyGuid });
            // While the seismic is in use, the section itself is hidden.
            Assert.False(slice.Visible);

            // An empty seismic list swaps back: elements are cleared, the alias is emptied and the
            // section is shown again.
            style.SetSeismGuidList(new List<string>());
            Apply(style);
            Assert.Empty(slice.Elements);
            Assert.Equal("", slice.Alias);
            Assert.True(slice.Visible);
        }

        [Fact]
        public void APointCloudStyleSizesItsPointsAndColoursThemByDepth()
        {
            PointCloud3D cloud = Create<PointCloud3D>((int)ElemType.ET3D_PointCloud, "cloud-1");
            // The cloud's two points match the two PointDataEntity rows in Extra.
            cloud.Points.AddRange(new[] { new[] { 1000.0, 1000, -1500 }, new[] { 1100.0, 1000, -1400 } });
            DS3DTreeItem item = Item(null, "Cloud", NodeType.PointCloud, cloud, "cloud-1");

            PointCloudStyleParam style = Style<PointCloudStyleParam>("cloud-1", StyleType.ST_PointCloud);
            style.SetPointSize(8);
            style.SetPointColorStyle(ColorStyle.CS_ColorBar);
            // Shape 0 is expected to draw flat points; the assertion checks that PointSphere is
            // false.
            style.SetPointShapeStyle(0);
            Apply(style);

            Assert.Equal(new object[] { 8f, true, false, "Cloud" }, new object[] { cloud.PointSize, cloud.UseColorBar, cloud.PointSphere, item.ColorTagPath });
            // With a colour bar, the range runs over the points' z values: -1500 at the deeper
            // point and -1400 at the other.
            Assert.Equal(new[] { -1500f, -1400f }, new[] { cloud.ColorBar.MinValue, cloud.ColorBar.MaxValue });
            // The rendered view must contain more than 30 pure yellow pixels.
            Assert.True(Count(c => c.ToArgb() == Color.Yellow.ToArgb()) > 30);
        }

        [Fact]
        public void AFaultStyleSetsEachPartAndColoursTheMeshByDepth()
        {
            // The fault's two points match the FaultEntity rows, with z from -1600 to -1300.
            Fault3D fault = Create<Fault3D>((int)ElemType.ET3D_Fault, "fault-1", new[] { 900.0, 900, -1600 }, new[] { 900.0, 1500, -1300 });
            Item(null, "F1", NodeType.Fault, fault, "fault-1");

            FaultStyleParam style = Style<FaultStyleParam>("fault-1", StyleType.ST_Fault);
            style.SetLinesColorStyle(ColorStyle.CS_Color);
            style.SetLineStyle(1);
            style.SetLineWidth(3);
            style.SetShowPoints(false);
            style.SetSurfaceTransparence(20);
            Apply(style);

            // CS_Color gives the lines (part 0) the fault's property colour from Extra.
            Assert.Equal(Argb("#0000FF"), fault.ElemColor[0].ToArgb());
            // The test expects line style 1 to set stipple 0xff00ff on the lines and width 3. Part
            // 3 is hidden by the points switch, and part 1 uses the colour bar.
            Assert.Equal(new object[] { 0xff00ff, 3f, false, true }, new object[] { fault.ElemStipple[0], fault.ElemLineWidth[0], fault.ElemVisible[3], fault.ElemUseColorBar[1] });
            // The colour bar spans the mesh's depth range, from the lowest to the highest z.
            Assert.Equal(new[] { -1600f, -1300f }, new[] { fault.ColorBar.MinValue, fault.ColorBar.MaxValue });
            // Opacity is 1 - 20/100 = 0.8, compared to three decimal places.
            Assert.Equal(0.8f, fault.Opacity, 3);
        }

        [Fact]
        public void AConfigUnitStyleRecoloursTheFoldersTubesFromItsTemplateAndWidensThoseOnShownWells()
        {
            // These numeric node types and property types are ticked as they stand, so the form
            // shows the per-well unit objects.
            foreach (string w in new[] { "cfg-W1", "cfg-W2" })
                Check(174, PropertyType.WellFilter, w);
            foreach (string z in new[] { "cfg-Z1", "cfg-Z2", "cfg-Z3" })
                Check(184, PropertyType.ConfigUnit, z);
            Check(172, PropertyType.CfgUnitFolder, "cfg-folder");
            ConfigUnitObject3D w1 = Obj<ConfigUnitObject3D>("cfg-W1"), w2 = Obj<ConfigUnitObject3D>("cfg-W2");
            Item(null, "W1", NodeType.Well, null, "W1");
            // Each unit object's node carries its well code as the table and the folder guid as
            // the correlative property.
            Item(null, "units", NodeType.ConfigUnit, w1, "cfg-W1", "W1", "cfg-folder");
            Item(null, "units", NodeType.ConfigUnit, w2, "cfg-W2", "W2", "cfg-folder");
            // Only Z1 and Z3 are checked, so the W1 tube gets two colours, not three.
            m_template.SetCheckedPropDict(new Dictionary<PropertyType, HashSet<string>> { { PropertyType.ConfigUnit, new HashSet<string> { "cfg-Z1", "cfg-Z3" } } });

            // The style is keyed by the folder guid, so it reaches both wells' units through their
            // correlative property.
            ConfigUnitStyleParam style = Style<ConfigUnitStyleParam>("cfg-folder", StyleType.ST_ConfigUnit);
            style.SetTransparence(40);
            Apply(style);

            Assert.Equal(new[] { "#FFD166", "#118AB2" }.Select(Argb), w1.ColorList);
            // 10 plus the wells style's default pipe width (30) where the well is shown.
            Assert.Equal(new[] { 40.0, 10 }, new[] { w1.Radius, w2.Radius });
            // A transparence of 40 gives opacity 1 - 40/100 = 0.6.
            Assert.Equal(0.6f, w1.Opacity, 3);
        }

        [Fact]
        public void TheFolderLookUpsAnswerFromTheCheckedProperties()
        {
            m_template.SetCheckedPropDict(new Dictionary<PropertyType, HashSet<string>>
            {
                { PropertyType.ConfigUnit, new HashSet<string> { "cfg-Z1", "cfg-Z3", "gone" } },
                { PropertyType.WellFilter, new HashSet<string> { "cfg-W2" } },
            });
            // Only checked units that belong to the folder are listed, so "gone" is left out.
            Assert.Equal(new[] { "Z1", "Z3" }, m_template.GetCheckedConfigUnitNameListOfTheFolderGuid("cfg-folder"));
            // The well filter lookup returns entries that carry the well code, and only the
            // checked filter cfg-W2 is found.
            Assert.Equal("W2", m_template.GetWellFilterGuidOfTheFolderGuid("cfg-folder").Single().WellCode);
            Assert.Empty(m_template.GetCheckedConfigUnitNameListOfTheFolderGuid("other"));
            // An empty folder guid gives null, while an unknown folder gives an empty list.
            Assert.Null(m_template.GetWellFilterGuidOfTheFolderGuid(""));
            m_template.SetCheckedPropDict(new Dictionary<PropertyType, HashSet<string>>());
            // With no checked properties at all, the unit lookup returns null rather than an empty
            // list.
            Assert.Null(m_template.GetCheckedConfigUnitNameListOfTheFolderGuid("cfg-folder"));
        }

        [Fact]
        public void ARiverStyleGivesTheBodyTheNodeColourWithItsTransparencyOrTheTemplateColour()
        {
            // The node type 801 is used as it stands to show the river body.
            FaciesObject3D body = Show<FaciesObject3D>(801, PropertyType.AutomodelSingleRiver, "facies-river-1");
            // The node's own colour is what the river style uses by default.
            Item(null, "River-1", NodeType.SingleRiver, body, "facies-river-1").ColorArgb = Argb("#C8A165");

            BaseRiverStyleParam style = Style<BaseRiverStyleParam>("facies-river-1", StyleType.ST_River);
            style.SetTransparency(40);
            Apply(style);
            // Transparency 40 keeps the node colour's RGB and sets alpha to 255 × (1 - 0.4) = 153.
            Assert.Equal(Color.FromArgb(153, ColorTranslator.FromHtml("#C8A165")), body.Color);

            style.SetColorStyle(11);
            // ApplyStyleParam is the other entry point; here it switches the body to the template
            // colour and also reports success.
            Assert.True(m_template.ApplyStyleParam(new List<BaseStyleParam> { style }));
            Assert.Equal(Argb("#F4A261"), body.Color.ToArgb());
        }

        [Fact]
        public void AColourBarStyleSetsTheViewsBarThatShowsTheSurfacesColours()
        {
            Surface3D surface = Show<Surface3D>((int)NodeType.Surface, PropertyType.PT_Surface, "surf-T1");
            Item(null, "T1", NodeType.Surface, surface, "surf-T1");
            SurfaceStyleParam surfaceStyle = Style<SurfaceStyleParam>("surf-T1", StyleType.ST_Surface);
            // Colour-bar colouring is applied first, so the view has a bar to restyle and count
            // red pixels against.
            surfaceStyle.SetSurfaceColorStyle(ColorStyle.CS_ColorBar);
            Apply(surfaceStyle);
            m_form.SetColorBarVisibility(true);
            // A baseline count of pure red pixels, taken before the bar is widened.
            int red = Count(c => c.ToArgb() == Color.Red.ToArgb());

            // Colour bar and axis styles are keyed by the form's own guid, not by an object's
            // guid.
            ColorBarStyleParam style = Style<ColorBarStyleParam>(m_form._formInfo.FormGuid, StyleType.ST_ColorBar);
            style.SetNameVisibility(false);
            style.SetMarkFontSize(14);
            // The width flag must be set for the explicit width to take effect.
            style.SetWidthFlag(true);
            style.SetWidth(10);
            Apply(style);

            // A width of 10 reaches the view as 10/100 = 0.1.
            Assert.Equal(new object[] { false, 14, 0.1 }, new object[] { View.ColorBarTitleVisible, View.ColorBarLabelFontSize, View.ColorBarWidth });
            // The surface's bar runs from its colour to red: a wider bar shows more of it.
            Assert.True(Count(c => c.ToArgb() == Color.Red.ToArgb()) > red);
        }

        [Fact]
        public void StoredStylesAreClonedOnReadListedByTypeAndDeletedInEachForm()
        {
            // The "a" style is stored with one seismic guid. Edits made to a copy read back later
            // must not change it.
            WellSliceStyleParam slice = Style<WellSliceStyleParam>("a", StyleType.ST_WellSlice);
            slice.SetSeismGuidList(new List<string> { "s" });
            m_template.ModifyStyleParam(slice);
            ((WellSliceStyleParam)m_template.GetStyleParam("a", StyleType.ST_WellSlice)).listSeismGuid.Add("t");
            // The stored list still holds only "s", so GetStyleParam returns a copy whose list is
            // separate.
            Assert.Equal(new[] { "s" }, ((WellSliceStyleParam)m_template.GetStyleParam("a", StyleType.ST_WellSlice)).listSeismGuid);
            m_template.ModifyStyleParam(Style<WellSliceStyleParam>("b", StyleType.ST_WellSlice));
            SurfaceStyleParam surface = Style<SurfaceStyleParam>("c", StyleType.ST_Surface);
            surface.SetShowSurface(false);
            // Even with both flags false, the surface style is stored, as the read-back below
            // shows.
            Assert.True(m_template.AddUpdateStyleParam(new List<BaseStyleParam> { surface }, false, false));
            // Styles of one type are listed in the order they were stored.
            Assert.Equal(new[] { "a", "b" }, m_template.GetStyleParamListByType(StyleType.ST_WellSlice).Select(s => s.m_strGuid));
            Assert.False(((SurfaceStyleParam)m_template.GetStyleParam("c", StyleType.ST_Surface)).bShowSurface);

            // Three delete overloads are covered: a list of guid-type pairs, a list of strings and
            // a single string. An empty guid deletes nothing and returns false.
            Assert.True(m_template.DelStyleParam(new List<StyleGuidType> { new StyleGuidType { strGuid = "a" } }));
            Assert.True(m_template.DelStyleParam(new List<string> { "b" }));
            Assert.False(m_template.DelStyleParam(""));
            Assert.True(m_template.DelStyleParam("c"));
            Assert.Empty(m_template.m_mapGuidToStyleParam);
            // A deleted style reads back as a new default with an empty guid.
            Assert.Equal("", m_template.GetStyleParam("a", StyleType.ST_WellSlice).m_strGuid);

            WellsStyleParam wells = m_template.GetWellsStyleParam();
            wells.SetCurveColumnWidth(7);
            Apply(wells);
            // Deleting the wells style restores its default column width of 100.
            Assert.True(m_template.DelWellsStyleParam());
            Assert.Equal(100, m_template.GetWellsStyleParam().dCurveColumnWidth);
        }

        [Fact]
        public void TheAxisDialogAppliesItsMarksAndGridToTheViewsAxisAndCancelOnlyCloses()
        {
            Show<Surface3D>((int)NodeType.Surface, PropertyType.PT_Surface, "surf-T1");
            m_form.SetAxisVisibility(true);
            // The axis range must be refreshed after the surface is shown, so it covers the shown
            // data.
            m_template.RefreshAxisRange();
            // The expected x and y run 800 to 1600, and z runs -1462 to -1438, the same range the
            // surface test gives for T1.
            Assert.Equal(new double[] { 800, 1600, 800, 1600, -1462, -1438 }, View.AxisRange);

            // A stored tick count outside the dialog's 0 to 20 list is shown as text and kept.
            AxisStyleParam axis = Style<AxisStyleParam>(m_form._formInfo.FormGuid, StyleType.ST_Axis);
            // 25 is stored directly, without the dialog, to test how the dialog handles an
            // out-of-list value.
            axis.SetMainTickCount(25);
            m_template.ModifyStyleParam(axis);

            // What the dialog lets a user change: label directions and the grid (the other editors are disabled).
            using (GeologyVisual3D.Form.AxisSettingForm form = new GeologyVisual3D.Form.AxisSettingForm(m_template, m_form._formInfo.FormGuid))
            {
                // The form must be shown for its editors to be live before they are driven through
                // their private fields.
                form.Show();
                Field<RadioGroup>(form, "ZMarkDirRadioGroup").SelectedIndex = 1;
                Field<CheckEdit>(form, "gridVisibleCheckEdit").Checked = true;
                Field<ComboBoxEdit>(form, "gridLineWidthComboBoxEdit").EditValue = "3";
                Field<ColorPickEdit>(form, "gridLineColorColorPickEdit").Color = Color.Lime;
                Field<SimpleButton>(form, "ApplySimpleButton").PerformClick();
                // Apply writes the settings but leaves the dialog open.
                Assert.True(form.Visible);
            }
            // Applying from the dialog keeps the stored tick count of 25 rather than replacing it.
            Assert.Equal(25, ((AxisStyleParam)m_template.GetStyleParam(m_form._formInfo.FormGuid, StyleType.ST_Axis)).iMainTickCount);
            Assert.Equal(new[] { 200, 200, 200 }, View.AxisMarkStep);
            // Choosing index 1 for the Z label direction makes only the third axis's marks
            // vertical.
            Assert.Equal(new[] { false, false, true }, View.AxisMarkVertical);
            Assert.Equal(new object[] { true, 3f, Color.Lime.ToArgb() }, new object[] { View.AxisGridVisible, View.AxisGridLineWidth, View.AxisGridLineColor.ToArgb() });

            using (GeologyVisual3D.Form.AxisSettingForm form = new GeologyVisual3D.Form.AxisSettingForm(m_template, m_form._formInfo.FormGuid))
            {
                form.Show();
                // A new dialog reads the stored settings back, so the Z direction chosen earlier
                // is shown.
                Assert.Equal(1, Field<RadioGroup>(form, "ZMarkDirRadioGroup").SelectedIndex);
                Field<CheckEdit>(form, "gridVisibleCheckEdit").Checked = false;
                // Cancel closes the dialog and discards the unchecked grid box; the grid stays
                // visible.
                Field<SimpleButton>(form, "CancelSimpleButton").PerformClick();
                Assert.False(form.Visible);
            }
            Assert.True(View.AxisGridVisible);

            using (GeologyVisual3D.Form.AxisSettingForm form = new GeologyVisual3D.Form.AxisSettingForm(m_template, m_form._formInfo.FormGuid))
            {
                form.Show();
                Field<CheckEdit>(form, "gridVisibleCheckEdit").Checked = false;
                // OK both applies the unchecked box and closes the dialog.
                Field<SimpleButton>(form, "OKSimpleButton").PerformClick();
                Assert.False(form.Visible);
            }
            Assert.False(View.AxisGridVisible);
        }

        [Serializable]
        private class Foreign
        {
            /// <summary>
            /// Static, so it stays false unless some load in the process deserializes an instance.
            /// </summary>
            public static bool Made;

            [System.Runtime.Serialization.OnDeserialized]
            private void Done(System.Runtime.Serialization.StreamingContext context)
            {
                Made = true;
            }
        }

        /// <summary>
        /// Reads a private instance field by name through reflection; if the name is wrong,
        /// GetField returns null and the call throws.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void TheFormInfoRoundTripsWithItsTemplateAndFindsItsSurfaces()
        {
            // The file sits inside the per-test project folder, so every write here stays in the
            // temporary copy.
            string path = Path.Combine(m_project.getProjectPath(), "visual.bin");
            VisualOperFormInfo info = new VisualOperFormInfo { FormGuid = "f", visualTemplate = m_template };
            info.checkedPropDict[PropertyType.TYPE_SURFACE] = new HashSet<string> { "surf-T1" };
            // Inner arguments run first, so W1 is m_items[0] and Deviation is m_items[1], its
            // child.
            Item(Item(null, "W1", NodeType.Well, null, "W1"), "Deviation", NodeType.Track, null, "W1-track");
            m_template.ModifyStyleParam(Style<AxisStyleParam>("axis", StyleType.ST_Axis));
            m_template.ModifyStyleParam(Style<SurfaceStyleParam>("surf-T1", StyleType.ST_Surface));
            // Saves the form info together with its template, its nodes and its two stored styles.
            info.SaveData(path);

            VisualOperFormInfo loaded = VisualOperFormInfo.LoadData(path);
            Assert.Equal("f", loaded.FormGuid);
            Assert.Equal(new[] { "surf-T1" }, loaded.GetSurfaceGuid());
            // Node 1 after loading is Deviation, and its Parent link to W1 survives the round
            // trip.
            Assert.Equal("W1", loaded.visualTemplate.m_dataSource[1].Parent.Name);
            Assert.IsType<AxisStyleParam>(loaded.visualTemplate.GetStyleParam("axis", StyleType.ST_Axis));
            // A loaded form info is expected to carry a non-null BindTagList.
            Assert.NotNull(loaded.BindTagList);
            // The loaded surface style rounds a contour range to the nearest steps, below zero too.
            double min = -3, max = 97, interval = 0;
            Assert.True(((SurfaceStyleParam)loaded.visualTemplate.GetStyleParam("surf-T1", StyleType.ST_Surface)).SetRangeInterval(ref min, ref max, ref interval));
            // -3, 97 and interval 0 become -5, 95 and 5, so the lower bound is rounded down to a
            // step even below zero.
            Assert.Equal(new[] { -5.0, 95, 5 }, new[] { min, max, interval });

            File.WriteAllText(path, "not a form info");
            // Unreadable content still gives back a form info object, but its template is null.
            Assert.Null(VisualOperFormInfo.LoadData(path).visualTemplate);
            // A file holding an object of a type from outside the module is not read back into one.
            using (FileStream fs = File.Create(path))
            {
                // Writes a real BinaryFormatter stream whose root object is of the Foreign type.
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, new Foreign());
            }
            Assert.Null(VisualOperFormInfo.LoadData(path).visualTemplate);
            // The callback never ran, so the Foreign instance was never rebuilt during the load.
            Assert.False(Foreign.Made);
            // A missing file gives an info object whose surface guid list is null.
            Assert.Null(VisualOperFormInfo.LoadData(path + ".missing").GetSurfaceGuid());
        }
    }
}
