// Stand-in for the platform's utilities and system configuration (TGS.Utility, TGS.Utility.Path, TGS.Config).
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using TGSProjectManage;

namespace TGS.Utility
{
    public class LogHelper
    {
        private static readonly LogHelper s_instance = new LogHelper();

        public static LogHelper Instance { get { return s_instance; } }

        public void Error(string message)
        {
            Trace.TraceError(message);
        }
    }
}

namespace TGS.Utility.Path
{
    /// <summary>Project paths may be written with backslashes; they are turned into this system's separator.</summary>
    public static class PathConvertor
    {
        public static bool IsAbsolutePath(string path)
        {
            return !string.IsNullOrEmpty(path) && System.IO.Path.IsPathRooted(Native(path));
        }

        public static bool ConvertRelPathToAbsPath(string basePath, string relPath, ref string absPath)
        {
            if (basePath == null || relPath == null)
                return false;
            absPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(Native(basePath), Native(relPath)));
            return true;
        }

        private static string Native(string path)
        {
            return path.Replace('\\', System.IO.Path.DirectorySeparatorChar).Replace('/', System.IO.Path.DirectorySeparatorChar);
        }
    }
}

namespace TGS.Config
{
    public enum SysConfigType
    {
        DataDictionaryConfig
    }

    public class SysConfigItem
    {
        public object value;
    }

    /// <summary>
    /// System configuration, read from the project the host opened last. The data dictionary is its
    /// table DataDictionary (table_name, key, value): e.g. which column holds a config unit's name.
    /// </summary>
    public class BaseSysConfig
    {
        private static readonly Dictionary<SysConfigType, BaseSysConfig> s_instances = new Dictionary<SysConfigType, BaseSysConfig>();
        private readonly string m_tableName;

        private BaseSysConfig(string tableName)
        {
            m_tableName = tableName;
        }

        public static BaseSysConfig getInstance(SysConfigType type)
        {
            lock (s_instances)
            {
                BaseSysConfig config;
                if (!s_instances.TryGetValue(type, out config))
                    s_instances.Add(type, config = new BaseSysConfig(type == SysConfigType.DataDictionaryConfig ? "DataDictionary" : type.ToString()));
                return config;
            }
        }

        /// <summary>The entry for (table, key), or null when the current project has none.</summary>
        public SysConfigItem getConfigItem(string table, string key)
        {
            DataTable dict = ProjectData.Current == null ? null : ProjectData.Current.Table(m_tableName);
            if (dict == null)
                return null;
            DataRow row = dict.Rows.Cast<DataRow>().FirstOrDefault(r => ProjectData.Text(r, "table_name") == table && ProjectData.Text(r, "key") == key);
            return row == null ? null : new SysConfigItem { value = ProjectData.Text(row, "value") };
        }
    }
}
