using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;

using RazorEngine.Templating;

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTPSMeasurementsAndScans : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionTPSMeasurementsAndScans()
        {
        }

        public override void Execute()
        {
            WriteLiteral("<general>");

            ITPSInstrumentSetup setup = Model.DynamicParameters.Setup as ITPSInstrumentSetup;
            IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;

            WriteLiteral("</general>");
            WriteLiteral("<general>");

            if (setup != null)
            {
                List<IMetadataProvider> providers = Model.Content.SetupToTPSMeasurement[setup].
                    Concat<IMetadataProvider>(Model.Content.SetupToScan[setup]).OrderBy((e) => { return e.DateTime(); }).ToList();

                if (providers.Count > 0 )
                {
                    var providerGroups = ChunkOn(providers, (current, previous) => { return current != null && previous != null && previous.GetType().BaseType.IsInstanceOfType(current) == false; });
                    int counter = 1;
                    foreach (IList<IMetadataProvider> group in providerGroups)
                    {
                        IEnumerable<ITPSMeasurement> measurements = group.OfType<ITPSMeasurement>();
                        if (measurements.Any())
                        {
                            WriteLiteral("<set_up>");
                            Write(this.Include("Reports/ReportSectionTPSMeasurementsData.cshtml", Model.WithParameters(Tuple.Create<IEnumerable<ITPSMeasurement>, int>(measurements, counter))));
                            counter += group.Count;
                        }
                        else
                        {
                            IEnumerable<IScan> scans = group.OfType<IScan>();
                            if (scans.Any())
                            {
                                WriteLiteral("<set_up>");
                                Write(this.Include("Reports/ReportSectionScanData.cshtml", Model.WithParameters(Tuple.Create<IEnumerable<IScan>, IUnitSettings, int>(scans, unitSettings, counter))));
                                counter += group.Count;
                            }
                        }
                    }
                }
            }
            WriteLiteral("</general>");
            
        }

        private static IEnumerable<IList<T>> ChunkOn<T>(
            IEnumerable<T> source,
            Func<T, T, bool> startChunk)
        {
            var previous = default(T);

            var list = new List<T>();

            // Get the enumerator
            using (var iter = source.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    // If we should start a chunk here
                    if (startChunk(iter.Current, previous) && list.Count > 0)
                    {
                        // start a new 
                        yield return list;
                        list = new List<T>();
                    }

                    // add the value ot the container
                    list.Add(iter.Current);

                    // set the back value
                    previous = iter.Current;
                }
            }

            // Add the last items
            if (list.Count > 0) yield return list;
        }
    }
    
}
