/*
 * Collects everything that must be deleted or edited when a setup is removed. The instance Prepare
 * fetches the setup and adds query types to QueryCache, then calls the static Prepare, which other
 * delete operations can also call. The static Prepare pushes the setup into the shared
 * DeleteContext, then spreads the delete to dependent items, passing each one to the matching
 * operation's static Prepare. Images and image groups that remain are edited through writable
 * clones to drop the setup, then recorded as modified.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class DeleteSetupEntityOperation : DeleteOperation<SetupEntity>
    {
        internal DeleteSetupEntityOperation(DeleteContext deleteContext)
            : base(deleteContext)
        {
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            SetupEntity setup = Context.Fetch<SetupEntity>(operationUnit);

            QueryCache.AppendBatchQueryTypes(new Type[]
            {
                typeof(Image),
                typeof(@Group),
                typeof(Image),
                typeof(@ImageGroup),
                typeof(Measurement),
                typeof(Scan)
            });

            Prepare(Context, operationUnit, operationUnit.QueryCache, setup);

            // Base preparation runs only after the static Prepare has filled the context.
            base.Prepare(operationUnit);
        }
        
        internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, ISetup setup)
        {
            // A setup already in the context is not processed a second time.
            if (operation.Contains(setup))
            {
                return;
            }

            // The setup is pushed before its dependents so that the later All(Contains) checks
            // count it as deleted.
            operation.PushBack(setup.Entity());

            var tpsInstrumentSetup = setup as TPSInstrumentSetup;
            // Shared instrument info is deleted only when every setup that uses it is being
            // deleted. For example, if setups A and B use it and only A is deleted, it stays.
            if (tpsInstrumentSetup != null && tpsInstrumentSetup.InstrumentInfo != null
                && queryCache.TPSInstrumentInfoToTPSInstrumentSetup[tpsInstrumentSetup.InstrumentInfo].All(operation.Contains<TPSInstrumentSetup>))
            {
                operation.PushBack(tpsInstrumentSetup.InstrumentInfo.Entity());
            }

            var gnssInstrumentSetup = setup as GNSSInstrumentSetupEntity;
            // Only moving intervals go with the setup; other occupation kinds are left alone.
            if (gnssInstrumentSetup != null && gnssInstrumentSetup.Interval != null && gnssInstrumentSetup.Interval.OccupationKind == OccupationKind.Moving)
            {
                DeleteGNSSIntervalOperation.Prepare(operation, operationUnit, queryCache, gnssInstrumentSetup.Interval);
            }

            // A technical point goes only when all setups on it are in the context, and the same
            // rule applies.
            if (setup.TechnicalPoint != null && queryCache.TechnicalPointToSetup[setup.TechnicalPoint].All(operation.Contains<SetupEntity>))
            {
                DeleteTechnicalPointOperation.Prepare(operation, operationUnit, queryCache, setup.TechnicalPoint, null, null, true);
            }

            queryCache.SetupToMeasurement[setup].Concat(queryCache.TargetSetupToGNSSBaseline[setup]).ToList().ForEach(m => DeleteMeasurementEntityOperation.Prepare(operation, operationUnit, queryCache, m));

            foreach (GNSSChain chain in queryCache.SetupToGNSSChain[setup].Where<GNSSChain>(c => !operation.Contains<GNSSChain>(c)))
            {
                operation.PushBack(chain);
            }

            queryCache.SetupToScan[setup].ToList().ForEach(s => DeleteScanOperation.Prepare(operation, operationUnit, queryCache, s));
            queryCache.SetupToImage[setup].ToList().ForEach(i =>
            {
                List<ImageGroup> list;
                DeleteImageOperation.Prepare(operation, operationUnit, queryCache, i, out list);
            });

            // Every owned image is checked, not only this setup's images; a false RemoveOwner
            // means the setup was not an owner, so the clone is not recorded.
            foreach (Image image in from i in queryCache.Images
                                        where i.Owners != null && i.Owners.Count > 0
                                        select operationUnit.GetWritableClone(i))
            {
                if (!image.RemoveOwner(setup.Entity())) continue;
                operation.AddModified(image);
            }
            foreach (ImageGroup imageGroup in from imageGroup in queryCache.SetupToImageGroup[setup]
                                              where !operation.Contains<ImageGroup>(imageGroup) 
                                              select operationUnit.GetWritableClone<ImageGroup>(imageGroup))
            {
                // A group is marked modified only when at least one station with an identical
                // setup was removed.
                if (imageGroup.ImageStations.RemoveWhere<IImageStation>((IImageStation imageStation) => setup.IsIdentical(imageStation.Setup)) > 0)
                {
                    operation.AddModified(imageGroup);
                }
            }
        }
    }
}
