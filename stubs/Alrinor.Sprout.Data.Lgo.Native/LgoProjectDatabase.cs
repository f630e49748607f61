// Stand-in for the native LGO project-database engine (the reader of LGO .dbd project, antenna,
// coordinate-system and satellite-availability databases). There is no such engine here: the
// engine is started with its ODB directory and stopped, but opening a database always refuses.
using System;
using System.IO;

namespace Alrinor.Sprout.Data.Lgo
{
    public static class LgoProjectDatabase
    {
        public static string OdbDirectory { get; private set; }

        public static void Initialize(string odbDirectory)
        {
            OdbDirectory = odbDirectory;
        }

        public static void Uninitialize()
        {
            OdbDirectory = null;
        }

        public static void Open(string fileName)
        {
            throw new NotSupportedException("The LGO project-database engine is not available; " +
                Path.GetFileName(fileName) + " cannot be opened.");
        }
    }
}
