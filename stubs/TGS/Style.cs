// Stand-in for the renderer's style setters (TGSControl3D scene objects, BELNEZAView3D colour bar and axis): each keeps
// what the module's style templates set, and the painter draws each object's plain geometry in its colour.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using BELNEZAControl3D;
using TGS;
using TGS.Rendering;
using TGSControl3D.Template;

namespace TGSControl3D
{
    public partial class BaseObject3D
    {
        public ColorBarData ColorBar;
        public bool UseColorBar;
        public string Alias = "";
        public double Radius;
        public float LabelFontSize = 9, PointSize = 6;
        public bool PointSphere = true;
        public List<int> ColorList = new List<int>();

        public void SetColorBarData(DataParameter data) { ColorBar = ColorBarData.Parser.ParseFrom(data.Data); }
        public void SetUseColorBarFlag(bool flag, bool bForceFlag = false) { UseColorBar = flag; }
        public void SetOpacity(float opacity) { Opacity = opacity; }
        public void SetRealVisibility(bool visible) { Visible = visible; }
        public void SetAlias(string alias) { Alias = alias ?? ""; }
        public void SetLableFontSize(float size) { LabelFontSize = size; }
        public void SetRadius(double radius, bool bForceFlag = false) { Radius = radius; }
        public void SetPointSize(float size, bool bForceFlag = false) { PointSize = size; }
        public void SetPointSphereShapeFlag(bool sphere, bool bForceFlag = false) { PointSphere = sphere; }

        /// <summary>One colour per part (interval, tick); the list is copied, so the caller may reuse its own.</summary>
        public void SetColorList(List<int> colors) { ColorList = colors == null ? new List<int>() : new List<int>(colors); }

        /// <summary>The colour of a value on a bar of evenly spaced colours from its min to its max; empty without colours.</summary>
        public static Color BarColor(ColorBarData bar, double value)
        {
            if (bar == null || bar.Colors.Count == 0)
            {
                return Color.Empty;
            }
            double t = bar.MaxValue == bar.MinValue ? 0 : (value - bar.MinValue) / (bar.MaxValue - bar.MinValue);
            t = Math.Max(0, Math.Min(1, t)) * (bar.Colors.Count - 1);
            int i = Math.Min((int)t, bar.Colors.Count - 1);
            Color a = Color.FromArgb(bar.Colors[i]), b = Color.FromArgb(bar.Colors[Math.Min(i + 1, bar.Colors.Count - 1)]);
            double f = t - i;
            return Color.FromArgb((int)(a.A + (b.A - a.A) * f), (int)(a.R + (b.R - a.R) * f), (int)(a.G + (b.G - a.G) * f), (int)(a.B + (b.B - a.B) * f));
        }

        /// <summary>The colour of a vertex: by its z on the colour bar when the bar is used, else the object's colour.</summary>
        protected Color VertexColor(double[] p)
        {
            return UseColorBar && ColorBar != null && ColorBar.Colors.Count > 0 ? BarColor(ColorBar, p[2]) : Color;
        }

        /// <summary>The colour with the object's opacity.</summary>
        protected Color Fade(Color c)
        {
            return Color.FromArgb((int)(c.A * Math.Max(0, Math.Min(1, Opacity))), c);
        }

        /// <summary>Draws each segment of the lines, cut at the clip planes, in the colour of its first vertex; dashed when a pattern is given.</summary>
        protected void PaintLines(Graphics g, BELNEZAView3D view, Size size, IEnumerable<List<double[]>> lines, Func<double[], Color> colorOf, float width, float[] dash)
        {
            foreach (List<double[]> line in lines)
            {
                for (int i = 1; i < line.Count; i++)
                {
                    double[] a, b;
                    if (!view.ClipSegment(line[i - 1], line[i], out a, out b))
                    {
                        continue;
                    }
                    using (Pen pen = new Pen(colorOf(a), Math.Max(0.5f, width)))
                    {
                        if (dash != null)
                        {
                            pen.DashPattern = dash;
                        }
                        g.DrawLine(pen, view.ToScreen(a[0], a[1], a[2], size), view.ToScreen(b[0], b[1], b[2], size));
                    }
                }
            }
        }

        /// <summary>Draws points of the given pixel size: discs for spheres, squares otherwise.</summary>
        protected void PaintPoints(Graphics g, BELNEZAView3D view, Size size, IEnumerable<double[]> points, Func<double[], Color> colorOf, float pixels)
        {
            foreach (double[] p in points.Where(p => !view.IsClipped(p[2])))
            {
                PointF s = view.ToScreen(p[0], p[1], p[2], size);
                using (Brush brush = new SolidBrush(colorOf(p)))
                {
                    if (PointSphere)
                    {
                        g.FillEllipse(brush, s.X - pixels / 2, s.Y - pixels / 2, pixels, pixels);
                    }
                    else
                    {
                        g.FillRectangle(brush, s.X - pixels / 2, s.Y - pixels / 2, pixels, pixels);
                    }
                }
            }
        }

        /// <summary>A dash pattern for a stipple pattern (-1 solid, anything else dashed).</summary>
        protected static float[] Dash(int pattern)
        {
            return pattern == -1 ? null : new float[] { 4, 3 };
        }
    }

    /// <summary>A well: its name sits on the head point, or on the last point when the name position is the bottom.</summary>
    public partial class Well3D
    {
        public int NamePos, SymbolPos;
        public bool SymbolVisible = true;
        public float SymbolSize = 5;
        public string[] AttachSurfacePath = { "", "" };
        public int[] AttachSurfaceDepthType = new int[2];

        public void SetElemVisibility(bool showName, bool bForceFlag = false) { NameVisible = showName; }

        public void SetPos(int posType, StyleElemType which, bool bForceFlag = false)
        {
            if (which == StyleElemType.SET_Name)
            {
                NamePos = posType;
            }
            else
            {
                SymbolPos = posType;
            }
            PlaceName();
        }

        public void SetAttachSurfacePath(string path, StyleElemType which, bool bForceFlag = false) { AttachSurfacePath[(int)which] = path ?? ""; }

        public void SetAttachSurfaceDepthType(int depthType, StyleElemType which, bool bForceFlag = false) { AttachSurfaceDepthType[(int)which] = depthType; }
        public void SetWellSymbolVisibility(bool visible) { SymbolVisible = visible; }
        public void SetWellSymbolSize(float size) { SymbolSize = size; }

        /// <summary>Puts the name point on the path: its last point for the bottom, else its first.</summary>
        private void PlaceName()
        {
            List<double[]> path = Lines.FirstOrDefault();
            if (path == null || path.Count == 0)
            {
                return;
            }
            Points = new List<double[]> { NamePos == (int)ElemPosType.EPT_Bottom ? path.Last() : path.First() };
        }
    }

    /// <summary>A well track: a line of Radius pixels or a pipe Radius scene units wide; the tick settings are kept.</summary>
    public partial class Track3D
    {
        public int DispMode, Units;
        public Color TickColor = Color.White;
        public double DepthInterval = 10;
        public bool[] TickVisible = new bool[2];
        public int[][] TickFormat = { new int[0], new int[0] };

        public void SetDispMode(int mode, bool bForceFlag = false) { DispMode = mode; }
        public void SetTickColor(Color color, bool bForceFlag = false) { TickColor = color; }
        public void SetDepthInterval(double interval, bool bForceFlag = false) { DepthInterval = interval; }
        public void SetUnits(int units, bool bForceFlag = false) { Units = units; }
        public void SetTickVisibility(int side, bool visible, bool bForceFlag = false) { TickVisible[side] = visible; }
        public void SetTickFormat(int side, int[] format, bool bForceFlag = false) { TickFormat[side] = format ?? new int[0]; }

        protected internal override void Draw(Graphics g, BELNEZAView3D view, Size size)
        {
            float width = DispMode == 0 ? (float)Radius : (float)(Radius * view.Scale);
            PaintLines(g, view, size, Lines, p => Fade(Color), width > 0 ? width : 2, null);
        }
    }

    /// <summary>A surface drawn as its grid, coloured by depth on its colour bar or in one colour; the contour settings are kept.</summary>
    public partial class Surface3D
    {
        public bool ContourVisible;
        public float ContourWidth = 1;
        public int ContourStipple = -1, OverstrikingFrequency = 5, TickMarkDecimalDigits = 2;
        public double ContourMin, ContourMax, ContourInterval, TickMarkStartPos, TickMarkInterval;
        public bool TickMarkVisible, OnlyOverstrikingTickMark;
        public float ContourFontSize = 8;
        public Color ContourColor = Color.Black;
        public ColorBarData ContourColorBar;

        public void SetContourLineRealVisibility(bool visible) { ContourVisible = visible; }
        public void SetContourLineVisibility(bool visible) { ContourVisible = visible; }
        public void SetContourLineWidth(float width) { ContourWidth = width; }
        public void SetContourLineStipplePattern(int pattern) { ContourStipple = pattern; }
        public void SetContourLineMinValue(double value, bool bForceFlag = false) { ContourMin = value; }
        public void SetContourLineMaxValue(double value, bool bForceFlag = false) { ContourMax = value; }
        public void SetContourLineInterval(double value, bool bForceFlag = false) { ContourInterval = value; }
        public void SetContourLineOverstrikingFrequency(int frequency) { OverstrikingFrequency = frequency; }
        public void SetContourLineTickMarkVisibility(bool visible) { TickMarkVisible = visible; }
        public void SetContourLineOnlyOverstrikingLineTickMarkVisibility(bool visible) { OnlyOverstrikingTickMark = visible; }
        public void SetContourLineLableFontSize(float size) { ContourFontSize = size; }
        public void SetContourLineTickMarkDecimalDigits(int digits) { TickMarkDecimalDigits = digits; }
        public void SetContourLineTickMarkStartPos(double pos, bool bForceFlag = false) { TickMarkStartPos = pos; }
        public void SetContourLineTickMarkInterval(double interval, bool bForceFlag = false) { TickMarkInterval = interval; }
        public void SetContourLineColorBarData(DataParameter data) { ContourColorBar = ColorBarData.Parser.ParseFrom(data.Data); }

        public void SetContourLineColor(Color color)
        {
            ContourColor = color;
            ContourColorBar = null;
        }

        protected internal override void Draw(Graphics g, BELNEZAView3D view, Size size)
        {
            PaintLines(g, view, size, Lines, p => Fade(VertexColor(p)), 2, null);
        }
    }

    /// <summary>Well tops: labels (ticks), point size and colours.</summary>
    public partial class DepthPoint3D
    {
        public bool DispTick = true;
        public int ShowMarkCount = 20;
        public List<int> SymbolColorList = new List<int>();

        public void SetDispTick(bool show) { DispTick = NameVisible = show; }
        public void SetShowMarkCount(int count, bool bForceFlag = false) { ShowMarkCount = count; }

        /// <summary>The symbol colours; the first is the object's colour, which paints a point that has none in ColorList.</summary>
        public void SetSymbolColorList(List<int> colors)
        {
            SymbolColorList = colors == null ? new List<int>() : new List<int>(colors);
            if (SymbolColorList.Count > 0)
            {
                Color = Color.FromArgb(SymbolColorList[0]);
            }
        }
    }

    /// <summary>A well section: its body in its colour and opacity, a frame extended at both ends, and overlays by slot.</summary>
    public partial class WellSlice3D
    {
        public Color FrameLineColor = Color.White;
        /// <summary>No frame is drawn until a width is set.</summary>
        public float FrameLineWidth;
        public double ExtendStartLength, ExtendEndLength;
        /// <summary>Overlays by slot (7 = seismic): guid, depth type and file path.</summary>
        public Dictionary<int, object[]> Elements = new Dictionary<int, object[]>();

        public void SetFrameLineColor(Color color) { FrameLineColor = color; }
        public void SetFrameLineWidth(float width) { FrameLineWidth = width; }
        public void SetExtendStartLength(double length) { ExtendStartLength = length; }
        public void SetExtendEndLength(double length) { ExtendEndLength = length; }

        public void AddElement(string guid, int slot, int depthType, string filePath)
        {
            Elements[slot] = new object[] { guid, depthType, filePath };
        }

        public void DelPreElement(int slot) { Elements.Remove(slot); }

        /// <summary>The frame: the first line, lengthened along its end segments by the extend lengths.</summary>
        public List<double[]> Frame()
        {
            List<double[]> line = Lines.FirstOrDefault();
            if (line == null || line.Count < 2)
            {
                return new List<double[]>();
            }
            List<double[]> frame = new List<double[]>(line);
            frame[0] = Extend(line[1], line[0], ExtendStartLength);
            frame[frame.Count - 1] = Extend(line[line.Count - 2], line[line.Count - 1], ExtendEndLength);
            return frame;
        }

        private static double[] Extend(double[] from, double[] to, double length)
        {
            double len = Math.Sqrt(Enumerable.Range(0, 3).Sum(k => (to[k] - from[k]) * (to[k] - from[k])));
            return len == 0 ? to : Enumerable.Range(0, 3).Select(k => to[k] + (to[k] - from[k]) / len * length).ToArray();
        }

        protected internal override void Draw(Graphics g, BELNEZAView3D view, Size size)
        {
            base.Draw(g, view, size);
            if (FrameLineWidth > 0)
            {
                PaintLines(g, view, size, new[] { Frame() }, p => Fade(FrameLineColor), FrameLineWidth, null);
            }
            double[] at = Frame().FirstOrDefault();
            if (!string.IsNullOrEmpty(Alias) && at != null)
            {
                using (Font font = new Font(FontFamily.GenericSansSerif, 9))
                using (Brush brush = new SolidBrush(FrameLineColor))
                {
                    g.DrawString(Alias, font, brush, view.ToScreen(at[0], at[1], at[2], size));
                }
            }
        }
    }

    /// <summary>A point cloud: points of a size and shape, coloured by depth on the colour bar or in one colour.</summary>
    public partial class PointCloud3D
    {
        protected internal override void Draw(Graphics g, BELNEZAView3D view, Size size)
        {
            PaintPoints(g, view, size, AllPoints(), p => Fade(VertexColor(p)), Math.Max(1, PointSize));
        }
    }

    /// <summary>
    /// A fault: its sticks (Lines) as lines, the mesh between neighbouring sticks (with the opacity), and its points;
    /// each part (0 line, 1 mesh, 2 intersection line, 3 point) with its own visibility, colour or colour bar, width
    /// and pattern.
    /// </summary>
    public partial class Fault3D
    {
        public bool[] ElemVisible = { true, true, true, true };
        public bool[] ElemUseColorBar = new bool[4];
        public Color[] ElemColor = { Color.White, Color.White, Color.White, Color.White };
        public float[] ElemLineWidth = { 1, 1, 1, 1 };
        public int[] ElemStipple = { -1, -1, -1, -1 };

        public void SetElemVisibility(bool visible, int elem, bool bForceFlag = false) { ElemVisible[elem] = visible; }
        public void SetColorBarFlag(bool flag, int elem, bool bForceFlag = false) { ElemUseColorBar[elem] = flag; }
        public void SetColor(Color color, int elem, bool bForceFlag = false) { ElemColor[elem] = color; }
        public void SetLineWidth(float width, int elem, bool bForceFlag = false) { ElemLineWidth[elem] = width; }
        public void SetLineStipplePattern(int pattern, int elem, bool bForceFlag = false) { ElemStipple[elem] = pattern; }

        /// <summary>The colour of a vertex of a part: by depth on the colour bar when the part uses it.</summary>
        public Color PartColor(int elem, double[] p)
        {
            Color color = elem == 3 ? Color : ElemColor[elem];
            return ElemUseColorBar[elem] && ColorBar != null && ColorBar.Colors.Count > 0 ? BarColor(ColorBar, p[2]) : color;
        }

        protected internal override void Draw(Graphics g, BELNEZAView3D view, Size size)
        {
            if (ElemVisible[1])
            {
                // The mesh joins each vertex of a stick to the same vertex of the next stick.
                List<List<double[]>> mesh = Enumerable.Range(1, Math.Max(0, Lines.Count - 1))
                    .SelectMany(i => Lines[i].Take(Lines[i - 1].Count).Select((p, k) => new List<double[]> { Lines[i - 1][k], p })).ToList();
                PaintLines(g, view, size, mesh, p => Fade(PartColor(1, p)), 1, null);
            }
            if (ElemVisible[0])
            {
                PaintLines(g, view, size, Lines, p => PartColor(0, p), ElemLineWidth[0], Dash(ElemStipple[0]));
            }
            if (ElemVisible[3])
            {
                PaintPoints(g, view, size, Points, p => PartColor(3, p), Math.Max(1, PointSize));
            }
        }
    }

    public partial class VisualControl3D
    {
        public VisualControl3D()
        {
            m_view.Owner = this;
        }
    }
}

namespace BELNEZAControl3D
{
    /// <summary>The view's colour bar and axis settings, and the colour bar's drawing.</summary>
    public partial class BELNEZAView3D
    {
        internal VisualControl3D Owner;

        public bool ColorBarTitleVisible = true;
        public int ColorBarTitleFontSize = 10, ColorBarLabelFontSize = 10;
        public bool ColorBarTitleBold, ColorBarTitleItalic, ColorBarLabelBold, ColorBarLabelItalic;
        public double ColorBarWidth = 0.02, ColorBarHeight = 0.5;
        public Color ColorBarTextColor = Color.Empty;

        public float AxisTickLength = 6;
        public int AxisTickCount;
        public string AxisFontName = FontFamily.GenericSansSerif.Name;
        public float AxisFontSize = 8;
        public FontStyle AxisFontStyle = FontStyle.Regular;
        /// <summary>Mark step along x, y and z (0: no marks), and whether each axis' labels stand vertical.</summary>
        public int[] AxisMarkStep = new int[3];
        public bool[] AxisMarkVertical = new bool[3];
        public bool AxisGridVisible;
        public int AxisGridLineStyle;
        public float AxisGridLineWidth = 1;
        public Color AxisGridLineColor = Color.Gray;

        /// <summary>Fits the axis box to the objects of the control the view belongs to.</summary>
        public void AutoSetAxisRange() { AutoSetAxisRange(Owner == null ? Enumerable.Empty<TGSControl3D.BaseObject3D>() : Owner.Objects); }

        // The colour bar setters take a set mode, which is not used; the view has one bar.
        public void SetColorBarTitleVisibility(bool visible, int mode) { ColorBarTitleVisible = visible; }
        public void SetColorBarTitleFontSize(int size, int mode) { ColorBarTitleFontSize = size; }
        public void SetColorBarTitleFontBold(int bold, int mode) { ColorBarTitleBold = bold != 0; }
        public void SetColorBarTitleFontItalic(int italic, int mode) { ColorBarTitleItalic = italic != 0; }
        public void SetColorBarLabelFontSize(int size, int mode) { ColorBarLabelFontSize = size; }
        public void SetColorBarLabelFontBold(int bold, int mode) { ColorBarLabelBold = bold != 0; }
        public void SetColorBarLabelFontItalic(int italic, int mode) { ColorBarLabelItalic = italic != 0; }
        public void SetColorBarTextColor(Color color, int mode) { ColorBarTextColor = color; }
        public void SetColorBarWidth(double width) { ColorBarWidth = width; }
        public void SetColorBarHeight(double height) { ColorBarHeight = height; }

        public void SetColorBarWidthHeight(double width, double height)
        {
            ColorBarWidth = width;
            ColorBarHeight = height;
        }

        public void SetAxisMainTick(float length, int count)
        {
            AxisTickLength = length;
            AxisTickCount = count;
        }

        public void SetAxisMarkFont(string name, float size, FontStyle style)
        {
            AxisFontName = name;
            AxisFontSize = size;
            AxisFontStyle = style;
        }

        public void SetAxisMark(int axis, int step, bool vertical)
        {
            AxisMarkStep[axis] = step;
            AxisMarkVertical[axis] = vertical;
        }

        public void SetAxisGrid(bool visible, int lineStyle, float width, Color color)
        {
            AxisGridVisible = visible;
            AxisGridLineStyle = lineStyle;
            AxisGridLineWidth = width;
            AxisGridLineColor = color;
        }

        /// <summary>
        /// The colour bar at the right: the bar of the first shown object that is coloured by its bar, else a plain
        /// rainbow; sized by the width and height fractions.
        /// </summary>
        internal void DrawColorBar(Graphics g, Size size, IEnumerable<TGSControl3D.BaseObject3D> shown, Pen pen)
        {
            TGSControl3D.BaseObject3D barObject = shown.FirstOrDefault(o => o.UseColorBar && o.ColorBar != null && o.ColorBar.Colors.Count > 0);
            int width = Math.Max(6, (int)(ColorBarWidth * size.Width)), height = Math.Max(20, (int)(ColorBarHeight * size.Height));
            Rectangle bar = new Rectangle(size.Width - width - 50, size.Height / 4, width, height);
            List<Color> colors = barObject == null ? new List<Color> { Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue }
                : barObject.ColorBar.Colors.Reverse().Select(c => Color.FromArgb(c)).ToList();
            if (colors.Count == 1)
            {
                colors.Add(colors[0]);
            }
            using (LinearGradientBrush gradient = new LinearGradientBrush(bar, colors[0], colors[colors.Count - 1], 90f))
            {
                gradient.InterpolationColors = new ColorBlend { Colors = colors.ToArray(), Positions = colors.Select((c, i) => i / (float)(colors.Count - 1)).ToArray() };
                g.FillRectangle(gradient, bar);
            }
            g.DrawRectangle(pen, bar);
        }
    }
}
