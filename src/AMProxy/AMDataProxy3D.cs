/*
 * Finds which configuration-unit interval records of a well match a requested set, either by unit
 * name alone or by facies code and name together. It turns the matches into depth pairs, 3D
 * trajectory points or per-record field values. Each query loads the well's records through
 * GetConfigUnitData and reads the name and facies-code column names from the data-dictionary
 * configuration. Matches are appended to a list the caller supplies, which is never cleared. The
 * index overloads work in two steps: they gather top/bottom depth pairs, then GetTrackXYZByMDList
 * loads deviation points for each pair and records where each pair's points start and end in the
 * flattened X, Y, Z lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TGS.DataInterface.DataModel;
using TGS.DataInterface.SqlUtility;
using TGS.DataInterface.DataModel.DbModel;
using TGS.DataInterface.DataModel.Utility;

using TGS.Utility;
using TGS.ModuleInterface.ProjectManager;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;

using TGS3DBaseModule.Proxy;

namespace GeologyVisual3D.AMProxy
{
    public class AMDataProxy3D : DataProxy3D, IAMDataProxy3D
    {
        /// <summary>
        /// These field names are compared against DataFieldProperty.FieldName in
        /// GetContainedNameList to choose between the well-name branch, the rounded-depth branch
        /// and the raw-value branch.
        /// </summary>
        public static string s_cfgWellNameField = "well_name";
        public static string s_cfgTopDepthField = "top_depth";
        public static string s_cfgBottomDepthField = "bottom_depth";
        public static string s_cfgUnitCodeField = "sedimentary_code";

        /// <summary>
        /// Groups display names by facies code and keeps duplicates. For example, items (A,"01"),
        /// (B,"01") and (C,"02") give {"01": [A, B], "02": [C]}. A null map or list does nothing,
        /// and existing entries in the map are extended rather than replaced.
        /// </summary>
        protected void FillMapFaciesNoToCfgUnitName(Dictionary<string, List<string>> mapFaciesNoToCfgUnitName, List<ConfigUnitItemProperty> listProperty)
        {
            if (mapFaciesNoToCfgUnitName == null || listProperty == null)
            {
                return;
            }

            foreach (ConfigUnitItemProperty cfgUnitItemProp in listProperty)
            {
                string strFaciesNo = cfgUnitItemProp.CodeName;

                List<string> listCfgUnitName = null;
                if (mapFaciesNoToCfgUnitName.TryGetValue(strFaciesNo, out listCfgUnitName))
                {
                    listCfgUnitName.Add(cfgUnitItemProp.ShowName);
                } 
                else
                {
                    listCfgUnitName = new List<string> { cfgUnitItemProp.ShowName };
                    mapFaciesNoToCfgUnitName.Add(strFaciesNo, listCfgUnitName);
                }
            }
        }

        // 获取某井的配置单元（不根据岩相）的数据
        private List<IRange> GetConfigUnitData(string strWellCode, string strTableName)
        {
            // A null return means either the inputs were empty or the project has no range list
            // for this well and table; every caller treats it as failure.
            if (string.IsNullOrEmpty(strWellCode) || string.IsNullOrEmpty(strTableName))
            {
                return null;
            }

            IRangeList rangeList = m_project.getWellDataRange(strWellCode, strTableName);
            if (rangeList == null)
            {
                return null;
            }

            // The records come back in the ascending order defined by getAllRange, so the depth
            // pairs and names built from them follow that order.
            return rangeList.getAllRange(SortOrder.ASC);
        }

        // 获取某井满足给定配置单元名称范围（不考虑岩相）的层段范围内（顶,底交汇成序列）的深度数据列表
        public bool GetConfigUnitDataTopBottomDepth(ref List<double> listConfigUnitDataTopBottomDepth, string strWellCode, List<string> listConfigUnitName, string strTableName)
        {
            // Returns false only on bad input or missing data. When no record matches, it still
            // returns true and leaves the list unchanged.
            if (listConfigUnitDataTopBottomDepth == null || string.IsNullOrEmpty(strWellCode) || listConfigUnitName == null || string.IsNullOrEmpty(strTableName))
            {
                return false;
            }
    
            List<IRange> collectionData = GetConfigUnitData(strWellCode, strTableName);
            if (collectionData == null)
            {
                return false;
            }

            string strCfgUnitNameCol = GetConfigUnitNameColumnName();
        
            foreach (IRange range in collectionData)
            {
                // The name match is an exact string comparison against the record's value. Each
                // matching record appends its top and then its bottom, which keeps the list
                // even-length: records [100,120] and [150,160] give [100,120,150,160].
                if (listConfigUnitName.Contains(range.getValue(strCfgUnitNameCol).ToString()))
                {
                    listConfigUnitDataTopBottomDepth.Add(range.getTopDepth());
                    listConfigUnitDataTopBottomDepth.Add(range.getBottomDepth());
                }
            }

            return true;
        }

        // 获取某井满足给定配置单元岩相、名称范围的层段范围内（顶,底交汇成序列）的深度数据列表 
        public bool GetConfigUnitDataTopBottomDepth(ref List<double> listConfigUnitDataTopBottomDepth, string strWellCode, Dictionary<string, List<string>> mapFaciesNoToCfgUnitName, string strTableName)
        {
            if (listConfigUnitDataTopBottomDepth == null || string.IsNullOrEmpty(strWellCode) || mapFaciesNoToCfgUnitName == null || string.IsNullOrEmpty(strTableName))
            {
                return false;
            }

            List<IRange> collectionData = GetConfigUnitData(strWellCode, strTableName);
            if (collectionData == null)
            {
                return false;
            }

            string strCfgUnitNameCol = GetConfigUnitNameColumnName();
            string strFaciesNoCol = GetFaciesNoColumnName();

            foreach (IRange range in collectionData)
            {
                List<string> listCfgUnitName = null;
                string strFaciesNo = range.getValue(strFaciesNoCol).ToString();

                // Both keys must agree: the record's facies code must be in the map, and its name
                // must be listed under that code. The same unit name under a different facies code
                // is skipped.
                if (mapFaciesNoToCfgUnitName.TryGetValue(strFaciesNo, out listCfgUnitName) && listCfgUnitName.Contains(range.getValue(strCfgUnitNameCol).ToString()))
                {
                    listConfigUnitDataTopBottomDepth.Add(range.getTopDepth());
                    listConfigUnitDataTopBottomDepth.Add(range.getBottomDepth());
                }
            }

            return true;
        }

        // 根据层段范围获取XYZ数据的下标
        public bool GetConfigUnitDataTopBottomDepthIndex(ref List<int> listMdIndex, ref List<double> xList, ref List<double> yList, ref List<double> zList, string strWellCode, List<string> listConfigUnitName, string strTableName, bool densify = false)
        {
            if (listMdIndex == null || string.IsNullOrEmpty(strWellCode) || listConfigUnitName == null || string.IsNullOrEmpty(strTableName) || xList == null || yList == null || zList == null)
            {
                return false;
            }

            // 1. 获取配置单元的MD数据
            List<double> listConfigUnitDataTopBottomDepth = new List<double>();
            // The result of the lookup is ignored. If it fails, the depth list stays empty, so the
            // next step adds no points and still returns true.
            GetConfigUnitDataTopBottomDepth(ref listConfigUnitDataTopBottomDepth, strWellCode, listConfigUnitName, strTableName);

            // 2. 根据MD数据获取XYZ数据
            return GetTrackXYZByMDList(ref listMdIndex, ref xList, ref yList, ref zList, listConfigUnitDataTopBottomDepth, strWellCode, densify);
        }

        // 根据层段范围获取XYZ数据的下标
        public bool GetConfigUnitDataTopBottomDepthIndex(ref List<int> listMdIndex, ref List<double> xList, ref List<double> yList, ref List<double> zList, string strWellCode, List<ConfigUnitItemProperty> listProp, string strTableName, bool densify = false)
        {
            if (listMdIndex == null || string.IsNullOrEmpty(strWellCode) || listProp == null || string.IsNullOrEmpty(strTableName) || xList == null || yList == null || zList == null)
            {
                return false;
            }

            // 1. 获取配置单元的MD数据
            List<double> listConfigUnitDataTopBottomDepth = new List<double>();

            Dictionary<string, List<string>> mapFaciesNoToCfgUnitName = new Dictionary<string, List<string>>();
            // The map is built fresh for each call from listProp, so only the code/name pairs
            // passed in take part in the match.
            FillMapFaciesNoToCfgUnitName(mapFaciesNoToCfgUnitName, listProp);
            GetConfigUnitDataTopBottomDepth(ref listConfigUnitDataTopBottomDepth, strWellCode, mapFaciesNoToCfgUnitName, strTableName);

            // 2. 根据MD数据获取XYZ数据
            return GetTrackXYZByMDList(ref listMdIndex, ref xList, ref yList, ref zList, listConfigUnitDataTopBottomDepth, strWellCode, densify);
        }

        // 根据MD列表获取 X、Y、Z 列表
        public bool GetTrackXYZByMDList(ref List<int> listMdIndex, ref List<double> xList, ref List<double> yList, ref List<double> zList, List<double> listMd, string strWellCode, bool densify = false)
        {
            // listMd must hold top/bottom pairs, because each pass reads element k and element k+1
            // together.
            if (listMdIndex == null || listMd == null || string.IsNullOrEmpty(strWellCode))
            {
                return false;
            }
            string strWellName = m_project.getWellNameByCode(strWellCode);
        
            // One loader serves every depth span in this call. Each span is fetched separately by
            // its MD range, with false passed as the last argument.
            WellDataAssist.WellDataLoader wellDataLoader = new WellDataAssist.WellDataLoader(m_project);

            int lenMd = listMd.Count;
            int pointOffset = 0;
            for (int k = 0; k < lenMd; k = k + 2)
            {
                double mdTop = listMd[k + 0];
                double mdBottom = listMd[k + 1];

                TGS.BaseData.WellDataDeviation wellDeviation = wellDataLoader.GetWellDeviationByMdRange(strWellCode, mdTop, mdBottom, false);
                // The Z values come from the third data array, and X and Y are read from Xs and Ys
                // at the same index. The point count is taken from the Z array, so Xs and Ys must
                // have at least that many entries.
                TGS.BasePB.FloatArray zArray = wellDeviation.Datas[2];
                int lenDepth = zArray.Values.Count;

                for (int i = 0; i < lenDepth; i++)
                {
                    xList.Add(wellDeviation.Xs[i]);
                    yList.Add(wellDeviation.Ys[i]);
                    zList.Add(zArray.Values[i]);
                }

                // Indices count from zero for the points added in this call, even if xList already
                // had points. Start and end are inclusive. For example, spans returning 3 and then
                // 4 points give [0,2,3,6].
                listMdIndex.Add(pointOffset);
                pointOffset += lenDepth;
                // If a span returns no points, this adds pointOffset - 1, which is the previous
                // span's end, or -1 for the first span.
                listMdIndex.Add(pointOffset - 1);
            }

            return true;
        }

        private string GetConfigUnitNameColumnName()
        {
            // The name column is not fixed. It is the NAME item of TGS_T_D_ConfigUnit in the
            // data-dictionary configuration, read again on each call.
            return TGS.Config.BaseSysConfig.getInstance(TGS.Config.SysConfigType.DataDictionaryConfig).getConfigItem("TGS_T_D_ConfigUnit", "NAME").value.ToString();
        }

        private string GetFaciesNoColumnName()
        {
            // The facies-code column is read the same way, from the SEDIMENTARYCODE item, and is
            // used together with the name column wherever facies must also match.
            return TGS.Config.BaseSysConfig.getInstance(TGS.Config.SysConfigType.DataDictionaryConfig).getConfigItem("TGS_T_D_ConfigUnit", "SEDIMENTARYCODE").value.ToString();
        }

        /// <summary>
        /// Adds the name once for each matching record, so two records with the same unit name add
        /// that name twice. Callers get one entry per record, not a set of distinct names.
        /// </summary>
        public bool GetContainedConfigUnitNameList(ref List<string> listContainedConfigUnitName, string strWellCode, List<string> listConfigUnitName, string strTableName)
        {
            if (listContainedConfigUnitName == null || string.IsNullOrEmpty(strWellCode) || listConfigUnitName == null || string.IsNullOrEmpty(strTableName))
            {
                return false;
            }

            List<IRange> collectionData = GetConfigUnitData(strWellCode, strTableName);
            if (collectionData == null)
            {
                return false;
            }

            string strCfgUnitNameCol = GetConfigUnitNameColumnName();

            foreach (IRange range in collectionData)
            {
                string strCfgUnitName = range.getValue(strCfgUnitNameCol).ToString();
                if (listConfigUnitName.Contains(strCfgUnitName))
                {
                    listContainedConfigUnitName.Add(strCfgUnitName);
                }
            }

            return true;
        }

        /// <summary>
        /// Matching uses both name and facies code through GetContainedCfgUnitItemPropByData. The
        /// matching property object from the input list is what gets appended, so repeats are
        /// possible as in the string overload.
        /// </summary>
        public bool GetContainedConfigUnitNameList(List<ConfigUnitItemProperty> listContainedConfigUnitName, string strWellCode, List<ConfigUnitItemProperty> listConfigUnitName, string strTableName)
        {
            if (listContainedConfigUnitName == null || string.IsNullOrEmpty(strWellCode) || listConfigUnitName == null || string.IsNullOrEmpty(strTableName))
            {
                return false;
            }

            List<IRange> collectionData = GetConfigUnitData(strWellCode, strTableName);
            if (collectionData == null)
            {
                return false;
            }

            List<string> listCfgUnitName = listConfigUnitName.Select(d => d.ShowName).ToList();

            string strCfgUnitNameCol = GetConfigUnitNameColumnName();
            string strFaciesNoCol = GetFaciesNoColumnName();
        
            foreach (IRange range in collectionData)
            {
                ConfigUnitItemProperty cfgUnitProp = GetContainedCfgUnitItemPropByData(range, strCfgUnitNameCol, strFaciesNoCol, listConfigUnitName);
                if (cfgUnitProp != null)
                {
                    listContainedConfigUnitName.Add(cfgUnitProp);
                }
            }

            return true;
        }

        /// <summary>
        /// Adds one value per record that matches on both name and facies code. What is added
        /// depends on the requested field: the well name, a rounded depth, or the record's raw
        /// value for that field.
        /// </summary>
        public bool GetContainedNameList(List<string> listContainedName, string strWellCode, List<ConfigUnitItemProperty> listConfigUnitName, DataFieldProperty dataFieldProp, string strTableName)
        {
            if (listContainedName == null || string.IsNullOrEmpty(strWellCode) || listConfigUnitName == null || string.IsNullOrEmpty(strTableName) || dataFieldProp == null)
            {
                return false;
            }

            List<IRange> collectionData = GetConfigUnitData(strWellCode, strTableName);
            if (collectionData == null)
            {
                return false;
            }

            string strCfgUnitNameCol = GetConfigUnitNameColumnName();
            string strFaciesNoCol = GetFaciesNoColumnName();

            string strFieldName = dataFieldProp.FieldName;

            if (s_cfgWellNameField == strFieldName)
            {
                string strWellName = m_project.getWellNameByCode(strWellCode);

                foreach (IRange range in collectionData)
                {
                    ConfigUnitItemProperty cfgUnitProp = GetContainedCfgUnitItemPropByData(range, strCfgUnitNameCol, strFaciesNoCol, listConfigUnitName);
                    if (cfgUnitProp != null)
                    {
                        // The well name is repeated once per matching record, so the list stays
                        // the same length as the number of matches.
                        listContainedName.Add(strWellName);
                    }
                }
            } 
            else if (s_cfgTopDepthField == strFieldName || s_cfgBottomDepthField == strFieldName)
            {
                string strWellName = m_project.getWellNameByCode(strWellCode);

                foreach (IRange range in collectionData)
                {
                    ConfigUnitItemProperty cfgUnitProp = GetContainedCfgUnitItemPropByData(range, strCfgUnitNameCol, strFaciesNoCol, listConfigUnitName);
                    if (cfgUnitProp != null)
                    {
                        double depth = 0;
                        // Values that do not parse as numbers are dropped, so this branch can
                        // return fewer entries than there are matches. Parsed depths are rounded
                        // to two decimals, for example 1523.4567 becomes "1523.46".
                        if (double.TryParse(range.getValue(strFieldName).ToString(), out depth))
                        {
                            depth = Math.Round(depth, 2);
                            listContainedName.Add(depth.ToString());
                        }
                    }
                }
            }
            else
            {               
                foreach (IRange range in collectionData)
                {
                    ConfigUnitItemProperty cfgUnitProp = GetContainedCfgUnitItemPropByData(range, strCfgUnitNameCol, strFaciesNoCol, listConfigUnitName);
                    if (cfgUnitProp != null)
                    {
                        // Any other field name is used directly as a column of the record, and its
                        // value is added as a string with no conversion.
                        listContainedName.Add(range.getValue(strFieldName).ToString());
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the first property whose ShowName equals the record's name and whose CodeName
        /// equals its facies code. It returns null when nothing matches or when any argument is
        /// null or empty.
        /// </summary>
        private ConfigUnitItemProperty GetContainedCfgUnitItemPropByData(IRange range, string strCfgUnitNameColumnName, string strFaciesNoColumnName, List<ConfigUnitItemProperty> listConfigUnitName)
        {
            ConfigUnitItemProperty contCfgUnitProp = null;
            if (range == null || string.IsNullOrEmpty(strCfgUnitNameColumnName) || string.IsNullOrEmpty(strFaciesNoColumnName) || listConfigUnitName == null)
            {
                return contCfgUnitProp;
            }

            string strFaciesNo = range.getValue(strFaciesNoColumnName).ToString();
            string strCfgUnitName = range.getValue(strCfgUnitNameColumnName).ToString();

            foreach (ConfigUnitItemProperty cfgUnitProp in listConfigUnitName)
            {
                if ((strCfgUnitName == cfgUnitProp.ShowName) && (strFaciesNo == cfgUnitProp.CodeName))
                {
                    return cfgUnitProp;
                }
            }

            return contCfgUnitProp;
        }
    }
}
