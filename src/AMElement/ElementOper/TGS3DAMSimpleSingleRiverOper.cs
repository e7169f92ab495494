/*
 * Binds the facies operator to the single-river property type and element type ID, taking all
 * other behavior from TGS3DAMFaciesOper.
 */
using TGS.ModuleInterface.PropertyManager;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElementOper;
using TGSControl3D;
using System.Windows.Forms;
using TGS3DBaseModule.Element.ElementAssist;
using TGS.ModuleInterface.PropertyManager.BaseClass;
using DevExpress.XtraEditors;
using TGS.ModuleInterface.UI.FrameEnvironment;
using TGSProjectManage.Data;
using GeologyVisual3D.AMElement.ElementAssist;
using GeologyVisual3D.AMElement.ElemProperty;
using GeologyVisual3D.AMProxy;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMSimpleSingleRiverOper : TGS3DAMFaciesOper
    {
        public TGS3DAMSimpleSingleRiverOper(TGSProjectManage.TGSProject project, TGS3DAMBaseParam param) : base(project, param)
        {

        }

        /// <summary>
        /// TGS3DAMElemAssist maps this type to the same single-river coloring field as
        /// AutomodelRiverSand.
        /// </summary>
        public override PropertyType GetPropertyType()
        {
            return PropertyType.AutomodelSingleRiver;
        }

        public override int GetTypeId()
        {
            return (int)ElemType.ET3D_SimpleSingleRiver;
        }
    }
}
