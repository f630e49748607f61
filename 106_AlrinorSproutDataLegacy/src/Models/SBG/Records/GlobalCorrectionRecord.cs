using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Enums;

using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Records
{
    /// <summary>The GlobalCorrectionRecord describes a global correction record in a SBG job file.</summary>
    internal sealed class GlobalCorrectionRecord
    {
        /// <summary>
        /// The '// Datum shift data' record type code string.
        /// </summary>
        public const string TypeCode = "// Datum shift data";

        /// <summary>
        /// Defines the logger for data exceptions and similar.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the file name of the global correction.
        /// </summary>
        private string modelFileName;

        /// <summary>
        /// Defines the intent of use for the global correction.
        /// </summary>
        private ModelUsageKind modelUsageKind;

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalCorrectionRecord"/> class.
        /// </summary>
        public GlobalCorrectionRecord()
        {
            this.ModelUsageKind = ModelUsageKind.None;
            this.ModelFileName = string.Empty;
        }

        /// <summary>
        /// Gets or sets the ModelFileName.
        /// </summary>
        public string ModelFileName
        {
            get
            {
                return this.modelFileName;
            }

            set
            {
                this.modelFileName = value;
            }
        }

        /// <summary>
        /// Gets or sets the ModelUsageKind.
        /// </summary>
        public ModelUsageKind ModelUsageKind
        {
            get
            {
                return this.modelUsageKind;
            }

            set
            {
                this.modelUsageKind = value;
            }
        }

        /// <summary>Parses the given array of values (that have already been split apart).</summary>
        /// <param name="values">Split array of record values to parse.</param>
        /// <returns>The parsed GlobalCorrectionRecord or null.</returns>
        public static GlobalCorrectionRecord Parse(IList<string> values)
        {
            // A null list gives null without logging; the other rejections below are logged at
            // Debug level and also give null.
            if (values == null)
            {
                return null;
            }

            // Exactly three items are expected: the type code, the usage code and the file name.
            // Any other count rejects the record.
            if (values.Count != 3)
            {
                Logger.Debug("GlobalCorrectionRecord - bad number of items found on record parsing.");
                return null;
            }

            // Validate the record type string token present at the head of the values list.
            if (!values[0].Trim().StartsWith(TypeCode, StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.Debug("GlobalCorrectionRecord - incorrect record type string");
                return null;
            }

            // The constructor sets ModelUsageKind to None and ModelFileName to empty. These are
            // the values kept for any field that is not parsed.
            GlobalCorrectionRecord globalCorrectionRecord = new GlobalCorrectionRecord();

            // 1.) parse usage code
            ModelUsageKind modelUsageKind;

            // If the usage code cannot be read, the record is still returned with ModelUsageKind
            // left at None.
            if (Conversion.TryGetFieldEnumValue(values[1].Trim(), out modelUsageKind))
            {
                globalCorrectionRecord.ModelUsageKind = modelUsageKind;
            }

            // 2.) get model file name
            globalCorrectionRecord.ModelFileName = values[2]?.Trim();

            return globalCorrectionRecord;
        }

        /// <summary>Returns a string that represents the current GlobalCorrectionRecord object properties as a multiline string.</summary>
        /// <returns>Multiline string.</returns>
        public override string ToString()
        {
            StringBuilder lines = new StringBuilder();

            // The lines are written in the same order that Parse reads them: type code, usage
            // code, then file name.
            _ = lines.AppendLine(TypeCode);
            // The usage is written as its integer value in the invariant culture, so the output
            // does not depend on the machine's locale.
            lines.AppendLine(((int)this.ModelUsageKind).ToString(CultureInfo.InvariantCulture));
            // A null file name still adds an empty line, so the output always has three lines.
            _ = lines.AppendLine(this.ModelFileName);

            return lines.ToString();
        }
    }
}
