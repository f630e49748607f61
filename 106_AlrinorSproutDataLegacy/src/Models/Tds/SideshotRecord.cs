/*
 * Turns one text line into a read-only record of angles, distances and point names. Parse asks
 * Conversion.GetFieldHeaders for a key/value lookup, then copies each key it finds into one
 * property through the private setters. Numeric fields start as NaN and string fields as null, so
 * a caller can tell which fields the line carried. Each key feeds exactly one property, and no
 * property depends on another.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds;

using System.Globalization;

/// <summary>
/// Provides a container of a sideshot record.
/// </summary>
internal sealed class SideshotRecord
{
    /// <summary>
    /// NaN marks "not present in the parsed line"; it stays NaN when the key is absent or its text
    /// fails to parse as a number.
    /// </summary>
    private double angleLeft = double.NaN;

    private double angleRight = double.NaN;

    private double azimuth = double.NaN;

    private double changeElevation = double.NaN;

    private double deflectionLeft = double.NaN;

    private double deflectionRight = double.NaN;

    /// <summary>
    /// The three string fields stay null unless Parse finds their key; unlike the numeric fields,
    /// they take the text as-is with no parsing.
    /// </summary>
    private string description;

    private string foresightPoint;

    private double horizontalDistance = double.NaN;

    private string occupyPoint;

    private double slopeDistance = double.NaN;

    private double zenith = double.NaN;

    /// <summary>Gets the angle left.</summary>
    /// <value>The angle left.</value>
    public double AngleLeft { get => this.angleLeft; private set => this.angleLeft = value; }

    /// <summary>Gets the angle right.</summary>
    /// <value>The angle right.</value>
    public double AngleRight { get => this.angleRight; private set => this.angleRight = value; }

    /// <summary>Gets the azimuth.</summary>
    /// <value>The azimuth.</value>
    public double Azimuth { get => this.azimuth; private set => this.azimuth = value; }

    /// <summary>Gets the change elevation.</summary>
    /// <value>The change elevation.</value>
    public double ChangeElevation { get => this.changeElevation; private set => this.changeElevation = value; }

    /// <summary>Gets the deflection left.</summary>
    /// <value>The deflection left.</value>
    public double DeflectionLeft { get => this.deflectionLeft; private set => this.deflectionLeft = value; }

    /// <summary>Gets the deflection right.</summary>
    /// <value>The deflection right.</value>
    public double DeflectionRight { get => this.deflectionRight; private set => this.deflectionRight = value; }

    /// <summary>Gets the description.</summary>
    /// <value>The description.</value>
    public string Description { get => this.description; private set => this.description = value; }

    /// <summary>Gets the foresight point.</summary>
    /// <value>The foresight point.</value>
    public string ForesightPoint { get => this.foresightPoint; private set => this.foresightPoint = value; }

    /// <summary>Gets the horizontal distance.</summary>
    /// <value>The horizontal distance.</value>
    public double HorizontalDistance { get => this.horizontalDistance; private set => this.horizontalDistance = value; }

    /// <summary>Gets the occupy point.</summary>
    /// <value>The occupy point.</value>
    public string OccupyPoint { get => this.occupyPoint; private set => this.occupyPoint = value; }

    /// <summary>Gets the slope distance.</summary>
    /// <value>The slope distance.</value>
    public double SlopeDistance { get => this.slopeDistance; private set => this.slopeDistance = value; }

    /// <summary>Gets the zenith.</summary>
    /// <value>The zenith.</value>
    public double Zenith { get => this.zenith; private set => this.zenith = value; }

    /// <summary>Parses the specified value.</summary>
    /// <param name="value">The value.</param>
    /// <returns>The specified value got parsed.</returns>
    public static SideshotRecord Parse(string value)
    {
        // A null or empty line yields null rather than an empty record, so callers must null-check
        // the result.
        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        // A null lookup also yields null; any non-null lookup produces a record, even if none of
        // the keys below match.
        var headers = Conversion.GetFieldHeaders(value);
        if (headers == null)
        {
            return null;
        }

        var record = new SideshotRecord();

        // The "OCPT" key fills AngleLeft. NumberStyles.Any with the invariant culture reads
        // "1,234.5" as 1234.5 whatever the thread culture, and also accepts a leading sign,
        // surrounding spaces and exponents.
        if (headers.TryGetValue("OCPT", out var valueStr) && double.TryParse(
                valueStr,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out var angleLeft))
        {
            record.AngleLeft = angleLeft;
        }

        // nameof(Zenith) is the literal key "Zenith", and its value fills AngleRight, not the
        // Zenith property.
        if (headers.TryGetValue(nameof(Zenith), out valueStr) && double.TryParse(
                valueStr,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out var angleRight))
        {
            record.AngleRight = angleRight;
        }

        // The key held in GsiKeys.SLOPE_DISTANCE fills Azimuth; it reuses valueStr, which each
        // TryGetValue overwrites.
        if (headers.TryGetValue(GsiKeys.SLOPE_DISTANCE, out valueStr) && double.TryParse(
                valueStr,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out var azimuth))
        {
            record.Azimuth = azimuth;
        }

        // The "ID" key fills SlopeDistance; text such as "P12" fails TryParse, so SlopeDistance
        // stays NaN.
        if (headers.TryGetValue("ID", out valueStr) && double.TryParse(
                valueStr,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out var slopeDistance))
        {
            record.SlopeDistance = slopeDistance;
        }

        // The "HD" key fills ChangeElevation.
        if (headers.TryGetValue("HD", out valueStr) && double.TryParse(
                valueStr,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out var changeElevation))
        {
            record.ChangeElevation = changeElevation;
        }

        // The "VD" key fills HorizontalDistance.
        if (headers.TryGetValue("VD", out valueStr) && double.TryParse(
                valueStr,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out var horizontalDistance))
        {
            record.HorizontalDistance = horizontalDistance;
        }

        // The key held in GsiKeys.DIFF_HT fills DeflectionLeft.
        if (headers.TryGetValue(GsiKeys.DIFF_HT, out valueStr) && double.TryParse(
                valueStr,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out var deflectionLeft))
        {
            record.DeflectionLeft = deflectionLeft;
        }

        // The "HA" key fills DeflectionRight.
        if (headers.TryGetValue("HA", out valueStr) && double.TryParse(
                valueStr,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out var deflectionRight))
        {
            record.DeflectionRight = deflectionRight;
        }

        // The key held in GsiKeys.TARGET_HT fills Description verbatim; an empty value gives an
        // empty string, not null.
        if (headers.TryGetValue(GsiKeys.TARGET_HT, out valueStr))
        {
            record.Description = valueStr;
        }

        // The "VA" key fills Zenith.
        if (headers.TryGetValue("VA", out valueStr) && double.TryParse(
                valueStr,
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out var zenith))
        {
            record.Zenith = zenith;
        }

        // The "SD" key fills OccupyPoint as raw text, so a value like "12.5" is kept as the string
        // "12.5".
        if (headers.TryGetValue("SD", out valueStr))
        {
            record.OccupyPoint = valueStr;
        }

        // The "MP" key fills ForesightPoint as raw text.
        if (headers.TryGetValue("MP", out valueStr))
        {
            record.ForesightPoint = valueStr;
        }

        // The record may be partly filled; any field whose key was missing or unparsable keeps its
        // NaN or null default.
        return record;
    }
}
