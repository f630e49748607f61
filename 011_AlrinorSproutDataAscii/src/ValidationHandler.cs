using System.Collections.Generic;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Data.Ascii
{
    /// <summary>
    /// Checks the column kinds of a definition, keyed by column index, against the coordinate
    /// reference system; false rejects the definition.
    /// </summary>
    public delegate bool ValidationHandler(Dictionary<string, ColumnDefinitionItem> items, ICoordinateReferenceSystem crs);
}
