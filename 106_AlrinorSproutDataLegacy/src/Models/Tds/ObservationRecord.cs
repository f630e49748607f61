/*
 * Holds one observation read from a record string and tells a backsight from other kinds. Parse
 * gets a field-code lookup from Conversion.GetFieldHeaders and fills every value in a single
 * object initializer through private setters, so an instance cannot change after parsing. Text
 * fields stay null and numeric fields stay NaN when their code is missing or does not parse. The
 * caller passes in the kind rather than it being read from the record, and IsBacksight tests it.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
  internal sealed class ObservationRecord
  {
    #region Fields

    /// <summary>
    /// Set only by Parse from its caller's argument; it has no getter of its own and is read only
    /// by IsBacksight.
    /// </summary>
    private string observationKind;

    /// <summary>
    /// NaN means "not supplied" for every numeric field here, both as the starting value and as the
    /// fallback in Parse.
    /// </summary>
    private double horizontalDistance = double.NaN;

    private double slopeDistance = double.NaN;

    private double azimuth = double.NaN;

    private double zenith = double.NaN;

    private double changeElevation = double.NaN;

    private string description;

    private double angleLeft = double.NaN;

    private double angleRight = double.NaN;

    private double deflectionLeft = double.NaN;

    private double deflectionRight = double.NaN;

    private string occupyPoint;

    private string foresightPoint;

    #endregion

    #region Properties

    public double AngleLeft
    {
      get { return this.angleLeft; }
      private set { this.angleLeft = value; }
    }

    public double AngleRight
    {
      get { return this.angleRight; }
      private set { this.angleRight = value; }
    }

    public double Azimuth
    {
      get { return this.azimuth; }
      private set { this.azimuth = value; }
    }

    public double ChangeElevation
    {
      get { return this.changeElevation; }
      private set { this.changeElevation = value; }
    }

    public double DeflectionLeft
    {
      get { return this.deflectionLeft; }
      private set { this.deflectionLeft = value; }
    }

    public double DeflectionRight
    {
      get { return this.deflectionRight; }
      private set { this.deflectionRight = value; }
    }

    public string Description
    {
      get { return this.description; }
      private set { this.description = value; }
    }

    public string ForesightPoint
    {
      get { return this.foresightPoint; }
      private set { this.foresightPoint = value; }
    }

    public double HorizontalDistance
    {
      get { return this.horizontalDistance; }
      private set { this.horizontalDistance = value; }
    }

    /// <summary>
    /// string.Equals compares ordinally and is case-sensitive, so only exactly "B" counts; "b",
    /// "BS" or a null kind give false.
    /// </summary>
    public bool IsBacksight
    {
      get { return string.Equals(this.observationKind, "B"); }
    }

    public string OccupyPoint
    {
      get { return this.occupyPoint; }
      private set { this.occupyPoint = value; }
    }

    public double SlopeDistance
    {
      get { return this.slopeDistance; }
      private set { this.slopeDistance = value; }
    }

    public double Zenith
    {
      get { return this.zenith; }
      private set { this.zenith = value; }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns null for a null or empty string, or when no field lookup can be built. Otherwise the
    /// point names and the description take the raw text as it stands, and each numeric field must
    /// be present and parse with NumberStyles.Any under the invariant culture. Under those rules "
    /// 12.5 " gives 12.5, while "12,5" gives 125 because the comma is read as a thousands
    /// separator.
    /// </summary>
    public static ObservationRecord Parse(string value, string observationKind)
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

      // Each assignment looks up its own code independently, so a bad value in one field leaves
      // only that property at null or NaN.
      return new ObservationRecord
      {
        observationKind = observationKind,
        OccupyPoint = fieldHeaders.TryGetValue("1", out var str01) ? str01 : null,
        ForesightPoint = fieldHeaders.TryGetValue("2", out var str02) ? str02 : null,
        AngleRight = fieldHeaders.TryGetValue("912", out var str04) && double.TryParse(str04, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d2) ? d2 : double.NaN,
        AngleLeft = fieldHeaders.TryGetValue("913", out var str14) && double.TryParse(str14, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d3) ? d3 : double.NaN,
        Zenith = fieldHeaders.TryGetValue("111", out var str07) && double.TryParse(str07, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d5) ? d5 : double.NaN,
        Azimuth = fieldHeaders.TryGetValue("113", out var str08) && double.TryParse(str08, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d6) ? d6 : double.NaN,
        HorizontalDistance = fieldHeaders.TryGetValue("112", out var str09) && double.TryParse(str09, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d7) ? d7 : double.NaN,
        SlopeDistance = fieldHeaders.TryGetValue("115", out var str10) && double.TryParse(str10, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d8) ? d8 : double.NaN,
        ChangeElevation = fieldHeaders.TryGetValue("191", out var str11) && double.TryParse(str11, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d9) ? d9 : double.NaN,
        Description = fieldHeaders.TryGetValue("610", out var str13) ? str13 : null,
        DeflectionLeft = fieldHeaders.TryGetValue("913", out var str16) && double.TryParse(str16, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d11) ? d11 : double.NaN,
        DeflectionRight = fieldHeaders.TryGetValue("914", out var str15) && double.TryParse(str15, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d12) ? d12 : double.NaN
      };
    }

    #endregion
  }
}
