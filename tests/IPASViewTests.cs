using System.IO;
using System.Linq;
using System.Windows.Forms;
using TGS.Utility.ObjectSerialize;
using TGS3DBaseModule;
using TGSControl3D;
using Xunit;

namespace GeologyVisual3D.Tests
{
    public class IPASViewTests
    {
        [Fact]
        public void OpeningTheViewShowsItsRibbonAndTheSavedFormInfoInTheEditors()
        {
            TGSProjectManage.TGSProject project = Ui.NewProject();
            string savePath = Path.Combine(project.getProjectPath(), "view.cfg");
            FormInfo saved = new FormInfo { DepthType = (int)TGS3DAssistStruct.DataDepthType.DATATYPE_TWT, zScale = 2 };
            SerializeHelper.SaveConfigFile(savePath, saved);

            using (IPAS3DViewForm form = new IPAS3DViewForm(project, savePath))
            {
                Assert.Equal("TWT", Ui.Editor(form, "TVD").EditValue);
                Assert.Equal("2", Ui.Editor(form, "0.1").EditValue.ToString());
                Assert.Single(Ui.All(form).OfType<VisualControl3D>());
                Assert.Contains(Ui.All(form).OfType<TabPage>(), p => p.Text == form._ribbonForm.ribbonPage1.Text);
            }
        }
    }
}
