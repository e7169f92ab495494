// Stand-in for the platform's project store (TGSProjectManage): one project folder.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using TGS.DataInterface.DataModel;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.Template.ProperTemplate;

namespace TGSProjectManage
{
    /// <summary>
    /// A project is one folder: project.xml (a DataSet) plus the data files its entities name.
    /// Per-well tables (ranges, points, deviation) carry a well_code column.
    /// </summary>
    public class TGSProject
    {
        private readonly ProjectData m_data;
        private TemplateManager m_templateManager;

        public TGSProject(string projectPath)
        {
            m_data = ProjectData.Open(projectPath);
            ProjectData.Current = m_data;
        }

        internal ProjectData Data { get { return m_data; } }

        public string getProjectPath()
        {
            return m_data.Folder;
        }

        /// <summary>
        /// Rows of the table named after T that match the where clause (DataTable.Select syntax).
        /// No table means no entities: true with an empty list. False only when the clause cannot run.
        /// </summary>
        public bool getEntityList<T>(string where, out List<T> list) where T : new()
        {
            list = new List<T>();
            DataTable table = m_data.Table(typeof(T).Name);
            if (table == null)
                return true;
            DataRow[] rows;
            try
            {
                rows = table.Select(where);
            }
            catch (InvalidExpressionException)
            {
                list = null;
                return false;
            }
            foreach (DataRow row in rows)
                list.Add(ReadEntity<T>(row));
            return true;
        }

        // Column file_path fills property FilePath: underscores dropped, case ignored.
        private static T ReadEntity<T>(DataRow row) where T : new()
        {
            T entity = new T();
            foreach (DataColumn col in row.Table.Columns)
            {
                string name = col.ColumnName.Replace("_", "");
                System.Reflection.PropertyInfo prop = typeof(T).GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                string text = ProjectData.Text(row, col.ColumnName);
                if (prop == null || !prop.CanWrite || text == null)
                    continue;
                prop.SetValue(entity, Convert.ChangeType(text, prop.PropertyType, CultureInfo.InvariantCulture), null);
            }
            return entity;
        }

        /// <summary>The intervals of one well in a range table, or null when the well has none.</summary>
        public IRangeList getWellDataRange(string wellCode, string tableName)
        {
            List<DataRow> rows = m_data.WellRows(tableName, wellCode);
            if (rows.Count == 0)
                return null;
            return new RangeList(rows);
        }

        /// <summary>The samples (tops, log values) of one well in a point table, or null when the well has none.</summary>
        public IPointList getWellDataPoint(string wellCode, string tableName)
        {
            List<DataRow> rows = m_data.WellRows(tableName, wellCode);
            if (rows.Count == 0)
                return null;
            return new PointList(rows);
        }

        /// <summary>The well's display name: the name of the well property whose guid is the code.</summary>
        public string getWellNameByCode(string wellCode)
        {
            WellProperty well = PropertyHelper.Instance.GetPropertyInfo(m_data.Folder).GetWellPropertyByWellCode(wellCode);
            return well == null ? "" : well.ShowName;
        }

        public TemplateManager GetTemplateManager()
        {
            if (m_templateManager == null)
                m_templateManager = new TemplateManager(m_data);
            return m_templateManager;
        }
    }

    /// <summary>The loaded project.xml of one folder, shared by every reader of that folder.</summary>
    internal class ProjectData
    {
        public const string FileName = "project.xml";
        public const string PropertyTable = "Property";
        public const string WellCodeColumn = "well_code";

        private static readonly Dictionary<string, ProjectData> s_open = new Dictionary<string, ProjectData>(StringComparer.Ordinal);

        public readonly string Folder;
        public readonly DataSet Data = new DataSet();

        /// <summary>The project the host opened last; system configuration reads from it.</summary>
        public static ProjectData Current;

        private ProjectData(string folder)
        {
            Folder = folder;
            string file = Path.Combine(folder, FileName);
            if (File.Exists(file))
                Data.ReadXml(file);
        }

        public static ProjectData Open(string folder)
        {
            string full = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar);
            lock (s_open)
            {
                ProjectData data;
                if (!s_open.TryGetValue(full, out data))
                {
                    data = new ProjectData(full);
                    s_open.Add(full, data);
                }
                return data;
            }
        }

        public DataTable Table(string name)
        {
            return string.IsNullOrEmpty(name) ? null : Data.Tables[name];
        }

        public List<DataRow> WellRows(string tableName, string wellCode)
        {
            DataTable table = Table(tableName);
            if (table == null || wellCode == null || !table.Columns.Contains(WellCodeColumn))
                return new List<DataRow>();
            return table.Rows.Cast<DataRow>().Where(r => Text(r, WellCodeColumn) == wellCode).ToList();
        }

        /// <summary>A path relative to the project folder made absolute; backslashes accepted.</summary>
        public string FullPath(string path)
        {
            string abs = path;
            if (!TGS.Utility.Path.PathConvertor.IsAbsolutePath(path))
                TGS.Utility.Path.PathConvertor.ConvertRelPathToAbsPath(Folder, path, ref abs);
            return abs;
        }

        public static string Text(DataRow row, string column)
        {
            if (row == null || !row.Table.Columns.Contains(column) || row.IsNull(column))
                return null;
            return Convert.ToString(row[column], CultureInfo.InvariantCulture);
        }

        public static double Number(DataRow row, string column)
        {
            string text = Text(row, column);
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.NaN;
        }

        public static int ColorArgb(DataRow row, string column)
        {
            string text = Text(row, column);
            return string.IsNullOrEmpty(text) ? System.Drawing.Color.White.ToArgb() : System.Drawing.ColorTranslator.FromHtml(text).ToArgb();
        }
    }
}
