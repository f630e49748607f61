// Stand-in for the reporting engine's callback a renderer asks for an output stream with (Telerik.Reporting.Processing.CreateStream); only the members the engine parts in
// this repository use.
using System;
using System.IO;
using System.Text;

namespace Telerik.Reporting.Processing
{
    public delegate Stream CreateStream(string name, string extension, Encoding encoding, string mimeType);
}
