using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Enums;

using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Records
{
    /// <summary>The GeoidModelRecord describes a geoid model record in a SBG job file.</summary>
    internal sealed class GeoidModelRecord
    {
        /// <summary>
        /// The '// Grd data' record type code string.
        /// </summary>
        public const string TypeCode = "// Grd data";

        /// <summary>
        /// Defines the logger for data exceptions and similar.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the file name of the geoid model.
        /// </summary>
        private string modelFileName;

        /// <summary>
        /// Defines the intent of use for the geoid model.
        /// </summary>
        private ModelUsageKind modelUsageKind;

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
        /// <returns>The parsed GeoidModelRecord or null.</returns>
        public static GeoidModelRecord Parse(IList<string> values)
        {
            // A null list gives null without logging; the other rejections below are logged at
            // Debug level and also give null.
            if (values == null)
            {
                return null;
            }

            // Exactly three items are expected: the type code, the usage code and the file name.
            // Extra or missing items reject the whole record.
            if (values.Count != 3)
            {
                Logger.Debug("GeoidModelRecord - bad number of items found on record parsing.");
                return null;
            }

            // Validate the record type string token present at the head of the values list.
            if (!values[0].Trim().StartsWith(TypeCode, StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.Debug("GeoidModelRecord - incorrect record type string");
                return null;
            }

            GeoidModelRecord geoidModelRecord = new GeoidModelRecord();

            // 1.) parse usage code
            ModelUsageKind modelUsageKind;

            // If the usage code cannot be read, the record is still returned. ModelUsageKind then
            // keeps its default enum value, because this class has no constructor that sets it.
            if (Conversion.TryGetFieldEnumValue(values[1].Trim(), out modelUsageKind))
            {
                geoidModelRecord.ModelUsageKind = modelUsageKind;
            }

            // 2.) get model file name
            geoidModelRecord.ModelFileName = values[2]?.Trim();

            // ModelFileName is null if the third item was null.
            return geoidModelRecord;
        }

        /// <summary>Returns a string that represents the current GeoidModelRecord object properties as a multiline string.</summary>
        /// <returns>Multiline string.</returns>
        public override string ToString()
        {
            StringBuilder lines = new StringBuilder();

            // The lines are written in the same order that Parse reads them: type code, usage
            // code, then file name.
            _ = lines.AppendLine(TypeCode);
            // The usage is written as its integer value in the invariant culture, so the output
            // does not depend on the machine's locale.
            _ = lines.AppendLine(((int)this.ModelUsageKind).ToString(CultureInfo.InvariantCulture));
            // A null file name still adds an empty line, so the output always has three lines.
            _ = lines.AppendLine(this.ModelFileName);

            return lines.ToString();
        }
    }
}
