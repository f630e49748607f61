/*
 * Tests the point-cloud reduce command without a real document. Stand builds each interface from a
 * dictionary that maps member names to handlers; a property getter appears under its get_ name,
 * such as get_Scans. The context returns a query cache and a catalog. The cache's scan rule
 * enumerates two scans, and the catalog's history records each argument passed to Do. The command
 * must call Do exactly once, with a composite that holds one reduce operation per scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Scanning.Tests
{
    public class FilterTests
    {
        /// <summary>
        /// The view group's point-cloud filter reduces every scan of the project by the chosen percentage in one undoable
        /// step (a composite of one reduce operation per scan).
        /// </summary>
        [Fact]
        public void Filter_ReducesEveryScanInOneHistoryStep()
        {
            var scans = new List<Scan> { new Scan(), new Scan() };
            var done = new List<object>();
            // Records the first argument of each Do call and returns null; the asserts inspect
            // this recorded list.
            var history = Stand<IOperationHistory>.Of(new Dictionary<string, Func<object[], object>> { ["Do"] = args => { done.Add(args[0]); return null; } });
            var catalog = Stand<IPersistenceCatalog>.Of(new Dictionary<string, Func<object[], object>> { ["get_History"] = _ => history });
            // The enumerator and the count both come from the same two-item list, so they always
            // agree.
            var scanRule = Stand<ICollectionCacheRule<Scan>>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetEnumerator"] = _ => scans.GetEnumerator(),
                ["get_Count"] = _ => scans.Count
            });
            var cache = Stand<IQueryCache>.Of(new Dictionary<string, Func<object[], object>> { ["get_Scans"] = _ => scanRule });
            var context = Stand<IDocumentContext>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_QueryCache"] = _ => cache,
                ["get_Catalog"] = _ => catalog
            });

            // 50 is the percentage to reduce by.
            CloudProcessing.ReduceClouds(new ReduceCloudsCommandParameter(context, 50, true));

            var step = Assert.IsType<CompositeOperation>(Assert.Single(done));
            // 2 = one reduce operation for each scan in the list.
            Assert.Equal(2, step.Operations.Count);
            Assert.All(step.Operations, operation => Assert.IsType<ReduceScanOperation>(operation));
        }
    }
}
