// Stand-in for the platform's well data loader (WellDataAssist, TGS.BaseData): well path points by MD range.
using System;
using System.Collections.Generic;
using System.Linq;
using TGS.BaseData;
using TGS.BasePB;
using TGSProjectManage;

namespace TGS.BaseData
{
    /// <summary>Well path points: X in Xs, Y in Ys; Datas[0] = MD, Datas[1] = TVD below the first station, Datas[2] = Z.</summary>
    public class WellDataDeviation
    {
        public List<double> Xs { get; private set; }
        public List<double> Ys { get; private set; }
        public List<FloatArray> Datas { get; private set; }

        public WellDataDeviation()
        {
            Xs = new List<double>();
            Ys = new List<double>();
            Datas = new List<FloatArray> { new FloatArray(), new FloatArray(), new FloatArray() };
        }
    }
}

namespace WellDataAssist
{
    /// <summary>Reads the project's WellDeviation table (well_code, md, x, y, z; z is elevation, up positive).</summary>
    public class WellDataLoader
    {
        public const string DeviationTable = "WellDeviation";
        private readonly TGSProject m_project;

        public WellDataLoader(TGSProject project)
        {
            m_project = project;
        }

        /// <summary>
        /// The path between two MDs: a point interpolated at each end and every station in between.
        /// The span is clipped to the stations; an empty result when it misses them. The flag is not used.
        /// </summary>
        public WellDataDeviation GetWellDeviationByMdRange(string wellCode, double mdTop, double mdBottom, bool flag)
        {
            WellDataDeviation result = new WellDataDeviation();
            List<double[]> stations = m_project.Data.WellRows(DeviationTable, wellCode)
                .Select(r => new[] { ProjectData.Number(r, "md"), ProjectData.Number(r, "x"), ProjectData.Number(r, "y"), ProjectData.Number(r, "z") })
                .OrderBy(s => s[0]).ToList();
            if (stations.Count == 0)
                return result;
            double top = Math.Max(Math.Min(mdTop, mdBottom), stations[0][0]);
            double bottom = Math.Min(Math.Max(mdTop, mdBottom), stations[stations.Count - 1][0]);
            if (top > bottom)
                return result;
            List<double> mds = new List<double> { top };
            mds.AddRange(stations.Select(s => s[0]).Where(md => md > top && md < bottom));
            if (bottom > top)
                mds.Add(bottom);
            double z0 = stations[0][3];
            foreach (double md in mds)
            {
                double[] p = Interpolate(stations, md);
                result.Xs.Add(p[1]);
                result.Ys.Add(p[2]);
                result.Datas[0].Values.Add((float)md);
                result.Datas[1].Values.Add((float)(z0 - p[3]));
                result.Datas[2].Values.Add((float)p[3]);
            }
            return result;
        }

        private static double[] Interpolate(List<double[]> stations, double md)
        {
            int i = 1;
            while (i < stations.Count - 1 && stations[i][0] < md)
                i++;
            double[] a = stations[Math.Max(i - 1, 0)], b = stations[Math.Min(i, stations.Count - 1)];
            double t = b[0] > a[0] ? (md - a[0]) / (b[0] - a[0]) : 0;
            return new[] { md, a[1] + t * (b[1] - a[1]), a[2] + t * (b[2] - a[2]), a[3] + t * (b[3] - a[3]) };
        }
    }
}
