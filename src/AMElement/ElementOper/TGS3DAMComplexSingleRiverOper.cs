/*
 * Ties the complex single-river facies element to its property type and element type id; every
 * other behaviour comes from the facies operator base class.
 */
using TGSProjectManage;

using TGS3DBaseModule.Element;
using TGS.ModuleInterface.PropertyManager;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMComplexSingleRiverOper : TGS3DAMFaciesOper
    {
        public TGS3DAMComplexSingleRiverOper(TGSProject project, TGS3DAMBaseParam param) : base(project, param)
        {

        }

        public override PropertyType GetPropertyType()
        {
            return PropertyType.CfgComplexSingleRiver;
        }

        public override int GetTypeId()
        {
            return (int)TGS3DBaseElem.TGSElement.AMComplexSingleRiver;
        }
    }
}
