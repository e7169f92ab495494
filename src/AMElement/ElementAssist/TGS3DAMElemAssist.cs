/*
 * Maps the module's element and property type codes and creates the matching property objects. The
 * static color-name table decides which property types count as config-unit properties. The
 * node-tag map folds every river and diara element type into one facies node type. The factory
 * hands base data types back to the base assistant and builds module-specific properties for the
 * rest. All members are static, so every caller shares the same tables.
 */
using GeologyVisual3D.AMElement.ElemProperty;
using System.Collections.Generic;
using TGS.ModuleInterface.Window;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElementAssist;

namespace GeologyVisual3D.AMElement.ElementAssist
{
    /// <summary>
    /// Its static ElemPropertyInstatance hides the base static method of the same signature, so
    /// this version runs only when called through this class name.
    /// </summary>
    public class TGS3DAMElemAssist : TGS3DElemAssist
    {
        // Properyt类型到染色field字符串的映射
        public static Dictionary<int, string> s_elemTypeToColorFieldName = new Dictionary<int, string>
        {
            {(int)TGS.ModuleInterface.PropertyManager.PropertyType.AutomodelSingleRiver, "单一河道"},
            {(int)TGS.ModuleInterface.PropertyManager.PropertyType.AutomodelRiverSand, "单一河道"},
            {(int)TGS.ModuleInterface.PropertyManager.PropertyType.AutomodelLastRiver, "末期河道"},
            {(int)TGS.ModuleInterface.PropertyManager.PropertyType.AutomodelSideInterLayer, "侧积夹层"},
            {(int)TGS.ModuleInterface.PropertyManager.PropertyType.AutomodelAbandonRiver, "废弃河道"},
            {(int)TGS.ModuleInterface.PropertyManager.PropertyType.AutomodelBraidChannel, "单一辫流带"},
            {(int)TGS.ModuleInterface.PropertyManager.PropertyType.AutoModelDiara, "心滩"},
            {(int)TGS.ModuleInterface.PropertyManager.PropertyType.CustomDiara, "心滩"},                    //暂时设定为和心滩一样染色
            {(int)TGS.ModuleInterface.PropertyManager.PropertyType.SiltingLayer, "落淤层"},
            {(int)TGS.ModuleInterface.PropertyManager.PropertyType.AutomodelBraidSingleRiver, "单一辫流带"},  //组合辫流带，染色同单一辫流带
            {(int)TGS.ModuleInterface.PropertyManager.PropertyType.SideDiara, "边滩"}
        };

        /// <summary>
        /// Every listed element type maps to AMElemType.ET3D_Facies except ET3D_ConfigUnit, which
        /// keeps its own config-unit node type. Types not listed have no entry, and indexing one
        /// throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, int> m_mapNodeTagTypeToNodeType = new Dictionary<int, int>
        {
            {(int)ElemType.ET3D_BraidComplexRiver, (int)AMElemType.ET3D_Facies},
            {(int)ElemType.ET3D_AbandonRiver, (int)AMElemType.ET3D_Facies},
            {(int)ElemType.ET3D_SimpleSingleRiver, (int)AMElemType.ET3D_Facies},
            {(int)ElemType.ET3D_SideInterLayer, (int)AMElemType.ET3D_Facies},
            {(int)ElemType.ET3D_ComplexDiara, (int)AMElemType.ET3D_Facies},
            {(int)ElemType.ET3D_ConfigUnit, (int)AMElemType.ET3D_ConfigUnit},
            {(int)ElemType.ET3D_SideDiara, (int)AMElemType.ET3D_Facies},
            {(int)ElemType.ET3D_BraidSingleRiver, (int)AMElemType.ET3D_Facies},
            {(int)ElemType.ET3D_SiltingLayer, (int)AMElemType.ET3D_Facies},
            {(int)ElemType.ET3D_EndStageRiver, (int)AMElemType.ET3D_Facies},
            {(int)ElemType.ET3D_SimpleDiara, (int)AMElemType.ET3D_Facies},
            {(int)ElemType.ET3D_Facies, (int)AMElemType.ET3D_Facies}
        };

        /// <summary>
        /// Returns null for any type outside the groups below, so callers must check the result.
        /// </summary>
        public static TGS3DElemProperty ElemPropertyInstatance(int type)
        {
            TGS3DElemProperty prop = null;
            switch (type)
            {
                case (int)ElemType.ET3D_Well:
                case (int)ElemType.ET3D_Table:
                case (int)ElemType.ET3D_Curve:
                case (int)ElemType.ET3D_Point:
                case (int)ElemType.ET3D_Range:
                case (int)ElemType.ET3D_Track:
                case (int)ElemType.ET3D_Seism:
                case (int)ElemType.ET3D_Surface:
                case (int)ElemType.ET3D_WellSlice:
                case (int)ElemType.ET3D_DepthPoint:
                case (int)ElemType.ET3D_Fault:
                    // Base data types such as wells, curves, surfaces and faults get whatever the
                    // base assistant creates for them.
                    prop = TGS3DElemAssist.ElemPropertyInstatance(type);
                    break;
                case (int)ElemType.ET3D_EndStageRiver:
                case (int)ElemType.ET3D_SimpleSingleRiver:
                case (int)ElemType.ET3D_BraidSingleRiver:
                case (int)ElemType.ET3D_AbandonRiver:
                case (int)ElemType.ET3D_SideInterLayer:
                case (int)ElemType.ET3D_BraidComplexRiver:
                case (int)ElemType.ET3D_SimpleDiara:
                case (int)ElemType.ET3D_ComplexDiara:
                case (int)ElemType.ET3D_SideDiara:
                case (int)ElemType.ET3D_SiltingLayer:
                case (int)ElemType.ET3D_Facies:
                    // All river, diara, layer and facies types share one river property class.
                    prop = new TGS3DAMRiverProperty();
                    break;
                // The config-unit folder and the polygon slice each get a property class of their
                // own.
                case (int)ElemType.ET3D_ConfigUnitFolder:
                    prop = new TGS3DAMCfgUnitFolderProperty();
                    break;
                case (int)ElemType.ET3D_PolygonSlice:
                    prop = new TGS3DAMSliceProperty();
                    break;
                default:
                    break;
            }
            return prop;
        }

        //判读属性是否为配置单元相关的属性
        public static bool IsCfgPropertyType(int propertyType)
        {
            // A property type counts as config-unit related exactly when it has a coloring field
            // name. Adding a type to s_elemTypeToColorFieldName therefore also changes this
            // answer.
            return s_elemTypeToColorFieldName.ContainsKey(propertyType);
        }

        //判断节点类型是否属于修改系列
        public static bool IsCfgElemType(int elemType)
        {
            // These are the same types as the river branch of ElemPropertyInstatance.
            // ET3D_ConfigUnit and ET3D_ConfigUnitFolder are not listed, so they return false.
            switch (elemType)
            {
                case (int)ElemType.ET3D_BraidComplexRiver://组合辫流带
                case (int)ElemType.ET3D_ComplexDiara://组合心滩
                case (int)ElemType.ET3D_EndStageRiver://末期河道
                case (int)ElemType.ET3D_SimpleSingleRiver://单一河道砂
                case (int)ElemType.ET3D_AbandonRiver://废弃河道
                case (int)ElemType.ET3D_SideInterLayer://侧积夹层
                case (int)ElemType.ET3D_BraidSingleRiver://单一辫流带
                case (int)ElemType.ET3D_SideDiara://边滩
                case (int)ElemType.ET3D_SiltingLayer://落淤层
                case (int)ElemType.ET3D_SimpleDiara://心滩
                case (int)ElemType.ET3D_Facies://砂
                    return true;
                default:
                    break;
            }
            return false;
        }
    }
}
