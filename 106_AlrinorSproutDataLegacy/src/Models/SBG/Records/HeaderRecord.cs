/*
 * Reads and writes the three-value header record: a type code, a version and a description. Parse
 * checks the count and that the first value starts with the code, then keeps the other two values
 * as trimmed text. ToString writes the code, version and description as three lines in the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;

using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Records
{
    internal sealed class HeaderRecord
    {
        #region FIELDS

        public const string TypeCode = "// SBG Loc file";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private string m_description;
        private string m_version;

        #endregion FIELDS

        #region PROPERTIES

        public string Description
        {
            get => m_description;
            set => m_description = value;
        }

        public string Version
        {
            get => m_version;
            set => m_version = value;
        }

        #endregion PROPERTIES

        #region STATIC FUNCTIONS

        /// <summary>
        /// Null input returns null without logging. A count other than three or a wrong code
        /// returns null after a debug log entry. Version is neither checked nor parsed, so any text
        /// is accepted.
        /// </summary>
        public static HeaderRecord Parse(IList<string> values)
        {
            // BEGIN VALIDATE PARAMETERS

            if (values == null)
            {
                return null;
            }

            if (values.Count != 3)
            {
                Logger.Debug("Invalid SBG Record count.");
                return null;
            }

            if (!values[0].Trim().StartsWith(TypeCode, StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.Debug("Invalid SBG Record code.");
                return null;
            }

            // END VALIDATE PARAMETERS

            return new HeaderRecord
                   {
                       Version = values[1].Trim(),
                       Description = values[2].Trim()
                   };
        }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(TypeCode);
            // A null Version or Description still yields an empty line, so the output always has
            // three lines.
            stringBuilder.AppendLine(Version);
            stringBuilder.AppendLine(Description);
            return stringBuilder.ToString();
        }

        #endregion STATIC FUNCTIONS
    }
}
