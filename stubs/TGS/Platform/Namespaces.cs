// Stand-in for the platform's namespaces the module imports but takes nothing from: each holds one internal type so its using compiles.

namespace TGS.DataInterface.DataInterface
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.DataInterface.DataManageLib
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.DataInterface.DataModel.ConfigUnit
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.DataInterface.DataModel.DbModel
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.DataInterface.DataModel.Utility
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.ModuleInterface.ManagerModuleInfo
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.ModuleInterface.MenuManager.Command
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.ModuleInterface.MessageBasedCommand
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.ModuleInterface.ProjectManager
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.ModuleInterface.PropertyManager.BaseClass
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.ModuleInterface.PropertyManager.Property.Template
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.Utility.GeometryUtility
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.Utility.GDITools
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.Utility.RenderUtility
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.UI
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.DataProvider
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS.Control3D
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGSProjectManage.Data
{
    internal static class NamespaceAnchor
    {
    }
}

namespace WellDataAssist.Data
{
    internal static class NamespaceAnchor
    {
    }
}

namespace WellDataUsage.Class
{
    internal static class NamespaceAnchor
    {
    }
}

namespace WellDataUsage.Property.InfoProperty
{
    internal static class NamespaceAnchor
    {
    }
}

namespace ModuleInterface.Data.MetaData
{
    internal static class NamespaceAnchor
    {
    }
}
