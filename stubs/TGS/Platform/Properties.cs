// Stand-in for the platform's property node classes (TGS.ModuleInterface.PropertyManager.Property, .ArcMode.ConfigResults).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using TGS.DataInterface.DataModel.Entity;
using TGSProjectManage;

namespace TGS.ModuleInterface.PropertyManager.Property
{
    /// <summary>A well; its guid is the well code.</summary>
    public class WellProperty : DataProperty
    {
        public int ColorArgb { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            ColorArgb = ProjectData.ColorArgb(row, "color");
        }
    }

    /// <summary>The container of all wells.</summary>
    public class WellsProperty : DataProperty
    {
    }

    /// <summary>A deviation track of the parent well.</summary>
    public class TrackProperty : DataProperty
    {
        internal bool Active;

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            Active = ProjectData.Text(row, "active") == "true";
        }
    }

    /// <summary>One curve of the parent well: samples in column LogName of TableName.</summary>
    public class WellLogProperty : DataProperty
    {
        public string LogName { get; internal set; }
        public int VersionNo { get; internal set; }
        public string WellCode { get; internal set; }
        public string TableName { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            LogName = ShowName;
            VersionNo = (int)ProjectData.Number(row, "version");
            WellCode = ParentGuid;
            TableName = ProjectData.Text(row, "table_name") ?? "";
        }
    }

    /// <summary>A global curve; its range spans the samples of every well curve with the same name and version.</summary>
    public class LogProperty : DataProperty
    {
        public string LogName { get; internal set; }
        public double MinValue { get; internal set; }
        public double MaxValue { get; internal set; }
        internal int VersionNo;

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            LogName = ShowName;
            VersionNo = (int)ProjectData.Number(row, "version");
        }

        internal void SetRange(IEnumerable<WellLogProperty> wellLogs, ProjectData data)
        {
            List<double> values = new List<double>();
            foreach (WellLogProperty log in wellLogs.Where(l => l.LogName == LogName && l.VersionNo == VersionNo))
                values.AddRange(data.WellRows(log.TableName, log.WellCode).Select(r => ProjectData.Number(r, log.LogName)).Where(v => !double.IsNaN(v)));
            if (values.Count == 0)
                return;
            MinValue = values.Min();
            MaxValue = values.Max();
        }
    }

    /// <summary>A well-top folder: TableName holds the tops, DisColorTagName their discrete colours.</summary>
    public class MarkFolderProperty : DataProperty
    {
        public string DisColorTagName { get; internal set; }
        public string TableName { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            DisColorTagName = ProjectData.Text(row, "tag_name") ?? "";
            TableName = ProjectData.Text(row, "table_name");
        }
    }

    /// <summary>A surface; its z range is read from the surface file its SurfaceEntity names.</summary>
    public class SurfaceProperty : DataProperty
    {
        public double MinValue { get; internal set; }
        public double MaxValue { get; internal set; }
        public int ColorArgb { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            ColorArgb = ProjectData.ColorArgb(row, "color");
            DataTable entities = data.Table(typeof(SurfaceEntity).Name);
            DataRow entity = entities == null ? null : entities.Rows.Cast<DataRow>().FirstOrDefault(r => ProjectData.Text(r, "guid") == Guid);
            string file = ProjectData.Text(entity, "file_path");
            if (file == null || !File.Exists(data.FullPath(file)))
                return;
            List<double> zs = new List<double>();
            foreach (string line in File.ReadAllLines(data.FullPath(file)))
            {
                string[] parts = line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                double z;
                if (parts.Length >= 3 && double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z))
                    zs.Add(z);
            }
            if (zs.Count == 0)
                return;
            MinValue = zs.Min();
            MaxValue = zs.Max();
        }
    }

    public class SesmicProperty : DataProperty
    {
        public int DepthType { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            DepthType = (int)ProjectData.Number(row, "depth_type");
        }
    }

    /// <summary>Base of the nodes that only carry a colour.</summary>
    public class ColoredProperty : DataProperty
    {
        public int ColorArgb { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            ColorArgb = ProjectData.ColorArgb(row, "color");
        }
    }

    public class TrackSectionProperty : ColoredProperty
    {
    }

    public class PointDataProperty : ColoredProperty
    {
    }

    public class InterpretationProperty : ColoredProperty
    {
    }

    /// <summary>A config-unit folder: its per-well intervals are in TableName, its colours in template ColorTagName.</summary>
    public class ConfigUnitFolderProperty : DataProperty
    {
        public string TableName { get; internal set; }
        public string ColorTagName { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            TableName = ProjectData.Text(row, "table_name") ?? "";
            ColorTagName = ProjectData.Text(row, "tag_name") ?? "";
        }
    }

    /// <summary>One config-unit name of a folder (ShowName = the name cell, CodeName = the code cell).</summary>
    public class ConfigUnitItemProperty : DataProperty
    {
        public string FolderGuid { get; internal set; }
        public string CodeName { get; internal set; }
        public int ColorArgb { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            FolderGuid = ParentGuid;
            CodeName = ProjectData.Text(row, "code") ?? "";
            ColorArgb = ProjectData.ColorArgb(row, "color");
        }
    }

    /// <summary>One well of a config-unit folder.</summary>
    public class WellFilterProperty : DataProperty
    {
        public string FolderGuid { get; internal set; }
        public string WellCode { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            FolderGuid = ParentGuid;
            WellCode = ProjectData.Text(row, "well_code") ?? "";
        }
    }

    /// <summary>One column of a config-unit folder's table, used as a label.</summary>
    public class DataFieldProperty : DataProperty
    {
        public string FolderGuid { get; internal set; }
        public string FieldName { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            FolderGuid = ParentGuid;
            FieldName = ProjectData.Text(row, "field_name") ?? "";
        }
    }

    /// <summary>The code node of a config-unit folder (its parent).</summary>
    public class CfgCodeProperty : DataProperty
    {
        public string CfgTableGuid { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            CfgTableGuid = ParentGuid;
        }
    }
}

namespace TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults
{
    /// <summary>A modelled sedimentary body: arrayData holds a serialised TGS.ConfigModel.CommonCfgModelData.</summary>
    public class CfgModuleDataProperty : DataProperty
    {
        public byte[] arrayData { get; internal set; }
        public int ColorArgb { get; internal set; }
        public string ColorTagName { get; internal set; }

        internal override void Read(DataRow row, ProjectData data)
        {
            base.Read(row, data);
            arrayData = Convert.FromBase64String(ProjectData.Text(row, "data") ?? "");
            ColorArgb = ProjectData.ColorArgb(row, "color");
            ColorTagName = ProjectData.Text(row, "tag_name") ?? "";
        }
    }
}
