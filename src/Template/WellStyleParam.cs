/*
 * Applies well name and well symbol display settings to one Well3D element. The setters here
 * update this param's own properties and raise bWellModify. ApplyStyleParam, however, reads every
 * display value from the WellsStyleParam passed in. It picks the name colour, then sets the name's
 * visibility, position and font size. Only when the name is placed on a surface does it attach
 * that surface's path and depth type. The symbol is handled the same way with its own settings,
 * and one RefreshData call closes the sequence.
 */
using System;
using System.Drawing;
using TGS3DBaseModule.Element.ElementAssist;

using TGSTemplate = TGSControl3D.Template;
using TGS3DBaseElement = TGSControl3D;
using DataInterface = TGS.DataInterface;
using DataModel = TGS.DataInterface.DataModel;
using DataProvider = TGS.DataProvider;
using PropertyManager = TGS.ModuleInterface.PropertyManager;
using Property = TGS.ModuleInterface.PropertyManager.Property;
using TGSImport = TGS.ModuleInterface;
using TGSUtility = TGS.Utility;
using Proxy = TGS3DBaseModule.Proxy;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 井模板参数
    /// </summary>
    [Serializable]
    public class WellStyleParam : BaseStyleParam
    {
        /// <summary>
        /// 井修改标记
        /// </summary>
        public bool bWellModify { get; set; }
        /// <summary>
        /// 显示井名
        /// </summary>
        public bool bShowWellName { get; set; }
        /// <summary>
        /// 模板--设置井名显示
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetShowWellName(bool value)
        {
            // Each setter stores its value and raises bWellModify, then always returns true; no
            // setter validates its input.
            bShowWellName = value;
            bWellModify = true;
            return true;
        }
        /// <summary>
        /// 井名字体大小
        /// </summary>
        public float fWellNameFontSize { get; set; }
        /// <summary>
        /// 模板--设置井名字体大小
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetWellNameFontSize(float value)
        {
            fWellNameFontSize = value;
            bWellModify = true;
            return true;
        }
        /// <summary>
        /// 井名颜色类型
        /// </summary>
        public Proxy.ColorStyle iWellNameColorStyle { get; set; }
        /// <summary>
        /// 模板--设置井名颜色类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetWellNameColorStyle(Proxy.ColorStyle value)
        {
            iWellNameColorStyle = value;
            bWellModify = true;
            return true;
        }
        /// <summary>
        /// 井名显示位置类型
        /// </summary>
        public int iWellNamePos { get; set; }
        /// <summary>
        /// 模板--设置井名位置类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetWellNamePos(int value)
        {
            iWellNamePos = value;
            bWellModify = true;
            return true;
        }

        /// <summary>
        /// 井名参考面ID
        /// </summary>
        public string strSurfaceGuid { get; set; }
        /// <summary>
        /// 模板--设置井名参考面ID
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetSurfaceGuid(string value)
        {
            strSurfaceGuid = value;
            bWellModify = true;
            return true;
        }

        /// <summary>
        /// Returns false if any of well3D, project, wellsStyleParam or colorProxy3D is null. The
        /// index is used only for colours asked of the proxy.
        /// </summary>
        public bool ApplyStyleParam(TGS3DBaseElement.Well3D well3D, WellsStyleParam wellsStyleParam, Proxy.IColorProxy3D colorProxy3D, DataInterface.DataModel.TGSCurveIndex index, TGSProjectManage.TGSProject project, bool bForceFlag = false)
        {
            if (well3D == null || project == null || wellsStyleParam == null || colorProxy3D == null)
                return false;
            // Styles other than the four cases (the fixed colours the wells style offers) come
            // from the colour proxy.
            Color nameColor = Color.Empty;

            switch (wellsStyleParam.iWellNameColorStyle)
            {
                // Before and After colours are asked of the proxy for this well's index. Fore and
                // back colours map to fixed white and black with no proxy call.
                case Proxy.ColorStyle.CS_Before:
                    nameColor = colorProxy3D.GetColor(Proxy.ColorStyle.CS_Before, index);
                    break;
                case Proxy.ColorStyle.CS_After:
                    nameColor = colorProxy3D.GetColor(Proxy.ColorStyle.CS_After, index);
                    break;
                case Proxy.ColorStyle.CS_ForeColor:
                    nameColor = Color.White;
                    break;
                case Proxy.ColorStyle.CS_BackColor:
                    nameColor = Color.Black;
                    break;
                default:
                    nameColor = colorProxy3D.GetColor(wellsStyleParam.iWellNameColorStyle, index);
                    break;
            }
            // Visibility and position take bForceFlag, while the colour and the font size are set
            // without it.
            well3D.SetElemVisibility(wellsStyleParam.bShowWellName, bForceFlag);
            well3D.SetColor(nameColor);

            // The position is an int; it is compared with ElemPosType.EPT_Surface cast to int to
            // decide whether a surface must be attached.
            int posType = wellsStyleParam.iWellNamePos;
            well3D.SetPos(posType, TGSTemplate.StyleElemType.SET_Name, bForceFlag);
            well3D.SetLableFontSize(wellsStyleParam.fWellNameFontSize);
            if ((int)TGSTemplate.ElemPosType.EPT_Surface == posType)
            {
                // The lookup starts from an empty path and depth type 0, and these are passed on
                // as they are unless GetSurfaceBaseInfo overwrites them through ref.
                string strSurfaceFilePath = "";
                int nDepthType = 0;
                TGS3DDataAssistor.GetSurfaceBaseInfo(project, wellsStyleParam.strSurfaceGuid, ref strSurfaceFilePath, ref nDepthType);
                well3D.SetAttachSurfacePath(strSurfaceFilePath, TGSTemplate.StyleElemType.SET_Name, bForceFlag);
                well3D.SetAttachSurfaceDepthType(nDepthType, TGSTemplate.StyleElemType.SET_Name, bForceFlag);
            }

            // This mirrors the name block but uses the symbol settings, SET_Symbol and
            // strSymbolSurfaceGuid. Symbol visibility and size are set without the force flag.
            well3D.SetWellSymbolVisibility(wellsStyleParam.bShowWellSymbol);
            posType = wellsStyleParam.iWellSymbolPos;
            well3D.SetPos(posType, TGSTemplate.StyleElemType.SET_Symbol, bForceFlag);
            well3D.SetWellSymbolSize(wellsStyleParam.fWellSymbolSize);
            if ((int)TGSTemplate.ElemPosType.EPT_Surface == posType)
            {
                string strSurfaceFilePath = "";
                int nDepthType = 0;
                TGS3DDataAssistor.GetSurfaceBaseInfo(project, wellsStyleParam.strSymbolSurfaceGuid, ref strSurfaceFilePath, ref nDepthType);
                well3D.SetAttachSurfacePath(strSurfaceFilePath, TGSTemplate.StyleElemType.SET_Symbol, bForceFlag);
                well3D.SetAttachSurfaceDepthType(nDepthType, TGSTemplate.StyleElemType.SET_Symbol, bForceFlag);
            }
            // Data is refreshed once, after all name and symbol settings are in place.
            well3D.RefreshData(false);
            return true;
        }
    }
}
