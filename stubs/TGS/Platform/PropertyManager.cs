// Stand-in for the platform's property tree (TGS.ModuleInterface.PropertyManager): PropertyHelper, PropertyInfo, PropertyType.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults;
using TGS.ModuleInterface.PropertyManager.Property;
using TGSProjectManage;

namespace TGS.ModuleInterface.PropertyManager
{
    /// <summary>
    /// Kinds of property nodes. Names that mean the same kind share a value (the module uses several
    /// names for one kind); the 11 facies kinds pair with the keys of the module's colour-field map.
    /// Values avoid 9, 47, 101 and 107, the check-list keys the view keeps across "clear view".
    /// </summary>
    public enum PropertyType
    {
        Invalid = 0,
        PT_Well = 1,
        PT_Track = 2,
        WellHoleProterties = 3,
        PT_WellLog = 4,
        PT_GlobalLog = 5,
        Type_MarkFolder = 6,
        PT_Seism = 7,
        Type_Seism = PT_Seism,
        PT_Surface = 8,
        TGS_PROPERTY_SURFACE = PT_Surface,
        TYPE_SURFACE = PT_Surface,
        SurfaceData = PT_Surface,
        PT_TrackSection = 10,
        Type_TrackSection = PT_TrackSection,
        PT_PointData = 11,
        PT_Interpretation = 12,

        ConfigUnitFolder = 20,
        CfgUnitFolder = ConfigUnitFolder,
        Type_ConfigUnitFolder = ConfigUnitFolder,
        ConfigUnit = 21,
        Type_ConfigUnitItem = ConfigUnit,
        AT_ConfigUnitItemAnalysis = ConfigUnit,
        WellFilter = 22,
        WellSection2DProperty = WellFilter,
        AT_WellFilterAnalysis = WellFilter,
        CfgUnitAttribute = 23,
        CfgUnitField = CfgUnitAttribute,
        CfgUnitCode = 24,

        AutomodelSingleRiver = 30,
        AutomodelRiverSand = 31,
        CfgComplexSingleRiver = AutomodelRiverSand,
        AutomodelLastRiver = 32,
        ArcLastRiver = AutomodelLastRiver,
        AutomodelSideInterLayer = 33,
        SchemacticInterlayer = AutomodelSideInterLayer,
        AutomodelAbandonRiver = 34,
        CfgAbandonRiver = AutomodelAbandonRiver,
        AutomodelBraidChannel = 35,
        CfgBraidSimpleRiver = AutomodelBraidChannel,
        AutoModelDiara = 36,
        CfgComplexDiara = AutoModelDiara,
        CustomDiara = 37,
        SchemacticSingleDelta = CustomDiara,
        SiltingLayer = 38,
        ArcSilting = SiltingLayer,
        AutomodelBraidSingleRiver = 39,
        CfgBraidComplexRiver = AutomodelBraidSingleRiver,
        SideDiara = 40,
        SchemacticCrossDelta = SideDiara
    }

    /// <summary>Base of every property node; a row of the project's Property table.</summary>
    public class DataProperty
    {
        public string Guid { get; internal set; }
        public string ShowName { get; internal set; }
        /// <summary>Guid of the parent node (the well of a track or curve, the folder of a config-unit item).</summary>
        public string ParentGuid { get; internal set; }

        internal virtual void Read(DataRow row, ProjectData data)
        {
            Guid = ProjectData.Text(row, "guid") ?? "";
            ShowName = ProjectData.Text(row, "name") ?? "";
            ParentGuid = ProjectData.Text(row, "parent_guid") ?? "";
        }
    }

    public class PropertyHelper
    {
        /// <summary>Query event: payload a node guid, answer its CfgModuleDataProperty.</summary>
        internal const int CfgPropertyQueryEvent = 99;

        private static readonly PropertyHelper s_instance = new PropertyHelper();
        private readonly Dictionary<string, PropertyInfo> m_infos = new Dictionary<string, PropertyInfo>();

        public static PropertyHelper Instance { get { return s_instance; } }

        /// <summary>The property tree of a project folder; one instance per folder.</summary>
        public PropertyInfo GetPropertyInfo(string projectPath)
        {
            ProjectData data = ProjectData.Open(projectPath);
            lock (m_infos)
            {
                PropertyInfo info;
                if (!m_infos.TryGetValue(data.Folder, out info))
                {
                    info = new PropertyInfo(data);
                    m_infos.Add(data.Folder, info);
                    EventHelper.Instance.AddListener(new CfgQueryListener(info));
                }
                return info;
            }
        }

        private class CfgQueryListener : IListener
        {
            private readonly PropertyInfo m_info;

            public CfgQueryListener(PropertyInfo info)
            {
                m_info = info;
            }

            public int[] GetEventIDs()
            {
                return new int[] { CfgPropertyQueryEvent };
            }

            public object Invoke(int key, object eArgs = null)
            {
                string guid = eArgs as string;
                return m_info.FindAll(p => p is CfgModuleDataProperty && p.Guid == guid).FirstOrDefault();
            }
        }
    }

    /// <summary>The property nodes of one project, built from its Property table.</summary>
    public class PropertyInfo
    {
        private readonly Dictionary<int, List<DataProperty>> m_byType = new Dictionary<int, List<DataProperty>>();

        internal PropertyInfo(ProjectData data)
        {
            DataTable table = data.Table(ProjectData.PropertyTable);
            if (table == null)
                return;
            foreach (DataRow row in table.Rows)
            {
                PropertyType type;
                if (!Enum.TryParse(ProjectData.Text(row, "type"), out type))
                    continue;
                DataProperty prop = Create(type);
                prop.Read(row, data);
                List<DataProperty> list;
                if (!m_byType.TryGetValue((int)type, out list))
                    m_byType.Add((int)type, list = new List<DataProperty>());
                list.Add(prop);
            }
            foreach (LogProperty log in GetPropertyList<LogProperty>(PropertyType.PT_GlobalLog))
                log.SetRange(GetPropertyList<WellLogProperty>(PropertyType.PT_WellLog), data);
        }

        private static DataProperty Create(PropertyType type)
        {
            switch (type)
            {
                case PropertyType.PT_Well: return new WellProperty();
                case PropertyType.PT_Track: return new TrackProperty();
                case PropertyType.WellHoleProterties: return new WellsProperty();
                case PropertyType.PT_WellLog: return new WellLogProperty();
                case PropertyType.PT_GlobalLog: return new LogProperty();
                case PropertyType.Type_MarkFolder: return new MarkFolderProperty();
                case PropertyType.PT_Seism: return new SesmicProperty();
                case PropertyType.PT_Surface: return new SurfaceProperty();
                case PropertyType.PT_TrackSection: return new TrackSectionProperty();
                case PropertyType.PT_PointData: return new PointDataProperty();
                case PropertyType.PT_Interpretation: return new InterpretationProperty();
                case PropertyType.ConfigUnitFolder: return new ConfigUnitFolderProperty();
                case PropertyType.ConfigUnit: return new ConfigUnitItemProperty();
                case PropertyType.WellFilter: return new WellFilterProperty();
                case PropertyType.CfgUnitAttribute: return new DataFieldProperty();
                case PropertyType.CfgUnitCode: return new CfgCodeProperty();
                case PropertyType.AutomodelSingleRiver:
                case PropertyType.AutomodelRiverSand:
                case PropertyType.AutomodelLastRiver:
                case PropertyType.AutomodelSideInterLayer:
                case PropertyType.AutomodelAbandonRiver:
                case PropertyType.AutomodelBraidChannel:
                case PropertyType.AutoModelDiara:
                case PropertyType.CustomDiara:
                case PropertyType.SiltingLayer:
                case PropertyType.AutomodelBraidSingleRiver:
                case PropertyType.SideDiara:
                    return new CfgModuleDataProperty();
                default: return new DataProperty();
            }
        }

        internal IEnumerable<DataProperty> FindAll(Func<DataProperty, bool> match)
        {
            return m_byType.Values.SelectMany(l => l).Where(match);
        }

        /// <summary>The node of that kind with that guid, or null.</summary>
        public DataProperty GetProperty(PropertyType type, string guid)
        {
            List<DataProperty> list;
            if (string.IsNullOrEmpty(guid) || !m_byType.TryGetValue((int)type, out list))
                return null;
            return list.FirstOrDefault(p => p.Guid == guid);
        }

        /// <summary>Every node of that kind; empty when there are none.</summary>
        public List<T> GetPropertyList<T>(PropertyType type) where T : DataProperty
        {
            List<DataProperty> list;
            if (!m_byType.TryGetValue((int)type, out list))
                return new List<T>();
            return list.OfType<T>().ToList();
        }

        public IEnumerable<WellProperty> GetAllWellProperties()
        {
            return GetPropertyList<WellProperty>(PropertyType.PT_Well);
        }

        /// <summary>A well's guid is its code.</summary>
        public WellProperty GetWellPropertyByWellCode(string wellCode)
        {
            return GetProperty(PropertyType.PT_Well, wellCode) as WellProperty;
        }

        /// <summary>
        /// The well's active track (the first track marked active, else its first track). Always outputs a
        /// track: one with an empty guid when the well has none.
        /// </summary>
        public bool GetActivationTrack(string wellGuid, out TrackProperty track)
        {
            List<TrackProperty> tracks = GetPropertyList<TrackProperty>(PropertyType.PT_Track).Where(t => t.ParentGuid == wellGuid).ToList();
            track = tracks.FirstOrDefault(t => t.Active) ?? tracks.FirstOrDefault();
            if (track != null)
                return true;
            track = new TrackProperty { Guid = "", ShowName = "", ParentGuid = wellGuid ?? "" };
            return false;
        }

        /// <summary>The global curve with that log name and version, or null.</summary>
        public LogProperty GetGlobalLogProperty(string logName, int versionNo)
        {
            return GetPropertyList<LogProperty>(PropertyType.PT_GlobalLog).FirstOrDefault(p => p.LogName == logName && p.VersionNo == versionNo);
        }

        public DataProperty GetPropertyByShowName(PropertyType type, string showName)
        {
            List<DataProperty> list;
            if (!m_byType.TryGetValue((int)type, out list))
                return null;
            return list.FirstOrDefault(p => p.ShowName == showName);
        }
    }
}
