// Stand-in for the renderer's well objects and polyline slices (TGSControl3D): a well rebuilt from its data, a curve
// drawn beside its well path, well tops as named points, and the data projected onto a slice.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TGS;
using TGS.ConfigModel;
using TGS.Visual;
using TGS3DBaseModule.Element.ElementOper;
using TGS3DBaseModule.Proxy;

namespace TGSControl3D
{
    public partial class BaseObject3D
    {
        /// <summary>Reloads the object's data from the project; set by the operator that created it.</summary>
        internal Action Reload;
    }

    public partial class Well3D
    {
        private bool m_rebuild;

        /// <summary>The next RefreshData(true) reloads the well from the project.</summary>
        public void SetRebuild()
        {
            m_rebuild = true;
        }

        public override void RefreshData(bool bRebuild = false)
        {
            if (bRebuild && m_rebuild)
            {
                m_rebuild = false;
                Reload?.Invoke();
            }
            base.RefreshData(bRebuild);
        }
    }

    /// <summary>A log curve: each sample offset from its point on the well path by its value, up to Radius scene units (100 unset).</summary>
    public partial class Curve3D
    {
        private List<double[]> m_samples = new List<double[]>();
        private List<double> m_values = new List<double>();
        private double m_builtWidth;

        public void SetCurveData(List<double[]> samples, List<double> values)
        {
            m_samples = samples;
            m_values = values;
            Build();
        }

        private void Build()
        {
            m_builtWidth = Radius > 0 ? Radius : 100;
            double min = m_values.Count == 0 ? 0 : m_values.Min(), max = m_values.Count == 0 ? 0 : m_values.Max();
            // The column leans north-east, so it stands beside the path from every side view.
            double d = m_builtWidth / Math.Sqrt(2);
            Lines = new List<List<double[]>>
            {
                m_samples.Select((p, i) => { double t = max > min ? (m_values[i] - min) / (max - min) : 0; return new[] { p[0] + d * t, p[1] + d * t, p[2] }; }).ToList()
            };
        }

        protected internal override void Draw(Graphics g, BELNEZAControl3D.BELNEZAView3D view, Size size)
        {
            if ((Radius > 0 ? Radius : 100) != m_builtWidth)
            {
                Build();
            }
            base.Draw(g, view, size);
        }
    }

    /// <summary>Well tops: a marked point each, in its colour (ColorList) and with its own name.</summary>
    public partial class DepthPoint3D
    {
        public List<string> PointNames = new List<string>();

        public void SetPointData(List<double[]> points, List<string> names, List<int> colors)
        {
            Points = points;
            PointNames = names;
            SetColorList(colors);
        }

        protected internal override void Draw(Graphics g, BELNEZAControl3D.BELNEZAView3D view, Size size)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, LabelFontSize))
            {
                for (int i = 0; i < Points.Count; i++)
                {
                    double[] p = Points[i];
                    if (view.IsClipped(p[2]))
                    {
                        continue;
                    }
                    PointF s = view.ToScreen(p[0], p[1], p[2], size);
                    Color c = Fade(i < ColorList.Count ? Color.FromArgb(ColorList[i]) : Color);
                    using (Pen pen = new Pen(c, 2))
                    using (Brush brush = new SolidBrush(c))
                    {
                        g.DrawLine(pen, s.X - PointSize * 1.5f, s.Y, s.X + PointSize * 1.5f, s.Y);
                        g.FillEllipse(brush, s.X - PointSize / 2, s.Y - PointSize / 2, PointSize, PointSize);
                        if (DispTick && i < PointNames.Count)
                        {
                            g.DrawString(PointNames[i], font, brush, s.X + PointSize * 1.5f + 2, s.Y - font.Height / 2);
                        }
                    }
                }
            }
        }
    }

    /// <summary>A polyline slice: the surfaces (their rows) and facies (top and bottom) projected onto it.</summary>
    public partial class PolygonSlice3D
    {
        public List<ProjElemData> ProjElems { get; private set; } = new List<ProjElemData>();

        public void SetProjElemData(DataParameter data)
        {
            ProjElems = ProjElemDataList.Parser.ParseFrom(data.Data).ProjElemList.ToList();
            BuildProjLines();
        }

        public void UpdateProjElemData(DataParameter data)
        {
            SetProjElemData(data);
        }

        /// <summary>A rebuild reads the projected surface files again.</summary>
        public override void RefreshData(bool bRebuild = false)
        {
            if (bRebuild)
            {
                BuildProjLines();
            }
        }

        private void BuildProjLines()
        {
            Lines = new List<List<double[]>>();
            foreach (ProjElemData elem in ProjElems)
            {
                if (!string.IsNullOrEmpty(elem.Filepath))
                {
                    Lines.AddRange(TGS3DSurfaceOper.GridLines(DataProxy3D.ReadXYZFile(elem.Filepath), false));
                }
                foreach (CfgSurface surface in elem.Data == null ? new CfgSurface[0] : new[] { elem.Data.SurfTop, elem.Data.SurfBot })
                {
                    if (surface != null)
                    {
                        int count = Math.Min(surface.ZList.Count, Math.Min(surface.XList.Count, surface.YList.Count));
                        Lines.Add(Enumerable.Range(0, count).Select(i => new[] { surface.XList[i], surface.YList[i], surface.ZList[i] }).Where(p => !double.IsNaN(p[2])).ToList());
                    }
                }
            }
        }
    }
}
