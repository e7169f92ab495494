// Stand-in for the 3D base module's standard element operators (TGS3DBaseModule.Element.ElementOper):
// each reads its kind of data from the project and loads it into its scene object; and the base style panel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TGS.BaseData;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.ModuleInterface.Window;
using TGS.DataInterface.DataModel;
using TGS.DataInterface.DataModel.Entity;
using TGS.DataInterface.DataModel.Wrapper;
using TGS3DBaseModule.Control;
using TGS3DBaseModule.Element.ElementAssist;
using TGS3DBaseModule.Element.ElemProperty;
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

        /// <summary>The point of a well's path at a measured depth, or null outside the path.</summary>
        internal static double[] PathPoint(TGSProject project, string wellCode, double md)
        {
            WellDataDeviation dev = new WellDataAssist.WellDataLoader(project).GetWellDeviationByMdRange(wellCode, md, md, false);
            return dev.Xs.Count == 0 || double.IsNaN(md) ? null : new[] { dev.Xs[0], dev.Ys[0], (double)dev.Datas[2].Values[0] };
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
            base.SetElemData(elem, prop);
        }

        /// <summary>Yellow, as a line or a pipe of the track style's width.</summary>
        public override bool SetMiddleWareElemProp(TGS3DBaseElem elem, BaseObject3D obj)
        {
            obj?.SetColor(Color.Yellow);
            SetTrackStyle(obj as Track3D, elem?.Property as TGS3DTrackProperty);
            return base.SetMiddleWareElemProp(elem, obj);
        }

        internal static void SetTrackStyle(Track3D track, TGS3DTrackProperty style)
        {
            if (track != null && style != null)
            {
                track.SetDispMode(style.TrackLineStyle);
                track.SetRadius(style.TrackLineStyle == 0 ? style.TrackLineWidth : style.TrackPipeWidth);
            }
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
            obj.Lines = GridLines(DataProxy3D.ReadXYZFile(DataProxy3D.GetFileEntityPath<SurfaceEntity>(_project, elem.propertyId)), true);
            base.SetElemData(elem, prop);
        }

        /// <summary>Grid points joined along their rows (same y), and along their columns when asked.</summary>
        internal static List<List<double[]>> GridLines(List<double[]> points, bool columns)
        {
            IEnumerable<List<double[]>> rows = points.GroupBy(p => p[1]).Select(g => g.OrderBy(p => p[0]).ToList());
            return (columns ? rows.Concat(points.GroupBy(p => p[0]).Select(g => g.OrderBy(p => p[1]).ToList())) : rows).ToList();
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
    /// <summary>The tops of one mark folder on one well: the element is the well (its guid is its code), puid the folder.</summary>
    public class TGS3DWellTopOper : TGS3DBaseElemOper
    {
        private string m_markFolderGuid;

        public TGS3DWellTopOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_Well; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.WellTop; }

        /// <summary>The folder of the last well filter, else the project's first mark folder.</summary>
        protected override void SetParentID(TGS3DBaseElem elem, DataProperty prop)
        {
            elem.puid = m_markFolderGuid ?? GetPropertyInfo().GetPropertyList<MarkFolderProperty>(PropertyType.Type_MarkFolder).Select(f => f.Guid).FirstOrDefault();
        }

        public override void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
            BaseObject3D obj = GetMiddleWareElem(elem.uid);
            if (obj == null)
            {
                return;
            }
            TGS3DMarkFolderOper.LoadTops(_project, GetNodeProp(PropertyType.Type_MarkFolder, elem.puid) as MarkFolderProperty, new[] { elem.propertyId }, obj);
            base.SetElemData(elem, prop);
        }

        /// <summary>Checks or unchecks a mark folder's tops on the filtered wells (well code -> the well's guid).</summary>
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
            m_markFolderGuid = markFolderGuid;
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
    /// <summary>A log curve of a well, drawn beside the well's path.</summary>
    public class TGS3DWellCurveOper : TGS3DBaseElemOper
    {
        public TGS3DWellCurveOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_WellLog; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.WellCurve; }

        public override void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
            Curve3D obj = GetMiddleWareElem(elem.uid) as Curve3D;
            WellLogProperty log = GetNodeProp(elem.propertyId) as WellLogProperty;
            if (obj == null || log == null)
            {
                return;
            }
            List<double[]> samples = new List<double[]>();
            List<double> values = new List<double>();
            IPointList points = _project.getWellDataPoint(log.WellCode, log.TableName);
            foreach (IPoint point in points == null ? new List<IPoint>() : points.getAllPoint())
            {
                double value;
                double[] at = TGS3DWellOper.PathPoint(_project, log.WellCode, point.getDepth());
                if (at != null && double.TryParse(point.getValue(log.LogName) as string, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    samples.Add(at);
                    values.Add(value);
                }
            }
            obj.SetCurveData(samples, values);
            base.SetElemData(elem, prop);
        }

        public override bool SetMiddleWareElemProp(TGS3DBaseElem elem, BaseObject3D obj)
        {
            obj?.SetColor(Color.Lime);
            return base.SetMiddleWareElemProp(elem, obj);
        }
    }

    /// <summary>A global log: checking it checks or unchecks that log's curve on each well that has it, through the well curve operator.</summary>
    public class TGS3DGlobalCurveOper : TGS3DBaseElemOper
    {
        public TGS3DGlobalCurveOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.PT_GlobalLog; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.GlobalCurve; }

        public override TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            PropertyInfo info = GetPropertyInfo();
            foreach (WellLogProperty log in info.GetPropertyList<WellLogProperty>(PropertyType.PT_WellLog).Where(l => info.GetGlobalLogProperty(l.LogName, l.VersionNo) == prop))
            {
                GetElemOper((int)TGS3DBaseElem.TGSElement.WellCurve).RespondCheck(bCheck, log);
            }
            return null;
        }
    }

    /// <summary>The boreholes of every well under the wells node, drawn in the window's well style (a line or a pipe).</summary>
    public class TGS3DWellHoleOper : TGS3DBaseElemOper
    {
        public TGS3DWellHoleOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.WellHoleProterties; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.WellHole; }

        public override TGS3DBaseElem CreateModuleElem(string propertyID)
        {
            TGS3DBaseElem elem = base.CreateModuleElem(propertyID);
            if (!(elem.Property is TGS3DWellProperty))
            {
                elem.Property = _param.formInfo.globalWellProperty;
            }
            return elem;
        }

        protected override BaseObject3D CreateMiddleWareElemObj(TGS3DBaseElem elem, string name)
        {
            return _param.VisualCtrl.CreateObject((int)ElemType.ET3D_Track, elem.propertyId, name, elem.uid.ToString());
        }

        public override void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
            BaseObject3D obj = GetMiddleWareElem(elem.uid);
            if (obj == null)
            {
                return;
            }
            obj.Lines = GetPropertyInfo().GetAllWellProperties().Where(w => w.ParentGuid == elem.propertyId).Select(w => DataProxy3D.GetWellPath(_project, w.Guid)).ToList();
            base.SetElemData(elem, prop);
        }

        public override bool SetMiddleWareElemProp(TGS3DBaseElem elem, BaseObject3D obj)
        {
            obj?.SetColor(Color.Silver);
            TGS3DWellTrackOper.SetTrackStyle(obj as Track3D, (elem?.Property as TGS3DWellProperty)?.trackProp);
            return base.SetMiddleWareElemProp(elem, obj);
        }

        /// <summary>The wells node's style is the window's well style.</summary>
        public override void UpdateElemSetting(string propGuid, TGS3DElemProperty property)
        {
            _param.formInfo.globalWellProperty = property as TGS3DWellProperty ?? _param.formInfo.globalWellProperty;
            base.UpdateElemSetting(propGuid, property);
        }
    }

    /// <summary>A mark folder: its tops on every well, named and coloured from the folder's discrete colour template.</summary>
    public class TGS3DMarkFolderOper : TGS3DBaseElemOper
    {
        public TGS3DMarkFolderOper(TGSProject project, TGS3DBaseParam param) : base(project, param) { }
        public override PropertyType GetPropertyType() { return PropertyType.Type_MarkFolder; }
        public override int GetTypeId() { return (int)TGS3DBaseElem.TGSElement.AMMarkFolder; }

        protected override BaseObject3D CreateMiddleWareElemObj(TGS3DBaseElem elem, string name)
        {
            return _param.VisualCtrl.CreateObject((int)ElemType.ET3D_DepthPoint, elem.propertyId, name, elem.uid.ToString());
        }

        public override void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
            BaseObject3D obj = GetMiddleWareElem(elem.uid);
            if (obj == null)
            {
                return;
            }
            LoadTops(_project, GetNodeProp(elem.propertyId) as MarkFolderProperty, GetPropertyInfo().GetAllWellProperties().Select(w => w.Guid), obj);
            base.SetElemData(elem, prop);
        }

        /// <summary>The folder's tops on the given wells as named points, each in its template colour.</summary>
        internal static void LoadTops(TGSProject project, MarkFolderProperty folder, IEnumerable<string> wellCodes, BaseObject3D obj)
        {
            List<double[]> points = new List<double[]>();
            List<string> names = new List<string>();
            List<int> colors = new List<int>();
            string table = folder?.TableName;
            TGS.Template.ProperTemplate.DisColorTagData template = folder == null ? null : project.GetTemplateManager().GetColorTemplateManager().GetDisColorTagData(folder.DisColorTagName);
            foreach (string wellCode in table == null ? new string[0] : wellCodes)
            {
                IPointList tops = project.getWellDataPoint(wellCode, table);
                foreach (IPoint top in tops == null ? new List<IPoint>() : tops.getAllPoint())
                {
                    double[] at = TGS3DWellOper.PathPoint(project, wellCode, top.getDepth());
                    if (at != null)
                    {
                        string name = new MarkData(top).Name;
                        points.Add(at);
                        names.Add(name);
                        colors.Add((template == null ? Color.White : template.MatchColors(name).backColor).ToArgb());
                    }
                }
            }
            DepthPoint3D depthPoints = obj as DepthPoint3D;
            if (depthPoints != null)
            {
                depthPoints.SetPointData(points, names, colors);
            }
            else
            {
                obj.Points = points;
            }
        }
    }

    /// <summary>
    /// The base style panel: the element's colour (or its node's), its transparency and, for wells and tracks, the
    /// line width; each choice raises UpdatePropEvent with the changed style.
    /// </summary>
    public class TGS3DStyleSettingControl : UserControl, ISettingControl
    {
        private static readonly Color[] s_colors = { Color.Empty, Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.White };
        private readonly TGS3DElemProperty m_prop;
        private readonly string m_guid;
        public readonly ComboBox ColorCombo, TransparenceCombo, LineWidthCombo;
        public Action<string, TGS3DElemProperty> UpdatePropEvent;

        public TGS3DStyleSettingControl(TGS3DElemProperty prop, string guid)
        {
            m_prop = prop ?? new TGS3DElemProperty();
            m_guid = guid;
            Size = new Size(240, 100);
            TGS3DTrackProperty track = m_prop as TGS3DTrackProperty ?? (m_prop as TGS3DWellProperty)?.trackProp;
            ColorCombo = AddCombo("颜色", 0, s_colors.Select(c => (object)(c.IsEmpty ? "节点颜色" : c.Name)).ToArray(),
                Math.Max(0, Array.FindIndex(s_colors, c => c.ToArgb() == m_prop.ColorArgb)), i => m_prop.ColorArgb = s_colors[i].IsEmpty ? 0 : s_colors[i].ToArgb());
            TransparenceCombo = AddCombo("透明度", 1, TGS3DControlParam.s_listTransparence, m_prop.Transparence / 10, i => m_prop.Transparence = i * 10);
            LineWidthCombo = track == null ? null : AddCombo("线宽", 2, TGS3DControlParam.s_listLineWidth,
                Math.Max(0, Math.Min(4, (int)track.TrackLineWidth - 1)), i => { track.TrackLineStyle = 0; track.TrackLineWidth = i + 1; });
        }

        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        private ComboBox AddCombo(string caption, int row, object[] items, int selected, Action<int> apply)
        {
            Controls.Add(new Label { Text = caption, Bounds = new Rectangle(4, 6 + row * 30, 60, 20) });
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(70, 4 + row * 30, 150, 24) };
            combo.Items.AddRange(items);
            combo.SelectedIndex = Math.Min(selected, items.Length - 1);
            combo.SelectedIndexChanged += (s, e) =>
            {
                apply(combo.SelectedIndex);
                UpdatePropEvent?.Invoke(m_guid, m_prop);
            };
            Controls.Add(combo);
            return combo;
        }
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
