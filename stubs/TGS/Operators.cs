// Stand-in for the 3D base module's standard element operators (TGS3DBaseModule.Element.ElementOper):
// each reads its kind of data from the project and loads it into its scene object.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using TGS.BaseData;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.DataInterface.DataModel.Entity;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using TGSProjectManage;

namespace TGS3DBaseModule.Element.ElementOper
{
    public class TGS3DWellOper : TGS3DBaseElemOper
    {
        public TGS3DWellOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_Well; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.Well; }

        /// <summary>The well path with its head marked and named.</summary>
        public override void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
            BaseObject3D obj = GetMiddleWareElem(elem.uid);
            if (obj == null)
            {
                return;
            }
            List<double[]> path = DataProxy3D.GetWellPath(_project, elem.propertyId);
            obj.Lines = new List<List<double[]>> { path };
            obj.Points = path.Take(1).ToList();
            base.SetElemData(elem, prop);
        }

        public override bool SetMiddleWareElemProp(TGS3DBaseElem elem, BaseObject3D obj)
        {
            WellProperty well = GetNodeProp(elem.propertyId) as WellProperty;
            if (obj != null && well != null && well.ColorArgb != 0)
            {
                obj.SetColor(Color.FromArgb(well.ColorArgb));
            }
            if (obj != null)
            {
                obj.NameVisible = true;
            }
            return base.SetMiddleWareElemProp(elem, obj);
        }
    }

    public class TGS3DWellTrackOper : TGS3DBaseElemOper
    {
        public TGS3DWellTrackOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_Track; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.WellTrack; }

        /// <summary>The track's path is the deviation of its well (puid).</summary>
        public override void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
            BaseObject3D obj = GetMiddleWareElem(elem.uid);
            if (obj == null)
            {
                return;
            }
            obj.Lines = new List<List<double[]>> { DataProxy3D.GetWellPath(_project, elem.puid) };
            obj.SetColor(Color.Yellow);
            base.SetElemData(elem, prop);
        }
    }

    public class TGS3DSurfaceOper : TGS3DBaseElemOper
    {
        public TGS3DSurfaceOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_Surface; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.Surface; }

        /// <summary>The surface's grid points, drawn as lines along its rows and columns.</summary>
        public override void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
            BaseObject3D obj = GetMiddleWareElem(elem.uid);
            if (obj == null)
            {
                return;
            }
            List<double[]> points = DataProxy3D.ReadXYZFile(DataProxy3D.GetFileEntityPath<SurfaceEntity>(_project, elem.propertyId));
            obj.Lines = points.GroupBy(p => p[1]).Select(g => g.OrderBy(p => p[0]).ToList())
                .Concat(points.GroupBy(p => p[0]).Select(g => g.OrderBy(p => p[1]).ToList())).ToList();
            base.SetElemData(elem, prop);
        }

        public override bool SetMiddleWareElemProp(TGS3DBaseElem elem, BaseObject3D obj)
        {
            SurfaceProperty surface = GetNodeProp(elem.propertyId) as SurfaceProperty;
            if (obj != null && surface != null && surface.ColorArgb != 0)
            {
                obj.SetColor(Color.FromArgb(surface.ColorArgb));
            }
            return base.SetMiddleWareElemProp(elem, obj);
        }
    }
}

namespace TGS3DBaseModule.Element.ElementOper
{
    public class TGS3DWellTopOper : TGS3DBaseElemOper
    {
        public TGS3DWellTopOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.WellFilter; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.WellTop; }

        /// <summary>Checks or unchecks a mark folder's tops on the filtered wells (well code -> the well's filter node).</summary>
        public void RespondMarkWellCheck(bool bCheck, string markFolderGuid, Dictionary<string, string> wellCodeAndGuid)
        {
            List<string> tags = _param.formInfo.BindTagList.CheckTagDataGuidList;
            tags.Remove(markFolderGuid);
            _param.formInfo.nonePropertyTagGuids.Remove(markFolderGuid);
            if (bCheck)
            {
                tags.Add(markFolderGuid);
                _param.formInfo.nonePropertyTagGuids.Add(markFolderGuid);
            }
            foreach (string guid in wellCodeAndGuid.Values)
            {
                DataProperty prop = GetNodeProp(guid);
                if (prop != null)
                {
                    RespondCheck(bCheck, prop);
                }
            }
        }

        /// <summary>Redraws the tops shown for the mark folder.</summary>
        public void RefreshMarkFolderMiddleWareElem(string markFolderGuid)
        {
            foreach (TGS3DBaseElem elem in GetModuleTypeElemsHasObj(GetTypeId()).Where(e => e.puid == markFolderGuid))
            {
                RefreshMiddleWareElem(elem);
            }
        }
    }

    public class TGS3DPolyLineSliceOper : TGS3DBaseElemOper
    {
        public TGS3DPolyLineSliceOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.AMPolyLine; }

        /// <summary>Re-sends the slice's projected data after object updateGuid changed; false when the slice has no object.</summary>
        public virtual bool UpdateProjElemData(TGS3DBaseElem elem, string updateGuid)
        {
            BaseObject3D obj = GetMiddleWareElem(elem.uid);
            obj?.RefreshData(true);
            return obj != null;
        }

        /// <summary>True when guid is the slice's own property, so the slice itself goes.</summary>
        public virtual bool RemoveVisualElem(TGS3DBaseElem elem, string guid)
        {
            return elem.propertyId == guid;
        }
    }
}

namespace TGS3DBaseModule.Element.ElementOper
{
    public class TGS3DWellCurveOper : TGS3DBaseElemOper
    {
        public TGS3DWellCurveOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_WellLog; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.WellCurve; }
    }

    public class TGS3DGlobalCurveOper : TGS3DBaseElemOper
    {
        public TGS3DGlobalCurveOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_GlobalLog; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.GlobalCurve; }
    }

    public class TGS3DWellHoleOper : TGS3DBaseElemOper
    {
        public TGS3DWellHoleOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.WellHoleProterties; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.WellHole; }
    }

    public class TGS3DMarkFolderOper : TGS3DBaseElemOper
    {
        public TGS3DMarkFolderOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.Type_MarkFolder; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.AMMarkFolder; }
    }

    public class TGS3DSeismLineOper : TGS3DBaseElemOper
    {
        public TGS3DSeismLineOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_Seism; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.SeismLine; }
    }

    public class TGS3DSeismOper : TGS3DBaseElemOper
    {
        public TGS3DSeismOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_Seism; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.Seism; }
    }

    public class TGS3DWellSliceOper : TGS3DBaseElemOper
    {
        public TGS3DWellSliceOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_TrackSection; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.WellSlice; }
    }

    public class TGS3DGeologyModelOper : TGS3DBaseElemOper
    {
        public TGS3DGeologyModelOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.GeologyLayer; }
    }

    public class TGS3DPointCloudOper : TGS3DBaseElemOper
    {
        public TGS3DPointCloudOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_PointData; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.PointCloud; }
    }

    public class TGS3DFaultSurfaceOper : TGS3DBaseElemOper
    {
        public TGS3DFaultSurfaceOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_Interpretation; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.FaultSurface; }
    }

    public class TGS3DPolygonOper : TGS3DBaseElemOper
    {
        public TGS3DPolygonOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.Polygon; }
    }
}
