/*
 * Wraps the base surface operator so that surfaces behave the same here, with spatial flattening
 * added on top. Type IDs, element creation, settings, rebuilds and data setup are passed to the
 * inner TGS3DSurfaceOper. This class decides whether a surface fits the flattening clip range,
 * refuses to show one that does not, and pins the benchmark surface to the benchmark Z value.
 * Flattening settings are read from the AMFormInfo held in _param.
 */
using System;
using TGS.ModuleInterface.PropertyManager;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElementOper;
using TGSControl3D;
using System.Windows.Forms;
using TGS.DataInterface.DataModel;
using TGS.DataInterface.DataManageLib;
using TGSProjectManage.Data;
using GeologyVisual3D.AMElement.ElemProperty;
using GeologyVisual3D.AMElement.ElementAssist;
using GeologyVisual3D.AMProxy;
using TGS.ModuleInterface.Window;
using TGS.ModuleInterface.PropertyManager.Property;
using DevExpress.XtraEditors;
using TGS.ModuleInterface.UI.FrameEnvironment;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMSurfaceOper : TGS3DAMBaseElemOper
    {
        /// <summary>
        /// Created in the constructor with the same project and parameters, and handles most calls.
        /// </summary>
        public TGS3DSurfaceOper baseModuleElemOper;

        public TGS3DAMSurfaceOper(TGSProjectManage.TGSProject project, TGS3DAMBaseParam param) : base(project, param)
        {
            baseModuleElemOper = new TGS3DSurfaceOper(project, param);
        }

        public override PropertyType GetPropertyType()
        {
            return baseModuleElemOper.GetPropertyType();
        }

        public override int GetTypeId()
        {
            return baseModuleElemOper.GetTypeId();
        }

        public override TGS3DBaseElem CreateModuleElem(string propertyID)
        {
            return baseModuleElemOper.CreateModuleElem(propertyID);
        }

        /// <summary>
        /// Looks the property up by the element's property ID and uses the flattening settings from
        /// the form info, not the flattenParam argument.
        /// </summary>
        public override bool IsOutFlattenSpace(TGS3DBaseElem elem, FlattenParam flattenParam)
        {
            DataProperty prop = GetNodeProp(elem.propertyId);
            AMFormInfo amInfo = _param.formInfo as AMFormInfo;

            return IsOutFlattenSpace(prop, amInfo.flattenParam);
        }

        /// <summary>
        /// 执行拉平元素阶段
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="flattenParam"></param>
        public override void FlattenElemAction(TGS3DBaseElem elem, FlattenParam flattenParam)
        {
            if (elem == null || flattenParam == null)
            {
                return;
            }


            // The benchmark surface is set flat at the benchmark Z value and refreshed. It skips
            // the base flattening that every other surface goes through.
            if (elem.propertyId == flattenParam.strBenchmarkSurfacePropertyGuid)
            {
                //有些节点未初始化完成，要等到需要正确拉平时迭代刷新
                Surface3D surface = GetMiddleWareElem(elem.uid) as Surface3D;
                // A surface whose 3D object is not ready yet is left alone here.
                if (surface == null)
                {
                    return;
                }

                surface.SetZValue(flattenParam.dBenchmarkZValue);

                RefreshMiddleWareElem(elem, true);
                return;
            }

            base.FlattenElemAction(elem, flattenParam);

        }

        public override ISettingControl[] GetSettingControls(string propGuid)
        {
            return baseModuleElemOper.GetSettingControls(propGuid);
        }

        public override void MiddleWareElemRebuild(TGS3DBaseElem elem)
        {
            baseModuleElemOper.MiddleWareElemRebuild(elem);
        }

        /// <summary>
        /// 检查节点
        /// </summary>
        /// <param name="bCheck"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        public override TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            TGS3DBaseElem elem = null;
            AMFormInfo info = _param.formInfo as AMFormInfo;
            // Only a surface being checked while flattening is on goes through the range test.
            // Unchecking, or checking with flattening off, goes straight to the inner operator.
            if (bCheck && info.amRibbonMenuParam.bFlattenFlag)
            {
                if (IsOutFlattenSpace(prop, info.flattenParam))
                {
                    // Closes the progress display before showing the message box. The GUID is then
                    // removed from the form's checked GUIDs before null is returned.
                    UIFrame.EndProgress("");
                    XtraMessageBox.Show("层面超出空间拉平的区域,不显示！", "提示");
                    info.RemoveCheckGuid(prop.Guid);
                    return null;
                }
               
                elem = baseModuleElemOper.RespondCheck(bCheck, prop);
                // The new element is flattened right away with the form's settings.
                FlattenElem(elem, info.flattenParam);
            }
            else
            {
                elem = baseModuleElemOper.RespondCheck(bCheck, prop);
            }

            return elem;
        }
        /// <summary>
        /// 判断节点在不在拉平空间范围内
        /// </summary>
        /// <param name="property"></param>
        /// <param name="flattenParam"></param>
        /// <returns></returns>
        public override bool IsOutFlattenSpace(DataProperty property, FlattenParam flattenParam)
        {
            // Null or non-surface properties count as inside the range, so they are never
            // rejected.
            if (property == null)
            {
                return false;
            }

            SurfaceProperty prop = property as SurfaceProperty;
            if (prop == null)
            {
                return false;
            }
            // A surface is out of range when any part lies below the bottom clip or above the top
            // clip. For example, MinValue -3100 with dClipBot -3000 is out even if MaxValue fits.
            return (prop.MinValue < flattenParam.dClipBot || prop.MaxValue > flattenParam.dClipTop);
        }

        public override void SetElemData(TGS3DBaseElem elem, DataProperty prop = null)
        {
           baseModuleElemOper.SetElemData(elem, prop);
        }

        public override bool SetMiddleWareElemProp(TGS3DBaseElem elem, BaseObject3D obj)
        {
            return baseModuleElemOper.SetMiddleWareElemProp(elem,obj);
        }

    }

}
