// Stands in for the native DBX file access of the original mixed-mode assembly (the C++/CLI engine
// behind Module1), which this repository does not hold. It reads and writes nothing: every DBX file
// it is asked to open, describe or create is refused.
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Dbx
{
    internal static class DbxFileAccess
    {
        internal static IDbxFile OpenExisting(string filePath)
        {
            throw new NotSupportedException("The native DBX reader is not available; no DBX file can be opened.");
        }

        internal static Dictionary<string, string> GetFileInformation(string filePath)
        {
            throw new NotSupportedException("The native DBX reader is not available; no DBX file can be read.");
        }

        internal static IDbxFile CreateEmptyTransformationSetFile(string path)
        {
            throw new NotSupportedException("The native DBX writer is not available; no transformation set file can be created.");
        }
    }
}
