/*
 * Serializes a slice property that carries a list of guid and property-type pairs on top of the
 * inherited slice settings. The saved layout has two items: item 0 wraps the base slice data,
 * written through the base class helper, and item 1 holds the pair list. PropertyGuidType is the
 * element type of that list and serializes itself as a guid followed by a type.
 */
using System;
using System.Collections.Generic;
using TGS3DBaseModule.Element.ElemProperty;
using TGS.Utility.ObjectSerialize;
using TGS.ModuleInterface.PropertyManager;


namespace GeologyVisual3D.AMElement.ElemProperty
{
    public class PropertyGuidType : TGS3DBaseModule.ModuleBase.BaseObjectSerialize
    {
        public string strGuid = "";
        public PropertyType iType = PropertyType.Invalid;

        [NonSerialized]
        private SerializeHelper _serializeHelper = new SerializeHelper();

        public override SerializeHelper GetSerializeHelper()
        {
            return _serializeHelper;
        }

        protected override void SetItem(List<SerializeItem> items)
        {
            // The first item is turned into a string by concatenation, so a null item gives an
            // empty string; the second item is cast back to PropertyType.
            strGuid = items[0] + "";
            iType = (PropertyType)items[1].ToObject();
        }

        protected override void AddItem()
        {
            _serializeHelper.AddItem(strGuid);
            _serializeHelper.AddItem(iType);
        }

    }
    public class TGS3DAMSliceProperty : TGS3DSliceProperty
    {
        public List<PropertyGuidType> listPropertyGuidType { get; set; }//加载曲线列表

        [NonSerialized]
        private SerializeHelper _serializeHelper = new SerializeHelper();

        public TGS3DAMSliceProperty()
        {            
            listPropertyGuidType = new List<PropertyGuidType>();
        }



        public override SerializeHelper GetSerializeHelper()
        {
            return _serializeHelper;
        }

        /// <summary>
        /// Item 0 is unwrapped once with ToSubItems()[0] and then again inside DeserializeBaseData
        /// before the base class reads it. The list is only read when a second item exists, so data
        /// holding just the base block loads with an empty list.
        /// </summary>
        protected override void SetItem(List<SerializeItem> items)
        {
            int count = items.Count;
            int i = 1;
            DeserializeBaseData(items[0].ToSubItems()[0]);
            if (i < count)
            {
                InitListItems(listPropertyGuidType, items[i], () =>
                {
                    return new PropertyGuidType();
                });
                i++;
            }
        }

        protected override void AddItem()
        {
            _serializeHelper.AddItem(SerializeBaseData());
            //保存加载曲线列表
            AddListItems(_serializeHelper, listPropertyGuidType);
        }


        /// <summary>
        /// Fills the base class helper between BeginAddItem and EndAddItem, and EndAddItem returns
        /// the result as a single item, so the base settings nest inside item 0.
        /// </summary>
        public virtual SerializeItem SerializeBaseData()
        {
            SerializeHelper baseData = base.GetSerializeHelper();
            baseData.BeginAddItem();
            base.AddItem();
            return baseData.EndAddItem();
        }

        public virtual void DeserializeBaseData(SerializeItem item)
        {
            List<SerializeItem> subItems = item.ToSubItems();
            base.SetItem(subItems);
        }
    }
}
