// Stand-in for the 3D renderer (BELNEZAControl3D, TGSControl3D): no 3D engine. A WinForms control keeps
// its scene objects by uid and the camera state, and paints each object's points and lines, seen from
// the chosen direction, with GDI+. Saving an image writes what it paints.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TGSControl3D;

namespace BELNEZAControl3D
{
    /// <summary>The camera and the scene-wide settings of one view.</summary>
    public partial class BELNEZAView3D
    {
        public int ViewDirect;
        public bool ParallelProjection;
        public double ZScale = 1;
        public Color BackColor = Color.Black;
        public bool ColorBarVisible, AxisVisible, CompassVisible = true, SliceVisible = true;
        public bool FlattenFlag;
        public double ClipTop = double.MaxValue, ClipBottom = double.MinValue;
        public double Scale = 1, CenterU, CenterV;
        public double[] AxisRange;
        private object[] m_defaultView;

        public void SetClipPlaneZValue(double top, double bottom)
        {
            ClipTop = top;
            ClipBottom = bottom;
        }

        public void SetFlattenFlag(bool flag)
        {
            FlattenFlag = flag;
        }

        public void SaveDefaultView()
        {
            m_defaultView = new object[] { ViewDirect, ParallelProjection, Scale, CenterU, CenterV };
        }

        public bool RestoreDefaultView()
        {
            if (m_defaultView == null)
            {
                return false;
            }
            ViewDirect = (int)m_defaultView[0];
            ParallelProjection = (bool)m_defaultView[1];
            Scale = (double)m_defaultView[2];
            CenterU = (double)m_defaultView[3];
            CenterV = (double)m_defaultView[4];
            return true;
        }

        /// <summary>Screen axes (u right, v up) and depth for a scene point seen from ViewDirect.</summary>
        public void Project(double x, double y, double z, out double u, out double v, out double depth)
        {
            z *= ZScale;
            switch (ViewDirect)
            {
                case 1: u = -x; v = y; depth = z; break;      // below
                case 2: u = y; v = z; depth = x; break;       // east
                case 3: u = -y; v = z; depth = -x; break;     // west
                case 4: u = x; v = z; depth = y; break;       // south
                case 5: u = -x; v = z; depth = -y; break;     // north
                default: u = x; v = y; depth = -z; break;     // above
            }
        }

        public bool IsClipped(double z)
        {
            return FlattenFlag && (z > ClipTop || z < ClipBottom);
        }

        /// <summary>Fits the camera to the given objects in a client area of the given size.</summary>
        public void FitAll(IEnumerable<BaseObject3D> objects, Size size)
        {
            SetDepthRange(objects);
            double minU = double.MaxValue, maxU = double.MinValue, minV = double.MaxValue, maxV = double.MinValue;
            foreach (double[] p in objects.SelectMany(o => o.AllPoints()).Where(p => !IsClipped(p[2])))
            {
                Project(p[0], p[1], p[2], out double u, out double v, out double d);
                minU = Math.Min(minU, u); maxU = Math.Max(maxU, u);
                minV = Math.Min(minV, v); maxV = Math.Max(maxV, v);
            }
            if (minU > maxU)
            {
                Scale = 1; CenterU = CenterV = 0;
                return;
            }
            CenterU = (minU + maxU) / 2;
            CenterV = (minV + maxV) / 2;
            double w = Math.Max(maxU - minU, 1e-6), h = Math.Max(maxV - minV, 1e-6);
            Scale = Math.Min(size.Width * 0.75 / w, size.Height * 0.75 / h);
        }

        public void AutoSetAxisRange(IEnumerable<BaseObject3D> objects)
        {
            List<double[]> points = objects.SelectMany(o => o.AllPoints()).ToList();
            AxisRange = points.Count == 0 ? null : new double[]
            {
                points.Min(p => p[0]), points.Max(p => p[0]), points.Min(p => p[1]),
                points.Max(p => p[1]), points.Min(p => p[2]), points.Max(p => p[2])
            };
        }

        public PointF ToScreen(double x, double y, double z, Size size)
        {
            Project(x, y, z, out double u, out double v, out double depth);
            double f = 1;
            if (!ParallelProjection)
            {
                // A plain perspective: what lies nearer the eye is drawn up to a quarter larger.
                f = 1 / (1 + 0.2 * (depth - m_centerDepth) / m_depthRange);
            }
            return new PointF((float)(size.Width / 2 + (u - CenterU) * Scale * f),
                              (float)(size.Height / 2 - (v - CenterV) * Scale * f));
        }

        private double m_centerDepth, m_depthRange = 1;

        /// <summary>The perspective's depth scale: the scene's largest extent, so a flat scene is not skewed.</summary>
        private void SetDepthRange(IEnumerable<BaseObject3D> objects)
        {
            List<double[]> pts = objects.SelectMany(o => o.AllPoints()).Select(p => { Project(p[0], p[1], p[2], out double u, out double v, out double d); return new[] { u, v, d }; }).ToList();
            if (pts.Count == 0)
            {
                m_centerDepth = 0;
                m_depthRange = 1;
                return;
            }
            m_centerDepth = (pts.Min(p => p[2]) + pts.Max(p => p[2])) / 2;
            m_depthRange = Math.Max(Enumerable.Range(0, 3).Max(k => pts.Max(p => p[k]) - pts.Min(p => p[k])) / 2, 1e-6);
        }

        public void Draw(Graphics g, Size size, IEnumerable<BaseObject3D> objects)
        {
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            List<BaseObject3D> shown = objects.Where(o => o.IsShown(this)).ToList();
            SetDepthRange(shown);
            foreach (BaseObject3D obj in shown)
            {
                obj.Draw(g, this, size);
            }
            Color fore = BackColor.GetBrightness() > 0.5 ? Color.Black : Color.White;
            using (Pen pen = new Pen(fore))
            {
                if (AxisVisible)
                {
                    DrawAxis(g, size, pen);
                }
                if (CompassVisible)
                {
                    DrawCompass(g, size, pen);
                }
                if (ColorBarVisible)
                {
                    DrawColorBar(g, size, shown, pen);
                }
            }
        }

        private void DrawAxis(Graphics g, Size size, Pen pen)
        {
            double[] r = AxisRange;
            if (r == null)
            {
                g.DrawLine(pen, 30, size.Height - 30, size.Width - 60, size.Height - 30);
                g.DrawLine(pen, 30, size.Height - 30, 30, 30);
                return;
            }
            double[] xs = { r[0], r[1] }, ys = { r[2], r[3] }, zs = { r[4], r[5] };
            var corners = (from x in xs from y in ys from z in zs select new[] { x, y, z }).ToList();
            for (int i = 0; i < corners.Count; i++)
            {
                for (int j = i + 1; j < corners.Count; j++)
                {
                    int same = Enumerable.Range(0, 3).Count(k => corners[i][k] == corners[j][k]);
                    if (same == 2)
                    {
                        g.DrawLine(pen, ToScreen(corners[i][0], corners[i][1], corners[i][2], size), ToScreen(corners[j][0], corners[j][1], corners[j][2], size));
                    }
                }
            }
        }

        private void DrawCompass(Graphics g, Size size, Pen pen)
        {
            // The arrow points to where north lies on the screen for the current direction.
            Project(0, 1, 0, out double u, out double v, out double d);
            Project(0, 0, 0, out double u0, out double v0, out double d0);
            PointF c = new PointF(size.Width - 40, 40);
            double du = u - u0, dv = v - v0;
            double len = Math.Sqrt(du * du + dv * dv);
            PointF tip = len < 1e-9 ? c : new PointF((float)(c.X + 25 * du / len), (float)(c.Y - 25 * dv / len));
            g.DrawEllipse(pen, c.X - 28, c.Y - 28, 56, 56);
            g.DrawLine(pen, c, tip);
        }
    }

    /// <summary>The painting control of the renderer.</summary>
    public class VisualControl3D : Control
    {
        protected readonly BELNEZAView3D m_view = new BELNEZAView3D();
        protected readonly Dictionary<string, BaseObject3D> m_objects = new Dictionary<string, BaseObject3D>();

        public VisualControl3D()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public BELNEZAView3D GetAttachView()
        {
            return m_view;
        }

        public IEnumerable<BaseObject3D> Objects
        {
            get { return m_objects.Values; }
        }

        public Bitmap GetImage()
        {
            Bitmap bmp = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                m_view.Draw(g, bmp.Size, m_objects.Values);
            }
            return bmp;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            m_view.Draw(e.Graphics, ClientSize, m_objects.Values);
        }
    }
}

namespace TGSControl3D
{
    /// <summary>The module's renderer control: scene objects by uid.</summary>
    public partial class VisualControl3D : BELNEZAControl3D.VisualControl3D
    {
        public void AddObject(BaseObject3D obj)
        {
            m_objects[obj.uid] = obj;
        }

        public BaseObject3D get_Elements(Guid id)
        {
            return GetObject(id.ToString());
        }

        public BaseObject3D GetObject(string uid)
        {
            BaseObject3D obj;
            return uid != null && m_objects.TryGetValue(uid, out obj) ? obj : null;
        }

        public bool RemoveObject(string uid)
        {
            return m_objects.Remove(uid);
        }

        public void RemoveAllObjects()
        {
            m_objects.Clear();
        }
    }

    /// <summary>A scene object: polylines and points in scene coordinates, with its display state.</summary>
    public partial class BaseObject3D
    {
        public string uid, propertyId, name;
        public Color Color = Color.White;
        public float Opacity = 1;
        public bool Visible = true;
        public bool NameVisible;
        public List<List<double[]>> Lines = new List<List<double[]>>();
        public List<double[]> Points = new List<double[]>();

        public IEnumerable<double[]> AllPoints()
        {
            return Lines.SelectMany(l => l).Concat(Points);
        }

        protected internal virtual bool IsSlice
        {
            get { return false; }
        }

        public bool IsShown(BELNEZAControl3D.BELNEZAView3D view)
        {
            return Visible && (view.SliceVisible || !IsSlice);
        }

        public virtual void SetColor(Color color)
        {
            Color = color;
        }

        public virtual void SetVisibility(bool visible)
        {
            Visible = visible;
        }

        public int DepthType;

        public virtual void SetDepthType(int index, int depthType)
        {
            DepthType = depthType;
        }

        public virtual void RefreshData(bool bRebuild = false)
        {
        }

        protected internal virtual void Draw(Graphics g, BELNEZAControl3D.BELNEZAView3D view, Size size)
        {
            Color c = Color.FromArgb((int)(255 * Math.Max(0, Math.Min(1, Opacity))), Color);
            using (Pen pen = new Pen(c, 2))
            using (Brush brush = new SolidBrush(c))
            {
                foreach (List<double[]> line in Lines)
                {
                    for (int i = 1; i < line.Count; i++)
                    {
                        if (view.ClipSegment(line[i - 1], line[i], out double[] a, out double[] b))
                        {
                            g.DrawLine(pen, view.ToScreen(a[0], a[1], a[2], size), view.ToScreen(b[0], b[1], b[2], size));
                        }
                    }
                }
                foreach (double[] p in Points.Where(p => !view.IsClipped(p[2])))
                {
                    PointF s = view.ToScreen(p[0], p[1], p[2], size);
                    g.FillEllipse(brush, s.X - 3, s.Y - 3, 6, 6);
                    if (NameVisible && !string.IsNullOrEmpty(name))
                    {
                        using (Font font = new Font(FontFamily.GenericSansSerif, 9))
                        {
                            g.DrawString(name, font, brush, s.X + 4, s.Y - 14);
                        }
                    }
                }
            }
        }
    }
}
