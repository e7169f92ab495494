/*
 * Operator for a facies body type that inherits all of its colouring, flatten test, data loading
 * and check handling from TGS3DAMFaciesOper and supplies only its own property type and type id.
 */
using GeologyVisual3D.AMElement.ElemProperty;
using GeologyVisual3D.Control;
using TGS;
using TGS.ModuleInterface.PropertyManager;
using TGS.ConfigModel;
using TGS.DataInterface;
using TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults;
using TGSProjectManage;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElemProperty;
using TGS3DBaseModule.Element.ElementOper;
using TGSControl3D;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMSiltingLayerOper : TGS3DAMFaciesOper
    {
        public TGS3DAMSiltingLayerOper(TGSProject project, TGS3DAMBaseParam param)
            : base(project, param)
        {
 
        }

        public override TGS.ModuleInterface.PropertyManager.PropertyType GetPropertyType()
        {
            // This value picks the checked list in globalElemCheckLst, the node read in
            // SetMiddleWareElemProp and the colour field name used by inherited code.
            return TGS.ModuleInterface.PropertyManager.PropertyType.ArcSilting;
        }

        public override int GetTypeId()
        {
            return 716;
        }
    }
}
