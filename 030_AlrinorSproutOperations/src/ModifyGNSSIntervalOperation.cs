using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class ModifyGNSSIntervalOperation : GenericModifiedTypeOperation<IGNSSInterval>
    {
        /// <summary>
        /// Constructs a <see cref="ModifyGNSSIntervalOperation"/> object with a valid <see cref="ModifiedType"/> and 
        /// <see cref="OperationContext"/>.
        /// </summary>
        public ModifyGNSSIntervalOperation(ModifiedType modifiedType, OperationContext context)
            : base(modifiedType, context)
        {
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            base.Execute(operationUnit);

            double oldAntennaHeight = OldValue.TrueVerticalAntennaHeight(double.NaN);
            double newAntennaHeight = NewValue.TrueVerticalAntennaHeight(double.NaN);

            // Nothing moves unless the true vertical antenna height actually changed between the
            // old and new interval.
            if (!Operation.AreEqual(oldAntennaHeight, newAntennaHeight))
            {
                // Baselines whose targets get repositioned from a measurement are recorded here,
                // so the second pass does not move them again from their own unshifted vectors.
                var updatedBaselines = new EntitySet<GNSSBaseline>();

                ISet<GNSSChain> chains = QueryCache.GNSSIntervalToGNSSChains[NewValue];
                // Only chains with a reference and at least one position are processed, and each
                // is replaced by a writable clone before its positions are edited.
                foreach (var chain in chains.Where(c => c.Reference != null && c.Positions.Count > 0).Select(operationUnit.GetWritableClone))
                {
                    // get the WGS84 cartesian reference position
                    var position = Extensions.ToCRS(operationUnit.TransformationSetProvider, chain.Reference.TechnicalPoint.DataSource, chain.Reference.Position(), CoordinateReferenceSystem.WGS84Cartesian, false);
                    // A chain whose reference cannot be expressed in WGS84 cartesian is left
                    // unchanged, along with the baselines computed from it.
                    if (position is null)
                    {
                        continue;
                    }

                    // baselines computed from the chain reference, by processing result
                    var baselines = QueryCache.GNSSBaselines
                        .Where(bl => bl.GNSSProcessingResult != null && bl.Source.IsIdentical(chain.Reference) && bl.Target is GNSSInstrumentSetup)
                        .ToDictionary(bl => bl.GNSSProcessingResult, GNSSProcessingMeasurementResultComparer.Instance);

                    bool chainModified = false;
                    // This flag is carried across iterations, and the loop stops at the first
                    // measurement past the interval, so any later measurement inside the interval
                    // would be skipped.
                    bool isPastInterval = false;
                    // update heights of all GNSSMeasurements
                    foreach (var measurement in chain.Positions)
                    {
                        // ignore measurements outside of the interval, stop once past it
                        if (!NewValue.IsInside(measurement.StartOfOccupation, out isPastInterval))
                        {
                            if (isPastInterval)
                            {
                                break;
                            }

                            continue;
                        }

                        // convert measurement to a point in the WGS84 cartesian space
                        Position newPosition = new Position(
                            CoordinateReferenceSystem.WGS84Cartesian, 
                                position.X + measurement.DX, position.Y + measurement.DY, position.Z + measurement.DZ, DimensionKind.XYZ);

                        // convert position to WGS84 ellipsoidal
                        if (!newPosition.ConvertWGS84CartesianToEllipsoidal())
                        {
                            // A failed conversion leaves this measurement, and the target of its
                            // baseline, untouched.
                            continue;
                        }

                        // account for the antenna height difference
                        newPosition.Z -= newAntennaHeight - oldAntennaHeight;

                        // set it back to WGS84 cartesian
                        if (!newPosition.ConvertWGS84EllipsoidalToCartesian())
                        {
                            continue;
                        }

                        // rewrite DX,DY,DZ
                        measurement.DX = newPosition.X - position.X;
                        // The vector is recomputed against the unchanged reference position. For
                        // example, raising the height from 1.5 m to 1.8 m lowers the measured
                        // point by 0.3 m along the ellipsoidal height.
                        measurement.DY = newPosition.Y - position.Y;
                        measurement.DZ = newPosition.Z - position.Z;
                        chainModified = true;

                        // update the target of the baseline computed for the given measurement
                        if (measurement.GNSSProcessingResult != null && baselines.TryGetValue(measurement.GNSSProcessingResult, out GNSSBaseline baseline))
                        {
                            // newPosition is back in WGS84 cartesian here, so the target point
                            // gets the same shifted point as the rewritten vector.
                            var cs = operationUnit.GetWritableClone(baseline.TargetTechnicalPoint());
                            cs.Position = newPosition;
                            operationUnit.Put(cs.Entity(), true);
                            updatedBaselines.Add(baseline);
                        }
                    }

                    if (chainModified)
                    {
                        // A chain is stored only when at least one of its vectors was rewritten.
                        operationUnit.Put(chain, true);
                    }
                }

                // update the targets of the remaining baselines measured in the interval
                var remainingBaselines = QueryCache.GNSSBaselines
                    .Where(bl => !updatedBaselines.Contains(bl) && bl.Target is GNSSInstrumentSetup setup && NewValue.IsIdentical(setup.Interval))
                    .GroupBy(bl => (ISetup)bl.Source, EntityIdComparer<ISetup>.Instance);
                // Grouping by source transforms each source position only once for all of its
                // baselines.
                foreach (var group in remainingBaselines)
                {
                    var sourcePosition = Extensions.ToCRS(operationUnit.TransformationSetProvider, group.Key.TechnicalPoint.DataSource, group.Key.Position(), CoordinateReferenceSystem.WGS84Cartesian, false);
                    if (sourcePosition is null)
                    {
                        continue;
                    }

                    foreach (var baseline in group)
                    {
                        // These targets are placed at the source plus the baseline's stored
                        // vector, which this operation does not change, and then moved by the
                        // antenna height difference like the chain measurements above.
                        Position targetPosition = new Position(
                            CoordinateReferenceSystem.WGS84Cartesian,
                                sourcePosition.X + baseline.DX, sourcePosition.Y + baseline.DY, sourcePosition.Z + baseline.DZ, DimensionKind.XYZ);
                        if (!targetPosition.ConvertWGS84CartesianToEllipsoidal())
                        {
                            continue;
                        }

                        targetPosition.Z -= newAntennaHeight - oldAntennaHeight;
                        if (!targetPosition.ConvertWGS84EllipsoidalToCartesian())
                        {
                            continue;
                        }

                        var targetPoint = operationUnit.GetWritableClone(baseline.TargetTechnicalPoint());
                        targetPoint.Position = targetPosition;
                        operationUnit.Put(targetPoint.Entity(), true);
                    }
                }
            }
        }

        protected override void Finalize(OperationUnit operationUnit)
        {
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
        }

        protected override void Reset(OperationUnit operationUnit)
        {
            // These types are registered for batch querying before the base reset runs, because
            // the chain, transformation set and measurement lookups in Execute rely on them.
            QueryCache.AppendBatchQueryTypes(typeof(GNSSChain), typeof(Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet), typeof(MeasurementEntity));
            base.Reset(operationUnit);
        }
    }
}
