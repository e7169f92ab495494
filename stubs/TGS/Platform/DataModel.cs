// Stand-in for the platform's data interface (TGS.DataInterface.*): well ranges and points, entities, TGS.DataParameter, TGS.Visual.DepthCoordinatetype.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TGS.DataInterface.SqlUtility;
using TGSProjectManage;

namespace TGS
{
    /// <summary>Serialised bytes handed to a 3D control.</summary>
    public class DataParameter
    {
        public DataParameter(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }
}

namespace TGS.Visual
{
    /// <summary>Depth domain of projected slice data; same numbers as the 3D base's DataDepthType (TVD = 0).</summary>
    public enum DepthCoordinatetype
    {
        COUNTDOWN_DEPTH = 0
    }
}

namespace TGS.DataInterface.SqlUtility
{
    public enum SortOrder
    {
        ASC
    }
}

namespace TGS.DataInterface.DataModel
{
    /// <summary>Identifies one displayed data item for the colour proxy.</summary>
    public class TGSCurveIndex
    {
        public string Name { get; set; }
        public string NameAlias { get; set; }
        public string TableName { get; set; }
        public string TableAlias { get; set; }
        public string WellName { get; set; }
    }

    public interface IRange
    {
        double getTopDepth();
        double getBottomDepth();
        object getValue(string columnName);
    }

    public interface IRangeList
    {
        List<IRange> getAllRange(SortOrder order);
    }

    public interface IPoint
    {
        double getDepth();
        object getValue(string columnName);
    }

    public interface IPointList
    {
        List<IPoint> getAllPoint();
    }

    /// <summary>One row of a per-well table: a range (top_depth, bottom_depth) or a point (depth).</summary>
    internal class WellRow : IRange, IPoint
    {
        private readonly DataRow m_row;

        public WellRow(DataRow row)
        {
            m_row = row;
        }

        public double getTopDepth() { return ProjectData.Number(m_row, "top_depth"); }
        public double getBottomDepth() { return ProjectData.Number(m_row, "bottom_depth"); }
        public double getDepth() { return ProjectData.Number(m_row, "depth"); }

        /// <summary>The cell text; null for an empty cell or a column the table lacks.</summary>
        public object getValue(string columnName)
        {
            return ProjectData.Text(m_row, columnName);
        }
    }

    internal class RangeList : IRangeList
    {
        private readonly List<WellRow> m_rows;

        public RangeList(IEnumerable<DataRow> rows)
        {
            m_rows = rows.Select(r => new WellRow(r)).ToList();
        }

        public List<IRange> getAllRange(SortOrder order)
        {
            return m_rows.OrderBy(r => r.getTopDepth()).Cast<IRange>().ToList();
        }
    }

    /// <summary>Points in table order, which is the order the 3D side draws them.</summary>
    internal class PointList : IPointList
    {
        private readonly List<WellRow> m_rows;

        public PointList(IEnumerable<DataRow> rows)
        {
            m_rows = rows.Select(r => new WellRow(r)).ToList();
        }

        public List<IPoint> getAllPoint()
        {
            return m_rows.Cast<IPoint>().ToList();
        }
    }
}

namespace TGS.DataInterface.DataModel.Wrapper
{
    /// <summary>A well top read from a point: its name column.</summary>
    public class MarkData
    {
        public MarkData(IPoint point)
        {
            Name = point == null ? null : point.getValue("name") as string;
        }

        public string Name { get; private set; }
    }
}

namespace TGS.DataInterface.DataModel.Entity
{
    public interface IFileEntity
    {
        string GetFilePath();
    }

    /// <summary>An entity row backed by a data file; the path may be relative to the project folder.</summary>
    public class FileEntity : IFileEntity
    {
        public string FilePath { get; set; }

        public string GetFilePath()
        {
            return FilePath;
        }

        public static string AskByGuid(string guid)
        {
            return string.Format("guid='{0}'", (guid ?? string.Empty).Replace("'", "''"));
        }
    }

    public class SurfaceEntity : FileEntity
    {
    }

    public class SesmicEntity : FileEntity
    {
    }

    /// <summary>One point of a fault interpretation (table FaultEntity, guid = interpretation guid).</summary>
    public class FaultEntity
    {
        public double Z { get; set; }
    }
}
