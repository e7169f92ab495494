/*
 * Drives the IPAS 3D view's ribbon the way a user would, finding bar items by caption and clicking
 * them. It then checks the effect on both the attached view and the form info saved with the
 * window. Each test gets a new form on a fresh project. Dialogs are answered ahead of time through
 * Ui.OnNextDialog. Painted output is inspected through the visual control's image, the clipboard
 * or an exported file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using TGS.ModuleInterface.EventCenter;
using TGS.Utility.ObjectSerialize;
using TGS3DBaseModule;
using TGSControl3D;
using Xunit;

namespace GeologyVisual3D.Tests
{
    /// <summary>The IPAS view's ribbon items, clicked as a user would.</summary>
    public class IPASViewTests : IDisposable
    {
        /// <summary>
        /// Built on a fresh project with nothing to restore; xUnit makes a new instance, and so a
        /// new form, for every test.
        /// </summary>
        private readonly IPAS3DViewForm m_form = new IPAS3DViewForm(Ui.NewProject(), "");

        private BELNEZAControl3D.BELNEZAView3D View
        {
            // The view attached to the visual control, where camera, projection, background and
            // overlays are read back.
            get { return m_form._param.VisualCtrl.GetAttachView(); }
        }

        public void Dispose()
        {
            m_form.Dispose();
        }

        private BaseObject3D AddPoint(double x, double y, double z)
        {
            // Each call uses a new guid, so repeated points never collide, and the single point is
            // what the view tests project.
            BaseObject3D obj = m_form._param.VisualCtrl.CreateObject(0, "p", "p", Guid.NewGuid().ToString());
            obj.Points.Add(new[] { x, y, z });
            return obj;
        }

        [Fact]
        public void OpeningTheViewShowsItsRibbonAndTheSavedFormInfoInTheEditors()
        {
            TGSProjectManage.TGSProject project = Ui.NewProject();
            string savePath = Path.Combine(project.getProjectPath(), "view.cfg");
            // TWT depth and Z scale 2 are written before the form opens, so its constructor
            // restores them.
            SerializeHelper.SaveConfigFile(savePath, new FormInfo { DepthType = (int)TGS3DAssistStruct.DataDepthType.DATATYPE_TWT, zScale = 2 });

            using (IPAS3DViewForm form = new IPAS3DViewForm(project, savePath))
            {
                // The editors looked up as TVD and 0.1 must show the restored depth type and scale
                // instead.
                Assert.Equal("TWT", Ui.Editor(form, "TVD").EditValue);
                Assert.Equal("2", Ui.Editor(form, "0.1").EditValue.ToString());
                Assert.Single(Ui.All(form).OfType<VisualControl3D>());
                // A tab page carries the ribbon page's text, showing the ribbon was merged into
                // the form.
                Assert.Contains(Ui.All(form).OfType<TabPage>(), p => p.Text == form._ribbonForm.ribbonPage1.Text);
            }
        }

        [Fact]
        public void WindowSettingsApplyTheChosenBackgroundOnOkOnly()
        {
            // The handler is registered before the click that opens the dialog; setting the
            // background button's colour stands in for picking one, and OK accepts it.
            Ui.OnNextDialog(d => { Ui.All(d).OfType<Button>().First(b => b.Text == "背景颜色").BackColor = Color.Navy; d.DialogResult = DialogResult.OK; });
            Ui.Item<BarButtonItem>(m_form, "窗口设置").PerformClick();
            Assert.Equal(Color.Navy.ToArgb(), View.BackColor.ToArgb());
            Assert.Equal(Color.Navy.ToArgb(), m_form._formInfo.BackColor);

            // Cancel must leave both the view and the form info at navy, and OpenWindowSetDialog
            // reports false.
            Ui.OnNextDialog(d => { Ui.All(d).OfType<Button>().First(b => b.Text == "背景颜色").BackColor = Color.Red; d.DialogResult = DialogResult.Cancel; });
            Assert.False(m_form.OpenWindowSetDialog());
            Assert.Equal(Color.Navy.ToArgb(), View.BackColor.ToArgb());
        }

        [Fact]
        public void ShowAllFitsEveryObjectIntoTheView()
        {
            // Two points far apart; after 显示所有 both must project inside the client area.
            AddPoint(0, 0, 0);
            AddPoint(100000, 50000, -3000);
            Ui.Item<BarButtonItem>(m_form, "显示所有").PerformClick();
            Size size = m_form._param.VisualCtrl.ClientSize;
            foreach (BaseObject3D obj in m_form._param.VisualCtrl.Objects)
            {
                PointF p = View.ToScreen(obj.Points[0][0], obj.Points[0][1], obj.Points[0][2], size);
                Assert.InRange(p.X, 0, size.Width);
                Assert.InRange(p.Y, 0, size.Height);
            }
        }

        [Fact]
        public void GoToDefaultViewReturnsToTheSavedCamera()
        {
            // The current camera, from above, is saved as the default before the view is turned
            // east.
            Ui.Item<BarButtonItem>(m_form, "设置默认视角").PerformClick();
            Ui.Item<BarCheckItem>(m_form, "从东看").PerformClick();
            Assert.Equal((int)TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_EAST, View.ViewDirect);
            Ui.Item<BarButtonItem>(m_form, "转到默认视角").PerformClick();
            Assert.Equal((int)TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_ABOVE, View.ViewDirect);
            Assert.Equal((int)TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_ABOVE, m_form._formInfo.ViewDirect);
        }

        [Fact]
        public void OrthogonalViewFollowsTheCheckItem()
        {
            BarCheckItem check = Ui.Item<BarCheckItem>(m_form, "正交视图");
            check.PerformClick();
            // The check item switches the view to parallel projection and stores the flag; a
            // second click switches it back.
            Assert.True(View.ParallelProjection);
            Assert.True(m_form._formInfo.bOrthogonalViewFlag);
            check.PerformClick();
            Assert.False(View.ParallelProjection);
        }

        [Fact]
        public void EachDirectionChecksOnlyItselfAndTurnsTheCamera()
        {
            // Captions are in ViewerPerspective order, so the loop index is the expected
            // ViewDirect.
            string[] captions = { "从上看", "从下看", "从东看", "从西看", "从南看", "从北看" };
            for (int direct = 0; direct < captions.Length; direct++)
            {
                Ui.Item<BarCheckItem>(m_form, captions[direct]).PerformClick();
                // Exactly one direction item is checked, and the one sub-menu holding a direction
                // shows the chosen caption.
                Assert.Equal(new[] { captions[direct] }, captions.Where(c => Ui.Item<BarCheckItem>(m_form, c).Checked));
                Assert.Equal(captions[direct], Ui.Items(m_form._ribbonForm.ribbonPage1).OfType<BarSubItem>().Single(s => captions.Contains(s.Caption)).Caption);
                Assert.Equal(direct, View.ViewDirect);
                Assert.Equal(direct, m_form._formInfo.ViewDirect);
            }
        }

        [Fact]
        public void InitRibbonInfoRestoresProjectionAndDirection()
        {
            TGS3DRibbonForm ribbon = (TGS3DRibbonForm)m_form._ribbonForm;
            // Restoring from form info must check the stored items and uncheck the default above
            // view.
            ribbon.InitRibbonInfo(new FormInfo { bOrthogonalViewFlag = true, ViewDirect = (int)TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_NORTH });
            Assert.True(Ui.Item<BarCheckItem>(m_form, "正交视图").Checked);
            Assert.True(Ui.Item<BarCheckItem>(m_form, "从北看").Checked);
            Assert.False(Ui.Item<BarCheckItem>(m_form, "从上看").Checked);
        }

        [Fact]
        public void ZRatioRejectsTextAndNegativesAndStretchesTheView()
        {
            // Shown so typed text goes through the editor's own validation.
            m_form.Show();
            BarEditItem ratio = Ui.Editor(m_form, "0.1");
            // Text and a negative number are both rejected, leaving the default scale 5.
            Ui.Type(m_form, ratio, "abc");
            Ui.Type(m_form, ratio, "-1");
            Assert.Equal(5, m_form._formInfo.zScale);
            Size size = new Size(400, 300);
            // Looking from the south, Z maps to screen Y, so a larger scale moves a point at -100
            // further down the screen.
            View.ViewDirect = (int)TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_SOUTH;
            float before = View.ToScreen(0, 0, -100, size).Y;
            Ui.Type(m_form, ratio, "10");
            Assert.Equal(10, m_form._formInfo.zScale);
            Assert.True(View.ToScreen(0, 0, -100, size).Y > before);
        }

        [Fact]
        public void DepthTypeSwitchesTheViewAndItsObjects()
        {
            BaseObject3D obj = AddPoint(0, 0, 0);
            // The depth type reaches both the form info and objects already in the view.
            Ui.Editor(m_form, "TVD").EditValue = "TWT";
            Assert.Equal((int)TGS3DAssistStruct.DataDepthType.DATATYPE_TWT, m_form._formInfo.DepthType);
            Assert.Equal((int)TGS3DAssistStruct.DataDepthType.DATATYPE_TWT, obj.DepthType);
        }

        [Fact]
        public void ColorBarAxisAndCompassShowAndHideInThePaintedView()
        {
            m_form._param.VisualCtrl.Size = new Size(400, 300);
            // Counts pixels with saturation above 0.5; the empty view has none, so any such pixel
            // comes from an overlay like the colour bar.
            Func<int> colouredPixels = () =>
            {
                using (Bitmap bmp = m_form._param.VisualCtrl.GetImage())
                {
                    return Enumerable.Range(0, bmp.Width).Sum(x => Enumerable.Range(0, bmp.Height).Count(y => bmp.GetPixel(x, y).GetSaturation() > 0.5));
                }
            };
            Assert.Equal(0, colouredPixels());
            Ui.Item<BarButtonItem>(m_form, "色标").PerformClick();
            Assert.True(m_form.m_stBasicElemShow.bColorBarShowFlag);
            Assert.True(colouredPixels() > 0);

            // One click each turns the axis on and the compass off, so the axis starts hidden and
            // the compass shown.
            Ui.Item<BarButtonItem>(m_form, "坐标轴").PerformClick();
            Ui.Item<BarButtonItem>(m_form, "罗盘").PerformClick();
            Assert.True(View.AxisVisible);
            Assert.False(View.CompassVisible);
            Assert.False(m_form.m_stBasicElemShow.bCompassShowFlag);
        }

        [Fact]
        public void SliceVisualizationShowsAndHidesSlices()
        {
            BaseObject3D slice = m_form._param.VisualCtrl.CreateObject((int)TGS3DBaseModule.Element.ElementAssist.ElemType.ET3D_WellSlice, "s", "s", "s");
            BarButtonItem button = ((TGS3DRibbonForm)m_form._ribbonForm).sliceVisualizationButton;
            // Each click toggles slice visibility, on first, then off.
            button.PerformClick();
            Assert.True(slice.IsShown(View));
            button.PerformClick();
            Assert.False(slice.IsShown(View));
        }

        [Fact]
        public void ClearViewRemovesEveryObjectElementAndCheckAndTellsTheTree()
        {
            AddPoint(1, 2, 3);
            // Seeds an element list and a checked guid so the clear has state to remove.
            m_form._formInfo.Elements[1] = new System.Collections.Generic.List<TGS3DBaseModule.Element.TGS3DBaseElem> { new TGS3DBaseModule.Element.TGS3DBaseElem("w") };
            m_form._formInfo.BindTagList.CheckTagDataGuidList.Add("w");
            // The recorder listens only around the click, so its keys hold just the events the
            // clear raised: a single removal notice to the control tree.
            Recorder recorder = new Recorder();
            EventHelper.Instance.AddListener(recorder);
            Ui.Item<BarButtonItem>(m_form, "清空视图").PerformClick();
            EventHelper.Instance.RemoveListener(recorder.GetEventIDs(), recorder);
            Assert.Empty(m_form._param.VisualCtrl.Objects);
            Assert.Empty(m_form._formInfo.Elements);
            Assert.Empty(m_form._formInfo.BindTagList.CheckTagDataGuidList);
            Assert.Equal(new[] { (int)ModuleInteropData.EventType.INTEROP_REMOVE3DELEMENTFROMCONTROLTREE }, recorder.Keys);
        }

        [Fact]
        public void CopyBitmapPutsThePaintedViewOnTheClipboard()
        {
            m_form.Show();
            // Cleared first, so the check passes only on an image this click copied.
            Clipboard.Clear();
            Ui.Item<BarButtonItem>(m_form, "复制位图").PerformClick();
            Assert.True(Clipboard.ContainsImage());
        }

        [Fact]
        public void ExportPictureWritesTheChosenFile()
        {
            // Unique temp path; the handler types it into the file-name combo and presses the
            // button labelled Save or 保存.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bmp");
            Ui.OnNextDialog(d =>
            {
                Ui.All(d).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Ui.All(d).OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("保存")).PerformClick();
            });
            Ui.Item<BarButtonItem>(m_form, "导出图片").PerformClick();
            using (Image image = Image.FromFile(path))
            {
                // The exported image is as wide as the visual control.
                Assert.Equal(m_form._param.VisualCtrl.Width, image.Width);
            }
        }
    }
}
