using System.Text;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    /// <summary>
    /// Represents a record for a coordinate system.
    /// </summary>
    /// <since>1.11.4</since>
    internal sealed class CoordinateSystemRecord : IDcRecord
    {
        internal const string Keyword = TypeCodes.CoordinateSystemTypeCode;
        #region Private Fields

        private CoordSystemOption coordSystemOption;
        private string datumName;
        private string derivationCode;
        private long recordId;
        private string systemName;
        private string zoneName;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value which represents a coordinate system option.
        /// </summary>
        /// <since>1.11.4</since>
        public CoordSystemOption CoordSystemOption
        {
            get => this.coordSystemOption;
            set => this.coordSystemOption = value;
        }

        /// <summary>
        /// Gets or sets a string value which represents a datum name.
        /// </summary>
        /// <since>1.11.4</since>
        public string DatumName
        {
            get => this.datumName;
            set => this.datumName = value;
        }

        /// <summary>
        /// Gets or sets a string value which represents a derivation code.
        /// </summary>
        /// <since>1.11.4</since>
        public string DerivationCode
        {
            get => this.derivationCode;
            set => this.derivationCode = value;
        }

        /// <summary>
        /// Gets or sets a long value which represents a record identifier.
        /// </summary>
        /// <since>1.11.4</since>
        public long RecordId
        {
            get => this.recordId;
            set => this.recordId = value;
        }

        /// <summary>
        /// Gets or sets a string value which represents a system name.
        /// </summary>
        /// <since>1.11.4</since>
        public string SystemName
        {
            get => this.systemName;
            set => this.systemName = value;
        }

        /// <summary>
        /// Gets a string value which represents a type code.
        /// </summary>
        /// <since>1.11.4</since>
        public string TypeCode => TypeCodes.CoordinateSystemTypeCode;

        /// <summary>
        /// Gets or sets a string value which represents a zone name.
        /// </summary>
        /// <since>1.11.4</since>
        public string ZoneName
        {
            get => this.zoneName;
            set => this.zoneName = value;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Parses a data value and create a record.
        /// </summary>
        /// <param name="value">The data value of the record.</param>
        /// <param name="currentLineNumber">The current line number in the data base file.</param>
        /// <returns><see cref="CoordinateSystemRecord"/> is returned if the value is not empty; otherwise null.</returns>
        /// <since>1.11.4</since>
        public static CoordinateSystemRecord Parse(string value, int currentLineNumber)
        {
            string derivationCode;
            CoordSystemOption coordSystemOption;
            string systemName;
            string datumName;
            string zoneName;
            var record = default(CoordinateSystemRecord);

            // Check if value is null or empty
            if (string.IsNullOrEmpty(value))
                return null;

            // Initialize new instance of CoordinateSystemRecord
            record = new CoordinateSystemRecord();
            // The line number becomes the record identifier. It is widened from int to long and is
            // never read from the line itself.
            record.RecordId = currentLineNumber;

            // Derivation Code
            if (Conversion.TryGetFieldValue(value, 2, 2, out derivationCode))
                record.DerivationCode = derivationCode;

            // Coordinate System Option
            if (Conversion.TryGetFieldEnumValue(value, 4, 1, out coordSystemOption))
                record.CoordSystemOption = coordSystemOption;

            // System Name
            if (Conversion.TryGetFieldValue(value, 5, 32, out systemName))
                record.SystemName = systemName;

            // Zone Name
            if (Conversion.TryGetFieldValue(value, 37, 32, out zoneName))
                record.ZoneName = zoneName;

            // Datum Name
            if (Conversion.TryGetFieldValue(value, 69, 32, out datumName))
                record.DatumName = datumName;

            // A record is returned for any non-empty line, even when no field could be read.
            return record;
        }

        /// <summary>
        /// Gets a string value which represents the current object.
        /// </summary>
        /// <returns><see cref="string"/> is returned.</returns>
        /// <since>1.11.4</since>
        public override string ToString()
        {
            var data = new StringBuilder();
            // Columns are written in the same order and widths that Parse reads. Type code fills
            // 0-1, derivation 2-3, option 4, system 5-36, zone 37-68 and datum 69-100, for 101
            // columns in all.
            data.Append(TypeCode.PadRight(2));
            // A null field is written as blanks, so a record whose fields were never set still
            // keeps its full width.
            data.Append((DerivationCode ?? string.Empty).PadRight(2));
            // The option occupies one column, offset 4. Writing its integer value keeps the layout
            // only while that value is a single digit (0 to 9); a two-digit value would shift
            // every following field by one column.
            data.Append(((int) CoordSystemOption).ToString(System.Globalization.CultureInfo.InvariantCulture));
            // PadRight only lengthens a string and never shortens it. A name longer than 32
            // characters is written whole and pushes the next fields out of their columns.
            data.Append((SystemName ?? string.Empty).PadRight(32));
            data.Append((ZoneName ?? string.Empty).PadRight(32));
            data.Append((DatumName ?? string.Empty).PadRight(32));

            return data.ToString();
        }

        #endregion
    }
}
