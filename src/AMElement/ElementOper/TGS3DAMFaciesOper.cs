/*
 * Shows configuration-model facies bodies, coloured from a river style property and loaded from
 * the node's configuration bytes. A check is refused when flattening is on and the body's top and
 * bottom surface depths fall outside the clip range. Unchecking never runs that test.
 * TGS3DAMLastRiverOper adds only its property type and type id, and the other facies operators in
 * this namespace derive the same way.
 */
using GeologyVisual3D.AMElement.ElemProperty;
using GeologyVisual3D.AMElement.ElementAssist;
using GeologyVisual3D.Control;
using TGS;
using TGS.ModuleInterface.PropertyManager;
using TGS.ConfigModel;
using TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TGSProjectManage;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElemProperty;
using TGS3DBaseModule.Element.ElementOper;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.UI;
using TGS.ModuleInterface.UI.FrameEnvironment;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMFaciesOper : TGS3DAMBaseElemOper
    {
        public TGS3DAMFaciesOper(TGSProject project, TGS3DAMBaseParam param)
            : base(project, param)
        {
        }
        /// <summary>
        /// Returns true for any non-null element and object. If the object is not a FaciesObject3D,
        /// the style is not a TGS3DAMRiverProperty or the node is not a config property,
        /// SetMiddleWareElemColor leaves the colour unset.
        /// </summary>
        public override bool SetMiddleWareElemProp(TGS3DBaseElem elem, BaseObject3D obj)
        {
            if (elem == null || obj == null)
            {
                return false;
            }

            FaciesObject3D elem3D = obj as FaciesObject3D;
            TGS3DAMRiverProperty styleProp = elem.Property as TGS3DAMRiverProperty;
            TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults.CfgModuleDataProperty nodeProp = GetPropertyInfo().GetProperty(GetPropertyType(), elem.propertyId) as TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults.CfgModuleDataProperty;
            SetMiddleWareElemColor(elem3D, styleProp, nodeProp);

            return true;
        }


        /// <summary>
        /// 设置构型的直接染色信息
        /// </summary>
        /// <param name="elem3D"></param>
        /// <param name="styleProp"></param>
        /// <param name="nodeProp"></param>
        protected virtual void SetMiddleWareElemColor(FaciesObject3D elem3D, TGS3DAMRiverProperty styleProp, TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults.CfgModuleDataProperty nodeProp)
        {
            if (elem3D == null || styleProp == null || nodeProp == null)
            {
                return;
            }

            // 设置构型颜色
            Color color = Color.White;
            // Only style 5 and style 11 are handled. Any other value sets plain white, and style
            // 11 also falls back to white when no config property comes back.
            switch (styleProp.iColorStyle)
            {
                case 5://auto
                    color = Color.FromArgb(calNewColor(styleProp.iTransparency, nodeProp.ColorArgb));
                    break;

                case 11: // config
                    // The config property is fetched through EventHelper for this node's guid. A
                    // result of any other type keeps the white default.
                    TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults.CfgModuleDataProperty prop = EventHelper.Instance.Invoke(99, nodeProp.Guid) as TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults.CfgModuleDataProperty;
                    if (prop != null)
                    {
                        // The unit colour is looked up by the property's ColorTagName and by the
                        // colour field name that s_elemTypeToColorFieldName holds for this
                        // operator's property type.
                        color = ColorProxy3D.GetCfgUnitColorByName(_project, prop.ColorTagName, TGS3DAMElemAssist.s_elemTypeToColorFieldName[(int)GetPropertyType()]);
                    }
                    break;
            }
            elem3D.SetColor(color);
        }

        /// <summary>
        /// Turns a transparency percentage into the alpha byte and keeps the low 24 RGB bits of
        /// pArgb. For example, 40 gives 255 - 40*255/100 = 255 - 102 = 153 (0x99), so 0xFF336699
        /// becomes 0x99336699. Transparency must lie in 0..100. At 101 the alpha is 255 - 257 = -2,
        /// and Convert.ToByte throws OverflowException.
        /// </summary>
        int calNewColor(int pTransparency, int pArgb)
        {
            byte pA = Convert.ToByte(255 - pTransparency * 255 / 100);
            return (pArgb & 0xFFFFFF) | (pA << 24);
        }

        public override TGS3DBaseModule.Element.TGS3DBaseElem CreateModuleElem(string propertyID)
        {
            TGS3DBaseElem elem = base.CreateModuleElem(propertyID);


            // An element without a style gets a default TGS3DAMRiverProperty, so colouring and the
            // setting control always have a river style to read.
            if (elem.Property == null )
            {
                elem.Property = new TGS3DAMRiverProperty();
            }
            
            return elem;
        }

        protected override GeologyVisual3D.Control.BaseSettingControl CreateSettingCtrl(TGS3DBaseModule.Element.TGS3DElemProperty prop, string guid, bool bDefault, bool useOld)
        {
            return new AMRiverSettingControl(prop, guid, bDefault, _project, false);
        }

        /// <summary>
        /// 响应RespondCheck函数
        /// </summary>
        /// <param name="bCheck"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        public override TGS3DBaseModule.Element.TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            if (prop == null)
            {
                return null;
            }

            AMFormInfo formInfo = (AMFormInfo)_param.formInfo;
            // The flatten-space test runs only when checking with the flatten flag on. A refused
            // node has its guid removed from the form's checked lists and gets no element, and
            // null is returned before CheckNode runs.
            if (bCheck && (formInfo.amRibbonMenuParam.bFlattenFlag) && this.IsOutFlattenSpace(prop, formInfo.flattenParam))
            {
                UIFrame.EndProgress("");
                DevExpress.XtraEditors.XtraMessageBox.Show("构型模型超出空间拉平的区域,不显示！", "提示");
                formInfo.RemoveCheckGuid(prop.Guid);
                return null;
            }

            CheckNode(bCheck, prop.Guid, GetPropertyType());
            return CheckNodeProcess(bCheck, prop);
        }


        public override bool IsOutFlattenSpace(TGS3DBaseModule.Element.TGS3DBaseElem elem, FlattenParam flattenParam)
        {
            // Ignores the flattenParam argument and tests against the form's own flattenParam,
            // using the node property found by the element's propertyId.
            DataProperty prop = base.GetNodeProp(elem.propertyId);
            AMFormInfo formInfo = (AMFormInfo)_param.formInfo;
            return this.IsOutFlattenSpace(prop, formInfo.flattenParam);
        }

        public override bool IsOutFlattenSpace(DataProperty prop, FlattenParam flattenParam)
        {
            // A missing node, or one that is not a config property, counts as outside. It is then
            // never flattened or shown while flattening is on.
            if (prop == null)
            {
                return true;
            }

            TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults.CfgModuleDataProperty configProp = prop as TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults.CfgModuleDataProperty;
            if (configProp == null)
            {
                return true;
            }

            CommonCfgModelData configData = TGS.ConfigModel.CommonCfgModelData.Parser.ParseFrom(configProp.arrayData);
            // NaN depths are dropped. If the top surface has no valid values, the range starts as
            // the clip range itself, so only the bottom surface can push it outside.
            IEnumerable<double> filterZList = configData.SurfTop.ZList.Where((a) => { return !Double.IsNaN(a); });
            double minValue = flattenParam.dClipBot;
            double maxValue = flattenParam.dClipTop;
            if (filterZList.Count() > 0)
            {
                minValue = filterZList.Min();
                maxValue = filterZList.Max();
            }

            // The bottom surface only widens the range. For example, with clip -2000..-1500, top
            // -1800..-1600 and bottom -1900..-1700, the range is -1900..-1600 and the body is
            // inside. A bottom value of -2100 puts it outside.
            if (configData.SurfBot != null && configData.SurfBot.ZList.Count > 0)
            {
                filterZList = configData.SurfBot.ZList.Where((a) => { return !Double.IsNaN(a); });
                if (filterZList.Count() > 0)
                {
                    minValue = Math.Min(minValue, filterZList.Min());
                    maxValue = Math.Max(maxValue, filterZList.Max());
                }
            }

            // The comparisons are strict, so a body touching dClipBot or dClipTop exactly still
            // counts as inside.
            return (minValue < flattenParam.dClipBot || maxValue > flattenParam.dClipTop);
        }

        /// <summary>
        /// 设置构型井筒文件数据
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="prop"></param>
        public override void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
            // Does nothing unless the element's 3D object is a FaciesObject3D.
            FaciesObject3D elem3D = GetMiddleWareElem(elem.uid) as FaciesObject3D;
            if (elem3D == null)
            {
                return;
            }

            CfgModuleDataProperty configProp = null;
            //输入构型属性可为空，不为空需基于构型属性更新构型数据
            if (prop == null) 
            {
                configProp = GetNodeProp(elem.propertyId) as CfgModuleDataProperty;
            }
            else
            {
                configProp = prop as CfgModuleDataProperty;
            }
            if (configProp == null)
            {
                return;
            }
            // Loads the configuration bytes into the 3D object, then applies the form's depth
            // type.
            elem3D.SetData(new TGS.DataParameter(configProp.arrayData));
            elem3D.SetDepthType(0,_param.formInfo.DepthType);
        }
    }

    /// <summary>
    /// Adds nothing but its own property type and type id. Colouring, the flatten test and data
    /// loading come from TGS3DAMFaciesOper.
    /// </summary>
    public class TGS3DAMLastRiverOper : TGS3DAMFaciesOper
    {
        public TGS3DAMLastRiverOper(TGSProject project, TGS3DAMBaseParam param)
            : base(project, param)
        {
 
        }

        /// <summary>
        /// The property type keys this operator's checked list in globalElemCheckLst, the node
        /// lookup in SetMiddleWareElemProp and the colour field name used for style 11.
        /// </summary>
        public override TGS.ModuleInterface.PropertyManager.PropertyType GetPropertyType()
        {
            return TGS.ModuleInterface.PropertyManager.PropertyType.ArcLastRiver;
        }

        public override int GetTypeId()
        {
            return 808;
        }
    }


}
