/*
 * Reads and writes a two-value record that states the datum transformation direction. Parse checks
 * the count and the leading type code, then tries to read the second value as a
 * DatumTransformationDirectionKind. ToString writes the code line and the kind as its integer
 * value, one per line, in the order Parse reads them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Enums;

using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Records
{
    internal sealed class DatumTransformationDirectionRecord
    {
        #region FIELDS

        public const string TypeCode = "// Gtr from local";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private DatumTransformationDirectionKind m_datumTransformationDirectionKind;

        #endregion FIELDS

        /// <summary>
        /// WGS84ToLocal is the fallback: Parse keeps it whenever the second value cannot be read as
        /// a kind.
        /// </summary>
        public DatumTransformationDirectionRecord()
        {
            DatumTransformationDirectionKInd = DatumTransformationDirectionKind.WGS84ToLocal;
        }

        public DatumTransformationDirectionKind DatumTransformationDirectionKInd
        {
            get => m_datumTransformationDirectionKind;
            set => m_datumTransformationDirectionKind = value;
        }

        #region STATIC FUNCTIONS

        /// <summary>
        /// A null list returns null without logging. A wrong count or a wrong code returns null
        /// after a debug log entry, and none of these three cases throws.
        /// </summary>
        public static DatumTransformationDirectionRecord Parse(IList<string> values)
        {
            // BEGIN VALIDATE PARAMETERS

            if (values == null)
            {
                return null;
            }

            if (values.Count != 2)
            {
                Logger.Debug("Invalid count of Datum Transformation Direction Record Parse parameters.");
                return null;
            }

            // Because Trim runs before StartsWith, the first value may have surrounding spaces or
            // trailing text after the code, and the match ignores case.
            if (!values[0].Trim().StartsWith(TypeCode, StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.Debug("Invalid code of Datum Transformation Direction Record Parse parameters.");
                return null;
            }

            // END VALIDATE PARAMETERS

            var record = new DatumTransformationDirectionRecord();
            if (values[1].Trim().TryGetFieldEnumValue(out DatumTransformationDirectionKind value))
            {
                record.DatumTransformationDirectionKInd = value;
            }

            return record;
        }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(TypeCode);
            // The kind is written as its numeric value, not its name.
            stringBuilder.AppendLine(((int)DatumTransformationDirectionKInd).ToString(CultureInfo.InvariantCulture));
            return stringBuilder.ToString();
        }

        #endregion STATIC FUNCTIONS
    }
}
