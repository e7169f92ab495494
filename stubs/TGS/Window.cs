// Stand-in for the platform's window interfaces (TGS.ModuleInterface.Window):
// the base of the module's view forms and the descriptors the host hands them.
using DevExpress.XtraBars.Ribbon;

namespace TGS.ModuleInterface.Window
{
    /// <summary>A hosted window with a ribbon that listens to the platform's events.</summary>
    public class RibbonListenerWindow : RibbonForm
    {
        public WindowInfo WindowInfo { get; set; }
    }

    /// <summary>The host's descriptor of a hosted window.</summary>
    public class WindowInfo
    {
    }

    /// <summary>A settings panel the platform's property pane shows.</summary>
    public interface ISettingControl
    {
        System.Windows.Forms.Control Control { get; }
    }

    public interface IWindowControl
    {
    }
}
