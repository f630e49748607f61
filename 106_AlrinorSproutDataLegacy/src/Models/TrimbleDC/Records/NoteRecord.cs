using System;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    /// <summary>
    /// Represents a data collector NOTE string record. A NoteRecord contains
    /// comment text that is associated with a reading/shot/record immediately prior to it.
    /// </summary>
    internal sealed class NoteRecord : IDcRecord
    {
        internal const string Keyword = "OM";
        #region Private data members
        /// <summary>Derivation code for this record.</summary>
        private string derivationCode;

        /// <summary>Free-text note not associated with any point.</summary>
        private string note;

        /// <summary>Internal Id used to store this record in database.</summary>
        private long recordId;
        #endregion

        #region Public properties
        /// <summary> Gets or sets Derivation Code </summary>
        public string DerivationCode
        {
            get => derivationCode;
            set => derivationCode = value;
        }

        /// <summary>
        /// Gets or sets Note
        /// </summary>
        public string Note
        {
            get => note;
            set => note = value;
        }

        /// <summary>
        /// Gets or sets RecordId.  If stored, it is considered the raw data file line number of the start of the
        /// note text.
        /// </summary>
        public long RecordId
        {
            // Parse sets this from the one-based line number, so the first line of a file gives
            // RecordId 1.
            get => recordId;
            set => recordId = value;
        }

        /// <summary>
        /// Gets TypeCode (OM).
        /// </summary>
        public string TypeCode => "OM";
        #endregion

        #region Public methods
        /// <summary>
        /// Parses the specified string representation of a note record to its equivalent object representation.
        /// </summary>
        /// <param name="value">A string that represents a valid note record.</param>
        /// <param name="currentLineNumber">A one based line number of the input worksheet that corresponds
        /// to the specified string parameter for reference during parsing.</param>
        /// <returns>Returns equivalent object representation of the string passed as 'value'.</returns>
        public static NoteRecord Parse(string value, int currentLineNumber)
        {
            // Check the input string's validity
            if (string.IsNullOrEmpty(value))
            {
                // A null or empty line yields no record rather than an exception, so callers must
                // check for null.
                return null;
            }

            // Parse individual parts of the string and create a new object from it.
            var noteRecord = new NoteRecord
                                 {
                                     RecordId = currentLineNumber
                                 };

            // Retrieve basic info
            if (Conversion.TryGetFieldValue(value, 2, 2, out string derivationCode))
            {
                // If the field cannot be read, DerivationCode stays null; ToString later writes it
                // as two spaces.
                noteRecord.DerivationCode = derivationCode;
            }

            // Retrieve field value
            if (!Conversion.TryGetFieldValue(value, 4, 60, out string noteValue))
            {
                // A line too short to hold the note still returns a record with RecordId and
                // DerivationCode set, and Note left null.
                return noteRecord;
            }

            // The note field starts at offset 4 and spans 60 characters, right after the
            // two-character type code and the two-character derivation code.
            noteRecord.Note = noteValue;
            return noteRecord;
        }

        /// <summary>
        /// Returns the string representation of this record object.
        /// </summary>
        /// <returns>Returns the string representation of this record object.</returns>
        public override string ToString()
        {
            // Writes the same fixed layout that Parse reads: type (2), derivation (2), note (60),
            // 64 characters in all.
            var sb = new StringBuilder();
            // Type code
            sb.Append(TypeCode.PadRight(2));
            // Null fields become blanks so every column keeps its width, e.g. a null derivation
            // code gives "  ".
            sb.Append((DerivationCode ?? string.Empty).PadRight(2));

            // NOTE
            sb.Append((Note ?? string.Empty).PadRight(60));

            return sb.ToString();
        }
        #endregion
    }
}
