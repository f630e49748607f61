/*
 * Holds one export row's field values keyed by column content kind and, on construction, joins a
 * set of name/value attributes into one string stored under the AttributeNameValue key. The
 * constructor keeps the given dictionary itself, so the caller's dictionary receives that entry
 * too.
 */
using System.Collections.Generic;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;

using Alrinor.Sprout.Dom.Data;

namespace Alrinor.Sprout.Data.Ascii.Export
{
  internal sealed class AsciiExportData : IAsciiExportData
  {
    private readonly IDictionary<ColumnContentKind, string> fields;
    public IDictionary<ColumnContentKind, string> Fields { get { return this.fields; } }

    public AsciiExportData(IDictionary<ColumnContentKind, string> fields, IDictionary<string, string> attributes, IAsciiExportTemplate template)
   {
        this.fields = fields;

        InsertAttributes(this.Fields, attributes, template);
    }

    private static void InsertAttributes(IDictionary<ColumnContentKind, string> fields, IDictionary<string, string> attributes, object template)
    {
        // With no attributes the dictionary is left as given, so no AttributeNameValue entry is
        // added or overwritten.
        if (attributes.Count == 0)
            return;

        var attributeSeparator = ((IAsciiTemplate)template).AttributeSeparator;
        var attributeInnerSeparator = ((IAsciiTemplate)template).AttributeInnerSeparator;

        // The separator goes only before the second and later pairs: with separator ";" and inner
        // separator "=", attributes {a:1, b:2} give "a=1;b=2".
        bool addSeperator = false;
        var line = string.Empty;
        foreach (var keyValuePair in attributes)
        {
            if (addSeperator)
            {                
                line += attributeSeparator + keyValuePair.Key + attributeInnerSeparator + keyValuePair.Value;
            }
            else
            {
                line += keyValuePair.Key + attributeInnerSeparator + keyValuePair.Value;
                addSeperator = true;
            }
        }

        // The indexer replaces any value already stored under this key.
        fields[ColumnContentKind.AttributeNameValue] = line;
    }
  }
}
