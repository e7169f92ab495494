/*
 * Extends the base color and data proxies: one adds a color lookup by style and curve index, and
 * the other adds a boolean query over config-unit lists for a well code and table name.
 */
using System.Collections.Generic;
using System.Drawing;
using TGS.DataInterface.DataModel;
using TGS.DataInterface.DataModel.ConfigUnit;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS3DBaseModule.Proxy;

namespace GeologyVisual3D.AMProxy
{
    //汇编3D 色标使用Proxy
    public interface IAMColorProxy3D : IColorProxy3D
    {
        Color GetColor(int style, TGSCurveIndex index);
    }

    /// <summary>
    /// 油气3D配置单元的DataProxy
    /// </summary>
    public interface IAMDataProxy3D : IDataProxy3D
    {
        bool GetContainedConfigUnitNameList(List<ConfigUnitItemProperty> listContainedConfigUnitName,
            string strWellCode, List<ConfigUnitItemProperty> listConfigUnitName, string strTableName);
    }
}
