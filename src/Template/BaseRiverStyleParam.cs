/*
 * Stores the color mode and transparency of a river (architecture) object and paints a
 * FaciesObject3D from them. The Set methods record a value and raise m_bModify, which
 * ApplyStyleParam requires before it does anything. It then chooses a color by mode and passes it
 * to SetColor. Mode 5 uses the tree node's own ARGB color with the transparency folded into alpha.
 * Mode 11 uses the color-scale color of the first configured property found across the element
 * types.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GeologyVisual3D.AMElement.ElementAssist;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults;
using TGS3DBaseModule.Proxy;
using TGSControl3D;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 河道(构型)样式参数：配色方式 5 与节点颜色一致，11 与颜色模板一致；透明度为百分比
    /// </summary>
    [Serializable]
    public class BaseRiverStyleParam : BaseStyleParam
    {
        public BaseRiverStyleParam()
        {
            m_iType = StyleType.ST_River;
            iColorStyle = 5;
            iTransparency = 0;
        }

        /// <summary>
        /// 配色方式
        /// </summary>
        public int iColorStyle { get; set; }
        public bool SetColorStyle(int value)
        {
            iColorStyle = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 透明度(0-100)
        /// </summary>
        public int iTransparency { get; set; }
        public bool SetTransparency(int value)
        {
            iTransparency = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 应用样式到构型对象，调用者随后刷新
        /// </summary>
        public bool ApplyStyleParam(FaciesObject3D faciesObject, VisualTemplate visualTemplate, DS3DTreeItem item, bool bForceFlag)
        {
            // It returns false without touching the object unless a Set method has marked this
            // style modified.
            if (faciesObject == null || visualTemplate == null || item == null || !m_bModify)
            {
                return false;
            }
            Color color = Color.White;
            switch (iColorStyle)
            {
                case 5:
                    // The transparency percentage becomes alpha: 0 gives 255 (opaque), 40 gives
                    // 255 - 102 = 153, and 100 gives 0. The node color's own alpha is replaced.
                    color = Color.FromArgb(255 - iTransparency * 255 / 100, Color.FromArgb(item.ColorArgb));
                    break;
                case 11:
                    // 构型类型由属性所在的类型确定，染色字段随类型而定
                    foreach (KeyValuePair<int, string> pair in TGS3DAMElemAssist.s_elemTypeToColorFieldName)
                    {
                        // The first element type whose lookup yields a CfgModuleDataProperty wins,
                        // and the break below only leaves the loop. If no type matches, or for any
                        // mode other than 5 and 11, the object is painted white.
                        if (GetPropertyInfo(visualTemplate.m_project).GetProperty((PropertyType)pair.Key, item.PropertyGuid) is CfgModuleDataProperty prop)
                        {
                            color = ColorProxy3D.GetCfgUnitColorByName(visualTemplate.m_project, prop.ColorTagName, pair.Value);
                            break;
                        }
                    }
                    break;
            }
            faciesObject.SetColor(color);
            return true;
        }
    }
}
