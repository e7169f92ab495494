/*
 * Holds well track appearance: visibility, colour style, line or band display mode with its
 * widths, and depth tick settings for each side. Each setter raises m_bModify. ApplyStyleParam
 * takes the same settings from a WellsStyleParam rather than from these properties. It resolves
 * the track colour from the colour style with the colour proxy and curve index, and copies the
 * tick format lists to arrays. Then it pushes everything to a Track3D before one RefreshData.
 */
using System;
using System.Collections.Generic;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using System.Drawing;
using TGS.DataInterface.DataModel;
using TGSProjectManage;

namespace GeologyVisual3D.Template
{
    [Serializable]
    public class TrackStyleParam : BaseStyleParam
    {
        public TrackStyleParam()
        {
            m_iType = StyleType.ST_Track;
            // Tracks start hidden; the colour style defaults to the first track data style, stored
            // as its integer value.
            bShowTrack = false;
            // select
            iTrackColorStyle = (int)ColorStyle.ColorStyle_TrackData0;
            // Display mode 0 is the line mode; line width 1 and band width 100 are the defaults
            // for the two modes.
            iTrackLineStyle = 0;
            fTrackLineWidth = 1.0f;
            fTrackPipeWidth = 100.0f;
            // mark
            iTrackMarkColor = ColorStyle.ColorStyle_TrackData0;
            dTrackMarkInterval = 10.0F;
            iTrackMarkUnit = 0;
            fTrackMarkFontSize = 20.0F;
            bTrackLeftMarkShow = false;
            // Empty format lists mean no tick format entries until a setter supplies some.
            listTrackLeftMarkFormat = new List<int>();
            bTrackRightMarkShow = false;
            listTrackRightMarkFormat = new List<int>();
        }
        #region Track ShowHide
        public bool bShowTrack { get; set; }
        public bool SetShowTrack(bool value)
        {
            bShowTrack = value;
            m_bModify = true;
            return true;
        }
        #endregion
        #region 3D Track Select
        public int iTrackColorStyle { get; set; }
        public bool SetTrackColorStyle(int value)
        {
            iTrackColorStyle = value;
            m_bModify = true;
            return true;
        }
        public int iTrackLineStyle { get; set; }
        public bool SetTrackLineStyle(int value)
        {
            iTrackLineStyle = value;
            m_bModify = true;
            return true;
        }
        public float fTrackLineWidth { get; set; }
        public bool SetTrackLineWidth(float value)
        {
            fTrackLineWidth = value;
            m_bModify = true;
            return true;
        }
        public float fTrackPipeWidth { get; set; }
        public bool SetTrackPipeWidth(float value)
        {
            fTrackPipeWidth = value;
            m_bModify = true;
            return true;
        }
        #endregion
        #region 3D Track Mark
        public ColorStyle iTrackMarkColor { get; set; }
        private bool SetTrackMarkColor(ColorStyle value)
        {
            iTrackMarkColor = value;
            m_bModify = true;
            return true;
        }
        public double dTrackMarkInterval { get; set; }
        public bool SetTrackMarkInterval(double value)
        {
            dTrackMarkInterval = value;
            m_bModify = true;
            return true;
        }
        public int iTrackMarkUnit { get; set; }
        public bool SetTrackMarkUnit(int value)
        {
            iTrackMarkUnit = value;
            m_bModify = true;
            return true;
        }
        public float fTrackMarkFontSize { get; set; }
        public bool SetTrackMarkFontSize(float value)
        {
            fTrackMarkFontSize = value;
            m_bModify = true;
            return true;
        }
        public bool bTrackLeftMarkShow { get; set; }
        public bool SetTrackLeftMarkShow(bool value)
        {
            bTrackLeftMarkShow = value;
            m_bModify = true;
            return true;
        }
        public List<int> listTrackLeftMarkFormat { get; set; }
        /// <summary>
        /// Keeps the caller's list itself, not a copy, so later edits to that list change this
        /// style without raising m_bModify.
        /// </summary>
        public bool SetTrackLeftMarkFormat(List<int> value)
        {
            listTrackLeftMarkFormat = value;
            m_bModify = true;
            return true;
        }
        public bool bTrackRightMarkShow { get; set; }
        public bool SetTrackRightMarkShow(bool value)
        {
            bTrackRightMarkShow = value;
            m_bModify = true;
            return true;
        }
        public List<int> listTrackRightMarkFormat { get; set; }
        /// <summary>
        /// Holds the caller's list by reference, the same as the left format setter.
        /// </summary>
        public bool SetTrackRightMarkFormat(List<int> value)
        {
            listTrackRightMarkFormat = value;
            m_bModify = true;
            return true;
        }
        #endregion
        #region Public Function
        /// <summary>
        /// Returns false only for a null track, wells style or colour proxy. bForceFlag is
        /// forwarded to the mode, radius and tick setters but not to colour, visibility or font
        /// size.
        /// </summary>
        public bool ApplyStyleParam(Track3D track3D, WellsStyleParam wellsStyleParam, IColorProxy3D colorProxy3D, TGSCurveIndex index, bool bForceFlag = false)
        {
            if (track3D == null || wellsStyleParam == null || colorProxy3D == null)
            {
                return false;
            }
            //------------------↓3D对象外观样式↓-----------------
            Color trackColor = Color.Empty;
            // Colour styles not listed here (the fixed colours the wells style offers) come from the
            // colour proxy.
            switch (wellsStyleParam.iTrackColorStyle)
            {
                // The two track data styles ask the proxy for a colour at the given curve index;
                // CP and MyColor are fixed white and black.
                case ColorStyle.ColorStyle_TrackData0:
                    trackColor = colorProxy3D.GetColor(ColorStyle.ColorStyle_TrackData0, index);
                    break;
                case ColorStyle.ColorStyle_TrackData1:
                    trackColor = colorProxy3D.GetColor(ColorStyle.ColorStyle_TrackData1, index);
                    break;
                case ColorStyle.ColorStyle_CP:
                    trackColor = Color.White;
                    break;
                case ColorStyle.ColorStyle_MyColor:
                    trackColor = Color.Black;
                    break;
                default:
                    trackColor = colorProxy3D.GetColor(wellsStyleParam.iTrackColorStyle, index);
                    break;
            }
            int dispMode = wellsStyleParam.iTrackLineStyle;
            // mark
            int[] arrayLeftMarkFormat = new int[wellsStyleParam.listTrackLeftMarkFormat.Count];
            // Copies the list into an array element by element; an empty list gives an empty
            // array.
            for (int i = 0; i < wellsStyleParam.listTrackLeftMarkFormat.Count; i++)
            {
                arrayLeftMarkFormat[i] = wellsStyleParam.listTrackLeftMarkFormat[i];
            }
            int[] arrayRightMarkFormat = new int[wellsStyleParam.listTrackRightMarkFormat.Count];
            for (int i = 0; i < wellsStyleParam.listTrackRightMarkFormat.Count; i++)
            {
                arrayRightMarkFormat[i] = wellsStyleParam.listTrackRightMarkFormat[i];
            }
            // The mark colour is read as an ARGB integer.
            Color colorMark = Color.FromArgb(wellsStyleParam.iTrackMarkColor);
            //------------------↑3D对象外观样式↑-----------------
            track3D.SetVisibility(wellsStyleParam.bShowTrack);
            // Both the visibility and the real visibility follow bShowTrack.
            track3D.SetRealVisibility(wellsStyleParam.bShowTrack);
            track3D.SetColor(trackColor);
            track3D.SetDispMode(dispMode, bForceFlag);
            // Example: mode 0 with line width 1 gives radius 1; any other mode uses the band
            // width, such as 100.
            if (dispMode == 0)
            {
                track3D.SetRadius(wellsStyleParam.fTrackLineWidth, bForceFlag);
            }
            else// 板带
            {
                track3D.SetRadius(wellsStyleParam.fTrackPipeWidth, bForceFlag);
            }
            //----------------------↓刻度↓--------------------
            track3D.SetTickColor(colorMark, bForceFlag);
            track3D.SetDepthInterval(wellsStyleParam.dTrackMarkInterval, bForceFlag);
            track3D.SetUnits(wellsStyleParam.iTrackMarkUnit, bForceFlag);
            track3D.SetLableFontSize(wellsStyleParam.fTrackMarkFontSize);
            // Left Mark
            track3D.SetTickVisibility(0, wellsStyleParam.bTrackLeftMarkShow, bForceFlag);
            // Side index 0 takes the left settings and index 1 the right, each with its own
            // visibility flag and format array.
            track3D.SetTickFormat(0, arrayLeftMarkFormat, bForceFlag);
            // Right Mark
            track3D.SetTickVisibility(1, wellsStyleParam.bTrackRightMarkShow, bForceFlag);
            track3D.SetTickFormat(1, arrayRightMarkFormat, bForceFlag);
            //----------------------↑刻度↑--------------------
            track3D.RefreshData();
            return true;
        }
        #endregion
    }
}
