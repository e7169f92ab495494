/*
 * Sets up the parameter object shared by all operators of the AM view. It creates the colour and
 * data proxies, attaches both to the project, and fills the table that maps each element type id
 * to the operator that handles it. Each operator receives this object, so at run time operators
 * find each other through ElemTypeOper; the folder, attribute and code operators use it to reach
 * the 3D configuration-unit operator. ElemTypeOper returns null for an id that is not in the
 * table, and the callers check for this.
 */
using System.Collections.Generic;

using GeologyVisual3D.AMProxy;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElementOper;

namespace GeologyVisual3D.AMElement
{
    /// <summary>
    /// Adds the colour and data proxies to the base parameter and assigns its operator table with
    /// AM-specific entries.
    /// </summary>
    public class TGS3DAMBaseParam : TGS3DBaseParam
    {
        //数据获取代理
        public IAMColorProxy3D ColorProxy { get; set; }
        public IAMDataProxy3D DataProxy { get; set; }
        
        public TGS3DAMBaseParam(TGSProjectManage.TGSProject project) : base(project)
        {
            // Each proxy is created and then attached to the same project as the operators.
            ColorProxy = new AMColorProxy3D();
            ColorProxy.SetAttachProject(project);
            DataProxy = new AMDataProxy3D();
            DataProxy.SetAttachProject(project);

            // Keys are the integer values of the element enum. A duplicate key in this collection
            // initializer would throw ArgumentException during construction, so each type can
            // appear only once. The operators receive this while the constructor is still running.
            // AMConfigUnit3d and AMConfigUnit2d get two separate TGS3DAMConfigUnitOper instances,
            // so they do not share instance state. Entries prefixed with ElementOper use
            // AM-specific operators, and the rest use generic TGS3D operators.
            ElemOpers = new Dictionary<int, TGS3DBaseElemOper>()
            {
                { (int)(TGS3DBaseElem.TGSElement.Well),new ElementOper.TGS3DAMWellOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.WellTrack),new ElementOper.TGS3DAMWellTrackOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.WellCurve),new ElementOper.TGS3DAMWellCurveOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.GlobalCurve),new TGS3DGlobalCurveOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.WellHole),new ElementOper.TGS3DAMWellHoleOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.WellTop),new ElementOper.TGS3DAMWellTopOper(project,this) },
                { (int)TGS3DBaseElem.TGSElement.Surface,new ElementOper.TGS3DAMSurfaceOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.SeismLine),new TGS3DSeismLineOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.Seism),new TGS3DSeismOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.WellSlice),new TGS3DWellSliceOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMPolyLine),new ElementOper.TGS3DAMPolyLineSliceOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.GeologyLayer),new TGS3DGeologyModelOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.PointCloud),new TGS3DPointCloudOper(project,this) } ,
                { (int)(TGS3DBaseElem.TGSElement.FaultSurface),new TGS3DFaultSurfaceOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.Polygon),new TGS3DPolygonOper(project,this) },
                
                //测井目录文件夹类型
                { (int)(TGS3DBaseElem.TGSElement.AMMarkFolder),new ElementOper.TGS3DAMMarkFolderOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMAbandonRiver),new ElementOper.TGS3DAMAbandonRiverOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMBraidComplexRiver),new ElementOper.TGS3DAMBraidComplexRiverOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMBraidSimpleRiver),new ElementOper.TGS3DAMBraidSimpleRiverOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMComplexDiara),new ElementOper.TGS3DAMComplexDiaraOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMConfigUnitFolder),new ElementOper.TGS3DAMConfigUnitFolderOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMConfigUnitAttr),new ElementOper.TGS3DAMConfigUnitAttributeOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMConfigUnitName),new ElementOper.TGS3DAMConfigUnitSubNameOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMConfigUnit3d),new ElementOper.TGS3DAMConfigUnitOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMConfigUnit2d),new ElementOper.TGS3DAMConfigUnitOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMConfigUnitCode),new ElementOper.TGS3DAMConfigUnitCodeOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMLastRiver),new ElementOper.TGS3DAMLastRiverOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMSideInterLayer),new ElementOper.TGS3DAMSideInterLayerOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMSimpleDiara),new ElementOper.TGS3DAMSimpleDiaraOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMComplexSingleRiver),new ElementOper.TGS3DAMComplexSingleRiverOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMSideDiara),new ElementOper.TGS3DAMSideDiaraOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMSimpleSingleRiver),new ElementOper.TGS3DAMSimpleSingleRiverOper(project,this) },
                { (int)(TGS3DBaseElem.TGSElement.AMSiltingLayer),new ElementOper.TGS3DAMSiltingLayerOper(project,this) },
            };
        }

        /// <summary>
        /// Uses TryGetValue, so an unknown id gives null instead of throwing. For example,
        /// AMConfigUnitFolder returns the folder operator, while an id that is not registered
        /// returns null and the callers return early.
        /// </summary>
        public override TGS3DBaseElemOper ElemTypeOper(int type)
        {
            TGS3DBaseElemOper elemOper = null;
            ElemOpers.TryGetValue(type, out elemOper);

            return elemOper;
        }
    }
}
