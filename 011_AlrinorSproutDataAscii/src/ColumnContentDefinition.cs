/*
 * Maps column positions, held as string keys, to column definitions, and checks them before a
 * template is used. Callers fill the map through Items or SetAsciiItems before calling any other
 * member, because _items starts out null. Validate runs the supplied handler first, then logs
 * columns that have no definition, and throws when a definition has no valid value selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Alrinor.Sprout.Dom;
using NLog;

namespace Alrinor.Sprout.Data.Ascii
{
  public partial class ColumnContentDefinition
  {
    private Dictionary<string, ColumnDefinitionItem> _items;

    private static readonly Logger AsciiTemplateLogger =
      LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.Name);

    public Dictionary<int, string> Items
    {
      get
      {
        // Convert.ToInt32 throws if a key is not numeric; each value is reduced to its ToString
        // text.
        var returnDictionary = _items.ToDictionary(v => Convert.ToInt32(v.Key), v => v.Value.ToString());
        return returnDictionary;
      }

      set
      {
        // Keys are stored as decimal strings, so column 3 becomes "3".
        _items = value.ToDictionary(v => "" + v.Key, v => new ColumnDefinitionItem(v.Value));
      }
    }

    public void Clear()
    {
      _items.Clear();
    }

    public ColumnDefinitionItem GetAsciiItem(string index)
    {
      // Returns null when no key matches, because the default pair's Value is null.
      return _items.FirstOrDefault(v => v.Key.Equals(index, StringComparison.OrdinalIgnoreCase)).Value;
    }

    public ColumnContentKind GetAsciiType(int index)
    {
      // The indexer throws KeyNotFoundException for a missing column; Unknown is returned only
      // when the stored entry is null.
      return _items["" + index] != null ? _items["" + index].AsciiColumnContent : ColumnContentKind.Unknown;
    }

    public void SetAsciiItem(string index, ColumnDefinitionItem item)
    {
      _items[index] = item;
    }

    public void SetAsciiItems(ColumnContentDefinition columnContentDefinition)
    {
      // Shares the other instance's dictionary rather than copying it, so a later Clear or
      // SetAsciiItem on either object changes both.
      _items = columnContentDefinition._items;
    }

    public bool Validate(ValidationHandler validateAsciiTypes, ICoordinateReferenceSystem crs, out string errorString)
    {
      errorString = String.Empty;
      if(!validateAsciiTypes(_items, crs))
      {
        return false;
      }

      // Columns without a definition only produce a warning; they do not fail validation.
      var itemsMissingMandatory = _items.Where(x => x.Value == null);
      if(itemsMissingMandatory.Any())
      {
        AsciiTemplateLogger.Warn(Resources.Messages.ASCII_validate_mandatory_error_missing_header,
          itemsMissingMandatory.Count());
      }

      var itemsWithConflicts = _items.Where(x => x.Value != null && !x.Value.HasValidValueSelected());
      var strArray = itemsWithConflicts as string[] ?? itemsWithConflicts.Select(x => x.Key).ToArray();
      if (itemsWithConflicts.Any())
      {
        var numberOfItemsWithConflicts = String.Join(",", strArray);
        errorString = String.Format(Resources.Messages.ASCII_validate_mandatory_error_same_role,numberOfItemsWithConflicts);
        // Conflicts end in an exception, not a false return, so callers must catch
        // ArgumentException.
        throw new ArgumentException(errorString);
      }
      return true;
    }

  }
}
