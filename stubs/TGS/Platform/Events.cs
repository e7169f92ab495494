// Stand-in for the platform's event centre and interop ids (TGS.ModuleInterface.EventCenter, ModuleInteropData, TGSInterop, EnumDisplay, UIFrame).
using System.Collections.Generic;
using System.Linq;
using TGS.ModuleInterface.PropertyManager;

namespace TGS.ModuleInterface.EventCenter
{
    public interface IListener
    {
        int[] GetEventIDs();
        object Invoke(int key, object eArgs = null);
    }

    /// <summary>What a window registers its listeners with; EventHelper is the one implementation.</summary>
    public interface IEventCenter
    {
    }

    /// <summary>Platform-level event ids; they do not overlap ModuleInteropData.EventType (1001+) or the query id 99.</summary>
    public enum EnumEventBase
    {
        UpdateTreeCheckedEvent = 1
    }

    /// <summary>The in-process event bus: id -> listeners, delivered synchronously on the calling thread.</summary>
    public class EventHelper : IEventCenter
    {
        private static readonly EventHelper s_instance = new EventHelper();
        private readonly Dictionary<int, List<IListener>> m_listeners = new Dictionary<int, List<IListener>>();

        public static EventHelper Instance { get { return s_instance; } }

        /// <summary>Subscribes the listener to the ids it names itself.</summary>
        public void AddListener(IListener listener)
        {
            AddListener(listener.GetEventIDs(), listener);
        }

        public void AddListener(int[] eventIds, IListener listener)
        {
            if (eventIds == null || listener == null)
                return;
            foreach (int id in eventIds)
            {
                List<IListener> list;
                if (!m_listeners.TryGetValue(id, out list))
                    m_listeners.Add(id, list = new List<IListener>());
                if (!list.Contains(listener))
                    list.Add(listener);
            }
        }

        public void RemoveListener(int[] eventIds, IListener listener)
        {
            if (eventIds == null)
                return;
            foreach (int id in eventIds)
            {
                List<IListener> list;
                if (m_listeners.TryGetValue(id, out list))
                    list.Remove(listener);
            }
        }

        /// <summary>
        /// Calls every listener of the id and returns the first non-null answer (null when none answers).
        /// A listener that is a disposed control is dropped instead of called.
        /// </summary>
        public object Invoke(int eventId, object eArgs = null)
        {
            List<IListener> list;
            if (!m_listeners.TryGetValue(eventId, out list))
                return null;
            object result = null;
            foreach (IListener listener in list.ToList())
            {
                System.Windows.Forms.Control control = listener as System.Windows.Forms.Control;
                if (control != null && control.IsDisposed)
                {
                    list.Remove(listener);
                    continue;
                }
                object answer = listener.Invoke(eventId, eArgs);
                if (result == null)
                    result = answer;
            }
            return result;
        }
    }
}

namespace ModuleInteropData
{
    /// <summary>
    /// Interop event ids. The last three are raised by the host's data tree; the 3D view passes their
    /// payloads to OnCheckedTreeNode, RefreshDataProperty and OnWellFilter.
    /// </summary>
    public enum EventType
    {
        INTEROP_DATAPROPERTYADD = 1001,
        INTEROP_DISPOSEFORM = 1002,
        INTEROP_VIEWSPLIT = 1003,
        INTEROP_VIEW2D3DPICKLIST = 1004,
        INTEROP_VIEW2D3DLAYOUT = 1005,
        INTEROP_FROM2DPICKLIST = 1006,
        INTEROP_VIEW3DDIVERSECOLOR = 1007,
        INTEROP_REMOVE3DELEMENTFROMCONTROLTREE = 1008,
        CommDeleteDataPropertyUpdate = 1009,
        INTEROP_CHECKTREENODE = 1010,
        INTEROP_DATAPROPERTYREFRESH = 1011,
        INTEROP_WELLFILTER = 1012
    }

    /// <summary>
    /// Element (tree node) type ids. Those the view hands to its operator table equal the 3D base's
    /// TGSElement keys: WELL = Well, WELLPATH = WellTrack, WELLCURVE = WellCurve, WELLTOP = WellTop,
    /// AM_INDEXLINECONFIGUNITATTRIBUTE = AMConfigUnitAttr, AM_COLORCONFIGUNIT = AMConfigUnit3d (174).
    /// 9, 47, 101 and 107 are fixed by the view's comments; the rest sit apart (201+).
    /// </summary>
    public enum ElementTypeID
    {
        WELL = 1,
        WELLCURVE = 3,
        WELLPATH = 6,
        LITHOFACIES = 9,
        WELLTOP = 11,
        SEISMICSLICE = 47,
        GEOCUBE = 101,
        GEOSECTION = 107,
        AM_INDEXLINECONFIGUNITATTRIBUTE = 173,
        AM_COLORCONFIGUNIT = 174,
        MINERAL = 201,
        FLUID = 202,
        WELLLOGCURVE = 203,
        WELLMARK = 204,
        WELLTOPMORPHOLOGYSECTION = 205,
        TVDCHRONOSTRATIGRAPHIC = 206,
        TVDSTRATIGRAPHY = 207,
        RESERVOIRPARAM = 208,
        GEORASTER = 209,
        ATTRIBUTE = 210,
        PETROLEUM = 211,
        BEANPOD = 212,
        EXECUTABLEASSEMBLAGE = 213,
        AM_FACIES = 214,
        AM_SANDBODY = 215,
        AM_RESERVOIR = 216,
        AM_RESERVOIRINTERPRETATION = 217,
        AM_GEOLOGYVOLUME = 218,
        AM_INDEXLINECONFIGUNIT = 219,
        LITHCOLORCFG_CONFIG_UNIT = 220,
        LITHCOLORCFG_UNCONFORMITY_UNIT = 221,
        LITHCOLORCFG_UPSCALING_UNIT = 222
    }

    /// <summary>Payload of a property added, refreshed or deleted.</summary>
    public class DataPropertyArgs
    {
        public int NodeTypeId { get; set; }
        public DataProperty DataProperty { get; set; }
        public List<DataProperty> DataProperties { get; set; }
    }
}

namespace ModuleInteropData.EventInterop
{
    /// <summary>Payload of a tree node checked or unchecked; DataPropertys wins over DataProperty.</summary>
    public class CheckTreeNodeArgs
    {
        public DataProperty DataProperty { get; set; }
        public List<DataProperty> DataPropertys { get; set; }
        public int NodeTypeId { get; set; }
        public bool Checked { get; set; }
    }

    /// <summary>Payload of a well filter applied to a folder: well code -> guid of the well's filter node.</summary>
    public class WellFilterArgs
    {
        public int DataType { get; set; }
        public bool Check { get; set; }
        public string DataGuid { get; set; }
        public Dictionary<string, string> WellCodeAndGuid { get; set; }
    }
}

namespace ModuleInteropData.DataInterop
{
    /// <summary>Which instance changed: property guid and element type id.</summary>
    public class InstanceSign
    {
        public string InstanceID { get; set; }
        public int TypeID { get; set; }
    }

    public class ModifyParam
    {
        public InstanceSign Sign { get; set; }
    }
}

namespace TGSInterop
{
    /// <summary>Node type ids in the ElementTypeID space; a surface node is the 3D base's TGSElement.Surface (8).</summary>
    public enum EGeologyNodeType
    {
        PROJECT_PROPERTY_SURFACE = 8
    }
}

namespace TGS.ModuleInterface.UI.FrameEnvironment
{
    /// <summary>The host frame. No progress display is shown here, so ending it does nothing.</summary>
    public static class UIFrame
    {
        public static void EndProgress(string text)
        {
        }
    }
}

namespace TGS.ModuleInterface.EnumDisplay
{
    /// <summary>Const ints (not an enum): they are case labels of a switch on an int depth type.</summary>
    public static class EViewDepthType
    {
        public const int VIEW_DEPTH_TVDSS = 0;
        public const int VIEW_DEPTH_TWT = 1;
        public const int VIEW_DEPTH_ANY = 2;
    }

    /// <summary>Same numbers as the 3D base's ViewerPerspective (ABOVE, BELOW, EAST, WEST, SOUTH, NORTH).</summary>
    public enum EViewDirectType
    {
        VIEW_DIRECT_POSITIVE_Z = 0,
        VIEW_DIRECT_NEGATIVE_Z = 1,
        VIEW_DIRECT_NEGATIVE_X = 2,
        VIEW_DIRECT_POSITIVE_X = 3,
        VIEW_DIRECT_NEGATIVE_Y = 4,
        VIEW_DIRECT_POSITIVE_Y = 5
    }
}
