/*
 * Builds a GPS antenna height from a record string by getting a lookup of field codes to text from
 * Conversion.GetFieldHeaders and copying four coded fields into a new instance. Private setters
 * mean the values are fixed once parsed, and a field that is missing or does not parse keeps its
 * default, NaN for both heights.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
  internal sealed class GpsAntennaHeight
  {
    #region Fields

    private DerivationCode derivationCode;

    /// <summary>
    /// NaN marks a height that was absent or did not parse, so callers should test with
    /// double.IsNaN rather than compare with zero.
    /// </summary>
    private double measuredAntennaHeight = double.NaN;

    private MeasureMethod measureMethod;

    private double reducedAntennaHeight = double.NaN;

    #endregion

    #region Properties

    public DerivationCode DerivationCode
    {
      get { return this.derivationCode; }
      private set { this.derivationCode = value; }
    }

    public double MeasuredAntennaHeight
    {
      get { return this.measuredAntennaHeight; }
      private set { this.measuredAntennaHeight = value; }
    }

    public MeasureMethod MeasureMethod
    {
      get { return this.measureMethod; }
      private set { this.measureMethod = value; }
    }

    public double ReducedAntennaHeight
    {
      get { return this.reducedAntennaHeight; }
      private set { this.reducedAntennaHeight = value; }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns null for a null or empty string, or when no field lookup can be built; otherwise it
    /// returns an instance even if none of the four fields were found.
    /// </summary>
    public static GpsAntennaHeight Parse(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return null;
      }

      var fieldHeaders = Conversion.GetFieldHeaders(value);
      if (fieldHeaders == null)
      {
        return null;
      }

      var gpsAntennaHeight = new GpsAntennaHeight();

      // Derivation code
      if (fieldHeaders.TryGetValue("500", out var str) && Conversion.ToDerivationCode(str, out var derivationCode))
      {
        gpsAntennaHeight.DerivationCode = derivationCode;
      }

      // Measure method
      if (fieldHeaders.TryGetValue("501", out str) && int.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value1) && System.Enum.IsDefined(typeof(MeasureMethod), (object)value1))
      {
        // The text must parse as an integer that names a defined MeasureMethod member; any other
        // number is skipped and leaves the default.
        gpsAntennaHeight.MeasureMethod = (MeasureMethod)value1;
      }

      // Reduced antenna height
      if (fieldHeaders.TryGetValue("351", out str) && double.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d1))
      {
        // NumberStyles.Any with the invariant culture accepts exponents, so "1.5E2" gives 150.
        gpsAntennaHeight.ReducedAntennaHeight = d1;
      }

      // Measured antenna height
      if (fieldHeaders.TryGetValue("356", out str) && double.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d2))
      {
        gpsAntennaHeight.MeasuredAntennaHeight = d2;
      }

      return gpsAntennaHeight;
    }

    #endregion
  }
}
