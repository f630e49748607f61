/*
 * Holds delimited text as columns: each header name maps, in insertion order, to a list of that
 * column's values, and a row is rebuilt by reading the same index from every column. Header names
 * must be added before any rows. Rows come in either as raw lines to split and trim or as lists
 * that are already split. Count tracks how many complete rows have been stored, and the formatting
 * methods write the header and rows back out using the separator and terminator.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Alrinor.Sprout.Data.Idex.Base
{
  internal class IdexFormat
  {
    private readonly IList<string> dataNames;
    private readonly char separator;
    private readonly OrderedDictionary table;
    private readonly char terminator;
    private readonly char[] trimChars;
    /// <summary>
    /// Number of rows added; every column list holds exactly this many values.
    /// </summary>
    private int count;

    public IdexFormat(char separator = ',', char terminator = ';')
    {
      this.dataNames = (IList<string>) new List<string>();
      this.table = new OrderedDictionary();
      this.trimChars = new char[3]{ ' ', '\t', '"' };
      this.separator = separator;
      this.terminator = terminator;
    }

    public int Count => this.count;

    public IList<string> DataNames => this.dataNames;

    public IList<string> this[int i] => this.GetRowValues(i);

    public void AddDataNames(string header)
    {
      this.AddDataNames(header.Split(new char[1]
      {
        this.separator
      }).Select<string, string>((Func<string, string>) (v => v.Trim())).ToList<string>());
    }

    public void AddDataNames(List<string> names)
    {
      foreach (string name in names)
      {
        // OrderedDictionary.Add throws on a duplicate name, so each header name must be unique.
        this.table.Add((object) name, (object) new List<string>());
        this.dataNames.Add(name);
      }
    }

    public void AddFormattedRow(List<string> row)
    {
      // Rows whose width differs from the header are silently dropped and do not change Count.
      if (row == null || row.Count != this.dataNames.Count)
        return;
      for (int index = 0; index < row.Count; ++index)
      {
        if (this.table[index] is List<string> stringList)
          stringList.Add(row[index]);
      }
      ++this.count;
    }

    public bool AddRow(string row)
    {
      if (string.IsNullOrEmpty(row))
        return false;
      // Splits on the separator together with any whitespace after it. For example "a, \"b\",c"
      // gives a, "b", c, and the trim on the next step strips the quotes, leaving a, b, c.
      string[] strArray = Regex.Split(row, this.separator.ToString() + "\\s{0,}");
      // A line with the wrong number of fields is rejected before any column is touched.
      if (strArray.Length != this.table.Count)
        return false;
      int index = 0;
      while (index < strArray.Length)
      {
        if (!(this.table[index] is List<string> stringList))
          return false;
        stringList.Add(strArray[index].Trim(this.trimChars));
        ++index;
      }
      ++this.count;
      return true;
    }

    public string GetFormattedHeader()
    {
      StringBuilder stringBuilder = new StringBuilder();
      // The header starts with one space and ends with CRLF; ["Code","Text"] becomes "
      // Code,Text\r\n".
      stringBuilder.Append(" ");
      for (int index = 0; index < this.dataNames.Count; ++index)
      {
        stringBuilder.Append(index == this.dataNames.Count - 1 ? this.dataNames[index] : this.dataNames[index] + (object) this.separator);
      }
      stringBuilder.Append("\r\n");
      return stringBuilder.ToString();
    }

    public string GetFormattedLine(int lineIndex, string additionalSeparator = null)
    {
      StringBuilder stringBuilder = new StringBuilder();
      IList<string> rowValues = this[lineIndex];
      for (int index = 0; index < rowValues.Count; ++index)
        stringBuilder.Append(index == rowValues.Count - 1 ? rowValues[index] + additionalSeparator + (object) this.terminator : rowValues[index] + additionalSeparator + (object) this.separator);
      return stringBuilder.ToString();
    }

    private IList<string> GetRowValues(int index)
    {
      // Returns null for an empty table or a negative index; an index at or beyond Count makes the
      // list indexer throw.
      if (this.table == null || this.table.Count == 0 || index < 0)
        return (IList<string>) null;
      List<string> stringList = new List<string>();
      for (int index1 = 0; index1 < this.table.Count; ++index1)
      {
        if (!(this.table[index1] is List<string> stringList1))
          return (IList<string>) null;
        stringList.Add(stringList1[index]);
      }
      return (IList<string>) stringList;
    }
  }
}
