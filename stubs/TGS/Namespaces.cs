// Stand-in for the 3D base module's and renderer's namespaces the module imports but takes nothing from:
// each holds one internal type so its using compiles.

namespace TGS3DBaseModule.BasicElement
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS3DBaseModule.OperParam
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS3DBaseModule.FormInfoInterface
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS3DBaseModule.Output
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGS3DBindTagModule
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGSRender.Graphics
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGSRender.Pricision
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGSRender.Data
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGSShapeUtility
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGSRendering.Attribute3D
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGSRendering.TZ.TETable
{
    internal static class NamespaceAnchor
    {
    }
}

namespace TGSGeoShape.Model3D
{
    internal static class NamespaceAnchor
    {
    }
}
