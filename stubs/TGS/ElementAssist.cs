// Stand-in for the 3D base module's serialisable objects, element style kinds and element type tables
// (TGS3DBaseModule.ModuleBase, .Element.ElemProperty, .Element.ElementAssist).
using System;
using System.Collections.Generic;
using TGS.Utility.ObjectSerialize;
using TGS3DBaseModule.Element.ElemProperty;

namespace TGS3DBaseModule.ModuleBase
{
    /// <summary>
    /// An object written as positional items: AddItem writes its fields in order into its own helper
    /// and SetItem reads them back in the same order.
    /// </summary>
    public class BaseObjectSerialize
    {
        [NonSerialized]
        private SerializeHelper m_serializeHelper = new SerializeHelper();

        public virtual SerializeHelper GetSerializeHelper()
        {
            return m_serializeHelper;
        }

        protected virtual void SetItem(List<SerializeItem> items)
        {
        }

        protected virtual void AddItem()
        {
        }

        public SerializeItem SerializeData()
        {
            SerializeHelper helper = GetSerializeHelper();
            helper.BeginAddItem();
            AddItem();
            return helper.EndAddItem();
        }

        public void DeserializeData(SerializeItem item)
        {
            SetItem(item.ToSubItems());
        }

        /// <summary>Writes a dictionary as one item: key and value in turn.</summary>
        protected void AddDictItems<T>(SerializeHelper helper, Dictionary<string, T> dict) where T : BaseObjectSerialize
        {
            helper.BeginAddItem();
            foreach (KeyValuePair<string, T> pair in dict)
            {
                helper.AddItem(pair.Key);
                helper.AddItem(pair.Value.SerializeData());
            }
            helper.AddItem(helper.EndAddItem());
        }

        protected void SetDictItems<T>(Dictionary<string, T> dict, SerializeItem item, Func<T> create) where T : BaseObjectSerialize
        {
            List<SerializeItem> entries = item.ToSubItems()[0].ToSubItems();
            for (int i = 0; i + 1 < entries.Count; i += 2)
            {
                T value = create();
                value.DeserializeData(entries[i + 1].ToSubItems()[0]);
                dict[entries[i].ToString()] = value;
            }
        }

        /// <summary>Writes a list as one item.</summary>
        protected void AddListItems<T>(SerializeHelper helper, List<T> list) where T : BaseObjectSerialize
        {
            helper.BeginAddItem();
            foreach (T value in list)
            {
                helper.AddItem(value.SerializeData());
            }
            helper.AddItem(helper.EndAddItem());
        }

        protected void InitListItems<T>(List<T> list, SerializeItem item, Func<T> create) where T : BaseObjectSerialize
        {
            foreach (SerializeItem entry in item.ToSubItems()[0].ToSubItems())
            {
                T value = create();
                value.DeserializeData(entry.ToSubItems()[0]);
                list.Add(value);
            }
        }
    }
}

namespace TGS3DBaseModule.Element.ElemProperty
{
    public class TGS3DTrackProperty : TGS3DElemProperty
    {
        public int TrackLineStyle;
        public double TrackLineWidth = 2;
        public double TrackPipeWidth = 3;

        protected override void AddItem()
        {
            base.GetSerializeHelper().AddItem(TrackLineStyle);
            base.GetSerializeHelper().AddItem(TrackLineWidth);
            base.GetSerializeHelper().AddItem(TrackPipeWidth);
        }

        protected override void SetItem(List<SerializeItem> items)
        {
            TrackLineStyle = items[0].ToInt32();
            TrackLineWidth = items[1].ToDouble();
            TrackPipeWidth = items[2].ToDouble();
        }
    }

    public class TGS3DWellProperty : TGS3DElemProperty
    {
        public TGS3DTrackProperty trackProp = new TGS3DTrackProperty();

        protected override void AddItem()
        {
            base.GetSerializeHelper().AddItem(trackProp.SerializeData());
        }

        protected override void SetItem(List<SerializeItem> items)
        {
            trackProp.DeserializeData(items[0].ToSubItems()[0]);
        }
    }

    public class TGS3DSliceProperty : TGS3DElemProperty
    {
        public bool bFrameVisible = true;

        protected override void AddItem()
        {
            base.GetSerializeHelper().AddItem(bFrameVisible);
        }

        protected override void SetItem(List<SerializeItem> items)
        {
            bFrameVisible = items[0].ToBoolean();
        }
    }
}

namespace TGS3DBaseModule.Element.ElementAssist
{
    /// <summary>Element types; they share their numbers with TGS3DBaseElem.TGSElement.</summary>
    public enum ElemType
    {
        ET3D_Well = 1,
        ET3D_Table = 2,
        ET3D_Curve = 3,
        ET3D_Point = 4,
        ET3D_Range = 5,
        ET3D_Track = 6,
        ET3D_Seism = 7,
        ET3D_Surface = 8,
        ET3D_DepthPoint = 11,
        ET3D_WellSlice = 13,
        ET3D_PolygonSlice = 14,
        ET3D_PointCloud = 15,
        ET3D_Fault = 16,
        ET3D_DiscreteSurface = 17,
        ET3D_ConfigUnitFolder = 172,
        ET3D_ConfigUnit = 174,
        ET3D_Facies = 214,
        ET3D_SiltingLayer = 716,
        ET3D_SimpleSingleRiver = 801,
        ET3D_AbandonRiver = 805,
        ET3D_BraidComplexRiver = 806,
        ET3D_BraidSingleRiver = 807,
        ET3D_EndStageRiver = 808,
        ET3D_SideInterLayer = 811,
        ET3D_SimpleDiara = 815,
        ET3D_ComplexDiara = 816,
        ET3D_SideDiara = 819,
    }

    public class TGS3DElemAssist
    {
        /// <summary>A new default style for a standard element type, or null for any other type.</summary>
        public static TGS3DElemProperty ElemPropertyInstatance(int type)
        {
            switch (type)
            {
                case (int)ElemType.ET3D_Well:
                    return new TGS3DWellProperty();
                case (int)ElemType.ET3D_Track:
                    return new TGS3DTrackProperty();
                case (int)ElemType.ET3D_WellSlice:
                case (int)ElemType.ET3D_PolygonSlice:
                    return new TGS3DSliceProperty();
                case (int)ElemType.ET3D_Table:
                case (int)ElemType.ET3D_Curve:
                case (int)ElemType.ET3D_Point:
                case (int)ElemType.ET3D_Range:
                case (int)ElemType.ET3D_Seism:
                case (int)ElemType.ET3D_Surface:
                case (int)ElemType.ET3D_DepthPoint:
                case (int)ElemType.ET3D_Fault:
                    return new TGS3DElemProperty();
                default:
                    return null;
            }
        }
    }
}
