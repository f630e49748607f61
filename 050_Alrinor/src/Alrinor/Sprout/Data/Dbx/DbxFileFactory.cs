// Stands in for the native DBX writer of the original mixed-mode assembly (the C++/CLI engine behind
// Module1), which this repository does not hold. It writes nothing: every job it is asked to create
// is refused.
using System;

namespace Alrinor.Sprout.Data.Dbx
{
    internal static class DbxFileFactory
    {
        internal static IDbxFile CreateDbxFile(string fileName, string path)
        {
            throw new NotSupportedException("The native DBX writer is not available; no DBX job can be created.");
        }
    }
}
