/*
 * Turns one text record into a DatumGridRecord holding just a file name, which is the field stored
 * under Conversion.CodeFile. Empty input, or input that Conversion.GetFieldHeaders cannot split
 * into a field dictionary, gives null instead of an object.
 */
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class DatumGridRecord
    {
        public string FileName { get; private set; }

        public static DatumGridRecord Parse(string value)
        {
            Dictionary<string, string> columnHeaders;

            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            columnHeaders = Conversion.GetFieldHeaders(value);

            if (columnHeaders == null)
            {
                return null;
            }

            DatumGridRecord datumGridRecord = new DatumGridRecord();

            // A record without this key still yields an object, with FileName left null.
            if (columnHeaders.TryGetValue(Conversion.CodeFile, out string field))
            {
                datumGridRecord.FileName = field;
            }

            return datumGridRecord;
        }
    }
}
