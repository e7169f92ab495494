// Stand-in for the renderer's scene object kinds (TGSControl3D): each keeps its points and lines for the
// painter, with the setters the module calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using TGS3DBaseModule.Element.ElementAssist;

namespace TGSControl3D
{
    public partial class Well3D : BaseObject3D
    {
    }

    public partial class Track3D : BaseObject3D
    {
    }

    public partial class Curve3D : BaseObject3D
    {
    }

    public partial class Surface3D : BaseObject3D
    {
    }

    public partial class DepthPoint3D : BaseObject3D
    {
    }

    public partial class WellSlice3D : BaseObject3D
    {
        protected internal override bool IsSlice
        {
            get { return true; }
        }
    }

    public partial class PolygonSlice3D : WellSlice3D
    {
    }

    public partial class PointCloud3D : BaseObject3D
    {
    }

    public partial class Fault3D : BaseObject3D
    {
    }

    public partial class ConfigUnitObject3D : BaseObject3D
    {
    }

    public partial class FaciesObject3D : BaseObject3D
    {
    }

    public partial class VisualControl3D
    {
        /// <summary>Creates the scene object kind for the object type, registered under uid.</summary>
        public BaseObject3D CreateObject(int objectType, string propertyId, string name, string uid)
        {
            BaseObject3D obj;
            switch (objectType)
            {
                case (int)ElemType.ET3D_Well: obj = new Well3D(); break;
                case (int)ElemType.ET3D_Track: obj = new Track3D(); break;
                case (int)ElemType.ET3D_Curve: obj = new Curve3D(); break;
                case (int)ElemType.ET3D_Surface: obj = new Surface3D(); break;
                case (int)ElemType.ET3D_DepthPoint: obj = new DepthPoint3D(); break;
                case (int)ElemType.ET3D_WellSlice: obj = new WellSlice3D(); break;
                case (int)ElemType.ET3D_PolygonSlice: obj = new PolygonSlice3D(); break;
                case (int)ElemType.ET3D_PointCloud: obj = new PointCloud3D(); break;
                case (int)ElemType.ET3D_Fault: obj = new Fault3D(); break;
                case 1001: obj = new ConfigUnitObject3D(); break;
                case 1499: obj = new FaciesObject3D(); break;
                default: obj = new BaseObject3D(); break;
            }
            obj.propertyId = propertyId;
            obj.name = name;
            obj.uid = uid;
            AddObject(obj);
            return obj;
        }
    }
}
