/*
 * Holds a river element's colour style and transparency, which default to the rainbow style and 0.
 * AddItem writes the two values to the helper in a fixed order, and SetItem reads them back by
 * index.
 */
using System;
using System.Collections.Generic;

using TGS3DBaseModule.Element;
using TGS.Utility.ObjectSerialize;

namespace GeologyVisual3D.AMElement.ElemProperty
{
    [Serializable]
    public class TGS3DAMRiverProperty : TGS3DElemProperty
    {
        public int iColorStyle { get; set; }
        public int iTransparency { get; set; }

        [NonSerialized]
        private SerializeHelper _serializeHelper = new SerializeHelper();

        public TGS3DAMRiverProperty()
        {
            iColorStyle = (int)AMValueEnmu.AMColorStyle.RainBow;
            iTransparency = 0;
        }

        public override SerializeHelper GetSerializeHelper()
        {
            return _serializeHelper;
        }

        /// <summary>
        /// Item 0 must be the colour style and item 1 the transparency, which is the order AddItem
        /// writes them in.
        /// </summary>
        protected override void SetItem(List<SerializeItem> items)
        {
            this.iColorStyle = items[0].ToInt32();
            this.iTransparency = items[1].ToInt32();
        }

        protected override void AddItem()
        {
            this._serializeHelper.AddItem(this.iColorStyle);
            this._serializeHelper.AddItem(this.iTransparency);
        }


    }
}
