/*
 * Holds a fixed-column text record with keyword 80 that carries a horizontal adjustment: an
 * origin, a north and east translation, a rotation about the origin and a scale factor. Parse cuts
 * a line into these fields through the Conversion helpers. ToString lays the fields back out at
 * the same columns, so columns written by one line up with columns read by the other. A field the
 * helpers cannot read keeps its initial value, and ToString writes an unset NaN value as blanks.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    using System;
    using Enums;
    using Alrinor.Sprout.Data.Legacy.Base;
    using Conversion = Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Conversion;

    /// <summary>
    /// RecordId holds the line number the record was read from, and TypeCode always returns
    /// Keyword.
    /// </summary>
    internal sealed class HorizontalAdjustRecord : IDcRecord
    {
        /// <summary>
        /// Written into columns 0 and 1 by ToString. Parse never checks these characters, so
        /// matching a line to this class is left to whoever calls Parse.
        /// </summary>
        internal const string Keyword = "80";

        DatumType _datumType;
        string _derivationCode;
        /// <summary>
        /// NaN marks an origin, translation or rotation value that was never set or read. Parse
        /// leaves it in place when its field cannot be read, and ToString turns it into 16 blanks.
        /// </summary>
        double _originEast = double.NaN;
        double _originNorth = double.NaN;
        long _recordId;
        double _rotationAboutOrigin = double.NaN;
        /// <summary>
        /// Scale starts at 1 rather than NaN, so a line with no readable scale field still yields a
        /// neutral factor, and ToString writes that 1 instead of leaving the field empty.
        /// </summary>
        double _scaleFactor = 1d;
        double _translationEast = double.NaN;
        double _translationNorth = double.NaN;

        public DatumType DatumType
        {
            get
            {
                return this._datumType;
            }

            set
            {
                this._datumType = value;
            }
        }

        public string DerivationCode
        {
            get
            {
                return this._derivationCode;
            }

            set
            {
                this._derivationCode = value;
            }
        }

        public double OriginEast
        {
            get
            {
                return this._originEast;
            }

            set
            {
                this._originEast = value;
            }
        }

        public double OriginNorth
        {
            get
            {
                return this._originNorth;
            }

            set
            {
                this._originNorth = value;
            }
        }

        public long RecordId
        {
            get
            {
                return this._recordId;
            }

            set
            {
                this._recordId = value;
            }
        }

        public double RotationAboutOrigin
        {
            get
            {
                return this._rotationAboutOrigin;
            }

            set
            {
                this._rotationAboutOrigin = value;
            }
        }

        public double ScaleFactor
        {
            get
            {
                return this._scaleFactor;
            }

            set
            {
                this._scaleFactor = value;
            }
        }

        public double TranslationEast
        {
            get
            {
                return this._translationEast;
            }

            set
            {
                this._translationEast = value;
            }
        }

        public double TranslationNorth
        {
            get
            {
                return this._translationNorth;
            }

            set
            {
                this._translationNorth = value;
            }
        }

        public string TypeCode
        {
            get
            {
                return Keyword;
            }
        }

        /// <summary>
        /// Returns null only for a null or empty line. Otherwise it returns a record even when no
        /// field could be read, with RecordId set to currentLineNumber. Each field has its own Try
        /// call, so one unreadable field leaves only that property at its initial value and does
        /// not stop the fields after it.
        /// </summary>
        public static HorizontalAdjustRecord Parse(string value, int currentLineNumber)
        {
            // Offsets are zero-based: the two-character keyword, the derivation code at 2 and 3,
            // then six numeric fields of 16 columns starting at 4, 20, 36, 52, 68 and 84. For
            // example, scale starts at 4 + 5 × 16 = 84 and ends before column 100.
            const int Col_DerivationCode = 2;
            const int Col_DerivationCodeLen = 2;
            const int Col_Orgin_North = 4;
            const int Col_Orgin_NorthLen = 16;
            const int Col_Orgin_East = 20;
            const int Col_Orgin_EastLen = 16;
            const int Col_Orgin_Translation_North = 36;
            const int Col_Orgin_Translation_NorthLen = 16;
            const int Col_Orgin_Translation_East = 52;
            const int Col_Orgin_Translation_EastLen = 16;
            const int Col_Orgin_Rotation = 68;
            const int Col_Orgin_RotationLen = 16;
            const int Col_Orgin_Scale = 84;
            const int Col_Orgin_ScaleLen = 16;

            HorizontalAdjustRecord record = null;
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            record = new HorizontalAdjustRecord();
            // The int line number is widened to long, so later records can be traced back to the
            // line they came from.
            record.RecordId = currentLineNumber;

            string derivationCode;
            if (Conversion.TryGetFieldValue(value, Col_DerivationCode, Col_DerivationCodeLen, out derivationCode))
            {
                record.DerivationCode = derivationCode;
            }

            double originNorth;
            if (Conversion.TryGetFieldDoubleValue(value, Col_Orgin_North, Col_Orgin_NorthLen, out originNorth))
            {
                record.OriginNorth = originNorth;
            }

            double originEast;
            if (Conversion.TryGetFieldDoubleValue(value, Col_Orgin_East, Col_Orgin_EastLen, out originEast))
            {
                record.OriginEast = originEast;
            }

            double originTranslationNorth;
            if (Conversion.TryGetFieldDoubleValue(value, Col_Orgin_Translation_North, Col_Orgin_Translation_NorthLen, out originTranslationNorth))
            {
                record.TranslationNorth = originTranslationNorth;
            }

            double originTranslationEast;
            if (Conversion.TryGetFieldDoubleValue(value, Col_Orgin_Translation_East, Col_Orgin_Translation_EastLen, out originTranslationEast))
            {
                record.TranslationEast = originTranslationEast;
            }

            double originRotation;
            if (Conversion.TryGetFieldDoubleValue(value, Col_Orgin_Rotation, Col_Orgin_RotationLen, out originRotation))
            {
                record.RotationAboutOrigin = originRotation;
            }

            double originScale;
            // When the helper reports failure for the scale columns, ScaleFactor stays at the 1
            // from its initializer rather than becoming NaN.
            if (Conversion.TryGetFieldDoubleValue(value, Col_Orgin_Scale, Col_Orgin_ScaleLen, out originScale))
            {
                record.ScaleFactor = originScale;
            }

            return record;
        }

        /// <summary>
        /// Writes the fields in the order Parse reads them, keyword first. DatumType is not part of
        /// the text.
        /// </summary>
        public override string ToString()
        {

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(this.TypeCode.PadRight(2));
            // A null derivation code becomes two blanks, which keeps origin north starting at
            // column 4.
            sb.Append((this.DerivationCode ?? string.Empty).PadRight(2));
            // A NaN field writes 16 blanks, so every later field stays at the column Parse
            // reads. Only the last field, scale, writes nothing when NaN, as nothing follows
            // it.
            sb.Append(Double.IsNaN(this.OriginNorth) ? new string(' ', 16) : Conversion.ToString(this.OriginNorth, 16));
            sb.Append(Double.IsNaN(this.OriginEast) ? new string(' ', 16) : Conversion.ToString(this.OriginEast, 16));
            sb.Append(Double.IsNaN(this.TranslationNorth) ? new string(' ', 16) : Conversion.ToString(this.TranslationNorth, 16));
            sb.Append(Double.IsNaN(this.TranslationEast) ? new string(' ', 16) : Conversion.ToString(this.TranslationEast, 16));
            sb.Append(Double.IsNaN(this.RotationAboutOrigin) ? new string(' ', 16) : Conversion.ToString(this.RotationAboutOrigin, 16));
            sb.Append(Double.IsNaN(this.ScaleFactor) ? string.Empty : Conversion.ToString(this.ScaleFactor, 16));

            return sb.ToString();
        }
    }
}
