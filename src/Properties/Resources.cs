/*
 * Gives the module's ribbon images as static properties, each built by Blank as a square of 16 or
 * 32 pixels.
 */
using System.Drawing;

namespace GeologyVisual3D.Properties
{
    /// <summary>
    /// The module's ribbon images. The art is not part of this source, so each image is a blank
    /// placeholder: 16x16 where the name says so, 32x32 otherwise.
    /// </summary>
    internal class Resources
    {
        private static Bitmap Blank(int size)
        {
            // A new Bitmap is made on every call, so each property read returns a distinct object
            // that the caller holds alone and may dispose without affecting any other reader.
            return new Bitmap(size, size);
        }

        /// <summary>
        /// Sizes follow the names: only properties whose names end in 16x16 return 16-pixel images,
        /// and every other one returns 32.
        /// </summary>
        internal static Bitmap SurfaceFlatten { get { return Blank(32); } }
        internal static Bitmap _00_公共_在切面上可视化 { get { return Blank(32); } }
        internal static Bitmap _00_公共_显示所有 { get { return Blank(32); } }
        internal static Bitmap _00_公共_比例尺 { get { return Blank(32); } }
        internal static Bitmap _00_公共_深度类型 { get { return Blank(32); } }
        internal static Bitmap _00_公共_清空视图 { get { return Blank(32); } }
        internal static Bitmap _00_公共_窗口设置 { get { return Blank(32); } }
        internal static Bitmap _00_公共_绘图辅助_坐标轴 { get { return Blank(32); } }
        internal static Bitmap _00_公共_绘图辅助_罗盘 { get { return Blank(32); } }
        internal static Bitmap _00_公共_绘图辅助_色标 { get { return Blank(32); } }
        internal static Bitmap _00_公共_绘图辅助_设置 { get { return Blank(32); } }
        internal static Bitmap _00_公共_设置_罗盘设置 { get { return Blank(32); } }
        internal static Bitmap _00_公共_设置默认视角 { get { return Blank(32); } }
        internal static Bitmap _00_公共_转到默认视角 { get { return Blank(32); } }
        internal static Bitmap _00_公共_输出_复制位图 { get { return Blank(32); } }
        internal static Bitmap _00_公共_输出_复制矢量图 { get { return Blank(32); } }
        internal static Bitmap _00_公共_输出_导出图片 { get { return Blank(32); } }
        internal static Bitmap _06_3D2D_从上看 { get { return Blank(32); } }
        /// <summary>
        /// A caller that wants to reuse an image must keep its own reference, since the next read
        /// of the same property builds another Bitmap.
        /// </summary>
        internal static Bitmap _06_3D2D_从上看16x16 { get { return Blank(16); } }
        internal static Bitmap _06_3D2D_从下看 { get { return Blank(32); } }
        internal static Bitmap _06_3D2D_从下看16x16 { get { return Blank(16); } }
        internal static Bitmap _06_3D2D_从东看 { get { return Blank(32); } }
        internal static Bitmap _06_3D2D_从东看16x16 { get { return Blank(16); } }
        internal static Bitmap _06_3D2D_从北看 { get { return Blank(32); } }
        internal static Bitmap _06_3D2D_从北看16x16 { get { return Blank(16); } }
        internal static Bitmap _06_3D2D_从南看 { get { return Blank(32); } }
        internal static Bitmap _06_3D2D_从南看16x16 { get { return Blank(16); } }
        internal static Bitmap _06_3D2D_从西看 { get { return Blank(32); } }
        internal static Bitmap _06_3D2D_从西看16x16 { get { return Blank(16); } }
        internal static Bitmap _06_3D2D_正交视图 { get { return Blank(32); } }
        internal static Bitmap 最佳视角 { get { return Blank(32); } }
        internal static Bitmap 设置_坐标轴设置 { get { return Blank(32); } }
        internal static Bitmap 设置_色标设置 { get { return Blank(32); } }
    }
}
