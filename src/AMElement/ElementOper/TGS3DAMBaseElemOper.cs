/*
 * Keeps the 3D display object of a property node in step with its checked state, its style and the
 * spatial flatten setting. Checking a node records its guid in the per-type checked list through
 * CheckNode, then CheckNodeProcess creates or reuses the module element, builds its 3D object,
 * applies the style and flattens it. All shared state sits in _param.formInfo, cast to AMFormInfo:
 * mapElemPropParams for style properties, globalElemCheckLst for checked guids, and flattenParam
 * with its hide dictionary. Flattening does nothing while the ribbon flatten flag is off, and
 * FlattenElem must run after the 3D object exists because FlattenElemAction looks it up by uid.
 */
using GeologyVisual3D.AMElement.ElemProperty;
using GeologyVisual3D.AMElement.ElementAssist;
using System;
using System.Collections.Generic;
using System.Linq;
using TGS;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.DataInterface;
using TGS.ModuleInterface.UI.FrameEnvironment;
using TGS.ModuleInterface.Window;
using TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults;
using System.Windows.Forms;
using TGSProjectManage;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElemProperty;
using TGS3DBaseModule.Element.ElementOper;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using TGS.Utility;
using GeologyVisual3D.Control;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMBaseElemOper : TGS3DBaseElemOper
    {
        /// <summary>
        /// Hides the base field with the AM-typed parameter. The constructor assigns it the same
        /// object passed to the base, so formInfo and VisualCtrl here are read from that object.
        /// </summary>
        protected new TGS3DAMBaseParam _param;
        #region 构造初始化

        public TGS3DAMBaseElemOper(TGSProject project, TGS3DAMBaseParam param)
            : base(project, param)
        {
            _param = param;
        }

        #endregion

        #region 增删获取外界对象EmtperProp
        /// <summary>
        /// 添加样式属性
        /// </summary>
        /// <param name="strPropGuid">属性ID</param>
        /// <param name="styleProp">属性</param>
        public void AddUpdateStyleProp(string strPropGuid, int iType, TGS3DElemProperty styleProp)
        {
            // Adds a style entry or replaces one. When the guid is already present, only elemProp
            // is swapped and the iElemType from the first add is kept. For example, a later call
            // with a different iType leaves the stored type unchanged.
            ElemPropParam elemPropParam = null;
            Dictionary<string, ElemPropParam> mapElemPropParams = ((AMFormInfo)_param.formInfo).mapElemPropParams;

            if (mapElemPropParams.TryGetValue(strPropGuid, out elemPropParam))
            {
                elemPropParam.elemProp = styleProp;
                return;
            }

            elemPropParam = new ElemPropParam();
            elemPropParam.iElemType = iType;
            elemPropParam.elemProp = styleProp;
            mapElemPropParams.Add(strPropGuid, elemPropParam);
        }

        /// <summary>
        /// Keeps one list of checked guids per property type, keyed by the int value of propType. A
        /// guid is never added twice. Unchecking a type that has no list does nothing, and removing
        /// an absent guid leaves the list unchanged. A list that becomes empty stays in the
        /// dictionary.
        /// </summary>
        public virtual void CheckNode(bool bCheck, string propGuid, TGS.ModuleInterface.PropertyManager.PropertyType propType)
        {
            List<string> checkedList = null;
            Dictionary<int, List<string>> globalElemCheckLst = _param.formInfo.globalElemCheckLst;

            globalElemCheckLst.TryGetValue((int)propType, out checkedList);
            if (bCheck)
            {
                //判断checkList是否已存在该判断值
                if (checkedList == null)
                {
                    checkedList = new List<string>() { propGuid };
                    globalElemCheckLst[(int)propType] = checkedList;
                }
                else
                {
                    if (!checkedList.Contains(propGuid))
                    {
                        checkedList.Add(propGuid);
                    }
                }
            }
            else if (checkedList != null)
            {
                checkedList.Remove(propGuid);
            }
        }

        /// <summary>
        /// 响应勾选后创建图元并拉平图片，主要创建图元包括二级构型对象，和二级构型对应形态一级对象
        /// </summary>
        /// <param name="bCheck"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        public virtual TGS3DBaseElem CheckNodeProcess(bool bCheck, DataProperty prop)
        {
            // A null prop gives null for both check and uncheck, so no list or element changes
            // here.
            if (prop == null)
            {
                return null;
            }

            String propGuid = prop.Guid;
            TGS3DBaseElem modElem = GetModuleElem(propGuid);
            if (bCheck) //勾选
            {
                // CreateModuleElem returns the registered element when one exists. If it already has
                // a 3D object, it is returned without being added again.
                modElem = CreateModuleElem(propGuid);

                if (modElem.hasBaseObject3D)
                {
                    return modElem;
                }

                // The order matters. The element is given its parent and registered first, then
                // its 3D object is built and styled, and flattening comes last because
                // FlattenElemAction finds the 3D object by the element's uid.
                SetParentID(modElem, prop);
                this.AddModuleElem(modElem, false);
                BaseObject3D elem3D = CreateMiddleWareElem(modElem, "");
                SetMiddleWareElemProp(modElem, elem3D);
                FlattenElem(modElem, ((AMFormInfo)_param.formInfo).flattenParam);

            }
            else //取消勾选
            {
                // Unchecking a node that never had an element returns null without touching the
                // scene.
                if (modElem == null)
                {
                    return modElem;
                }

                // The 3D object is deleted before the element is unregistered, while the element
                // still carries the uid used to find it.
                DeleteMiddleWareElem(modElem);
                RemoveModuleElem(modElem, false, false);
            }

            return modElem;
        }

        /// <summary>
        /// 创建图元
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        protected override BaseObject3D CreateMiddleWareElemObj(TGS3DBaseElem elem, string name)
        {
            if (elem == null)
            {
                return null;
            }

            int iObjectType = 0;
            // Only element types present in m_mapNodeTagTypeToNodeType get a 3D object. Any other
            // type returns null, and the visual control is not called.
            if (!TGS3DAMElemAssist.m_mapNodeTagTypeToNodeType.TryGetValue(elem.type, out iObjectType))
            {
                return null;
            }

            return _param.VisualCtrl.CreateObject(iObjectType, elem.propertyId, name, elem.uid.ToString());
        }

        /// <summary>
        /// Returns no control in this class. TGS3DAMFaciesOper overrides it to build a river
        /// setting control.
        /// </summary>
        protected virtual GeologyVisual3D.Control.BaseSettingControl CreateSettingCtrl(TGS3DElemProperty prop, string guid, bool bDefault, bool useOld)
        {
            return null;
        }

        /// <summary>
        /// 删除样式属性
        /// </summary>
        /// <param name="strPropGuid">属性ID</param>
        public void DeleteStyleProp(string strPropGuid)
        {
            ((AMFormInfo)_param.formInfo).mapElemPropParams.Remove(strPropGuid);
        }

        /// <summary>
        /// In this class every element counts as outside the flatten space. FlattenElem then
        /// records it in the hide dictionary instead of flattening it, unless a subclass overrides
        /// this check.
        /// </summary>
        public virtual bool IsOutFlattenSpace(TGS3DBaseElem elem, FlattenParam flattenParam) 
        {
            return true;
        }

        public virtual bool IsOutFlattenSpace(DataProperty property, FlattenParam flattenParam) 
        {
            return true;
        }

        public void FlattenElem(TGS3DBaseElem elem, FlattenParam flattenParam)
        {
            if (elem == null || flattenParam == null)
            {
                return;
            }

            // When the ribbon flatten flag is off, elements are neither hidden nor flattened.
            AMFormInfo amFormInfo = (AMFormInfo)_param.formInfo;
            if (!amFormInfo.amRibbonMenuParam.bFlattenFlag)
            {
                return;
            }

            // An element outside the space is hidden by adding it to the form's fHideObjecDict,
            // keyed by propertyId with its type as the value. A repeated call does not add a
            // second entry. An element inside the space is flattened.
            if (IsOutFlattenSpace(elem,flattenParam))
            {
                if (!amFormInfo.flattenParam.fHideObjecDict.ContainsKey(elem.propertyId))
                {
                    amFormInfo.flattenParam.fHideObjecDict.Add(elem.propertyId, elem.type);
                }
            }
            else
            {
                FlattenElemAction(elem, flattenParam);
            }    
        }

        public virtual void FlattenElemAction(TGS3DBaseElem elem, FlattenParam flattenParam)
        {
            // Does nothing for an element that has no 3D object yet.
            BaseObject3D obj3D = GetMiddleWareElem(elem.uid);
            if (obj3D == null)
            {
                return;
            }

            // The benchmark surface file and benchmark Z are set before UpdateFlattenZOffset, so
            // the offset is worked out against them. The refresh afterwards redraws the object
            // with the new offset.
            obj3D.SetFlattenLayerDataSource(flattenParam.strBenchmarkSurfaceFilePath);
            obj3D.SetFlattenZValue(flattenParam.dBenchmarkZValue);

            ///构型拉图之前件中心点进行平移之前的z值与标对象层位面的交点，返回拉平构型的偏移量，全局变量_flattenzOffset；
            obj3D.UpdateFlattenZOffset();
            RefreshMiddleWareElem(elem, true);
        }

        #endregion

        #region 外部设置属性对话框响应处理

        /// <summary>
        /// 获取构型选中列表
        /// </summary>
        /// <param name="propType"></param>
        /// <returns></returns>
        public List<string> GetCheckedPropGuidList(TGS.ModuleInterface.PropertyManager.PropertyType propType)
        {
            List<string> checkedList = null;
            // Returns null, not an empty list, for a property type that has never been checked.
            // Callers must check for null.
            _param.formInfo.globalElemCheckLst.TryGetValue((int)propType, out checkedList);
            return checkedList;
        }

        /// <summary>
        /// 获取构型属性
        /// </summary>
        /// <param name="strPropGuid"></param>
        /// <returns></returns>
        public TGS3DElemProperty GetElemProp(string strPropGuid)
        {
            ElemPropParam elemPropParam = null;

            // Returns null when no style has been stored for the guid.
            if (((AMFormInfo)_param.formInfo).mapElemPropParams.TryGetValue(strPropGuid, out elemPropParam))
            {
                return elemPropParam.elemProp;
            }

            return null;
        }

        /// <summary>
        /// 获取构型属性
        /// </summary>
        /// <param name="strPropGuid"></param>
        /// <param name="iType"></param>
        /// <returns></returns>
        public TGS3DElemProperty GetElemProp(string strPropGuid, int iType)
        {
            ElemPropParam elemPropParam = null;
            // When no style is stored, a new property from ElemPropertyInstatance(iType) is
            // returned. It is not added to mapElemPropParams, so the next call builds another one.
            if (((AMFormInfo)_param.formInfo).mapElemPropParams.TryGetValue(strPropGuid, out elemPropParam))
            {
                return elemPropParam.elemProp;
            }

            return TGS3DAMElemAssist.ElemPropertyInstatance(iType);
        }
        #endregion

        #region 获取外部设置UI
        /// <summary>
        /// 获取ISettingControl对象信息
        /// </summary>
        /// <param name="propGuid"></param>
        /// <returns></returns>
        public override TGS.ModuleInterface.Window.ISettingControl[] GetSettingControls(string propGuid)
        {
            // Always returns a single control.
            TGS.ModuleInterface.Window.ISettingControl[] arrayControl = new TGS.ModuleInterface.Window.ISettingControl[1];

            bool bDefault = false;
            TGS3DBaseElem elem = GetModuleElem(propGuid);


            // A guid without an element gets one created and registered at once, so the control
            // edits a real element's Property. bDefault is then passed as true to the control.
            if (elem == null)
            {
                elem = CreateModuleElem(propGuid);
                AddModuleElem(elem);
                bDefault = true;
            }

            AMRiverSettingControl uc = new AMRiverSettingControl(elem.Property, propGuid, bDefault, _project, false);
            // Edits made in the control come back through UpdatePropEvent into UpdateElemSetting.
            uc.UpdatePropEvent += this.UpdateElemSetting;
            arrayControl[0] = uc;
            return arrayControl;
        }
        #endregion

        /// <summary>
        /// 构型数据重建
        /// </summary>
        /// <param name="elem"></param>
        public override void MiddleWareElemRebuild(TGS3DBaseElem elem)
        {
            if (elem == null)
            {
                return;
            }

            // Only elements already shown are rebuilt. The new 3D object is styled, refreshed and
            // then flattened again, so the flatten state survives the rebuild.
            if (!elem.hasBaseObject3D)
            {
                return;
            }

            BaseObject3D elemMiddleWare = CreateMiddleWareElem(elem);

            SetMiddleWareElemProp(elem, elemMiddleWare);
            RefreshMiddleWareElem(elem, true);
            FlattenElem(elem, ((AMFormInfo)_param.formInfo).flattenParam);
        }

        public override TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            if (prop == null)
            {
                return null;
            }

            // The checked list is updated before the element is created or removed, so the list
            // holds the new state even when CheckNodeProcess returns early.
            CheckNode(bCheck, prop.Guid, GetPropertyType());
            return CheckNodeProcess(bCheck, prop);
        }

        public override bool RespondDelete(string propGuid)
        {
            // Returns false and changes nothing when no element exists for the guid. Otherwise the
            // 3D object is deleted, the element removed, and the guid dropped from the checked
            // list of this operator's property type.
            TGS3DBaseElem elem = GetModuleElem(propGuid);
            if (elem == null)
            {
                return false;
            }

            DeleteMiddleWareElem(elem);
            RemoveModuleElem(elem, false, true);
            CheckNode(false, propGuid, GetPropertyType());

            return true;
        }

        public override bool RespondRefreshData(string propGuid)
        {
            TGS3DBaseElem elem = GetModuleElem(propGuid);
            // Only elements that are displayed get their data reloaded. Flattening is applied
            // again afterwards because new data can move the object against the flatten range.
            if (elem == null || !elem.hasBaseObject3D)
            {
                return false;
            }

            SetElemData(elem);
            FlattenElem(elem, ((AMFormInfo)_param.formInfo).flattenParam);
            return true;
        }

        public override bool RespondRefreshProperty(DataProperty prop)
        {
            if (prop == null)
            {
                return false;
            }

            // Returns true even when no element exists for the guid. In that case nothing is
            // restyled.
            TGS3DBaseElem elem = GetModuleElem(prop.Guid);
            if (elem != null)
            {
                TGSControl3D.BaseObject3D elem3D = this.GetMiddleWareElem(elem.uid);
                SetMiddleWareElemProp(elem, elem3D);
            }

            return true;
        }

        public virtual void RevertElemZList(TGS3DBaseElem elem)
        {
            if (elem == null)
            {
                return;
            }

            // Does nothing when the element has no 3D object.
            BaseObject3D elem3D = GetMiddleWareElem(elem.uid);
            if (elem3D == null)
            {
                return;
            }
            elem3D.RevertZList();
        }

        //修改构型基础属性
        public override void UpdateElemSetting(string propGuid, TGS3DElemProperty property)
        {
            TGS3DBaseElem modElem = GetModuleElem(propGuid);
            if (modElem == null)
            {
                return;
            }

            // The property is assigned first because SetMiddleWareElemProp reads elem.Property. An
            // element without a 3D object keeps it for when it is checked.
            modElem.Property = property;
            if (!modElem.hasBaseObject3D)
            {
                return;
            }

            // The visual control is cast to a WinForms Control and refreshed once the element has
            // a 3D object, even when the lookup by uid finds none.
            BaseObject3D elem3D = GetMiddleWareElem(modElem.uid);
            if (elem3D != null)
            {
                SetMiddleWareElemProp(modElem, elem3D);
                elem3D.RefreshData(false);
            }
            ((System.Windows.Forms.Control)_param.VisualCtrl).Refresh();
        }

    }
}
