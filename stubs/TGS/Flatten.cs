// Stand-in for the renderer's surface flattening (BELNEZAControl3D, TGSControl3D): an object moves by one z offset so
// that its centre sits on the benchmark Z where the benchmark surface passes under it, and goes back to its kept z values;
// while flattening, the painter cuts lines at the view's clip planes.
using System;
using System.Collections.Generic;
using System.Linq;
using TGS3DBaseModule.Proxy;

namespace BELNEZAControl3D
{
    public partial class BELNEZAView3D
    {
        /// <summary>The part of segment a-b between the clip planes while flattening (all of it otherwise); false when none.</summary>
        public bool ClipSegment(double[] a, double[] b, out double[] ca, out double[] cb)
        {
            ca = a;
            cb = b;
            double dz = b[2] - a[2];
            if (!FlattenFlag || dz == 0)
            {
                return !IsClipped(a[2]);
            }
            double t1 = (ClipBottom - a[2]) / dz, t2 = (ClipTop - a[2]) / dz;
            double t0 = Math.Max(0, Math.Min(t1, t2)), tEnd = Math.Min(1, Math.Max(t1, t2));
            if (t0 > tEnd)
            {
                return false;
            }
            ca = Lerp(a, b, t0);
            cb = Lerp(a, b, tEnd);
            return true;
        }

        private static double[] Lerp(double[] a, double[] b, double t)
        {
            return new[] { a[0] + (b[0] - a[0]) * t, a[1] + (b[1] - a[1]) * t, a[2] + (b[2] - a[2]) * t };
        }
    }
}

namespace TGSControl3D
{
    public partial class BaseObject3D
    {
        private List<double[]> m_flattenLayer = new List<double[]>();
        private double m_flattenZValue;
        // The z of each moved point before flattening, by point.
        private readonly Dictionary<double[], double> m_originalZ = new Dictionary<double[], double>();

        /// <summary>The object's current flatten offset (0 when not flattened).</summary>
        public double FlattenZOffset { get; private set; }

        /// <summary>The benchmark surface: an "x y z" file.</summary>
        public void SetFlattenLayerDataSource(string path)
        {
            m_flattenLayer = DataProxy3D.ReadXYZFile(path);
        }

        public void SetFlattenZValue(double z)
        {
            m_flattenZValue = z;
        }

        /// <summary>
        /// Moves the object from its kept z values by the flatten Z value minus the benchmark surface's z
        /// under the object's centre; without a benchmark surface it stays where it was.
        /// </summary>
        public void UpdateFlattenZOffset()
        {
            RevertZList();
            List<double[]> points = AllPoints().Distinct().ToList();
            if (points.Count == 0 || m_flattenLayer.Count == 0)
            {
                return;
            }
            double x = (points.Min(p => p[0]) + points.Max(p => p[0])) / 2;
            double y = (points.Min(p => p[1]) + points.Max(p => p[1])) / 2;
            FlattenZOffset = m_flattenZValue - LayerZ(x, y);
            foreach (double[] p in points)
            {
                SetPointZ(p, p[2] + FlattenZOffset);
            }
        }

        /// <summary>Puts back the z values kept before the object was flattened.</summary>
        public void RevertZList()
        {
            foreach (KeyValuePair<double[], double> pair in m_originalZ)
            {
                pair.Key[2] = pair.Value;
            }
            m_originalZ.Clear();
            FlattenZOffset = 0;
        }

        /// <summary>Sets a point's z, keeping its first z to revert to.</summary>
        protected void SetPointZ(double[] p, double z)
        {
            if (!m_originalZ.ContainsKey(p))
            {
                m_originalZ.Add(p, p[2]);
            }
            p[2] = z;
        }

        /// <summary>The benchmark surface's z at (x, y): inverse-distance weighted from its four nearest points.</summary>
        private double LayerZ(double x, double y)
        {
            double sum = 0, weights = 0;
            foreach (double[] p in m_flattenLayer.OrderBy(p => Dist2(p, x, y)).Take(4))
            {
                double d2 = Dist2(p, x, y);
                if (d2 < 1e-12)
                {
                    return p[2];
                }
                sum += p[2] / d2;
                weights += 1 / d2;
            }
            return sum / weights;
        }

        private static double Dist2(double[] p, double x, double y)
        {
            return (p[0] - x) * (p[0] - x) + (p[1] - y) * (p[1] - y);
        }
    }

    public partial class Surface3D
    {
        /// <summary>Lays the whole surface flat at z (the benchmark surface under flattening); RevertZList undoes it.</summary>
        public void SetZValue(double z)
        {
            foreach (double[] p in AllPoints().ToList())
            {
                SetPointZ(p, z);
            }
        }
    }
}
