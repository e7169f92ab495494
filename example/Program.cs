// Stand-in for the host program's part: opens a project folder, creates the module's 3D view form on it
// and shows it. Usage: GeologyVisual3D.Example.exe [projectFolder]
using System;
using System.IO;
using System.Windows.Forms;
using GeologyVisual3D;
using TGSProjectManage;

namespace GeologyVisual3D.Example
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string projectPath = args.Length > 0 ? args[0] : Path.Combine("example", "sample");
            TGSProject project = new TGSProject(projectPath);
            string savePath = Path.Combine(project.getProjectPath(), "view3d.cfg");
            Application.EnableVisualStyles();
            Application.Run(new IPAS3DViewForm(project, savePath));
        }
    }
}
