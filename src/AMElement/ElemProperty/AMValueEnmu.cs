namespace GeologyVisual3D.AMElement.ElemProperty
{
    /// <summary>
    /// 汇编3D的取值枚举
    /// </summary>
    public class AMValueEnmu
    {
        /// <summary>
        /// 染色方式，取值与TGS3DAMControlParam.s_mapColorStyleToName的编码一致
        /// </summary>
        public enum AMColorStyle
        {
            /// <summary>
            /// Same code 5 that BaseRiverStyleParam starts with and that tints each unit by its
            /// node color.
            /// </summary>
            RainBow = 5,//与节点颜色一致，各单元按自身颜色
        }
    }
}
