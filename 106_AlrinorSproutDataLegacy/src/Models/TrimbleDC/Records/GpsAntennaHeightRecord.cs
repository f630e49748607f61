using System;
using System.Linq;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;


namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
   /// <summary>
   /// One "DH" line holding a GPS antenna height and its measuring method. Its field layout is
   /// shared by Parse and ToString.
   /// </summary>
   internal sealed class GpsAntennaHeightRecord : IDcRecord
   {
       internal const string Keyword = "DH";

      #region Properties
      // GPS antenna measuring method (order number 21)
      public AntennaMethod AntennaMethod
      {
         get
         {
            return this.antennaMethod;
         }
         set
         {
            this.antennaMethod = value;
         }
      }

      // GPS Antenna Height Record derivation code (order number 3 - 4)
      public String DerivationCode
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

      // GPS antenna height (order number 5 - 20)
      public Double Height
      {
         get
         {
            return this.height;
         }
         set
         {
            this.height = value;
         }
      }

      // RecordId for this GPS antenna height record (line number in the file)
      public Int64 RecordId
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

      // GPS Antenna Height Record type code (order number 1 - 2)
      public String TypeCode
      {
         get
         {
            return "DH";
         }
      }

      #endregion

      /// <summary>
      /// Returns null for a null or empty line. If the height is missing or unreadable, it stays
      /// NaN because of the field initializer, and the method stays at its zero enum value.
      /// </summary>
      public static GpsAntennaHeightRecord Parse(String value, Int32 currentLineNumber)
      {
         GpsAntennaHeightRecord gpsAntennaHeightRecord = null;
         String recordId = null;
         Double height;
         AntennaMethod antennaMethod;

         if (String.IsNullOrEmpty(value))
         {
            return null;
         }

         gpsAntennaHeightRecord = new GpsAntennaHeightRecord();
         gpsAntennaHeightRecord.RecordId = currentLineNumber;

         if (Conversion.TryGetFieldValue(value, 2, 2, out recordId))
         {
            gpsAntennaHeightRecord.DerivationCode = recordId;
         }

         // The height is 16 wide at offset 4, so the method character that follows sits at offset
         // 20.
         if (Conversion.TryGetFieldDoubleValue(value, 4, 16, out height))
         {
            gpsAntennaHeightRecord.Height = height;
         }

         if (Conversion.TryGetFieldEnumValue(value, 20, 1, out antennaMethod))
         {
            gpsAntennaHeightRecord.AntennaMethod = antennaMethod;
         }

         return gpsAntennaHeightRecord;
      }

      public override String ToString()
      {
         StringBuilder stringBuilder = new StringBuilder();
         stringBuilder.Append(this.TypeCode.PadRight(2));
         stringBuilder.Append((this.DerivationCode ?? String.Empty).PadRight(2));
         // A NaN height, whether it was never parsed or never set, writes a blank 16-character
         // field, so the method digit still lands at offset 20.
         stringBuilder.Append(Double.IsNaN(this.Height) ? new String(' ', 16) : Conversion.ToString(this.Height, 16));
         // Writes the enum's integer value. It fills the one-character method column only for
         // values 0 to 9.
         stringBuilder.Append(((Int32)this.AntennaMethod).ToString(System.Globalization.CultureInfo.InvariantCulture));

         return stringBuilder.ToString();
      }

      #region Fields
      private AntennaMethod antennaMethod;
      private String derivationCode;
      /// <summary>
      /// NaN marks the height as unset. Unlike the numbers in the datum record, a missing height is
      /// therefore left out by ToString rather than written as zero.
      /// </summary>
      private Double height = Double.NaN;
      private Int64 recordId;

      #endregion
   }
}
