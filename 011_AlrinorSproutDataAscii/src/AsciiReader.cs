using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Data.Ascii
{
    public partial class AsciiReader : IAsciiReader, IDisposable
    {
        private readonly char[] delimiters;
        private readonly List<int> fieldWidths;
        private readonly ReadFieldsHandler readFields;
        private readonly bool treatConsecutiveDelimitersAsOne;

        /// <summary>
        /// lineNumber starts at 0 and ReadLine increments it before comparing, so the first
        /// physical line is always treated as the header.
        /// </summary>
        private long headerLineNumber = 1;
        private bool isDisposed;
        private long lineNumber;
        private StreamReader streamReader;
        private string headerLine;
        private string[] headerFields;

        public AsciiReader(string filename, Dictionary<string, int> fieldsWidths, bool treatConsecutiveDelimitersAsOne, int startRow)
        {
            // Keys sort with the default string comparer, so a key "10" comes before a key "2".
            var fieldWidthsList = fieldsWidths
                .OrderBy(x => x.Key).Select(x => x.Value).ToList();
            // The -1 sentinel makes the last field take whatever remains of the line.
            fieldWidthsList.Add(-1);
            fieldWidths = fieldWidthsList;
            this.treatConsecutiveDelimitersAsOne = treatConsecutiveDelimitersAsOne;
            readFields = FixedWidthReadFields;
            streamReader = new StreamReader(File.OpenRead(filename));

            GoToStartRow(startRow);
        }

        public bool EndOfData => streamReader.EndOfStream;

        /// <summary>
        /// Gets the fields of the header line.
        /// </summary>
        public string[] HeaderFields
        {
            get => headerFields;
            private set => headerFields = value;
        }

        public long LineNumber => lineNumber;

        public bool TreatConsecutiveDelimitersAsOne => treatConsecutiveDelimitersAsOne;

        internal string Delimiter => delimiters.ToString();

        #region IDispose Members

        /// <summary>
        /// Closes the reader
        /// </summary>
        public void Dispose()
        {
            // Repeated calls return early, so Dispose can run more than once.
            if (isDisposed)
            {
                return;
            }

            streamReader.Close();
            streamReader = null;

            isDisposed = true;
        }

        #endregion

        /// <summary>
        /// Reads a row of fields
        /// if IsFileOfFixedWildth go to FixWidthReadFields(), else goto DelimitedReadFields();
        /// </summary>
        public string[] ReadFields()
        {
            return readFields();
        }

        private string[] DelimitedReadFields()
        {
            // Read next line from the file
            string currentLine = ReadLine();
            return DelimitedReadFields(currentLine);
        }

        private string[] DelimitedReadFields(string currentLine)
        {
            string[] rawFields;

            // Test for EOF or parse error.
            if (currentLine != null)
            {
                // Dropping empty strings also removes leading and trailing empties, so ",a,,b"
                // gives "a" and "b".
                if (treatConsecutiveDelimitersAsOne)
                {
                    // remove the empty fields
                    return
                        currentLine.Split(delimiters)
                        .Where(s => s.Length != 0)
                        .ToArray();
                }

                rawFields = currentLine.Split(delimiters);

                return rawFields;
            }

            // Callers get an empty array, not null, once the stream is exhausted.
            return new string[0];
        }

        private string[] FixedWidthReadFields()
        {
            return ReadFixFields();
        }
        
        private void GoToStartRow(int startRow)
        {
            // Past the end of the file, ReadLine still increments lineNumber, so this loop always
            // ends.
            while (lineNumber < startRow)
            {
                ReadLine();
            }
        }

        private string[] ReadFixFields()
        {
            List<string> fieldsList;
            var index = 0;
            int length;
            string nextField;

            string line;
            line = ReadLine();
            if (line == null)
            {
                return new string[0];
            }

            fieldsList = new List<string>();

            foreach (var column in fieldWidths)
            {

                length = column;


                // Each field is followed by one separator character, which index skips. With
                // widths 3, 2, -1 the line "abc;de;rest" gives "abc" at 0, "de" at 4, and "rest"
                // from 7. A line shorter than the widths need makes Substring throw
                // ArgumentOutOfRangeException.
                nextField = length < 0 ? line.Substring(index) : line.Substring(index, length);
                fieldsList.Add(nextField);
                index += length + 1;
            }

            return fieldsList.ToArray();
        }

        private string ReadLine()
        {
            lineNumber++;//go to the next line to read.

            if (lineNumber != headerLineNumber)
            {
                return streamReader.ReadLine();
            }

            headerLine = streamReader.ReadLine();//reads the header line of file.
            // The header line is split with the delimiter rules even in fixed-width mode.
            HeaderFields = DelimitedReadFields(headerLine);//breaks the title line in to fields, and put in to an array.

            return headerLine;
        }

        private delegate string[] ReadFieldsHandler();
    }
}
