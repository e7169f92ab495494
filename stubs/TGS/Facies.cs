// Stand-in for the renderer's facies bodies and config-unit tubes (TGSControl3D.FaciesObject3D, ConfigUnitObject3D):
// a body is drawn as the grid of its top and bottom surfaces; a tube follows a well path, one coloured, labelled interval a line.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using TGS.ConfigModel;

namespace TGSControl3D
{
    public partial class FaciesObject3D
    {
        /// <summary>Builds the lines from a serialised CommonCfgModelData: the rows and columns of each surface, and the boundary edges joining them.</summary>
        public void SetData(TGS.DataParameter data)
        {
            CommonCfgModelData model = CommonCfgModelData.Parser.ParseFrom(data.Data);
            Lines.Clear();
            List<List<double[]>> top = Rows(model.SurfTop), bot = Rows(model.SurfBot);
            AddGrid(top);
            AddGrid(bot);
            // Edges where both surfaces have a point at the same grid place on the boundary of the top.
            for (int r = 0; r < top.Count && r < bot.Count; r++)
            {
                for (int c = 0; c < top[r].Count && c < bot[r].Count; c++)
                {
                    bool boundary = r == 0 || r == top.Count - 1 || c == 0 || c == top[r].Count - 1;
                    if (boundary && top[r][c] != null && bot[r][c] != null)
                    {
                        Lines.Add(new List<double[]> { (double[])top[r][c].Clone(), (double[])bot[r][c].Clone() });
                    }
                }
            }
        }

        /// <summary>A colour with alpha also sets the opacity the painter uses.</summary>
        public override void SetColor(Color color)
        {
            base.SetColor(color);
            Opacity = color.A / 255f;
        }

        /// <summary>
        /// The points of a surface split into grid rows: a row ends where the path turns back (the step to the
        /// next point runs against the step before it). A missing depth (NaN) leaves a null place.
        /// </summary>
        private static List<List<double[]>> Rows(CfgSurface surface)
        {
            List<List<double[]>> rows = new List<List<double[]>>();
            if (surface == null)
            {
                return rows;
            }
            int count = Math.Min(surface.ZList.Count, Math.Min(surface.XList.Count, surface.YList.Count));
            List<double[]> row = new List<double[]>();
            for (int i = 0; i < count; i++)
            {
                if (i >= 2)
                {
                    double dx0 = surface.XList[i - 1] - surface.XList[i - 2], dy0 = surface.YList[i - 1] - surface.YList[i - 2];
                    double dx1 = surface.XList[i] - surface.XList[i - 1], dy1 = surface.YList[i] - surface.YList[i - 1];
                    if (row.Count > 1 && dx0 * dx1 + dy0 * dy1 < 0)
                    {
                        rows.Add(row);
                        row = new List<double[]>();
                    }
                }
                double z = surface.ZList[i];
                row.Add(double.IsNaN(z) ? null : new[] { surface.XList[i], surface.YList[i], z });
            }
            if (row.Count > 0)
            {
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>Adds each row and each column as polylines, broken at missing points.</summary>
        private void AddGrid(List<List<double[]>> rows)
        {
            foreach (List<double[]> row in rows)
            {
                AddBroken(row);
            }
            int columns = rows.Count == 0 ? 0 : rows.Max(r => r.Count);
            for (int c = 0; c < columns; c++)
            {
                AddBroken(rows.Select(r => c < r.Count ? r[c] : null).ToList());
            }
        }

        private void AddBroken(List<double[]> points)
        {
            List<double[]> line = new List<double[]>();
            foreach (double[] p in points.Concat(new double[][] { null }))
            {
                if (p != null)
                {
                    // Each line holds its own copies, so moving the points of one line moves no other.
                    line.Add((double[])p.Clone());
                    continue;
                }
                if (line.Count > 1)
                {
                    Lines.Add(line);
                }
                line = new List<double[]>();
            }
        }
    }

    public partial class ConfigUnitObject3D
    {
        private List<double> m_xs = new List<double>(), m_ys = new List<double>(), m_zs = new List<double>();
        private List<int> m_lineStartEnd = new List<int>();

        /// <summary>One label per interval; an empty list draws no labels.</summary>
        public List<string> NameList { get; private set; } = new List<string>();

        /// <summary>The well path points the intervals index into.</summary>
        public void SetData(List<double> xs, List<double> ys, List<double> zs)
        {
            m_xs = xs.ToList();
            m_ys = ys.ToList();
            m_zs = zs.ToList();
            BuildLines();
        }

        /// <summary>Start and end point index of each interval, in pairs; an interval whose end lies before its start is empty.</summary>
        public void SetLineStartEndIndexList(List<int> lineStartEndIndexList)
        {
            m_lineStartEnd = lineStartEndIndexList.ToList();
            BuildLines();
        }

        public void SetNameList(List<string> nameList)
        {
            NameList = nameList.ToList();
        }

        /// <summary>One line per interval (empty when the interval has no points), so line i takes colour i and label i.</summary>
        private void BuildLines()
        {
            Lines.Clear();
            int count = Math.Min(m_xs.Count, Math.Min(m_ys.Count, m_zs.Count));
            for (int k = 0; k + 1 < m_lineStartEnd.Count; k += 2)
            {
                int start = Math.Max(m_lineStartEnd[k], 0), end = Math.Min(m_lineStartEnd[k + 1], count - 1);
                List<double[]> line = new List<double[]>();
                for (int i = start; i <= end; i++)
                {
                    line.Add(new[] { m_xs[i], m_ys[i], m_zs[i] });
                }
                Lines.Add(line);
            }
        }

        /// <summary>
        /// Each interval as a tube as wide as its radius (scene units) on screen, in its colour, with its label beside its
        /// middle; the label size is read as percent of a 9 pt font (the module sets 100).
        /// </summary>
        protected internal override void Draw(Graphics g, BELNEZAControl3D.BELNEZAView3D view, Size size)
        {
            float width = (float)Math.Max(2, 2 * Radius * view.Scale);
            float fontSize = Math.Max(1f, 9f * LabelFontSize / 100f);
            using (Font font = new Font(FontFamily.GenericSansSerif, fontSize))
            {
                for (int i = 0; i < Lines.Count; i++)
                {
                    PointF[] pts = Lines[i].Where(p => !view.IsClipped(p[2])).Select(p => view.ToScreen(p[0], p[1], p[2], size)).ToArray();
                    if (pts.Length == 0)
                    {
                        continue;
                    }
                    Color color = i < ColorList.Count ? Color.FromArgb(ColorList[i]) : Color;
                    color = Fade(color);
                    using (Pen pen = new Pen(color, width) { StartCap = LineCap.Flat, EndCap = LineCap.Flat })
                    using (Brush brush = new SolidBrush(color))
                    {
                        if (pts.Length > 1)
                        {
                            g.DrawLines(pen, pts);
                        }
                        else
                        {
                            g.FillEllipse(brush, pts[0].X - width / 2, pts[0].Y - width / 2, width, width);
                        }
                        if (i < NameList.Count && !string.IsNullOrEmpty(NameList[i]))
                        {
                            PointF mid = pts[pts.Length / 2];
                            using (Brush textBrush = new SolidBrush(Color.FromArgb(255, color)))
                            {
                                g.DrawString(NameList[i], font, textBrush, mid.X + width / 2 + 4, mid.Y - fontSize);
                            }
                        }
                    }
                }
            }
        }
    }
}
