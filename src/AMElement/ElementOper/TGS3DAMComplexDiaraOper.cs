/*
 * Ties the complex diara facies element to its property type and element type id; every other
 * behaviour comes from the facies operator base class.
 */
using TGSProjectManage;

using TGS3DBaseModule.Element;
using TGS.ModuleInterface.PropertyManager;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMComplexDiaraOper : TGS3DAMFaciesOper
    {
        public TGS3DAMComplexDiaraOper(TGSProject project, TGS3DAMBaseParam param) : base(project, param)
        {

        }

        public override PropertyType GetPropertyType()
        {
            return PropertyType.CfgComplexDiara;
        }

        public override int GetTypeId()
        {
            return (int)TGS3DBaseElem.TGSElement.AMComplexDiara;
        }
    }
}
