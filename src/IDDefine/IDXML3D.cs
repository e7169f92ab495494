/*
 * Declares integer identifiers: the module's 3D identifier and two node-type numberings, one for
 * layer-sequence nodes and one for AM nodes. The two node enums agree on values 1 to 18 and then
 * diverge.
 */
using System;
using TGS.ModuleInterface.MessageBasedCommand;

namespace GeologyVisual3D.IDDefine
{
    /// <summary>
    /// 油气3D的标识ID
    /// </summary>
    public enum TGSGeology3D : int
    {
        /// <summary> 油气默认3D标识</summary>
        Visual3D = 1
    }
}

namespace GeologyVisual3D
{
    /// <summary>
    /// 层序Node类型定义
    /// </summary>
    public enum NodeType : int
    {
        Well = 1,
        Table = 2,
        Curve = 3,
        Point = 4,
        Range = 5,
        Track = 6,
        Seism = 7,
        Surface = 8,
        Layer = 9,
        Slice = 10,
        DepthPoint = 11,
        Geology = 12,
        WellSlice = 13,
        PolygonSlice = 14,
        PointCloud = 15,
        Fault = 16,
        ContrastSurface = 17,
        WellTopStratumLine = 18,
        /// <summary>
        /// NodeType has no 19, and its river codes start at 20, while AMNodeType uses 19 and 20 for
        /// SingleRiver and LastRiver. Casting between the two enums above 18 therefore changes the
        /// meaning: 20 is ComplexSingleRiver here but LastRiver in AMNodeType.
        /// </summary>
        ComplexSingleRiver = 20,//组合单一河道
        SingleRiver = 21,//单一河道
        LastRiver = 22,//末期河道
        AbandonRiver = 23,//废弃河道
        SideInterLayer = 24,//侧积夹层
        BraidComplexRiver = 25,//组合辫流带


        BraidSingleRiver = 26,//单一辫流带
        ModelDiara = 27,//模型心滩
        CustomDiara = 28,//自定义心滩/夹层
        SideDiara = 29,//边滩
        SiltingLayer = 30,//落淤层
        ConfigUnit = 40,//配置单元

    }

    /// <summary>
    /// AM模拟Node类型定义
    /// </summary>
    public enum AMNodeType : int
    {
        Well = 1,
        Table = 2,
        Curve = 3,
        Point = 4,
        Range = 5,
        Track = 6,
        Seism = 7,
        Surface = 8,
        Layer = 9,
        Slice = 10,
        DepthPoint = 11,
        Geology = 12,
        WellSlice = 13,
        PolygonSlice = 14,
        PointCloud = 15,
        Fault = 16,
        ContrastSurface = 17,
        WellTopStratumLine = 18,
        SingleRiver = 19,
        LastRiver = 20,
    }
}
