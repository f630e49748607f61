using System.Globalization;
using System.Text;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;

/// <summary>Parser for vertical adjustment record</summary>
internal sealed class VerticalAdjustRecord : IDcRecord
{
    internal const string Keyword = "81";
    /// <summary>
    /// Numeric fields start as NaN so that a field missing from the line is written back as blank
    /// columns rather than as zero.
    /// </summary>
    private double constantAdjustment = double.NaN;

    private string derivationCode;

    private string geoidModelName;

    private double originEast = double.NaN;

    private double originNorth = double.NaN;

    private long recordId;

    private double slopeEast = double.NaN;

    private double slopeNorth = double.NaN;

    private VerticalAdjustment verticalAdjustment;

    /// <summary>Z-shift of the verical adjustment</summary>
    public double ConstantAdjustment
    {
        get { return constantAdjustment; }
        set
        {
            // NaN never equals itself, so assigning NaN to a NaN field still performs the
            // assignment. The result is the same either way.
            if (constantAdjustment == value)
            {
                return;
            }

            constantAdjustment = value;
        }
    }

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

    /// <summary>The name of the geoid model</summary>
    public string GeoidModelName
    {
        get { return geoidModelName; }
        set
        {
            if (geoidModelName == value)
            {
                return;
            }

            geoidModelName = value;
        }
    }

    /// <summary>The origin's Easting</summary>
    public double OriginEast
    {
        get { return originEast; }
        set
        {
            if (originEast == value)
            {
                return;
            }

            originEast = value;
        }
    }

    /// <summary>The origin's Northing</summary>
    public double OriginNorth
    {
        get { return originNorth; }
        set
        {
            if (originNorth == value)
            {
                return;
            }

            originNorth = value;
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

    /// <summary>The slope's projection over the Easting of the angle between the horizonal plane and the theoretical surface</summary>
    public double SlopeEast
    {
        get { return slopeEast; }
        set
        {
            if (slopeEast == value)
            {
                return;
            }

            slopeEast = value;
        }
    }

    /// <summary>The slope's projection over the Northing of the angle between the horizonal plane and the theoretical surface</summary>
    public double SlopeNorth
    {
        get { return slopeNorth; }
        set
        {
            if (slopeNorth == value)
            {
                return;
            }

            slopeNorth = value;
        }
    }

    /// <summary>The type code of the record.</summary>
    public string TypeCode => "81";

    /// <summary>The type of the vertical adjustment</summary>
    public VerticalAdjustment VerticalAdjustment
    {
        get { return verticalAdjustment; }
        set
        {
            if (verticalAdjustment == value)
            {
                return;
            }

            verticalAdjustment = value;
        }
    }

    /// <summary>Parses the supplied line from a DC file and tries to convert it into a <see cref="VerticalAdjustRecord" />.</summary>
    /// <param name="value">The line read from the DC file.</param>
    /// <param name="currentLineNumber">The current line number in the source file.</param>
    /// <returns>The parsed record or null if the line is empty.</returns>
    public static VerticalAdjustRecord Parse(string value, int currentLineNumber)
    {
        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        // The enum field keeps its default value when the adjustment-type column cannot be read.
        VerticalAdjustRecord verticalAdjustRecord = new VerticalAdjustRecord();
        // The record identifier is the source line number rather than a value taken from the line.
        verticalAdjustRecord.RecordId = currentLineNumber;
        // Columns are zero-based: type code 0-1, derivation code 2-3, adjustment type 4 (one
        // character), origin north 5-20, origin east 21-36, constant 37-52, slope north 53-68,
        // slope east 69-84, geoid model name 85-116. A full line is 117 characters.
        if (Conversion.TryGetFieldValue(value, 2, 2, out string text))
        {
            verticalAdjustRecord.DerivationCode = text;
        }

        // The adjustment type occupies exactly one column, so only enum values written as a single
        // digit fit the layout.
        if (Conversion.TryGetFieldEnumValue(value, 4, 1, out VerticalAdjustment result))
        {
            verticalAdjustRecord.VerticalAdjustment = result;
        }

        if (Conversion.TryGetFieldDoubleValue(value, 5, 16, out double result2))
        {
            verticalAdjustRecord.OriginNorth = result2;
        }

        if (Conversion.TryGetFieldDoubleValue(value, 21, 16, out double result3))
        {
            verticalAdjustRecord.OriginEast = result3;
        }

        if (Conversion.TryGetFieldDoubleValue(value, 37, 16, out double result4))
        {
            verticalAdjustRecord.ConstantAdjustment = result4;
        }

        if (Conversion.TryGetFieldDoubleValue(value, 53, 16, out double result5))
        {
            verticalAdjustRecord.SlopeNorth = result5;
        }

        if (Conversion.TryGetFieldDoubleValue(value, 69, 16, out double result6))
        {
            verticalAdjustRecord.SlopeEast = result6;
        }

        // The geoid model name is the only 32-wide field. Every other text field here is 2 wide.
        if (Conversion.TryGetFieldValue(value, 85, 32, out string text2))
        {
            verticalAdjustRecord.GeoidModelName = text2;
        }

        // Any non-empty line produces a record. Fields that could not be read keep their defaults:
        // NaN for numbers and null for text.
        return verticalAdjustRecord;
    }

    /// <summary>Creates a string representation of the current instance using the DC file format.</summary>
    /// <returns>The DC string of the current record.</returns>
    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        // Output must keep the same column offsets Parse expects. Each field is padded to its
        // width, but PadRight never shortens text, so oversized text shifts later fields.
        _ = stringBuilder.Append(TypeCode.PadRight(2));
        _ = stringBuilder.Append((DerivationCode ?? string.Empty).PadRight(2));
        // The enum is written as its integer value without padding. A value of 10 or more, or a
        // negative value, takes more than one column and moves origin north and every following
        // field to the right.
        _ = stringBuilder.Append(((int)VerticalAdjustment).ToString(CultureInfo.InvariantCulture));
        // NaN, the default for an unread field, is written as 16 blanks, so a record read and
        // written again keeps empty columns empty.
        _ = stringBuilder.Append(double.IsNaN(OriginNorth) ? "".PadRight(16) : Conversion.ToString(OriginNorth, 16));
        _ = stringBuilder.Append(double.IsNaN(OriginEast) ? "".PadRight(16) : Conversion.ToString(OriginEast, 16));
        _ = stringBuilder.Append(double.IsNaN(ConstantAdjustment) ? "".PadRight(16) : Conversion.ToString(ConstantAdjustment, 16));
        _ = stringBuilder.Append(double.IsNaN(SlopeNorth) ? "".PadRight(16) : Conversion.ToString(SlopeNorth, 16));
        _ = stringBuilder.Append(double.IsNaN(SlopeEast) ? "".PadRight(16) : Conversion.ToString(SlopeEast, 16));
        // A null model name becomes 32 blanks, which fills the line to its full width.
        _ = stringBuilder.Append((GeoidModelName ?? string.Empty).PadRight(32));
        return stringBuilder.ToString();
    }
}
