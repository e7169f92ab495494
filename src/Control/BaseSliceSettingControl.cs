/*
 * Shared helpers for slice setting panels. They convert between transparency numbers and the
 * percent labels shown in combo boxes. They also refill the border colour, transparency and width
 * combo boxes from the static lists in TGS3DControlParam. Each Init method clears the box before
 * adding, so calling it again does not duplicate items.
 */
using System;
using System.Collections.Generic;
using DevEx = DevExpress.XtraEditors;
using System.Linq;
using TGS.DataInterface.DataModel.Entity;
using TGS.ModuleInterface.PropertyManager;
using TGS3DBaseModule.Element;
using TGSControl3D;
using TGS3DBaseModule.Proxy;
using TGS3DBaseModule.Control;

namespace GeologyVisual3D.Control
{
    /// <summary>
    /// 属性设置界面虚基类
    /// </summary>
    public class BaseSliceSettingControl : BaseSettingControl
    {
        public BaseSliceSettingControl(TGS3DElemProperty prop, string guid, bool bDefault, TGSProjectManage.TGSProject project, bool useOld) : base(prop, guid, bDefault, project, useOld)
        {

        }

        /// <summary>
        /// 浮点型转化字符串（%）
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        protected virtual string FloatToPercent(float number)
        {
            // Zero is shown as the 不透明 label rather than "0%". Any other value just gets a percent
            // sign appended, so 25 becomes "25%" and 12.5 becomes "12.5%".
            if (number == 0.0) return "不透明";

            return number.ToString() + "%";
        }

        /// <summary>
        /// 字符串型转化浮点型
        /// </summary>
        /// <param name="percent"></param>
        /// <returns></returns>
        protected virtual float PercentToFloat(string percent)
        {
            float result = 0;

            // The 不透明 label maps back to 0, which mirrors FloatToPercent.
            if (percent.Equals("不透明"))
            {
                return result;
            }
            // Drops the final character, the percent sign in labels made by FloatToPercent: "25%"
            // becomes "25" and parses to 25. Text that then fails to parse yields 0, because
            // TryParse sets result to 0 on failure.
            percent = percent.Remove(percent.Count() - 1, 1);
            float.TryParse(percent, out result);

            return result;
        }


        protected virtual void InitCbx_boderColor(DevEx.ComboBoxEdit cbx_boderColor)
        {
            cbx_boderColor.Properties.Items.Clear();
            foreach (var style in TGS3DControlParam.s_sliceColorStyle)
            {
                // Each colour style is turned into its display name, so the item order follows
                // s_sliceColorStyle.
                cbx_boderColor.Properties.Items.Add(TGS3DControlParam.s_mapColorStyleToName[style]);
            }
        }

        protected virtual void InitCbx_borderTransparence(DevEx.ComboBoxEdit cbx_borderTransparence)
        {
            cbx_borderTransparence.Properties.Items.Clear();
            cbx_borderTransparence.Properties.Items.AddRange(TGS3DControlParam.s_listTransparence);
        }

        protected virtual void InitCbx_borderWidth(DevEx.ComboBoxEdit cbx_borderWidth)
        {
            cbx_borderWidth.Properties.Items.Clear();
            cbx_borderWidth.Properties.Items.AddRange(TGS3DControlParam.s_listLineWidth);
        }
    }
}
