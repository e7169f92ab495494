/*
 * An element base class that stores all of the inherited element data as one nested item at
 * position 0. SerializeBaseData collects the base class output through the base helper, and
 * DeserializeBaseData passes the unwrapped list back to base.SetItem.
 */
using System.Collections.Generic;

using TGS3DBaseModule.Element;
using TGS.Utility.ObjectSerialize;

namespace GeologyVisual3D
{
    public class TGS3DAMBaseElem : TGS3DBaseElem
    {
        [System.NonSerialized]
        SerializeHelper _serializeHelper = new SerializeHelper();

        public TGS3DAMBaseElem(string id):base(id)
        {

        }

        public override SerializeHelper GetSerializeHelper()
        {
            return _serializeHelper;
        }

        protected override void SetItem(List<SerializeItem> items)
        {
            // ToSubItems()[0] unwraps the item that AddItem wrapped, so the base receives its own
            // original item list.
            this.DeserializeBaseData(items[0].ToSubItems()[0]);
        }

        protected override void AddItem()
        {
            _serializeHelper.AddItem(SerializeBaseData());
        }

        #region Base

        /// <summary>
        /// Public 序列化 Item 数据
        /// </summary>
        /// <returns></returns>
        public virtual SerializeItem SerializeBaseData()
        {
            // This is the base class's helper, not _serializeHelper, so the base output is
            // collected separately and returned as one packed item.
            SerializeHelper helper = base.GetSerializeHelper();
            helper.BeginAddItem();
            base.AddItem();//虚函数，子类重写时不能调用本类函数
            return helper.EndAddItem();
        }

        /// <summary>
        /// Public 反序列化 Item 数据
        /// </summary>
        /// <param name="item"></param>
        public virtual void DeserializeBaseData(SerializeItem item)
        {
            List<SerializeItem> subItems = item.ToSubItems();
            base.SetItem(subItems);
        }

        #endregion

    }
}
