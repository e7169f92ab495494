/*
 * AMFormInfo extends the base form data with three more settings: per-element property settings,
 * flatten parameters and ribbon-menu state. AddItem writes them in a fixed positional order after
 * the base data, which is packed as one nested item, and SetItem reads them back by index. Each
 * item after the first is read only if the stored list is long enough, so a shorter file still
 * loads and the missing parts keep their defaults. LoadData builds an instance, fills it from a
 * file when one exists, and then gives it a fresh BindTagList. Each class keeps its own
 * SerializeHelper, excluded from .NET serialization.
 */
using TGS3DBaseModule;
using TGS3DBaseModule.ModuleBase;
using TGS3DBaseModule.Element;

using TGS.Utility.ObjectSerialize;
using GeologyVisual3D.AMElement.ElementAssist;
using TGS.ModuleInterface.EventCenter;
using TGS.Controls.Tree;
using System.Collections.Generic;

namespace GeologyVisual3D
{
    public class AMFormInfo : FormInfo
    {
        /// <summary>
        /// Returned by GetSerializeHelper, so the overridden AddItem writes here, while the base
        /// data goes through the base class's helper in SerializeBaseData.
        /// </summary>
        [System.NonSerialized]
        SerializeHelper _serializeHelper = new SerializeHelper();
        

        /// <summary>
        /// Restored at position 1 by SetDictItems, which uses the lambda factory to create an empty
        /// ElemPropParam for each entry before it is filled.
        /// </summary>
        public Dictionary<string, ElemPropParam> mapElemPropParams = new Dictionary<string, ElemPropParam>();


        public FlattenParam flattenParam = new FlattenParam();
        public AMRibbonMenuParam amRibbonMenuParam = new AMRibbonMenuParam();

        #region 

        public override SerializeHelper GetSerializeHelper()
        {
            return _serializeHelper;
        }

        /// <summary>
        /// Element properties are created through TGS3DAMElemAssist from the integer type code.
        /// </summary>
        protected override TGS3DElemProperty CreateElemProperty(int type)
        {
            return TGS3DAMElemAssist.ElemPropertyInstatance(type);
        }

        /// <summary>
        /// Raises UpdateTreeCheckedEvent with a null argument, and only when a BindTagList is set;
        /// with none, the call does nothing.
        /// </summary>
        public void RefreshNodeChecked()
        {
            if(BindTagList != null)
            {
                EventHelper.Instance.Invoke(
                    (int)EnumEventBase.UpdateTreeCheckedEvent , 
                    null);
            }
        }

        /// <summary>
        /// Does nothing when BindTagList is null; otherwise removes the guid and raises the tree
        /// refresh.
        /// </summary>
        public void RemoveCheckGuid(string guid)
        {
            if (BindTagList != null)
            {
                BindTagList.CheckTagDataGuidList.Remove(guid);
                RefreshNodeChecked();
            }
        }

        /// <summary>
        /// Raises the refresh once after the whole loop rather than once per guid; a null guids
        /// list throws only when BindTagList is set.
        /// </summary>
        public void RemoveCheckGuids(List<string> guids)
        {
            if (BindTagList != null)
            {
                foreach (string guid in guids)
                {
                    BindTagList.CheckTagDataGuidList.Remove(guid);
                }
                RefreshNodeChecked();
            }
        }

        #endregion

        protected override void SetItem(List<SerializeItem> items)
        {
            int count = items.Count;
            // items[0] must exist, and its first sub-item holds the base item list, matching the
            // single wrapped item that SerializeBaseData produces.
            DeserializeBaseData(items[0].ToSubItems()[0]);       

            int i = 1;
            // The index checks let older, shorter lists load: with count 2, only the dictionary is
            // read and both parameter objects keep their constructor values.
            if (i < count)
            {
                SetDictItems<ElemPropParam>(mapElemPropParams , items[i] , () => { return new ElemPropParam(); });
            }
            

            i++;
            if (i < count)
            {
                // ToSubItems()[0] unwraps the one nested item that SerializeData produced.
                flattenParam.DeserializeData(items[i].ToSubItems()[0]);
            }

            i++;
            if(i < count)
            {
                amRibbonMenuParam.DeserializeData(items[i].ToSubItems()[0]);
            }

        }

        protected override void AddItem()
        {
            // This write order (base, dictionary, flatten, ribbon) must match the positions
            // SetItem reads.
            _serializeHelper.AddItem(SerializeBaseData());
            AddDictItems<ElemPropParam>(_serializeHelper , mapElemPropParams);

            _serializeHelper.AddItem(flattenParam.SerializeData());
            _serializeHelper.AddItem(amRibbonMenuParam.SerializeData());
        }

        #region Base

        /// <summary>
        /// Public 序列化 Item 数据
        /// </summary>
        /// <returns></returns>
        public virtual SerializeItem SerializeBaseData()
        {
            // base.GetSerializeHelper returns the base class's helper, so base.AddItem fills that
            // helper between BeginAddItem and EndAddItem, and the packed result becomes a single
            // item here.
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

        public static AMFormInfo LoadData(string formSavePath)
        {
            AMFormInfo formInfo = new AMFormInfo();
            // When the file is missing, the new instance is returned as constructed, without the
            // BindTagList assignment below.
            if (!System.IO.File.Exists(formSavePath))
            {
                return formInfo;
            }
            SerializeHelper.LoadConfigFile<AMFormInfo>(formSavePath, formInfo);
            // Whatever BindTagList deserialization left is replaced with a new one.
            formInfo.BindTagList = new BindTagList();
            return formInfo;
        }
    }

    /// <summary>
    /// The element type code is written before its property because SetItem needs the code to
    /// create the matching property instance before deserializing into it.
    /// </summary>
    [System.Serializable]
    public class ElemPropParam : BaseObjectSerialize
    {
        public int iElemType;
        public TGS3DElemProperty elemProp;

        #region SerializeHelper

        [System.NonSerialized]
        SerializeHelper _serializeHelper = new SerializeHelper();

        public override SerializeHelper GetSerializeHelper()
        {
            return _serializeHelper;
        }

        protected override void SetItem(List<SerializeItem> items)
        {
            this.iElemType = items[0].ToInt32();
            this.elemProp = TGS3DAMElemAssist.ElemPropertyInstatance(this.iElemType);
            // Position 1 holds the property's own nested item, unwrapped with ToSubItems()[0].
            this.elemProp.DeserializeData(items[1].ToSubItems()[0]);
        }

        protected override void AddItem()
        {
            _serializeHelper.AddItem(this.iElemType);
            _serializeHelper.AddItem(this.elemProp.SerializeData());
        }

        #endregion
    }

    /// <summary>
    /// Written as nine positional items; bFlatten is not among them, so after loading it keeps its
    /// default.
    /// </summary>
    [System.Serializable]
    public class FlattenParam : BaseObjectSerialize
    {
        public string strBenchmarkSurfacePropertyGuid = "";
        public string strBenchmarkSurfaceFilePath = "";
        public string strTopSurfacePropertyGuid = "";
        public string strBottomSurfacePropertyGuid = "";
        public double dBenchmarkZValue;
        public double dClipTop;
        public double dClipBot;
        public bool bUseTopFlatten;
        public bool bFlatten;
        public Dictionary<string , int> fHideObjecDict = new Dictionary<string, int>();


        [System.NonSerialized]
        SerializeHelper _serializeHelper = new SerializeHelper();

        public override SerializeHelper GetSerializeHelper()
        {
            return _serializeHelper;
        }

        protected override void SetItem(List<SerializeItem> items)
        {
            strBenchmarkSurfacePropertyGuid = items[0].ToString();
            strBenchmarkSurfaceFilePath = items[1].ToString();
            strTopSurfacePropertyGuid = items[2].ToString();
            strBottomSurfacePropertyGuid = items[3].ToString();
            dBenchmarkZValue = items[4].ToDouble();
            dClipTop = items[5].ToDouble();
            dClipBot = items[6].ToDouble();
            bUseTopFlatten = items[7].ToBoolean();

            // An eight-item list leaves the hide dictionary as initialised; with nine items, the
            // as-cast yields null when the stored object is not a Dictionary<string, int>.
            if(items.Count >= 9)
            {
                fHideObjecDict = items[8].ToObject() as Dictionary<string , int>;
            }
        }

        protected override void AddItem()
        {
            _serializeHelper.AddItem(strBenchmarkSurfacePropertyGuid);
            _serializeHelper.AddItem(strBenchmarkSurfaceFilePath);
            _serializeHelper.AddItem(strTopSurfacePropertyGuid);
            _serializeHelper.AddItem(strBottomSurfacePropertyGuid);
            _serializeHelper.AddItem(dBenchmarkZValue);
            _serializeHelper.AddItem(dClipTop);
            _serializeHelper.AddItem(dClipBot);
            _serializeHelper.AddItem(bUseTopFlatten);
            _serializeHelper.AddItem(fHideObjecDict);
        }
    }
    
    /// <summary>
    /// Stores a single boolean at position 0.
    /// </summary>
    [System.Serializable]
    public class AMRibbonMenuParam : BaseObjectSerialize
    {
        public bool bFlattenFlag;


        [System.NonSerialized]
        SerializeHelper _serializeHelper = new SerializeHelper();

        public override SerializeHelper GetSerializeHelper()
        {
            return _serializeHelper;
        }

        protected override void SetItem(List<SerializeItem> items)
        {
            bFlattenFlag = items[0].ToBoolean();
        }

        protected override void AddItem()
        {
            _serializeHelper.AddItem(bFlattenFlag);
        }
    }
}
