// Stands in for Converter.exe, the outside HTML-to-PDF converter that 081's PdfReportArchiver runs from the
// installation folder as "Converter <report> <pdf>": there is no converter here, so it writes nothing and
// fails, and the archiver leaves the archive target untouched.
using System;

internal static class Program
{
    private static int Main(string[] args)
    {
        Console.Error.WriteLine("No HTML-to-PDF converter is available here; nothing was written.");
        return 1;
    }
}
