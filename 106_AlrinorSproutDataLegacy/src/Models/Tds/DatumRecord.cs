/*
 * Builds a datum record from a single header string by splitting it into named fields and reading
 * each recognised field independently. The constructor first sets every numeric property to NaN,
 * so any field that is absent or fails to parse stays NaN rather than zero. The transformation
 * type is accepted only when it is an integer that names a defined enum member. Parse returns null
 * instead of throwing when the input is empty or yields no fields.
 */
using System;
using System.Globalization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math;
using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// This class implements a datum record.
    /// </summary>
    internal sealed class DatumRecord
    {
        #region Properties

        /// <summary>
        /// Ellipsoid inverse flattening.
        /// </summary>
        public double EllipsoidInverseFlattening { get; private set; }

        /// <summary>
        /// Ellipsoid radius.
        /// </summary>
        public double EllipsoidRadius { get; private set; }

        /// <summary>
        /// First model rotation component.
        /// </summary>
        public double RotationX { get; private set; }

        /// <summary>
        /// Second model rotation component.
        /// </summary>
        public double RotationY { get; private set; }

        /// <summary>
        /// Third model rotation component.
        /// </summary>
        public double RotationZ { get; private set; }

        /// <summary>
        /// Model scale factor.
        /// </summary>
        public double ScaleFactor { get; private set; }

        /// <summary>
        /// First model translation component.
        /// </summary>
        public double TranslationX { get; private set; }

        /// <summary>
        /// Second model translation component.
        /// </summary>
        public double TranslationY { get; private set; }

        /// <summary>
        /// Third model translation component.
        /// </summary>
        public double TranslationZ { get; private set; }

        /// <summary>
        /// Datum transformation type.
        /// </summary>
        public DatumTransformationType TypeOfDatum { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Parses the specified datum instance from a string representation.
        /// </summary>
        /// <param name="value">The string representation of the instance.</param>
        /// <returns>The datum instance.</returns>
        public static DatumRecord Parse(string value)
        {
            // Empty or null input yields null rather than an empty record, so callers must
            // null-check the result.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            // Parsing stops here with null if the string cannot be split into field headers, and
            // no partial record is built.
            var fieldHeaders = Conversion.GetFieldHeaders(value);
            if (fieldHeaders == null)
            {
                return null;
            }
            // The new record starts with every numeric property set to NaN by the constructor;
            // each field below overwrites only its own property.
            var datumRecord = new DatumRecord();
            // The value must pass three checks in order: the key is present, the text parses as an
            // integer, and that integer is a defined member. For example, "2.5" fails the integer
            // parse, so TypeOfDatum keeps the enum's default value.
            if (fieldHeaders.TryGetValue(Fields.DatumTransformationType, out var text) && int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var type) && Enum.IsDefined(typeof(DatumTransformationType), type))
            {
                datumRecord.TypeOfDatum = (DatumTransformationType)type;
            }
            // NumberStyles.Any with the invariant culture accepts forms such as "6,378,137" or
            // "6.378137E6", both giving 6378137. Text like "abc" fails the parse, and
            // EllipsoidRadius stays NaN.
            if (fieldHeaders.TryGetValue(Fields.EllipsoidRadius, out var text3) && double.TryParse(text3, NumberStyles.Any, CultureInfo.InvariantCulture, out var radius))
            {
                datumRecord.EllipsoidRadius = radius;
            }
            if (fieldHeaders.TryGetValue(Fields.EllipsoidInverseFlattening, out var text2) && double.TryParse(text2, NumberStyles.Any, CultureInfo.InvariantCulture, out var inverseFlattening))
            {
                datumRecord.EllipsoidInverseFlattening = inverseFlattening;
            }
            // A missing or malformed value here does not stop later fields from being read, so a
            // record can hold a mix of parsed values and NaN.
            if (fieldHeaders.TryGetValue(Fields.RotationAboutX, out var text4) && double.TryParse(text4, NumberStyles.Any, CultureInfo.InvariantCulture, out var rotationX))
            {
                datumRecord.RotationX = rotationX;
            }
            if (fieldHeaders.TryGetValue(Fields.RotationAboutY, out var text5) && double.TryParse(text5, NumberStyles.Any, CultureInfo.InvariantCulture, out var rotationY))
            {
                datumRecord.RotationY = rotationY;
            }
            if (fieldHeaders.TryGetValue(Fields.RotationAboutZ, out var text6) && double.TryParse(text6, NumberStyles.Any, CultureInfo.InvariantCulture, out var rotationZ))
            {
                datumRecord.RotationZ = rotationZ;
            }
            if (fieldHeaders.TryGetValue(Fields.XTranslation, out var text7) && double.TryParse(text7, NumberStyles.Any, CultureInfo.InvariantCulture, out var translationX))
            {
                datumRecord.TranslationX = translationX;
            }
            if (fieldHeaders.TryGetValue(Fields.YTranslation, out var text8) && double.TryParse(text8, NumberStyles.Any, CultureInfo.InvariantCulture, out var translationY))
            {
                datumRecord.TranslationY = translationY;
            }
            if (fieldHeaders.TryGetValue(Fields.ZTranslation, out var text9) && double.TryParse(text9, NumberStyles.Any, CultureInfo.InvariantCulture, out var translationZ))
            {
                datumRecord.TranslationZ = translationZ;
            }
            // Because ScaleFactor starts as NaN, a record with no scale field is distinguishable
            // from one that explicitly carries 0.
            if (fieldHeaders.TryGetValue(Fields.ScaleFactor, out var text10) && double.TryParse(text10, NumberStyles.Any, CultureInfo.InvariantCulture, out var scaleFactor))
            {
                datumRecord.ScaleFactor = scaleFactor;
            }
            return datumRecord;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DatumRecord()
        {
            // NaN marks "not supplied". It compares unequal to everything, itself included, so
            // callers must test these properties with double.IsNaN rather than ==.
            EllipsoidInverseFlattening = double.NaN;
            EllipsoidRadius = double.NaN;
            RotationX = double.NaN;
            RotationY = double.NaN;
            RotationZ = double.NaN;
            ScaleFactor = double.NaN;
            TranslationX = double.NaN;
            TranslationY = double.NaN;
            TranslationZ = double.NaN;
        }
        #endregion
    }
}
