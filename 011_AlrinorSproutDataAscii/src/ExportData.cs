/*
 * Collects the fields and attributes of one exported record in a single string-keyed dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Alrinor.Sprout.Data.Ascii
{
  public class ExportData
  {
    public ExportData(Dictionary<ColumnContentKind, string> fields, Dictionary<string, string> attributes, string attributeSeparator)
    {
      // Shifts each column kind's integer value down by one, so a kind whose value is 3 gets key
      // "2".
      PopulateExportData(fields.ToDictionary(x => (((int)x.Key) - 1).ToString(), x => x.Value), attributes, attributeSeparator);
    }

    public Dictionary<string, string> Fields { get; private set; }

    public static string AttributeValue(int i)
    {
      // The attribute keys built in PopulateExportData use this same pattern, so an attribute
      // keyed 5 becomes "%AV##5%".
      return "%AV##" + i + "%";
    }

    public static string AttributeNameValue(int i)
    {
      return "%ANV##" + i + "%";
    }

    public static string AttributeName(int i)
    {
      return "%AN##" + i + "%";
    }

    public override string ToString()
    {
      var stringBuilder = new StringBuilder();
      foreach (var item in Fields)
      {
        // Fields whose value equals the not-available text are left out; every other field prints
        // as "key, value" on its own line.
        if (item.Value == Strings.ASCII_field_na) continue;
        stringBuilder.Append(item.Key + ", ");
        stringBuilder.AppendLine(item.Value);
      }

      return stringBuilder.ToString();
    }

    private void PopulateExportData(Dictionary<string, string> fields, Dictionary<string, string> attributes, string attributeSeparator)
    {
      //join fields and attributes
      var newAttributes = attributes.ToDictionary(x => "%AV##" + x.Key + "%", x => x.Value);
      var n = fields.Concat(newAttributes);
      // ToDictionary throws ArgumentException if a field key and an attribute key collide.
      Fields = n.ToDictionary(x => x.Key, x => x.Value);
    }
  }
}
