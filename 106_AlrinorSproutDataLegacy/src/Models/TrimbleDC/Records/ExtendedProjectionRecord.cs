using System;
using System.Globalization;
using System.Text;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;

/// <summary>
/// Provides the information about legacy extended projection data.
/// </summary>
internal sealed partial class ExtendedProjectionRecord : ProjectionRecord
{
	internal const string Keyword = RecordConstants.TypeCode;
	/// <summary>
	/// Gets or sets the azimuth format.
	/// </summary>
	public AzimuthFormat AzimuthFormat { get; set; }

	/// <summary>
	/// Gets or sets the file1.
	/// </summary>
	public string File1 { get; set; }

	/// <summary>
	/// Gets or sets the file2.
	/// </summary>
	public string File2 { get; set; }

	/// <summary>
	/// Gets or sets the origin center.
	/// </summary>
	public OriginCenter OriginCenter { get; set; }

	/// <summary>
	/// Gets or sets the projection area.
	/// </summary>
	public ProjectionArea ProjectionArea { get; set; }

	/// <summary>
	/// Gets or sets the rectify.
	/// </summary>
	public BooleanFormat Rectify { get; set; }

	/// <summary>
	/// Gets the type code.
	/// </summary>
	public override string TypeCode => RecordConstants.TypeCode;

	/// <summary>
	/// Parses the specified value.
	/// </summary>
	/// <param name="value">The string to parse.</param>
	/// <param name="currentLineNumber">The current line number.</param>
	/// <returns>The record.</returns>
	public static ExtendedProjectionRecord Parse(string value, int currentLineNumber)
	{
		// An empty or null line yields no record, so callers must handle null.
		if (string.IsNullOrEmpty(value))
		{
			return null;
		}

		ExtendedProjectionRecord record = new ExtendedProjectionRecord
		{
			RecordId = currentLineNumber
		};

		double latitude;
		double longitude;
		double originNorth;
		double originEast;
		double originHeight;
		double originElevation;
		double scaleFactor;
		double orientation1;
		double orientation2;

		string derivationCode;
		string typeString;

		OriginCenter originCenter;
		AzimuthFormat azimuthFormat;
		ProjectionArea projectionArea;
		string file1;
		string file2;
		BooleanFormat rectify;

		// Field offsets are zero-based and contiguous: two-character type code at 0, derivation
		// code at 2, projection type at 4, then nine 16-character numbers from 5 to 148.
		if (Conversion.TryGetFieldValue(value, 2, 2, out derivationCode))
		{
			record.DerivationCode = derivationCode;
		}

		if (Conversion.TryGetFieldValue(value, 4, 1, out typeString))
		{
			record.Type = Conversion.ToProjectionType(typeString);
		}

		// A field that fails to parse leaves the property at its default, so the record is
		// returned partially filled rather than rejected.
		if (Conversion.TryGetFieldDoubleValue(value, 5, 16, out latitude))
		{
			record.Latitude = latitude;
		}

		if (Conversion.TryGetFieldDoubleValue(value, 21, 16, out longitude))
		{
			record.Longitude = longitude;
		}

		if (Conversion.TryGetFieldDoubleValue(value, 37, 16, out originHeight))
		{
			record.OriginHeight = originHeight;
		}

		if (Conversion.TryGetFieldDoubleValue(value, 53, 16, out originNorth))
		{
			record.OriginNorth = originNorth;
		}

		if (Conversion.TryGetFieldDoubleValue(value, 69, 16, out originEast))
		{
			record.OriginEast = originEast;
		}

		if (Conversion.TryGetFieldDoubleValue(value, 85, 16, out originElevation))
		{
			record.OriginElevation = originElevation;
		}

		if (Conversion.TryGetFieldDoubleValue(value, 101, 16, out scaleFactor))
		{
			record.ScaleFactor = scaleFactor;
		}

		if (Conversion.TryGetFieldDoubleValue(value, 117, 16, out orientation1))
		{
			record.Orientation1 = orientation1;
		}

		if (Conversion.TryGetFieldDoubleValue(value, 133, 16, out orientation2))
		{
			record.Orientation2 = orientation2;
		}

		// The four single-character flags sit at 149 to 152 and must stay in the same order as
		// ToString writes them.
		if (Conversion.TryGetFieldEnumValue(value, 149, 1, out originCenter))
		{
			record.OriginCenter = originCenter;
		}

		if (Conversion.TryGetFieldEnumValue(value, 150, 1, out azimuthFormat))
		{
			record.AzimuthFormat = azimuthFormat;
		}

		if (Conversion.TryGetFieldEnumValue(value, 151, 1, out rectify))
		{
			record.Rectify = rectify;
		}

		if (Conversion.TryGetFieldEnumValue(value, 152, 1, out projectionArea))
		{
			record.ProjectionArea = projectionArea;
		}

		// Each grid file name takes 32 characters, so the full line spans 217 characters.
		if (Conversion.TryGetFieldValue(value, 153, 32, out file1))
		{
			record.File1 = file1;
		}

		if (Conversion.TryGetFieldValue(value, 185, 32, out file2))
		{
			record.File2 = file2;
		}

		return record;
	}

	/// <summary>
	/// Returns the string representation of the record.
	/// </summary>
	/// <returns>The string representation of the record.</returns>
	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();

		sb.Append(TypeCode.PadRight(2));
		sb.Append((DerivationCode ?? string.Empty).PadRight(2));
		sb.Append(Conversion.ToString(Type));
		// A NaN value is written as sixteen spaces, the field's width, so the later fields stay
		// where Parse reads them.
		sb.Append(double.IsNaN(Latitude) ? "                " : Conversion.ToString(Latitude, 16));
		sb.Append(double.IsNaN(Longitude) ? "                " : Conversion.ToString(Longitude, 16));
		sb.Append(double.IsNaN(OriginHeight) ? "                " : Conversion.ToString(OriginHeight, 16));
		sb.Append(double.IsNaN(OriginNorth) ? "                " : Conversion.ToString(OriginNorth, 16));
		sb.Append(double.IsNaN(OriginEast) ? "                " : Conversion.ToString(OriginEast, 16));
		sb.Append(double.IsNaN(OriginElevation) ? "                " : Conversion.ToString(OriginElevation, 16));
		sb.Append(double.IsNaN(ScaleFactor) ? "                " : Conversion.ToString(ScaleFactor, 16));
		sb.Append(double.IsNaN(Orientation1) ? "                " : Conversion.ToString(Orientation1, 16));
		sb.Append(double.IsNaN(Orientation2) ? "                " : Conversion.ToString(Orientation2, 16));
		// Each flag is written as its integer value; a value above 9 would take two characters and
		// shift the file names.
		sb.Append(((int)OriginCenter).ToString(CultureInfo.InvariantCulture));
		sb.Append(((int)AzimuthFormat).ToString(CultureInfo.InvariantCulture));
		sb.Append(((int)Rectify).ToString(CultureInfo.InvariantCulture));
		sb.Append(((int)ProjectionArea).ToString(CultureInfo.InvariantCulture));
		// PadRight only pads, so a name longer than 32 characters is written in full and pushes
		// the next field out of place.
		sb.Append((File1 ?? string.Empty).PadRight(32));
		sb.Append((File2 ?? string.Empty).PadRight(32));

		return sb.ToString();
	}
}
