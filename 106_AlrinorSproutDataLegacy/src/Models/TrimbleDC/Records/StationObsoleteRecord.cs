using System.Text;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;

/// <summary>Obsolete station data record</summary>
internal sealed class StationObsoleteRecord : IDcRecord
{
    internal const string Keyword = "79";
    private string derivationCode;

    private string description;

    private double easting;

    private double elevation;

    private string name;

    private double northing;

    private long recordId;

    private double theodoliteHeight;

    /// <summary>The derivation code of the object (as described in the DC specification).</summary>
    public string DerivationCode
    {
        get { return derivationCode; }
        set
        {
            if (derivationCode == value)
            {
                return;
            }

            derivationCode = value;
        }
    }

    /// <summary>The description of the Feature.</summary>
    public string Description
    {
        get { return description; }
        set
        {
            if (description == value)
            {
                return;
            }

            description = value;
        }
    }

    /// <summary>The Easting coordinate (x) of the point.</summary>
    public double Easting
    {
        get { return easting; }
        set
        {
            if (easting == value)
            {
                return;
            }

            easting = value;
        }
    }

    /// <summary>Elevation of the point</summary>
    public double Elevation
    {
        get { return elevation; }
        set
        {
            if (elevation == value)
            {
                return;
            }

            elevation = value;
        }
    }

    /// <summary>The point name.</summary>
    public string Name
    {
        get { return name; }
        set
        {
            if (name == value)
            {
                return;
            }

            name = value;
        }
    }

    /// <summary>The Northing coordinate (y) of the point.</summary>
    public double Northing
    {
        get { return northing; }
        set
        {
            if (northing == value)
            {
                return;
            }

            northing = value;
        }
    }

    /// <summary>The identifier of the record.</summary>
    public long RecordId
    {
        get { return recordId; }
        set
        {
            if (recordId == value)
            {
                return;
            }

            recordId = value;
        }
    }

    /// <summary>Height of the instrument over the ground</summary>
    public double TheodoliteHeight
    {
        get { return theodoliteHeight; }
        set
        {
            if (theodoliteHeight == value)
            {
                return;
            }

            theodoliteHeight = value;
        }
    }

    /// <summary>The type code of the record.</summary>
    public string TypeCode => "79";

    /// <summary>Parses the supplied line from a DC file and tries to convert it into a <see cref="StationObsoleteRecord" />.</summary>
    /// <param name="value">The line read from the DC file.</param>
    /// <param name="currentLineNumber">The current line number in the source file.</param>
    /// <returns>The parsed record or null if the line is empty.</returns>
    public static StationObsoleteRecord Parse(string value, int currentLineNumber)
    {
        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        // Fields that cannot be read keep their default of 0.0, not NaN, so ToString writes them
        // back as zero rather than as blank columns.
        StationObsoleteRecord stationRecord = new StationObsoleteRecord();
        // The record identifier is the source line number, so it depends on where the line sits in
        // the file, not on anything in the line itself.
        stationRecord.RecordId = currentLineNumber;
        // Columns are zero-based: type code 0-1, derivation code 2-3, name 4-19, northing 20-35,
        // easting 36-51, elevation 52-67, instrument height 68-83, description 84-99. A full line
        // is 100 characters.
        if (Conversion.TryGetFieldValue(value, 2, 2, out string text))
        {
            stationRecord.DerivationCode = text;
        }

        if (Conversion.TryGetFieldValue(value, 4, 16, out string text2))
        {
            stationRecord.Name = text2;
        }

        // A field that does not parse leaves its property untouched, so a bad value never stops
        // the fields after it from being read.
        if (Conversion.TryGetFieldDoubleValue(value, 20, 16, out double result))
        {
            stationRecord.Northing = result;
        }

        if (Conversion.TryGetFieldDoubleValue(value, 36, 16, out double result2))
        {
            stationRecord.Easting = result2;
        }

        if (Conversion.TryGetFieldDoubleValue(value, 52, 16, out double result3))
        {
            stationRecord.Elevation = result3;
        }

        if (Conversion.TryGetFieldDoubleValue(value, 68, 16, out double result4))
        {
            stationRecord.TheodoliteHeight = result4;
        }

        if (Conversion.TryGetFieldValue(value, 84, 16, out string text3))
        {
            stationRecord.Description = text3;
        }

        // A non-empty line always yields a record, even when no field could be read.
        return stationRecord;
    }

    /// <summary>Creates a string representation of the current instance using the DC file format.</summary>
    /// <returns>The DC string of the current record.</returns>
    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        // PadRight only widens and never cuts text. A derivation code, name or description longer
        // than its width shifts every later column, for example a 17-character name moves northing
        // to column 21.
        _ = stringBuilder.Append(TypeCode.PadRight(2));
        _ = stringBuilder.Append((DerivationCode ?? string.Empty).PadRight(2));
        _ = stringBuilder.Append((Name ?? string.Empty).PadRight(16));
        // NaN is written as 16 blanks, which is the same empty field that Parse leaves unset.
        // Stored values are never NaN after a fresh parse, so this branch only applies to values
        // set by callers.
        _ = stringBuilder.Append(double.IsNaN(Northing) ? "".PadRight(16) : Conversion.ToString(Northing, 16));
        _ = stringBuilder.Append(double.IsNaN(Easting) ? "".PadRight(16) : Conversion.ToString(Easting, 16));
        _ = stringBuilder.Append(double.IsNaN(Elevation) ? "".PadRight(16) : Conversion.ToString(Elevation, 16));
        _ = stringBuilder.Append(double.IsNaN(TheodoliteHeight) ? "".PadRight(16) : Conversion.ToString(TheodoliteHeight, 16));
        _ = stringBuilder.Append((Description ?? string.Empty).PadRight(16));
        return stringBuilder.ToString();
    }
}
