// Stand-in for the 3D base module's data and colour proxies (TGS3DBaseModule.Proxy): look-ups of project
// data for the scene objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TGS.BaseData;
using TGS.DataInterface.DataModel.Entity;
using TGS.Utility.Path;
using TGSProjectManage;

namespace TGS3DBaseModule.Proxy
{
    public interface IDataProxy3D
    {
        void SetAttachProject(TGSProject project);
    }

    public class DataProxy3D : IDataProxy3D
    {
        protected TGSProject m_project;

        public void SetAttachProject(TGSProject project)
        {
            m_project = project;
        }

        /// <summary>The absolute path of the data file of the entity with that guid, or "" when there is none.</summary>
        public static string GetFileEntityPath<T>(TGSProject project, string guid) where T : FileEntity, new()
        {
            List<T> list;
            if (!project.getEntityList<T>(FileEntity.AskByGuid(guid), out list) || list == null || list.Count == 0)
            {
                return "";
            }
            string path = "";
            PathConvertor.ConvertRelPathToAbsPath(project.getProjectPath(), list[0].GetFilePath(), ref path);
            return path;
        }

        /// <summary>The points of an "x y z" text file; none when the file is missing.</summary>
        internal static List<double[]> ReadXYZFile(string path)
        {
            List<double[]> points = new List<double[]>();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return points;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                double[] p = line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(t => double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : double.NaN).ToArray();
                if (p.Length >= 3 && !p.Take(3).Any(double.IsNaN))
                {
                    points.Add(p);
                }
            }
            return points;
        }

        /// <summary>The whole deviation path of a well as x, y, z points.</summary>
        internal static List<double[]> GetWellPath(TGSProject project, string wellCode)
        {
            WellDataDeviation dev = new WellDataAssist.WellDataLoader(project).GetWellDeviationByMdRange(wellCode, double.MinValue, double.MaxValue, false);
            return dev.Datas[2].Values.Select((z, i) => new[] { dev.Xs[i], dev.Ys[i], (double)z }).ToList();
        }
    }
}
