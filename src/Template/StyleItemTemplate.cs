namespace GeologyVisual3D.Template
{
    /// <summary>
	/// 基本元素类型
	/// </summary>
	public enum BasicElemType
    {
        /// <summary> 点</summary>
        BET_Point,
        /// <summary> 线</summary>
        BET_Line,
        /// <summary> 面</summary>
        BET_Mesh
    };
    /// <summary>
    /// 基本纹理元素
    /// </summary>
    public enum ElemPosition
    {
        //纹理位置
        EP_LeftTop = 0,
        EP_LeftMiddle = 1,
        EP_LeftBottom = 2,
        EP_RightTop = 3,
        EP_RightMiddle = 4,
        EP_RightBottom = 5
    };
}
