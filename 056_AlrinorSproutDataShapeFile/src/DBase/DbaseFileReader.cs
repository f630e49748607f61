/*
 * Reads the dBase attribute table beside a shapefile into rows, each a list of typed values, one
 * per field. The constructor swaps the extension and opens the file only if it exists. ReadAll
 * reads the header, then calls ReadData until the header's record count is reached or the stream
 * ends; deleted records are skipped. Exceptions inside ReadAll are logged and turned into a false
 * result, and Dispose closes the reader and the stream.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

using Alrinor.Sprout.Math.Units;

using NLog;

namespace Alrinor.Sprout.Data.ShapeFile.DBase
{
  internal sealed class DbaseFileReader : IDisposable
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private readonly string fileName;
    private readonly FileStream fileStream;
    private readonly BinaryReader reader;

    private bool isDisposed;
    private IList<IList<object>> data;
    private DbaseFileHeader header;
    private int recordsRead;

    public DbaseFileReader(string shpFileName)
    {
      if (shpFileName == null)
      {
        throw new ArgumentNullException("shpFileName");
      }

      // For example, "data/roads.shp" becomes "data/roads.dbf".
      this.fileName = Path.ChangeExtension(shpFileName, ".dbf");

      if (!File.Exists(this.fileName))
      {
        // A missing file leaves both streams null, so ReadAll later returns false.
        return;
      }

      this.fileStream = File.OpenRead(this.fileName);
      this.reader = new BinaryReader(this.fileStream);
    }

    public bool IsDisposed
    {
      get
      {
        return this.isDisposed;
      }
      private set
      {
        this.isDisposed = value;
      }
    }

    internal IList<IList<object>> Data
    {
      get
      {
        return this.data;
      }
      private set
      {
        this.data = value;
      }
    }

    internal DbaseFileHeader Header
    {
      get
      {
        return this.header;
      }
      private set
      {
        this.header = value;
      }
    }

    public void Dispose()
    {
      // Only the first call closes the streams; later calls return at once.
      if (IsDisposed)
      {
        return;
      }

      IsDisposed = true;

      Dispose(true);

      GC.SuppressFinalize(this);
    }

    internal bool ReadAll()
    {
      bool result;

      if (IsDisposed)
      {
        return false;
      }

      // This covers the missing-file case from the constructor.
      if ((this.fileStream == null) || (this.reader == null))
      {
        return false;
      }

      try
      {
        this.Header = new DbaseFileHeader();

        // When the header read returns false, Data is not assigned, yet the method still returns
        // true.
        if (this.Header.Read(this.reader, this.fileName))
        {
          this.Data = new List<IList<object>>();
          this.recordsRead = 0;

          // The stream-length check stops the loop early on a file shorter than its header claims.
          while ((this.recordsRead < this.Header.NumRecords) &&
                 (this.fileStream.Position != this.fileStream.Length))
          {
            ReadData();
          }
        }

        result = true;
      }
      catch (Exception ex)
      {
        // This also catches the NotSupportedException that ReadData throws for an unknown field
        // type.
        Logger.Error(System.Globalization.CultureInfo.CurrentUICulture, ex);

        result = false;
      }

      return result;
    }

    private void Close()
    {
      if (this.reader != null)
      {
        this.reader.Close();
      }

      if (this.fileStream != null)
      {
        this.fileStream.Close();
      }
    }

    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        Close();
      }
    }

    /// <summary>
    /// Reads records until one is not marked deleted or the header's count is used up. Each deleted
    /// record still counts toward recordsRead.
    /// </summary>
    private void ReadData()
    {
      List<object> list;
      char deletedFlag;
      int position;

      do
      {
        list = new List<object>(this.Header.NumFields);
        // The first byte of each record is the deletion flag, where '*' marks a deleted record.
        deletedFlag = this.reader.ReadChar();
        this.recordsRead++;
        // Starts at 1 to count the flag byte, so position tracks how far into the record the
        // fields reach.
        position = 1;

        for (var i = 0; i < this.Header.NumFields; i++)
        {
          var length = this.Header.Fields[i].Length;
          position += length;
          var dbaseType = this.Header.Fields[i].DbaseType;
          var decimalCount = this.Header.Fields[i].DecimalCount;
          object value = null;

          switch (dbaseType)
          {
            case 'C':
              if (this.Header.Encoding == null)
              {
                // Without a header encoding, the characters come from the reader, and NUL padding
                // is removed as well as whitespace.
                value = new string(this.reader.ReadChars(length)).Trim().Replace("\0", string.Empty);
              }
              else
              {
                var bytes = this.reader.ReadBytes(length);
                value = this.Header.Encoding.GetString(bytes, 0, bytes.Length).Trim();
              }
              break;

            case 'D':
              // Reads a fixed 8 characters in YYYYMMDD layout: characters 0–3 are the year, 4–5
              // the month and 6–7 the day.
              var dateChars = this.reader.ReadChars(8);
              int year;
              int month;
              int day;

              if (!int.TryParse(new string(dateChars, 0, 4), NumberStyles.Integer, CultureInfo.InvariantCulture, out year))
              {
                // A part that fails to parse leaves the value null.
                break;
              }

              if (!int.TryParse(new string(dateChars, 4, 2), NumberStyles.Integer, CultureInfo.InvariantCulture, out month))
              {
                break;
              }

              if (!int.TryParse(new string(dateChars, 6, 2), NumberStyles.Integer, CultureInfo.InvariantCulture, out day))
              {
                break;
              }

              // A zero or out-of-range part gives an empty string instead of a date.
              if ((day > 0) && (year > 0) && (month > 0) && (month <= 12))
              {
                value = DateTimeFormatter.Default.ToString(new DateTime(year, month, day), DateTimeFormat.FormatKindDate);
              }
              else
              {
                value = string.Empty;
              }
              break;

            case 'L':
              // Reads one byte. T, t, Y and y give true; any other byte gives false.
              var ch = (char) this.reader.ReadByte();
              value = (ch == 'T') || (ch == 't') || (ch == 'Y') || (ch == 'y');
              break;

            case 'N':
            case 'F':
              var str = new string(this.reader.ReadChars(length)).Trim();
              int intValue;
              long longValue;
              double doubleValue;

              // With no decimals, an int is tried first. A value too large for it, such as
              // "3000000000", falls through to long, and anything else is parsed as a double. Text
              // that fails all three leaves the value null.
              if ((decimalCount == 0) &&
                  int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
              {
                value = intValue;
              }
              else if ((decimalCount == 0) &&
                       long.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out longValue))
              {
                value = longValue;
              }
              else if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue))
              {
                value = doubleValue;
              }
              break;

            default:
              throw new NotSupportedException("Unsupported dBase field type: " + dbaseType.ToString());
          }

          list.Add(value);
        }

        // Skips any bytes left in the record. For example, with RecordLength 30 and fields
        // totalling 25, position is 26 and 4 bytes are skipped.
        if (position < this.Header.RecordLength)
        {
          this.reader.ReadBytes(this.Header.RecordLength - position);
        }
      }
      while ((deletedFlag == '*') && (this.recordsRead < this.Header.NumRecords));

      if (deletedFlag != '*')
      {
        // A deleted record that used up the last count is dropped, so Data can hold fewer rows
        // than NumRecords.
        this.Data.Add(list);
      }
    }
  }
}
