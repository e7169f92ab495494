/*
 * Holds the contour-line and surface display settings of a surface style and pushes them to a
 * Surface3D. As in the slice styles, each Set method stores a value and raises m_bModify, and
 * ApplyStyleParam returns false at once unless that flag is set. ApplyStyleParam looks up the
 * surface property by the inherited m_strGuid, uses its minimum and maximum when the user limits
 * are switched off, sets the contour options, then calls SetLineSurfaceColor, which picks contour
 * and fill colours from one colour bar lookup, before refreshing the surface. SetRangeInterval,
 * with its helper CalcNearestInt, derives a rounded contour interval from a value range and snaps
 * the range to multiples of it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TGS;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.ModuleInterface.PropertyManager;
using TGS.Rendering;
using TGS.DataInterface.DataModel;
using TGS.Template;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using TGSProjectManage;
using Google.Protobuf;

namespace GeologyVisual3D.Template
{
    [Serializable]
    public class SurfaceStyleParam : BaseStyleParam
    {
        /// <summary>
        /// 间隔候选值个数。
        /// </summary>
        [NonSerialized]
        private const int STEP_SUM = 5;

        /// <summary>
        /// 间隔候选值。
        /// </summary>
        [NonSerialized]
        private static float[] STEP_CANDIDATES = new float[] { 1.0f, 2.0f, 2.5f, 3.0f, 5.0f };

        /// <summary>
        /// 计算与给定值最接近的步长整数倍。
        /// </summary>
        /// <param name="dRangeValue">结果值。</param>
        /// <param name="dValue">给定值。</param>
        /// <param name="dStep">步长。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        private bool CalcNearestInt(ref double dRangeValue, double dValue, double dStep)
        {
            // A zero step would divide by zero, so it fails here and leaves dRangeValue unchanged.
            if (0.0 == dStep)
            {
                return false;
            }

            double dUpperDiff = 0.0;
            // The cast truncates toward zero, so for a positive step iMultiple is the multiple at
            // or below a non-negative value and at or above a negative one; e.g. 137 / 5 = 27.4
            // gives 27 and -7 / 5 = -1.4 gives -1.
            int iMultiple = (int)(dValue / dStep);
            // A value between -step and 0 gives iMultiple 0, so the sign of the value picks the
            // branch, which then yields -step or 0.
            if (0 > dValue)
            {
                // For a negative value the candidates are iMultiple - 1 and iMultiple times the
                // step. With step 5 and value -7: lower diff = -7 - (-10) = 3, upper diff = -5 -
                // (-7) = 2, so the result is -5.
                double dLowerDiff = dValue - dStep * (iMultiple - 1);
                dUpperDiff = dStep * iMultiple - dValue;
                // The strict comparison sends a tie to the larger multiple: -7.5 with step 5
                // becomes -5.
                if (dLowerDiff < dUpperDiff)
                {
                    dRangeValue = dStep * (iMultiple - 1);
                }
                else
                {
                    dRangeValue = dStep * iMultiple;
                }
            }
            else
            {
                // For a non-negative value the candidates are iMultiple and iMultiple + 1 times
                // the step. With step 5 and value 137: lower diff 2, upper diff 3, so the result
                // is 135; a tie such as 137.5 rounds up to 140.
                double dLowerDiff = dValue - dStep * iMultiple;
                dUpperDiff = dStep * (iMultiple + 1) - dValue;
                if (dLowerDiff < dUpperDiff)
                {
                    dRangeValue = dStep * iMultiple;
                }
                else
                {
                    dRangeValue = dStep * (iMultiple + 1);
                }
            }

            return true;
        }

        /// <summary>
        /// 根据取值范围计算等值线间隔，并将范围调整为间隔的整数倍。
        /// </summary>
        /// <param name="dRangeMin">最小值。</param>
        /// <param name="dRangeMax">最大值。</param>
        /// <param name="dInterval">间隔。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetRangeInterval(ref double dRangeMin, ref double dRangeMax, ref double dInterval)
        {
            // An empty range cannot give a step, so equal bounds fail and all three ref values
            // stay unchanged.
            if (dRangeMin == dRangeMax)
            {
                return false;
            }

            double dMin = 0.0;
            double dMax = 0.0;
            // The bounds may come in either order; on success dRangeMin receives the rounded
            // smaller bound and dRangeMax the rounded larger one, so reversed input comes back in
            // ascending order.
            if (dRangeMin > dRangeMax)
            {
                dMin = dRangeMax;
                dMax = dRangeMin;
            }
            else
            {
                dMin = dRangeMin;
                dMax = dRangeMax;
            }

            // The raw step aims at about twenty intervals across the range, e.g. 0 to 137 gives
            // 6.85 and 0 to 47 gives 2.35.
            double dStep = (dMax - dMin) / 20.0;
            // The step is split into a mantissa in [1, 10) and a power of ten so it can be
            // compared with the candidates at any scale; e.g. 685 becomes about 6.85 with exponent
            // 2, and 0.0235 becomes about 2.35 with exponent -2.
            double dMantissa = dStep;
            long lExponent = 0;
            if (dMantissa < 1.0)
            {
                while (dMantissa < 1.0)
                {
                    dMantissa *= 10.0;
                    lExponent--;
                }
            }
            else
            {
                while (dMantissa >= 10.0)
                {
                    dMantissa /= 10.0;
                    lExponent++;
                }
            }

            double dUpperDiff = 0.0;
            // A mantissa above the largest candidate, 5, is rounded down to 5 rather than up to
            // 10, so 6.85 gives a step of 5 × 10^exponent, i.e. 5 for the range 0 to 137.
            if (dMantissa > STEP_CANDIDATES[STEP_SUM - 1])
            {
                dStep = STEP_CANDIDATES[STEP_SUM - 1] * Math.Pow(10.0, lExponent);
            }
            else if (dMantissa >= STEP_CANDIDATES[0])
            {
                // Between two candidates the mantissa goes to the nearer one, a tie going to the
                // larger: 2.35 lies between 2 and 2.5 with diffs 0.35 and 0.15, so the step
                // becomes 2.5. A mantissa of exactly 5 finds no slot in this loop and leaves dStep
                // at the raw value, which is then 5 × 10^exponent up to rounding.
                for (int i = 1; i < STEP_SUM; i++)
                {
                    if (dMantissa < STEP_CANDIDATES[i])
                    {
                        double dLowerDiff = dMantissa - STEP_CANDIDATES[i - 1];
                        dUpperDiff = STEP_CANDIDATES[i] - dMantissa;
                        if (dLowerDiff < dUpperDiff)
                        {
                            dStep = STEP_CANDIDATES[i - 1] * Math.Pow(10.0, lExponent);
                            break;
                        }
                        dStep = STEP_CANDIDATES[i] * Math.Pow(10.0, lExponent);
                        break;
                    }
                }
            }
            else
            {
                dStep = STEP_CANDIDATES[0] * Math.Pow(10.0, lExponent);
            }

            // A zero step fails here, before any ref value is written.
            if (0.0 == dStep)
            {
                return false;
            }

            // The step is non-zero here, so neither CalcNearestInt call can fail. The range 0 to
            // 137 ends as interval 5, minimum 0 and maximum 135; because each bound goes to its
            // nearest multiple, the maximum can drop below the original value and the minimum can
            // rise above it.
            dInterval = dStep;
            CalcNearestInt(ref dRangeMin, dMin, dStep);
            CalcNearestInt(ref dRangeMax, dMax, dStep);
            return true;
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public SurfaceStyleParam()
        {
            #region 赋默认值
            // Defaults: contour lines shown in black, width 1, interval 30 and thickening
            // frequency 5, value marks hidden with 2 decimals and font size 8, and the surface
            // shown coloured by its colour bar with transparency 0.
            m_iType = StyleType.ST_Surface;
            bShowContourLine = true;
            iContourLineColorStyle = ColorStyle.CS_Black;
            fContourLineWidth = 1.0f;
            // Line style 0 matches neither branch in ApplyStyleParam, so by default the surface's
            // current stipple pattern is left as it is.
            iLineStyle = 0;
            bUseContourLineMinValue = false;
            // The minimum and maximum here only matter when their bUse flags are set; with the
            // flags false, ApplyStyleParam takes the surface property's own range.
            dContourLineMinValue = 0.0f;
            dContourLineInterval = 30.0f;
            bUseContourLineMaxValue = false;
            dContourLineMaxValue = 0.0f;
            iOverstrikingFrequency = 5;
            bShowMark = false;
            bOnlyOverstrikingShowMark = false;
            fFontSize = 8.0f;
            iDigitCount = 2;
            dMarkStartPos = 300.0f;
            dMarkInterval = 3000.0f;
            bShowSurface = true;
            iSurfaceColorStyle = ColorStyle.CS_ColorBar;
            fSurfaceTransparence= 0.0f;
            #endregion 赋默认值
        }

        #region 等值线
        /// <summary>
        /// 显示等值线标识。
        /// </summary>
        public bool bShowContourLine { get; set; }
        /// <summary>
        /// 设置显示等值线标识。
        /// </summary>
        /// <param name="value">显示等值线标识。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetShowContourLine(bool value)
        {
            bShowContourLine = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 配色方式。
        /// </summary>
        public ColorStyle iContourLineColorStyle { get; set; }
        /// <summary>
        /// 设置配色方式。
        /// </summary>
        /// <param name="value">配色方式。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetContourLineColorStyle(ColorStyle value)
        {
            iContourLineColorStyle = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 线宽。
        /// </summary>
        public float fContourLineWidth { get; set; }
        /// <summary>
        /// 设置线宽。
        /// </summary>
        /// <param name="value">线宽。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetContourLineWidth(float value)
        {
            fContourLineWidth = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 线型。
        /// </summary>
        public int iLineStyle { get; set; }
        /// <summary>
        /// 设置线型。
        /// </summary>
        /// <param name="value">线型。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetLineStyle(int value)
        {
            iLineStyle = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 显示最小值标识。
        /// </summary>
        public bool bUseContourLineMinValue { get; set; }
        /// <summary>
        /// 设置显示最小值标识。
        /// </summary>
        /// <param name="value">显示最小值标识。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetUseContourLineMinValue(bool value)
        {
            // Setting this flag makes ApplyStyleParam use dContourLineMinValue in place of the
            // surface property's MinValue.
            bUseContourLineMinValue = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 最小值。
        /// </summary>
        public double dContourLineMinValue { get; set; }
        /// <summary>
        /// 设置最小值。
        /// </summary>
        /// <param name="value">最小值。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetContourLineMinValue(double value)
        {
            dContourLineMinValue = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 等值线间隔。
        /// </summary>
        public double dContourLineInterval { get; set; }
        /// <summary>
        /// 设置等值线间隔。
        /// </summary>
        /// <param name="value">等值线间隔。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetContourLineInterval(double value)
        {
            // The interval is passed to the surface unchanged; a rounded value for a given range
            // can be worked out with SetRangeInterval.
            dContourLineInterval = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 显示最大值标识。
        /// </summary>
        public bool bUseContourLineMaxValue { get; set; }
        /// <summary>
        /// 设置显示最大值标识。
        /// </summary>
        /// <param name="value">显示最大值标识。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetUseContourLineMaxValue(bool value)
        {
            // Setting this flag makes ApplyStyleParam use dContourLineMaxValue in place of the
            // surface property's MaxValue.
            bUseContourLineMaxValue = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 最大值。
        /// </summary>
        public double dContourLineMaxValue { get; set; }
        /// <summary>
        /// 设置最大值。
        /// </summary>
        /// <param name="value">最大值。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetContourLineMaxValue(double value)
        {
            dContourLineMaxValue = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 加粗频率。
        /// </summary>
        public int iOverstrikingFrequency { get; set; }
        /// <summary>
        /// 设置加粗频率。
        /// </summary>
        /// <param name="value">加粗频率。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetOverstrikingFrequency(int value)
        {
            // The value is passed unchanged to SetContourLineOverstrikingFrequency.
            iOverstrikingFrequency = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 显示数值标示标识。
        /// </summary>
        public bool bShowMark { get; set; }
        /// <summary>
        /// 设置显示数值标示标识。
        /// </summary>
        /// <param name="value">显示数值标示标识。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetShowMark(bool value)
        {
            bShowMark = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 只显示加粗线的数值标识。
        /// </summary>
        public bool bOnlyOverstrikingShowMark { get; set; }
        /// <summary>
        /// 设置只显示加粗线的数值标识。
        /// </summary>
        /// <param name="value">只显示加粗线的数值标识。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetOnlyOverstrikingShowMark(bool value)
        {
            bOnlyOverstrikingShowMark = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 字体大小。
        /// </summary>
        public float fFontSize { get; set; }
        /// <summary>
        /// 设置字体大小。
        /// </summary>
        /// <param name="value">字体大小。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetFontSize(float value)
        {
            fFontSize = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 小数位数。
        /// </summary>
        public int iDigitCount { get; set; }
        /// <summary>
        /// 设置小数位数。
        /// </summary>
        /// <param name="value">小数位数。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetDigitCount(int value)
        {
            iDigitCount = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 数值标示的起始位置。
        /// </summary>
        public double dMarkStartPos { get; set; }
        /// <summary>
        /// 设置数值标示的起始位置。
        /// </summary>
        /// <param name="value">数值标示的起始位置。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetMarkStartPos(double value)
        {
            dMarkStartPos = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 数值标示间距。
        /// </summary>
        public double dMarkInterval { get; set; }
        /// <summary>
        /// 设置数值标示间距。
        /// </summary>
        /// <param name="value">数值标示间距。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetMarkInterval(double value)
        {
            dMarkInterval = value;
            m_bModify = true;
            return true;
        }
        #endregion 等值线

        #region 曲面
        /// <summary>
        /// 显示曲面标识。
        /// </summary>
        public bool bShowSurface { get; set; }
        /// <summary>
        /// 设置显示曲面标识。
        /// </summary>
        /// <param name="value">显示曲面标识。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetShowSurface(bool value)
        {
            bShowSurface = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 填充颜色。
        /// </summary>
        public ColorStyle iSurfaceColorStyle { get; set; }
        /// <summary>
        /// 设置填充颜色。
        /// </summary>
        /// <param name="value">填充颜色。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetSurfaceColorStyle(ColorStyle value)
        {
            iSurfaceColorStyle = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 曲面透明度。
        /// </summary>
        public float fSurfaceTransparence { get; set; }
        /// <summary>
        /// 设置曲面透明度。
        /// </summary>
        /// <param name="value">曲面透明度。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetSurfaceTransparence(float value)
        {
            fSurfaceTransparence = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 配色方式列表，目前属性、目标体、等高面、剖面形状的填充颜色可选项相同，故抽取出此列表重复使用
        /// </summary>
        public static List<ColorStyle> s_listColorStyle = new List<ColorStyle> { 
            ColorStyle.CS_ColorBar,
            ColorStyle.CS_UniformColor,
            ColorStyle.CS_White,
            ColorStyle.CS_Black
        };
        #endregion 曲面

        #region 动作
        /// <summary>
        /// 应用样式参数。
        /// </summary>
        /// <param name="surface3D">曲面对象。</param>
        /// <param name="index">曲线索引。</param>
        /// <param name="project">工程。</param>
        /// <param name="bForceFlag">是否强制刷新。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool ApplyStyleParam(Surface3D surface3D, TGSProject project, 
                                    IColorProxy3D colorProxy3D, TGSCurveIndex index, 
                                    bool bForceFlag = false)
        {
            // Fails at once when a required argument is null or no Set method has raised
            // m_bModify.
            if (surface3D == null || !m_bModify || project == null || colorProxy3D == null)
            {
                return false;
            }

            #region 设置等值线参数
            //显示线与屏显线
            surface3D.SetContourLineRealVisibility(bShowContourLine);
            // Contour visibility is pushed before the property lookup, so when the lookup fails
            // the method returns false with these two visibility settings already applied.
            surface3D.SetContourLineVisibility(bShowContourLine);

            // The surface property is found by the inherited m_strGuid; its MinValue, MaxValue,
            // ARGB colour and colour bar feed the steps below.
            SurfaceProperty SurfaceProperty
                 = GetPropertyInfo(project).GetProperty(PropertyType.PT_Surface, m_strGuid) as SurfaceProperty;
            if (SurfaceProperty == null)
            {
                return false;
            }

            //线宽
            surface3D.SetContourLineWidth(fContourLineWidth);

            //线型
            if (1 == iLineStyle)
            {
                // Line style 1 sets pattern -1 and line style 2 sets pattern 0xFF00FF; any other
                // value leaves the surface's current pattern in place.
                surface3D.SetContourLineStipplePattern(-1);
            }
            else if (2 == iLineStyle)
            {
                surface3D.SetContourLineStipplePattern(0xFF00FF);
            }

            //最小值
            double dMinContourLineValue = dContourLineMinValue;
            // With the user minimum off, the property's own minimum is used: a property spanning
            // 1200 to 1850 gives contour lines starting at 1200 whatever dContourLineMinValue
            // holds.
            if (!bUseContourLineMinValue)
            {
                dMinContourLineValue = SurfaceProperty.MinValue;
            }
            // bForceFlag is forwarded only to the minimum, interval, maximum, mark start and mark
            // interval setters; the other setters take no such flag.
            surface3D.SetContourLineMinValue(dMinContourLineValue, bForceFlag);

            //等值线间距
            surface3D.SetContourLineInterval(dContourLineInterval, bForceFlag);

            //最大值
            double dMaxContourLineValue = dContourLineMaxValue;
            if (!bUseContourLineMaxValue)
            {
                dMaxContourLineValue = SurfaceProperty.MaxValue;
            }
            surface3D.SetContourLineMaxValue(dMaxContourLineValue, bForceFlag);

            //加粗频率
            surface3D.SetContourLineOverstrikingFrequency(iOverstrikingFrequency);

            //显示数值标志
            surface3D.SetContourLineTickMarkVisibility(bShowMark);

            //仅加粗线显示数值标示
            surface3D.SetContourLineOnlyOverstrikingLineTickMarkVisibility(bOnlyOverstrikingShowMark);

            //字体大小
            surface3D.SetContourLineLableFontSize(fFontSize);

            //小数位数
            surface3D.SetContourLineTickMarkDecimalDigits(iDigitCount);

            //数值标志的起始位置
            surface3D.SetContourLineTickMarkStartPos(dMarkStartPos, bForceFlag);

            //标示间距
            surface3D.SetContourLineTickMarkInterval(dMarkInterval, bForceFlag);
            #endregion 设置等值线参数

            #region 设置曲面参数
            //曲面显示、屏显
            surface3D.SetRealVisibility(bShowSurface);
            // Surface visibility is set both as real and as screen visibility from the one
            // bShowSurface value, as for the contour lines above.
            surface3D.SetVisibility(bShowSurface);

            //等值线、曲面的颜色
            SetLineSurfaceColor(surface3D, project, SurfaceProperty);

            // RefreshData runs last, after SetLineSurfaceColor, so every contour and colour
            // setting above is in place before the surface refreshes.
            surface3D.RefreshData();
            #endregion 设置曲面参数

            return true;
        }
        /// <summary>
        /// Picks contour-line and fill colours from the two colour styles. It repeats the null and
        /// m_bModify checks, so a direct call on an unmodified style does nothing; it returns
        /// without any sign of failure.
        /// </summary>
        public void SetLineSurfaceColor(Surface3D surface3D, TGSProject project, SurfaceProperty surfaceProperty)
        {
            if (surface3D == null || !m_bModify || project == null || surfaceProperty == null)
            {
                return;
            }

            // One colour bar lookup serves both switches below; fProportion, starting at 1.0,
            // comes back through it and becomes the surface opacity in colour-bar mode.
            float fProportion = 1.0f;
            string szColorFileName = "";
            ColorBarData colorBarData = ColorProxy3D.GetColorBarDataBySurfaceProperty(
                ref fProportion, ref szColorFileName, project, surfaceProperty);
            switch (iContourLineColorStyle)
            {
                case ColorStyle.CS_ColorBar:
                    {
                        // In colour-bar mode without colour bar data, the contour colour is left
                        // as it was.
                        if (colorBarData != null)
                        {
                            surface3D.SetContourLineColorBarData(new DataParameter(colorBarData.ToByteArray()));
                        }
                    }
                    break;
                // Uniform colour takes the surface property's stored ARGB colour.
                case ColorStyle.CS_UniformColor:
                    {
                        //等值线的颜色
                        surface3D.SetContourLineColor(
                            System.Drawing.Color.FromArgb(surfaceProperty.ColorArgb));
                    }
                    break;
                case ColorStyle.CS_Black:
                    {
                        //设置等值线为黑色
                        surface3D.SetContourLineColor(System.Drawing.Color.Black);
                    }
                    break;
                case ColorStyle.CS_White:
                    {
                        //设置等值线为白色
                        surface3D.SetContourLineColor(System.Drawing.Color.White);
                    }
                    break;
            }

            // The colour bar is given to the surface whenever one exists, even for the fill styles
            // below that then switch the colour bar off.
            if (colorBarData != null)
            {
                surface3D.SetColorBarData(new DataParameter(colorBarData.ToByteArray()));
            }
            // A style value outside the four listed cases leaves the fill colour, colour bar flag
            // and opacity untouched.
            switch (iSurfaceColorStyle)
            {
                case ColorStyle.CS_ColorBar:
                    {
                        //使用颜色表
                        surface3D.SetUseColorBarFlag(true);

                        // Opacity comes from the fProportion filled in by the lookup, or 1.0 if
                        // the lookup left it unchanged.
                        surface3D.SetOpacity(fProportion);
                    }
                    break;
                // The three solid fill styles each set a fixed colour, turn the colour bar off and
                // reset opacity to 1.
                case ColorStyle.CS_UniformColor:
                    {
                        //曲面颜色
                        surface3D.SetColor(
                            System.Drawing.Color.FromArgb(surfaceProperty.ColorArgb));
                        //不使用颜色表
                        surface3D.SetUseColorBarFlag(false);
                        //设置透明度为1
                        surface3D.SetOpacity(1.0f);
                    }
                    break;
                case ColorStyle.CS_Black:
                    {
                        //设置曲面为黑色
                        surface3D.SetColor(System.Drawing.Color.Black);
                        //不使用颜色表
                        surface3D.SetUseColorBarFlag(false);
                        //设置透明度为1
                        surface3D.SetOpacity(1.0f);
                    }
                    break;
                case ColorStyle.CS_White:
                    {
                        //设置曲面为白色
                        surface3D.SetColor(System.Drawing.Color.White);
                        //不使用颜色表
                        surface3D.SetUseColorBarFlag(false);
                        //设置透明度为1
                        surface3D.SetOpacity(1.0f);
                    }
                    break;
            }
        }
        #endregion 动作
    }
}
