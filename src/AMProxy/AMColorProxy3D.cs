/*
 * Resolves a display color from an integer style code: codes 0, 1, 2, 4 and 5 are cast to
 * ColorStyle and looked up by the base class. Every other code, 3 included, returns the white that
 * is set first.
 */
using System.Drawing;

using TGS.Utility;
using TGS.ModuleInterface.ProjectManager;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.DataInterface.DataModel;
using TGS.DataInterface.DataModel.Utility;
using TGS3DBaseModule.Proxy;

namespace GeologyVisual3D.AMProxy
{
    public class AMColorProxy3D : ColorProxy3D, IAMColorProxy3D
    {
        public Color GetColor(int style, TGSCurveIndex index)
        {
            Color color = Color.White;

            switch (style)
            {
                case 0:
                case 1:
                case 2:
                case 4:
                case 5:
                    color = base.GetColor((ColorStyle)style, index);
                    break;
            }

            return color;
        }
    }
}
