/*
 * Handles configuration-unit code nodes, each tied to a configuration table through its table
 * guid. A check change and a data refresh both end in the same step. If the table's node is
 * checked and the 3D configuration-unit operator is registered, that operator rebuilds its name
 * list for the table guid. RespondCheck drops null properties and hands the rest to the base
 * class.
 */
using TGS.ModuleInterface.PropertyManager;
using TGS3DBaseModule.Element;
using TGSProjectManage;
using GeologyVisual3D.Control;
using TGSControl3D;
using TGS.ModuleInterface.Window;
using TGSRendering.Attribute3D;
using TGS.ModuleInterface.PropertyManager.Property;
using TGSGeoShape.Model3D;

namespace GeologyVisual3D.AMElement.ElementOper
{
    public class TGS3DAMConfigUnitCodeOper : TGS3DAMBaseElemOper
    {
        public TGS3DAMConfigUnitCodeOper(TGSProject project, TGS3DAMBaseParam param) : base(project, param)
        {

        }

        public override PropertyType GetPropertyType()
        {
            return PropertyType.CfgUnitCode;
        }

        public override int GetTypeId()
        {
            return (int)TGS3DBaseElem.TGSElement.AMConfigUnitCode;
        }

        /// <summary>
        /// Returns null in every case. The refresh runs for both check and uncheck, as long as the
        /// owning table node is checked.
        /// </summary>
        public override TGS3DBaseElem CheckNodeProcess(bool bCheck, DataProperty prop)
        {
            if (prop == null)
            {
                return null;
            }
            //选中
            string cfgGuid = (prop as CfgCodeProperty).CfgTableGuid;
            if (!IsNodeChecked(cfgGuid))
                return null;

            int typeId = (int)TGS3DBaseElem.TGSElement.AMConfigUnit3d;
            TGS3DAMConfigUnitOper oper = GetElemOper(typeId) as TGS3DAMConfigUnitOper;
            if (oper == null)
                return null;

            oper.RefreshNameList(cfgGuid);
            return null;
        }

        /// <summary>
        /// Unlike the attribute operator, which goes through the folder operator, this sends the
        /// refresh straight to the configuration-unit operator's name list.
        /// </summary>
        public override void RefreshMiddleWareElem(string propertyID, bool bRefreshSubElem = true)
        {
            //刷新造型
            string cfgGuid = (GetNodeProp(propertyID) as CfgCodeProperty).CfgTableGuid;
            if (!IsNodeChecked(cfgGuid))
                return;

            int typeId = (int)TGS3DBaseElem.TGSElement.AMConfigUnit3d;
            TGS3DAMConfigUnitOper oper = GetElemOper(typeId) as TGS3DAMConfigUnitOper;
            if (oper == null)
                return;

            oper.RefreshNameList(cfgGuid);
            
        }

        public override TGS3DBaseElem RespondCheck(bool bCheck, DataProperty prop)
        {
            if (prop == null)
            {
                return null;
            }

            return base.RespondCheck(bCheck, prop);
        }
    }
}
