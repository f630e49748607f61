using System.Collections.Generic;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Level;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    // The backing fields of the export's bookkeeping properties (LandXml12FileExport.AreasAndSurfaces/.Alignments/.ProfilesAndLevelSurveys.cs); they
    // start empty and fill as features are written.
    internal partial class LandXml12FileExport
    {
        private Dictionary<string, Alrinor.Sprout.Data.LandXml.V12.Surface> dbk = new Dictionary<string, Alrinor.Sprout.Data.LandXml.V12.Surface>();
        private Dictionary<string, string> dbl = new Dictionary<string, string>();
        private Utility.Collections.IdentitySet<IAlignment> dbm = new Utility.Collections.IdentitySet<IAlignment>();
        private IDictionary<string, ILevelInstrumentInfo> dbo = new Dictionary<string, ILevelInstrumentInfo>();
        private Dictionary<string, string> dbn = new Dictionary<string, string>();
    }
}
