namespace GeologyVisual3D
{
	/// <summary>
	/// 元素类型
	/// </summary>
	public enum AMElemType
	{
        ET3D_EndStageRiver = 1000,//末期河道
		ET3D_ConfigUnit = 1001,// 配置单元
        ET3D_ComplexSingleRiver = 1002,//组合单一河道（现在未使用）
        ET3D_SideInterLayer = 1003,//侧积夹层
        ET3D_AbandonRiver = 1004,//废弃河道
        ET3D_BraidComplexRiver = 1005,//组合辫流带
        ET3D_SimpleDiara = 1006,//自定义心滩
        ET3D_ComplexDiara = 1007,//组合心滩
        ET3D_SideDiara = 1008,//边滩
        ET3D_SiltingLayer = 1009,//落淤层
        /// <summary>
        /// 1499 is the catch-all facies type that sits just below the config-unit folder range
        /// starting at 1500.
        /// </summary>
        ET3D_Facies = 1499,//所有环境的砂体
        ET3D_ConfigUnitFolder = 1500,//配置单元文件夹
        ET3D_ConfigUnitSubName = 1501,//配置单元子名
        ET3D_ConfigUnitAttr = 1502,//配置单元属性，如结构样式，就是属性

	};
}
