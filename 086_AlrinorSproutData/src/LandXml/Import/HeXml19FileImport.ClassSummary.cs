using System.IO;

using Alrinor.Sprout.Data.LandXml.Export;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// LandXML File import converter is an utility that takes in a source for the LandXML file path and generates the Data Collector format job. It provides the 
    /// conversion of the LandXML to Data Collector jobs.
    /// </summary>
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
    }
}
