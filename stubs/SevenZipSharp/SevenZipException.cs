// Stand-in for SevenZipSharp's SevenZipException (not served on NuGet): the error type the library raises for an archive it
// cannot read; callers catch it.
using System;

namespace SevenZip
{
    public class SevenZipException : Exception
    {
        public SevenZipException(string message)
            : base(message)
        {
        }

        public SevenZipException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
