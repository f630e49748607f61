/*
 * Reads and writes a JC datum line made of fixed-width fields. Parse takes the raw line and its
 * line number, cuts the line at fixed offsets with the Conversion helpers, and fills only the
 * properties whose field could be read. ToString writes the same fields back in the same order and
 * widths. The record holds a derivation code, a datum type and nine doubles: WGS84 ellipsoid
 * radius and inverse flattening, three rotations, three translations and a scale. The offsets in
 * Parse and the widths in ToString must change together, or a written line no longer reads back.
 */
using System;
using System.Linq;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;


namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
   /// <summary>
   /// Only the two-letter code is fixed. Every other value can be changed through its setter,
   /// whether it was parsed or not.
   /// </summary>
   internal sealed class DatumRecord : IDcRecord
   {
       /// <summary>
       /// Holds the same literal that TypeCode returns, and the two must stay equal.
       /// </summary>
       internal const string Keyword = "JC";

      #region Properties
      // Datum type code identifier for JC datum record (order number 5)
      public DatumType DatumType
      {
         get
         {
            return this.datumType;
         }
         set
         {
            this.datumType = value;
         }
      }

      // Derivation code (order number 3 - 4)
      public string DerivationCode
      {
         get
         {
            return this.derivationCode;
         }
         set
         {
            this.derivationCode = value;
         }
      }

      // RecordId for this particular datum record (line number in the file)
      public long RecordId
      {
         get
         {
            return this.recordId;
         }
         set
         {
            this.recordId = value;
         }
      }

      // Rotation around X
      public double RotationX
      {
         get
         {
            return this.rotationX;
         }
         set
         {
            this.rotationX = value;
         }
      }

      // Rotation around Y
      public double RotationY
      {
         get
         {
            return this.rotationY;
         }
         set
         {
            this.rotationY = value;
         }
      }

      // Rotation around Z
      public double RotationZ
      {
         get
         {
            return this.rotationZ;
         }
         set
         {
            this.rotationZ = value;
         }
      }

      // Scale
      public double ScalePPM
      {
         get
         {
            return this.scalePPM;
         }
         set
         {
            this.scalePPM = value;
         }
      }

      // Translation in X
      public double TranslationX
      {
         get
         {
            return this.translationX;
         }
         set
         {
            this.translationX = value;
         }
      }

      // Translation in Y
      public double TranslationY
      {
         get
         {
            return this.translationY;
         }
         set
         {
            this.translationY = value;
         }
      }

      // Translation in Z
      public double TranslationZ
      {
         get
         {
            return this.translationZ;
         }
         set
         {
            this.translationZ = value;
         }
      }

      // Record type code (order number 1 - 2)
      public string TypeCode
      {
         // Always "JC" and read-only, so the first two columns that ToString writes never come
         // from parsed input.
         get
         {
            return "JC";
         }
      }

      // WGS84 ellipsoid inverse flattening
      public double WGS84EllipsoidInverseFlattening
      {
         get
         {
            return this.wgs84EllipsoidInverseFlattening;
         }
         set
         {
            this.wgs84EllipsoidInverseFlattening = value;
         }
      }

      // WGS84 ellipsoid radius
      public double WGS84EllipsoidRadius
      {
         get
         {
            return this.wgs84EllipsoidRadius;
         }
         set
         {
            this.wgs84EllipsoidRadius = value;
         }
      }
      #endregion

      /// <summary>
      /// Returns null for a null or empty line and a new record otherwise. The layout, as
      /// offset/length, is: derivation code 2/2, datum type 4/1, then nine 16-wide doubles starting
      /// at offset 5, each 16 after the one before. Scale therefore starts at 5 + 8 × 16 = 133, and
      /// a full line is 149 characters. Columns 0–1, the type code, are not read here.
      /// </summary>
      public static DatumRecord Parse(String value, Int32 currentLineNumber)
      {
         DatumRecord datumRecord = null;
         String recordId = null;
         DatumType datumType;
         Double wGS84EllipsoidRadius;
         Double wGS84EllipsoidInverseFlattening;
         Double rotationX;
         Double rotationY;
         Double rotationZ;
         Double translationX;
         Double translationY;
         Double translationZ;
         Double scalePPM;

         if (String.IsNullOrEmpty(value))
         {
            return null;
         }

         datumRecord = new DatumRecord();
         // Stores the caller's line number, widened from Int32 to Int64, so the record can be
         // traced back to its source line.
         datumRecord.RecordId = currentLineNumber;

         // A field whose Try call returns false leaves its property at the default: null for the
         // code, the enum's zero value for the type, and 0 for the doubles. Parsing then goes on
         // with the next field, so one unreadable field does not drop the whole record.
         if (Conversion.TryGetFieldValue(value, 2, 2, out recordId))
         {
            datumRecord.DerivationCode = recordId;
         }

         if (Conversion.TryGetFieldEnumValue(value, 4, 1, out datumType))
         {
            datumRecord.DatumType = datumType;
         }

         if (Conversion.TryGetFieldDoubleValue(value, 5, 16, out wGS84EllipsoidRadius))
         {
            datumRecord.WGS84EllipsoidRadius = wGS84EllipsoidRadius;
         }

         if (Conversion.TryGetFieldDoubleValue(value, 21, 16, out wGS84EllipsoidInverseFlattening))
         {
            datumRecord.WGS84EllipsoidInverseFlattening = wGS84EllipsoidInverseFlattening;
         }

         if (Conversion.TryGetFieldDoubleValue(value, 37, 16, out rotationX))
         {
            datumRecord.RotationX = rotationX;
         }

         if (Conversion.TryGetFieldDoubleValue(value, 53, 16, out rotationY))
         {
            datumRecord.RotationY = rotationY;
         }

         if (Conversion.TryGetFieldDoubleValue(value, 69, 16, out rotationZ))
         {
            datumRecord.RotationZ = rotationZ;
         }

         if (Conversion.TryGetFieldDoubleValue(value, 85, 16, out translationX))
         {
            datumRecord.TranslationX = translationX;
         }

         if (Conversion.TryGetFieldDoubleValue(value, 101, 16, out translationY))
         {
            datumRecord.TranslationY = translationY;
         }

         if (Conversion.TryGetFieldDoubleValue(value, 117, 16, out translationZ))
         {
            datumRecord.TranslationZ = translationZ;
         }

         if (Conversion.TryGetFieldDoubleValue(value, 133, 16, out scalePPM))
         {
            datumRecord.ScalePPM = scalePPM;
         }

         return datumRecord;
      }

      /// <summary>
      /// Rebuilds the line in the column order Parse reads, with no separators. Because fields are
      /// laid down back to back, each must come out at its exact width for the next one to line up.
      /// </summary>
      public override String ToString()
      {
         StringBuilder stringBuilder = new StringBuilder();
         stringBuilder.Append(this.TypeCode.PadRight(2));
         // A null code writes two blanks. PadRight only pads and never cuts, so a code longer than
         // two characters pushes the datum digit past offset 4.
         stringBuilder.Append((this.DerivationCode ?? String.Empty).PadRight(2));
         // Writes the enum as a plain integer in the invariant culture. Parse reads a single
         // character at offset 4, so this round-trips only while the value is one digit.
         stringBuilder.Append(((Int32)this.DatumType).ToString(System.Globalization.CultureInfo.InvariantCulture));
         // A NaN field is written as 16 blanks, so every later field stays at the column Parse
         // reads. Only the last field, scale, writes nothing when NaN, as nothing follows it.
         stringBuilder.Append(Double.IsNaN(this.WGS84EllipsoidRadius) ? new String(' ', 16) : Conversion.ToString(this.WGS84EllipsoidRadius, 16));
         stringBuilder.Append(Double.IsNaN(this.WGS84EllipsoidInverseFlattening) ? new String(' ', 16) : Conversion.ToString(this.WGS84EllipsoidInverseFlattening, 16));
         stringBuilder.Append(Double.IsNaN(this.RotationX) ? new String(' ', 16) : Conversion.ToString(this.RotationX, 16));
         stringBuilder.Append(Double.IsNaN(this.RotationY) ? new String(' ', 16) : Conversion.ToString(this.RotationY, 16));
         stringBuilder.Append(Double.IsNaN(this.RotationZ) ? new String(' ', 16) : Conversion.ToString(this.RotationZ, 16));
         stringBuilder.Append(Double.IsNaN(this.TranslationX) ? new String(' ', 16) : Conversion.ToString(this.TranslationX, 16));
         stringBuilder.Append(Double.IsNaN(this.TranslationY) ? new String(' ', 16) : Conversion.ToString(this.TranslationY, 16));
         stringBuilder.Append(Double.IsNaN(this.TranslationZ) ? new String(' ', 16) : Conversion.ToString(this.TranslationZ, 16));
         stringBuilder.Append(Double.IsNaN(this.ScalePPM) ? "" : Conversion.ToString(this.ScalePPM, 16));

         return stringBuilder.ToString();
      }

      #region Fields
      private DatumType datumType;
      private string derivationCode;
      private Int64 recordId;
      /// <summary>
      /// These doubles start at 0 rather than NaN. A value Parse could not read is therefore not
      /// blank-filled by the NaN checks in ToString, which catch only NaN assigned through the
      /// setters.
      /// </summary>
      private Double rotationX;
      private Double rotationY;
      private Double rotationZ;
      private Double scalePPM;
      private Double translationX;
      private Double translationY;
      private Double translationZ;
      private Double wgs84EllipsoidInverseFlattening;
      private Double wgs84EllipsoidRadius;

      #endregion
   }
}
