/*
 * Sets up delimited reading from a file or stream and skips to the start row before returning.
 */
using System.IO;

namespace Alrinor.Sprout.Data.Ascii
{
    public partial class AsciiReader
    {
        public AsciiReader(string filename, string delimiter, bool treatConsecutiveDelimitersAsOne, int startRow)
            : this(File.OpenRead(filename), delimiter, treatConsecutiveDelimitersAsOne, startRow)
        {
        }

        public AsciiReader(Stream stream, string delimiter, bool treatConsecutiveDelimitersAsOne, int startRow)
        {
            // Each character separates on its own: a delimiter of ";," splits on either one.
            delimiters = delimiter.ToCharArray();
            this.treatConsecutiveDelimitersAsOne = treatConsecutiveDelimitersAsOne;
            readFields = DelimitedReadFields;
            streamReader = new StreamReader(stream);

            GoToStartRow(startRow);
        }
    }
}
