/*
 * Holds the display settings of a configuration-unit folder: a radius, a colour style and a
 * transparency, which default to 10.0, the rainbow colour style and 0. AddItem writes them to the
 * helper as a positional list and SetItem reads them back by index, so both must keep the order
 * radius, colour style, transparency.
 */
using System;
using System.Collections.Generic;

using TGS.Utility.ObjectSerialize;

namespace GeologyVisual3D.AMElement.ElemProperty
{
    [Serializable]
    public class TGS3DAMCfgUnitFolderProperty : TGS3DBaseModule.Element.TGS3DElemProperty
    {
        public double dRadius { get; set; }
        public int iColorStyle { get; set; }
        public int fTransparence { get; set; }


        /// <summary>
        /// Marked NonSerialized, so binary serialization skips the helper; only the values written
        /// through AddItem are kept.
        /// </summary>
        [NonSerialized]
        private SerializeHelper _serializeHelper = new SerializeHelper();

        public TGS3DAMCfgUnitFolderProperty()
        {
            iColorStyle = (int)AMValueEnmu.AMColorStyle.RainBow;
            fTransparence = 0;
            dRadius = 10.0;
        }

        public override SerializeHelper GetSerializeHelper()
        {
            return _serializeHelper;
        }

        /// <summary>
        /// Reads by position: items[0] is the radius, items[1] the colour style and items[2] the
        /// transparency. A list with fewer than three items throws on the index.
        /// </summary>
        protected override void SetItem(System.Collections.Generic.List<SerializeItem> items)
        {
            this.dRadius = items[0].ToDouble();
            this.iColorStyle = items[1].ToInt32();
            this.fTransparence = items[2].ToInt32();
        }

        protected override void AddItem()
        {
            this._serializeHelper.AddItem(this.dRadius);
            this._serializeHelper.AddItem(this.iColorStyle);
            this._serializeHelper.AddItem(this.fTransparence);
        }


    }
}
