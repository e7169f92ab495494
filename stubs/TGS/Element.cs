// Stand-in for the 3D base module's elements (TGS3DBaseModule.Element): the element registry of a view,
// the element operators that turn checked data into scene objects, and the default style kinds.
using System;
using System.Collections.Generic;
using System.Linq;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.Window;
using TGS.Utility.ObjectSerialize;
using TGS3DBaseModule.Element.ElementOper;
using TGSControl3D;
using TGSProjectManage;

namespace TGS3DBaseModule.Element
{
    /// <summary>A module element: one checked data property of a view, and its scene object.</summary>
    public class TGS3DBaseElem : ModuleBase.BaseObjectSerialize
    {
        /// <summary>Element type ids: the keys of the operator table, equal to ElementTypeID where both name a kind.</summary>
        public enum TGSElement
        {
            Well = 1,
            WellCurve = 3,
            WellTrack = 6,
            Seism = 7,
            Surface = 8,
            WellTop = 11,
            GeologyLayer = 12,
            WellSlice = 13,
            AMPolyLine = 14,
            PointCloud = 15,
            FaultSurface = 16,
            WellHole = 20,
            GlobalCurve = 21,
            SeismLine = 22,
            Polygon = 23,
            AMConfigUnitFolder = 172,
            AMConfigUnitAttr = 173,
            AMConfigUnit3d = 174,
            AMConfigUnit2d = 175,
            AMConfigUnitName = 184,
            AMConfigUnitCode = 185,
            AMMarkFolder = 204,
            AMSiltingLayer = 716,
            AMSimpleSingleRiver = 801,
            AMComplexSingleRiver = 802,
            AMAbandonRiver = 805,
            AMBraidComplexRiver = 806,
            AMBraidSimpleRiver = 807,
            AMLastRiver = 808,
            AMSideInterLayer = 811,
            AMSimpleDiara = 815,
            AMComplexDiara = 816,
            AMSideDiara = 819,
        }

        public int type;
        public Guid uid = Guid.NewGuid();
        public string propertyId;
        public string puid { get; set; }
        public bool hasBaseObject3D;
        public bool bDataFlag { get; set; }
        public TGS3DElemProperty Property { get; set; }

        [NonSerialized]
        private SerializeHelper m_serializeHelper = new SerializeHelper();

        public TGS3DBaseElem(string id)
        {
            propertyId = id;
        }

        public override SerializeHelper GetSerializeHelper()
        {
            return m_serializeHelper;
        }

        protected override void AddItem()
        {
            m_serializeHelper.AddItem(type);
            m_serializeHelper.AddItem(propertyId);
            m_serializeHelper.AddItem(puid ?? "");
        }

        protected override void SetItem(List<SerializeItem> items)
        {
            type = items[0].ToInt32();
            propertyId = items[1].ToString();
            puid = items[2].ToString();
        }
    }

    /// <summary>The display style of an element: its colour (0 = its node's) and transparency in percent.</summary>
    public class TGS3DElemProperty : ModuleBase.BaseObjectSerialize
    {
        public int ColorArgb;
        public int Transparence;

        [NonSerialized]
        private SerializeHelper m_serializeHelper = new SerializeHelper();

        public override SerializeHelper GetSerializeHelper()
        {
            return m_serializeHelper;
        }

        protected override void AddItem()
        {
            m_serializeHelper.AddItem(ColorArgb);
            m_serializeHelper.AddItem(Transparence);
        }

        protected override void SetItem(List<SerializeItem> items)
        {
            ColorArgb = items[0].ToInt32();
            Transparence = items[1].ToInt32();
        }
    }

    /// <summary>The renderer, the form info and the element operators of one view.</summary>
    public class TGS3DBaseParam
    {
        public VisualControl3D VisualCtrl { get; set; }
        public FormInfo formInfo;
        protected Dictionary<int, TGS3DBaseElemOper> ElemOpers;

        public TGS3DBaseParam(TGSProject project)
        {
            VisualCtrl = new VisualControl3D();
            ElemOpers = new Dictionary<int, TGS3DBaseElemOper>();
            foreach (TGS3DBaseElemOper oper in new TGS3DBaseElemOper[]
            {
                new TGS3DWellOper(project, this), new TGS3DWellTrackOper(project, this), new TGS3DWellCurveOper(project, this),
                new TGS3DGlobalCurveOper(project, this), new TGS3DWellHoleOper(project, this), new TGS3DWellTopOper(project, this),
                new TGS3DSurfaceOper(project, this), new TGS3DSeismLineOper(project, this), new TGS3DSeismOper(project, this),
                new TGS3DWellSliceOper(project, this), new TGS3DPolyLineSliceOper(project, this), new TGS3DGeologyModelOper(project, this),
                new TGS3DPointCloudOper(project, this), new TGS3DFaultSurfaceOper(project, this), new TGS3DPolygonOper(project, this),
                new TGS3DMarkFolderOper(project, this),
            })
            {
                ElemOpers[oper.GetTypeId()] = oper;
            }
        }

        /// <summary>The operator for a type id, or null when none is registered.</summary>
        public virtual TGS3DBaseElemOper ElemTypeOper(int type)
        {
            TGS3DBaseElemOper oper;
            return ElemOpers.TryGetValue(type, out oper) ? oper : null;
        }
    }
}

namespace TGS3DBaseModule.Element.ElementOper
{
    /// <summary>
    /// Turns the data properties of one element type into module elements (kept in formInfo.Elements)
    /// and scene objects (kept by uid in the shared VisualControl3D).
    /// </summary>
    public class TGS3DBaseElemOper
    {
        protected TGS3DBaseParam _param;
        protected TGSProject _project;

        public TGS3DBaseElemOper(TGSProject project, TGS3DBaseParam param)
        {
            _project = project;
            _param = param;
        }

        public virtual PropertyType GetPropertyType()
        {
            return default(PropertyType);
        }

        public virtual int GetTypeId()
        {
            return 0;
        }

        public PropertyInfo GetPropertyInfo()
        {
            return PropertyHelper.Instance.GetPropertyInfo(_project.getProjectPath());
        }

        public DataProperty GetNodeProp(string guid)
        {
            return GetNodeProp(GetPropertyType(), guid);
        }

        public DataProperty GetNodeProp(PropertyType type, string guid)
        {
            return GetPropertyInfo().GetProperty(type, guid);
        }

        public TGS3DBaseElemOper GetElemOper(int typeId)
        {
            return _param.ElemTypeOper(typeId);
        }

        public bool IsNodeChecked(string guid)
        {
            return _param.formInfo.globalElemCheckLst.Values.Any(l => l.Contains(guid));
        }

        #region module elements

        public TGS3DBaseElem GetModuleElem(string propertyId)
        {
            return GetModuleElem(propertyId, GetTypeId());
        }

        public TGS3DBaseElem GetModuleElem(string propertyId, int typeId)
        {
            List<TGS3DBaseElem> elems;
            return _param.formInfo.Elements.TryGetValue(typeId, out elems) ? elems.FirstOrDefault(e => e.propertyId == propertyId) : null;
        }

        public List<TGS3DBaseElem> GetModuleTypeElems(int typeId)
        {
            List<TGS3DBaseElem> elems;
            return _param.formInfo.Elements.TryGetValue(typeId, out elems) ? elems.ToList() : new List<TGS3DBaseElem>();
        }

        public List<TGS3DBaseElem> GetModuleTypeElemsHasObj(int typeId)
        {
            return GetModuleTypeElems(typeId).Where(e => e.hasBaseObject3D).ToList();
        }

        /// <summary>The registered element for the property, else a new one with its default style.</summary>
        public virtual TGS3DBaseElem CreateModuleElem(string propertyID)
        {
            TGS3DBaseElem elem = GetModuleElem(propertyID);
            if (elem != null)
            {
                return elem;
            }
            return new TGS3DBaseElem(propertyID) { type = GetTypeId(), Property = TGS3DBaseModule.Element.ElementAssist.TGS3DElemAssist.ElemPropertyInstatance(GetTypeId()) };
        }

        public void AddModuleElem(TGS3DBaseElem elem, bool bCreateObject = false)
        {
            List<TGS3DBaseElem> elems;
            if (!_param.formInfo.Elements.TryGetValue(elem.type, out elems))
            {
                elems = _param.formInfo.Elements[elem.type] = new List<TGS3DBaseElem>();
            }
            if (!elems.Contains(elem))
            {
                elems.Add(elem);
            }
            if (bCreateObject && !elem.hasBaseObject3D)
            {
                SetMiddleWareElemProp(elem, CreateMiddleWareElem(elem));
            }
        }

        public void RemoveModuleElem(TGS3DBaseElem elem, bool bRefresh, bool bDeleteData)
        {
            List<TGS3DBaseElem> elems;
            if (_param.formInfo.Elements.TryGetValue(elem.type, out elems))
            {
                elems.Remove(elem);
                if (elems.Count == 0)
                {
                    _param.formInfo.Elements.Remove(elem.type);
                }
            }
            if (bRefresh)
            {
                _param.VisualCtrl.Refresh();
            }
        }

        protected virtual void SetParentID(TGS3DBaseElem elem, DataProperty prop)
        {
            elem.puid = prop.ParentGuid;
        }

        #endregion

        #region scene objects

        protected virtual BaseObject3D CreateMiddleWareElemObj(TGS3DBaseElem elem, string name)
        {
            return _param.VisualCtrl.CreateObject(elem.type, elem.propertyId, name, elem.uid.ToString());
        }

        /// <summary>Creates (or replaces) the element's scene object and loads its data.</summary>
        public BaseObject3D CreateMiddleWareElem(TGS3DBaseElem elem, string name = "")
        {
            _param.VisualCtrl.RemoveObject(elem.uid.ToString());
            BaseObject3D obj = CreateMiddleWareElemObj(elem, name);
            elem.hasBaseObject3D = obj != null;
            if (obj != null)
            {
                obj.Reload = () => SetElemData(elem);
                SetElemData(elem);
            }
            return obj;
        }

        public BaseObject3D GetMiddleWareElem(Guid uid)
        {
            return _param.VisualCtrl.GetObject(uid.ToString());
        }

        public bool DeleteMiddleWareElem(TGS3DBaseElem elem)
        {
            elem.hasBaseObject3D = false;
            return _param.VisualCtrl.RemoveObject(elem.uid.ToString());
        }

        /// <summary>Applies the node's name and the element's style (a chosen colour, the transparency) to the scene object.</summary>
        public virtual bool SetMiddleWareElemProp(TGS3DBaseElem elem, BaseObject3D obj)
        {
            if (elem == null || obj == null)
            {
                return false;
            }
            DataProperty prop = GetNodeProp(elem.propertyId);
            if (prop != null)
            {
                obj.name = prop.ShowName;
            }
            if (elem.Property != null)
            {
                if (elem.Property.ColorArgb != 0)
                {
                    obj.SetColor(System.Drawing.Color.FromArgb(elem.Property.ColorArgb));
                }
                obj.Opacity = 1 - elem.Property.Transparence / 100f;
            }
            return true;
        }

        /// <summary>(Re)loads the element's data into its scene object in the view's depth type.</summary>
        public virtual void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
            BaseObject3D obj = GetMiddleWareElem(elem.uid);
            if (obj == null)
            {
                return;
            }
            obj.SetDepthType(0, _param.formInfo.DepthType);
        }

        public void RefreshMiddleWareElemProp(TGS3DBaseElem elem)
        {
            BaseObject3D obj = GetMiddleWareElem(elem.uid);
            SetMiddleWareElemProp(elem, obj);
            obj?.RefreshData();
        }

        public virtual void RefreshMiddleWareElem(TGS3DBaseElem elem, bool bRefreshSubElem = true)
        {
            if (elem == null)
            {
                return;
            }
            GetMiddleWareElem(elem.uid)?.RefreshData(bRefreshSubElem);
            _param.VisualCtrl.Invalidate();
        }

        public virtual void RefreshMiddleWareElem(string propertyID, bool bRefreshSubElem = true)
        {
            RefreshMiddleWareElem(GetModuleElem(propertyID), bRefreshSubElem);
        }

        public virtual void MiddleWareElemRebuild(TGS3DBaseElem elem)
        {
            if (elem == null || !elem.hasBaseObject3D)
            {
                return;
            }
            SetMiddleWareElemProp(elem, CreateMiddleWareElem(elem));
            RefreshMiddleWareElem(elem, true);
        }

        #endregion

        #region responses to the host's events

        public virtual TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            if (prop == null)
            {
                return null;
            }
            TGS3DBaseElem elem = GetModuleElem(prop.Guid);
            if (bCheck)
            {
                elem = CreateModuleElem(prop.Guid);
                if (elem.hasBaseObject3D)
                {
                    return elem;
                }
                SetParentID(elem, prop);
                AddModuleElem(elem, false);
                SetMiddleWareElemProp(elem, CreateMiddleWareElem(elem));
            }
            else if (elem != null)
            {
                DeleteMiddleWareElem(elem);
                RemoveModuleElem(elem, false, false);
            }
            return elem;
        }

        public virtual bool RespondDelete(string propGuid)
        {
            TGS3DBaseElem elem = GetModuleElem(propGuid);
            if (elem == null)
            {
                return false;
            }
            DeleteMiddleWareElem(elem);
            RemoveModuleElem(elem, false, true);
            foreach (List<string> list in _param.formInfo.globalElemCheckLst.Values)
            {
                list.Remove(propGuid);
            }
            return true;
        }

        public virtual bool RespondRefreshData(string propGuid)
        {
            TGS3DBaseElem elem = GetModuleElem(propGuid);
            if (elem == null || !elem.hasBaseObject3D)
            {
                return false;
            }
            SetElemData(elem);
            return true;
        }

        public virtual bool RespondRefreshProperty(DataProperty prop)
        {
            if (prop == null)
            {
                return false;
            }
            TGS3DBaseElem elem = GetModuleElem(prop.Guid);
            BaseObject3D obj = elem == null ? null : GetMiddleWareElem(elem.uid);
            if (obj != null)
            {
                SetMiddleWareElemProp(elem, obj);
            }
            return true;
        }

        public virtual void CheckFalieClearGuids(DataProperty prop)
        {
            if (prop != null && _param.formInfo.BindTagList != null)
            {
                _param.formInfo.BindTagList.CheckTagDataGuidList.Remove(prop.Guid);
                TGS.ModuleInterface.EventCenter.EventHelper.Instance.Invoke((int)TGS.ModuleInterface.EventCenter.EnumEventBase.UpdateTreeCheckedEvent, null);
            }
        }

        public virtual void UpdateElemSetting(string propGuid, TGS3DElemProperty property)
        {
            TGS3DBaseElem elem = GetModuleElem(propGuid);
            if (elem == null)
            {
                return;
            }
            elem.Property = property;
            BaseObject3D obj = GetMiddleWareElem(elem.uid);
            if (obj != null)
            {
                SetMiddleWareElemProp(elem, obj);
                obj.RefreshData();
            }
            _param.VisualCtrl.Refresh();
        }

        /// <summary>The base style panel for the element; an unchecked node gets its element registered, so its style is kept.</summary>
        public virtual ISettingControl[] GetSettingControls(string propGuid)
        {
            TGS3DBaseElem elem = GetModuleElem(propGuid);
            if (elem == null)
            {
                elem = CreateModuleElem(propGuid);
                AddModuleElem(elem);
            }
            TGS3DStyleSettingControl control = new TGS3DStyleSettingControl(elem.Property, propGuid);
            control.UpdatePropEvent += UpdateElemSetting;
            return new ISettingControl[] { control };
        }

        #endregion
    }
}
