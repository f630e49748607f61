namespace Alrinor.Sprout.Data.Rinex
{
    using System;

    /// <summary>
    /// A RINEX file as RinexFile.Open (import) and RinexFile.New (export) hand it to the data import and export.
    /// </summary>
    internal interface IRinexFile : IDisposable
    {
        ImportResult Import(DataContext context);

        ExportResult Export(DataContext context);
    }
}
