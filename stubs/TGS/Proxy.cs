// Stand-in for the 3D base module's data and colour proxies (TGS3DBaseModule.Proxy): look-ups of project
// data for the scene objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Linq;
using TGS.BaseData;
using TGS.DataInterface.DataModel;
using TGS.DataInterface.DataModel.Entity;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.Rendering;
using TGS.Template.ProperTemplate.GradienTemplate.GradienColorTemp;
using ProperTemplate.ConfigurationUnitTemplate;
using TGS3DBaseModule.Interface;
using TGS3DBaseModule.Proxy;
using TGS.Utility.Path;
using TGSProjectManage;

namespace TGS3DBaseModule.Proxy
{
    public interface IDataProxy3D
    {
        void SetAttachProject(TGSProject project);
    }

    public partial class DataProxy3D : IDataProxy3D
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

        /// <summary>Marks a sample without a value.</summary>
        public const double INVALID_VALUE = -9999.0;

        /// <summary>
        /// The samples of a curve (column logName of the well's rows in the table), missing ones as INVALID_VALUE,
        /// and the well head's x and y; the samples are left as passed when the well has no rows. The radius is left as it is.
        /// </summary>
        public static void GetCurveData(TGSProject project, string wellCode, string tableName, string logName, ref double[] dataPoints, ref double inWorldX, ref double inWorldY, ref double radius)
        {
            IPointList list = project.getWellDataPoint(wellCode, tableName);
            if (list == null)
            {
                return;
            }
            dataPoints = list.getAllPoint().Select(p => double.TryParse(p.getValue(logName) as string, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : INVALID_VALUE).ToArray();
            List<double[]> path = GetWellPath(project, wellCode);
            if (path.Count > 0)
            {
                inWorldX = path[0][0];
                inWorldY = path[0][1];
            }
        }

        /// <summary>The range of the values that are not the invalid marker; unchanged when there are none.</summary>
        public static void GetDataRange(ref double dMin, ref double dMax, double[] data, double invalid)
        {
            double[] valid = data.Where(v => v != invalid).ToArray();
            if (valid.Length == 0)
            {
                return;
            }
            dMin = valid.Min();
            dMax = valid.Max();
        }

        /// <summary>The points of a point data node (rows of table PointDataEntity with its guid): x, y, z and value.</summary>
        public static void GetPointData(ref List<double> xs, ref List<double> ys, ref List<double> zs, ref List<double> values, TGSProject project, string guid)
        {
            List<PointDataEntity> list;
            project.getEntityList(FileEntity.AskByGuid(guid), out list);
            list = list ?? new List<PointDataEntity>();
            xs = list.Select(p => p.X).ToList();
            ys = list.Select(p => p.Y).ToList();
            zs = list.Select(p => p.Z).ToList();
            values = list.Select(p => p.Value).ToList();
        }

        internal class PointDataEntity
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double Z { get; set; }
            public double Value { get; set; }
        }

        /// <summary>The points of a fault interpretation; empty when it has none, null when the query fails.</summary>
        public static List<FaultEntity> GetFualtEntityData(TGSProject project, string guid)
        {
            List<FaultEntity> list;
            project.getEntityList(FileEntity.AskByGuid(guid), out list);
            return list;
        }

        /// <summary>The whole deviation path of a well as x, y, z points.</summary>
        internal static List<double[]> GetWellPath(TGSProject project, string wellCode)
        {
            WellDataDeviation dev = new WellDataAssist.WellDataLoader(project).GetWellDeviationByMdRange(wellCode, double.MinValue, double.MaxValue, false);
            return dev.Datas[2].Values.Select((z, i) => new[] { dev.Xs[i], dev.Ys[i], (double)z }).ToList();
        }
    }
}

namespace TGS3DBaseModule.Proxy
{
    /// <summary>Colour styles; names that mean one colour share its code.</summary>
    public enum ColorStyle
    {
        ColorStyle_TrackData0 = 0,
        CS_Before = 0,
        FollowName = 0,
        ColorStyle_Folder = 1,
        ColorStyle_TrackData1 = 1,
        CS_After = 1,
        CS_ColorBar = 2,
        ColorStyle_CP = 3,
        CS_ForeColor = 3,
        CS_White = 3,
        ColorStyle_MyColor = 4,
        CS_BackColor = 4,
        CS_Black = 4,
        ColorStyle_PropertySource = 5,
        CS_UniformColor = 5,
        CS_Color = 5,
        ColorStyle_DisperseColor = 6,
        ColorStyle_Template = 11,
        FollowLegend = 12,
        Blue = 13,
        Purple = 14,
        Red = 15,
        Yellow = 16,
    }

    public interface IColorProxy3D
    {
        void SetAttachProject(TGSProject project);
        Color GetColor(ColorStyle style, TGSCurveIndex index);
    }

    /// <summary>Colours of scene objects from the project's nodes and colour templates.</summary>
    public partial class ColorProxy3D : IColorProxy3D
    {
        protected TGSProject m_project;

        public void SetAttachProject(TGSProject project)
        {
            m_project = project;
        }

        /// <summary>The colour of the object the index names under a colour style; white when the style gives none.</summary>
        public Color GetColor(ColorStyle style, TGSCurveIndex index)
        {
            switch (style)
            {
                case ColorStyle.ColorStyle_TrackData0:
                case ColorStyle.ColorStyle_Folder:
                case ColorStyle.ColorStyle_PropertySource:
                    WellProperty well = m_project == null || index == null ? null : PublicInterface.GetPropertyInfo(m_project).GetWellPropertyByWellCode(index.WellName);
                    return well != null && well.ColorArgb != 0 ? Color.FromArgb(well.ColorArgb) : Color.White;
                case ColorStyle.CS_ColorBar:
                    return Color.Blue;
                case ColorStyle.CS_Black:
                    return Color.Black;
                case ColorStyle.Blue:
                    return Color.Blue;
                case ColorStyle.Purple:
                    return Color.Purple;
                case ColorStyle.Red:
                    return Color.Red;
                case ColorStyle.Yellow:
                    return Color.Yellow;
                default:
                    return Color.White;
            }
        }

        /// <summary>The fill colour of the entry in a config-unit colour template; white when missing.</summary>
        public static Color GetCfgUnitColorByName(TGSProject project, string colorTagName, string fieldName)
        {
            ConfigurationUnitColorData tag = project.GetTemplateManager().GetCfgUnitTemplateManager().GetCfgUnitColorTagData(colorTagName);
            return tag == null ? Color.White : tag.MatchColors(fieldName).fillColor;
        }

        /// <summary>Fills a colour bar from a gradient colour template over a value range.</summary>
        public static void FillTagDataColorBarData(ref ColorBarData colorBarData, ref ColorTagData tagData, float fMin, float fMax)
        {
            colorBarData.MinValue = fMin;
            colorBarData.MaxValue = fMax;
            colorBarData.Colors.Clear();
            colorBarData.Colors.AddRange(tagData.Colors.Select(c => c.ToArgb()));
        }

        /// <summary>A colour bar over the range running from the node's colour (or blue) to red.</summary>
        private static ColorBarData RangeBar(int argb, float fMin, float fMax)
        {
            ColorBarData bar = new ColorBarData { MinValue = fMin, MaxValue = fMax };
            bar.Colors.Add(argb != 0 ? argb : Color.Blue.ToArgb());
            bar.Colors.Add(Color.Red.ToArgb());
            return bar;
        }

        public static ColorBarData GetColorBarDataByInterpretationProperty(ref float fOpacity, ref string colorTag, TGSProject project, InterpretationProperty property, float fMin, float fMax)
        {
            fOpacity = 1;
            colorTag = property.ShowName;
            return RangeBar(property.ColorArgb, fMin, fMax);
        }

        public static ColorBarData GetColorBarDataByPointDataProperty(ref float fOpacity, ref string colorTag, PointDataProperty property, TGSProject project, float fMin, float fMax)
        {
            fOpacity = 1;
            colorTag = property.ShowName;
            return RangeBar(property.ColorArgb, fMin, fMax);
        }

        public static ColorBarData GetColorBarDataBySesmicProperty(ref float fProportion, ref string colorFileName, TGSProject project, SesmicProperty property)
        {
            fProportion = 1;
            colorFileName = property.ShowName;
            return RangeBar(0, -1, 1);
        }

        public static ColorBarData GetColorBarDataBySurfaceProperty(ref float fProportion, ref string colorFileName, TGSProject project, SurfaceProperty property)
        {
            fProportion = 1;
            colorFileName = property.ShowName;
            return RangeBar(property.ColorArgb, (float)property.MinValue, (float)property.MaxValue);
        }
    }
}

namespace TGS3DBaseModule.Element.ElementAssist
{
    public static partial class TGS3DDataAssistor
    {
        /// <summary>
        /// The absolute path of a surface's data file; false when the surface has none. The project keeps no
        /// depth type for surfaces, so the caller's value stays.
        /// </summary>
        public static bool GetSurfaceBaseInfo(TGSProject project, string guid, ref string filePath, ref int depthType)
        {
            filePath = DataProxy3D.GetFileEntityPath<SurfaceEntity>(project, guid);
            return filePath != "";
        }
    }
}

namespace TGS3DBaseModule.Interface
{
    public static class PublicInterface
    {
        public static PropertyInfo GetPropertyInfo(TGSProject project)
        {
            return PropertyHelper.Instance.GetPropertyInfo(project.getProjectPath());
        }

        public static DataProperty GetPropertyByTypeGuid(TGSProject project, PropertyType type, string guid)
        {
            return GetPropertyInfo(project).GetProperty(type, guid);
        }
    }

    /// <summary>The property and surface look-ups of a project.</summary>
    public interface VisualProjectInterface
    {
        PropertyInfo GetPropertyInfo();
        DataProperty GetProperty(PropertyType type, string strGuid);
        SurfaceEntity GetSurfaceData(string guid);
    }
}

namespace TGS3DBaseModule.Control
{
    /// <summary>The choices the base setting panels offer.</summary>
    public class TGS3DControlParam
    {
        public static List<int> s_sliceColorStyle = new List<int> { 3, 4, 5 };
        public static Dictionary<int, string> s_mapColorStyleToName = new Dictionary<int, string>
        {
            { 0, "与井颜色一致" }, { 1, "与文件夹颜色一致" }, { 2, "Z值" }, { 3, "白色" }, { 4, "黑色" }, { 5, "与节点颜色一致" }, { 11, "与颜色模板一致" },
        };
        public static object[] s_listTransparence = { "不透明", "10%", "20%", "30%", "40%", "50%", "60%", "70%", "80%", "90%" };
        public static object[] s_listLineWidth = { "1", "2", "3", "4", "5" };
    }
}

namespace TGSControl3D.Template
{
    /// <summary>Which attachment of a well a position applies to.</summary>
    public enum StyleElemType
    {
        SET_Name,
        SET_Symbol,
    }

    public enum ElemPosType
    {
        EPT_Top,
        EPT_Bottom,
        EPT_Surface,
    }
}
