/*
 * Maps point intensities and RGB values to display colors. Five shared 256-entry tables (hue,
 * gray, red, green, blue) are built once, on first construction. Each instance picks one table
 * through IntensityMapType and normalizes an intensity into its own min/max range. The result
 * becomes a table index, passed through a per-instance gamma lookup for every scheme except the
 * hue map. SetGammaCorrection rebuilds the gamma and scale arrays.
 */
using System;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CloudWorx.Cyclone
{
  public class CmPointColorer
  {
    #region Construction
    /// <summary>
    /// Order matters: the shared tables must exist before IntensityMapType is set, because its
    /// setter indexes the static table array.
    /// </summary>
    public CmPointColorer()
    {
      _GammaCorrections = new int[INTSCOLORS];
      _GammaScales = new double[INTSCOLORS];

      ColorMappingMode = IntensityMapMode.IMAP_ON;

      SetMappingRange(0.0f, 1.0f);
      SetGammaCorrection(0.45);

      InitIntensityMapTables();
      IntensityMapType = SchemeType.HUE_MAP;
    }
    #endregion // Construction

    public IntensityMapMode ColorMappingMode
    {
      get { return _ColorMappingMode; }
      set { _ColorMappingMode = value; }
    }

    public SchemeType IntensityMapType
    {
      get { return _IntensityMapType; }
      // Values past the five built tables fall back to HUE_MAP. _ColorTable then becomes the table
      // read by RgbColorAtIndex and ToRgbColor(float).
      set
      {
        _IntensityMapType = value;
        if ((int)_IntensityMapType >= _IntensityMappedColors.Length)
          _IntensityMapType = SchemeType.HUE_MAP;
        _ColorTable = _IntensityMappedColors[(int)_IntensityMapType];
      }
    }

    #region Color mapping
    // === State variables and parameters ===
    // color maps
    public const int INTSCOLORS = 256;               // standard intensity colors
    public const int INTSCOLORMAX = INTSCOLORS - 1;  // maximum intensity index
    public const int RGBCOLORS = 32768;              // 15-bit high-def color map
    /// <summary>
    /// Read only while the shared tables are being built, so changing it afterwards leaves existing
    /// tables unchanged.
    /// </summary>
    public static double Brightness = 1.0;
    
    private IntensityMapMode _ColorMappingMode;
    private SchemeType _IntensityMapType;
    private float _MinMappedValue;
    private float _MaxMappedValue;
    private RGBA[] _ColorTable;
    private readonly int[] _GammaCorrections;
    private readonly double[] _GammaScales;
    private float _MappingRange;

    private static RGBA[][] _IntensityMappedColors;
    private static bool _IntensityMapColorInitialized = false;
    public static RGBA BkColor; // background color

    public float MinMappedValue { get { return _MinMappedValue; } }
    public float MaxMappedValue { get { return _MaxMappedValue; } set { _MaxMappedValue = value; } }
    public int[] GammaCorrections { get { return _GammaCorrections; } }
    public double[] GammaScales { get { return _GammaScales; } }

    public void SetMappingRange(float minValue, float maxValue)
    {
      _MinMappedValue = minValue;
      _MaxMappedValue = maxValue;
      // Cached for GetIntensityScale. A zero range is never divided by, because every value then
      // sits at or beyond one end.
      _MappingRange = maxValue - minValue;
    }

    /// <summary>
    /// Index 0 is set apart to avoid dividing by t = 0. For i = 64 and gamma 0.45, t is about 0.251
    /// and b about 0.537, giving a scale near 2.14 and a corrected index of 136.
    /// </summary>
    public void SetGammaCorrection(double gammaCorrection)
    {
      _GammaScales[0] = 1.0;
      _GammaCorrections[0] = 0;

      for (var i = 1; i < INTSCOLORS; i++)
      {
        double t = (double)i / ((double)INTSCOLORS - 1.0);
        double b = Math.Pow(t, gammaCorrection);

        // color component replacements step function
        _GammaScales[i] = (b / t);
        _GammaCorrections[i] = (int)(b * ((double)INTSCOLORS - 1.0));
      }

    }

    // return RGBA at given index
    public RGBA RgbColorAtIndex(int index)
    {
      // The index must be in 0..255; it is used as given, with no scheme offset.
      return _ColorTable[index];
    }

    // return the index adjusted by the type offset
    public int GetColorIndexOfIndex(int index)
    {
      // Offsets into a flat layout of 256 entries per scheme.
      return (int)_IntensityMapType * INTSCOLORS + index;
    }

    /// <summary>
    /// With the default range 0..1, intensity 0.5 gives scale 0.5 and index (int)(0.5 * 255) = 127.
    /// Schemes other than the hue map then return _GammaCorrections[127].
    /// </summary>
    public int GetColorIndexFor(float intensity)
    {
      var intensityScale = GetIntensityScale(intensity);

      if (_IntensityMapType == SchemeType.HUE_MAP)
        return (int)(intensityScale * (INTSCOLORS - 1));
      else
        return _GammaCorrections[(int)(intensityScale * (INTSCOLORS - 1))];
    }

    // normalize given value from 0.0 to 1.0 according current range mapping
    private float GetIntensityScale(float intensity)
    {
      // Values outside the range clamp to 0 or 1, which keeps the resulting index within 0..255.
      if (intensity >= _MaxMappedValue)
        return 1.0f;
      if (intensity <= _MinMappedValue)
        return 0.0f;
      else
        return (intensity - _MinMappedValue) / _MappingRange;
    }
    #endregion Color mapping

    #region Conversions
    public RGBA ToRgbColor(float intensity)
    {
      var index = GetColorIndexFor(intensity);
      return _ColorTable[index];
    }

    // assumes maximum standard intensity range
    public RGBA ToRgbColor(int r, int g, int b)
    {
      // Scales all three components by the gamma factor of the largest, keeping their ratios. The
      // largest must lie in 0..255, or the array lookup throws.
      var max = Math.Max(r, Math.Max(g, b));

      var runTimeData = _GammaScales[max];

      return new RGBA((int)(runTimeData * r), (int)(runTimeData * g), (int)(runTimeData * b));
    }

    // assumes 32K colors -- 5 bits per RGB component
    public static int RgbColorToIndex(RGBA rgb)
    {
      // Keeps the top five bits of each component: red in bits 0-4, green in 5-9, blue in 10-14.
      // Pure blue 255 gives 31 << 10 = 31744, and white gives 32767.
      var r = rgb.r >> 3;
      var g = rgb.g >> 3 << 5;
      var b = rgb.b >> 3 << 10;
      return r + g + b;
    }

    private static RGBA ConvertHsvToRgb(double h, double s, double v)
    {
      double rr, gg, bb;

      if (s == 0)
      {
        rr = gg = bb = v;
      }
      else
      {
        // Hue is a fraction of a full turn, and values at or past 1.0 wrap to 0. Multiplying by 6
        // picks one of six sectors, and f is the position within that sector.
        if (h < 0) 
          h = 0.0;
        if (h >= 1.0) 
          h = 0.0;
        h *= 6.0;
        var i = (int)h;
        var f = h - i;
        var w = v * (1.0 - s);
        var q = v * (1.0 - s * f);
        var t = v * (1.0 - s * (1.0 - f));

        switch (i)
        {
          case 0:
            rr = v; gg = t; bb = w;
            break;
          case 1:
            rr = q; gg = v; bb = w;
            break;
          case 2:
            rr = w; gg = v; bb = t;
            break;
          case 3:
            rr = w; gg = q; bb = v;
            break;
          case 4:
            rr = t; gg = w; bb = v;
            break;
          case 5:
            rr = v; gg = w; bb = q;
            break;
          default:
            rr = gg = bb = 0.0;
            break;
        }
      }

      // Components in 0..1 are scaled to 0..255 by truncation.
      return new RGBA((int)(rr * 255.0), (int)(gg * 255.0), (int)(bb * 255.0));
    }
    #endregion Conversions

    /// <summary>
    /// Called by every constructor but builds only once, guarded by _IntensityMapColorInitialized.
    /// </summary>
    private static void InitIntensityMapTables()
    {
      if (_IntensityMapColorInitialized)
        return;

      _IntensityMappedColors = new RGBA[5][];
      for (var i = 0; i < 5; i++)
        _IntensityMappedColors[i] = new RGBA[INTSCOLORS];

      for (var i = 0; i < INTSCOLORS; i++)
      {
        // This evaluates to i, so gray runs from 0 to 255.
        var gray = (i + 1) * INTSCOLORS / INTSCOLORS - 1;
        // Hue runs from 0 (red) at i = 0 to about 0.667 at i = 255, which falls in sector 3 and
        // yields pure blue.
        _IntensityMappedColors[(int)SchemeType.HUE_MAP][i] =
          ConvertHsvToRgb(0.666666 * i / 255.0, 1.0, Brightness);
        _IntensityMappedColors[(int)SchemeType.BW_SCALE][i] = new RGBA(gray, gray, gray);
        _IntensityMappedColors[(int)SchemeType.RED_SCALE][i] = new RGBA(gray, 0, 0);
        _IntensityMappedColors[(int)SchemeType.GREEN_SCALE][i] = new RGBA(0, gray, 0);
        _IntensityMappedColors[(int)SchemeType.BLUE_SCALE][i] = new RGBA(0, 0, gray);
      }

      _IntensityMapColorInitialized = true;
    }

  }
}
