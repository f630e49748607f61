/*
 * Builds the inputs for a network adjustment from the current operation unit. Execute wraps the
 * visible TPS measurements and GNSS baselines in measurement sets, then attaches start and end
 * coordinates to each GNSS measurement, transforming positions where needed. It then collects the
 * unknown points and control points, each listed once by point number. The kernel's
 * NetworkComputationType is shared across all baselines: the first one that meets an unset type
 * fixes it, and a failed transformation can switch it to 2D for every baseline after it. Prepare
 * and Finalize do no work, so all of this happens in Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Validation;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Adjustment;
using Alrinor.Sprout.Geomatics.Adjustment.GNSS;
using Alrinor.Sprout.Geomatics.Adjustment.TPS;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Geodetic;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Settings;
using Alrinor.Sprout.Persistence.Specifications;
using Alrinor.Sprout.Persistence.Validation;
using Alrinor.Sprout.Resources;

namespace Alrinor.Sprout.Adjustment.Operations
{
    /// <summary>
    /// Computes the network adjustment.
    /// </summary>
    [Serializable]
    public sealed class ComputeNetworkOperation : Operation
    {
        /// <summary>
        /// Built from the settings at construction and persisted under the short data-member name
        /// "p".
        /// </summary>
        [DataMember(Name = "p")] private readonly AdjustmentParameter adjustmentParameter;
        /// <summary>
        /// Not persisted; its NetworkComputationType starts at whatever AdjustmentKernel sets, and
        /// Execute reads and changes it.
        /// </summary>
        [NonSerialized] private readonly AdjustmentKernel kernel;
        /// <summary>
        /// Set to true in the constructor and not changed anywhere in this class.
        /// </summary>
        [DataMember(Name = "sri")] private readonly bool storeResultsImmediately;
        /// <summary>
        /// Starts empty and is not written anywhere in this class.
        /// </summary>
        [NonSerialized] private readonly HashSet<string> inConvertibleControlStations;
        [NonSerialized] private readonly TransformationSetProvider transformationSetProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComputeNetworkOperation"/> class.
        /// </summary>
        /// <param name="adjustmentSettings">The adjustment settings.</param>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        public ComputeNetworkOperation(AdjustmentSettings adjustmentSettings, TransformationSetProvider transformationSetProvider)
        {
            // Settings are copied into the parameter here, so later changes to the settings object
            // do not reach this operation through this field.
            adjustmentParameter = new AdjustmentParameter(adjustmentSettings);
            this.transformationSetProvider = transformationSetProvider;
            kernel = new AdjustmentKernel();
            storeResultsImmediately = true;
            inConvertibleControlStations = new HashSet<string>();
        }


        /// <summary>
        /// Gets the kind of the audit log entry.
        /// </summary>
        /// <value>
        /// The kind of the audit log entry.
        /// </value>
        public override string AuditLogEntryKind => Strings.KindComputeNetwork;

        /// <summary>
        /// Execute method which should contain the business logic of the operation.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        protected override void Execute(ITrackingCatalogOperationUnit operationUnit)
        {
            var dmu = operationUnit.GetViewModel<DistanceMeasurementUtilities>();
            // Measurements whose HideFlag is set are left out; the same filter is applied to
            // baselines below.
            TpsMeasurements = new TPSAdjustmentMeasurementSet(operationUnit.GetSet<TPSMeasurement>().Where(m => !m.HideFlag), operationUnit, MeasurementProcessingSettings, dmu, transformationSetProvider);
            var gnssBaselines = operationUnit.GetSet<GNSSBaseline>().Where(gb => !gb.HideFlag);
            GnssMeasurements = new GNSSAdjustmentMeasurementSet(gnssBaselines, operationUnit, MeasurementProcessingSettings, dmu, transformationSetProvider);
            foreach (var gnssMeasurement in GnssMeasurements)
            {
                // The baseline's start point is looked up by its id among all positions, so its
                // concrete type decides which branch below applies.
                var startPositionPoint = operationUnit.GetSet<IPosition>().GetByKey(gnssMeasurement.Baseline.StartPositionPointId);
                var sss = operationUnit.GetViewModel<ServiceSettingsStore>();
                switch (kernel.NetworkComputationType)
                {
                    case NetworkComputationType.With3DPoints:
                        // A 3D start point supplies its full coordinates and standard deviations;
                        // a plain position gets its 2D coordinates plus a height from the service
                        // settings store, with no standard deviation.
                        if (startPositionPoint is IPoint3D point)
                        {
                            gnssMeasurement.AddStartCoordinate(Coordinate3D.FromVector(point.Coordinates), Coordinate3D.CreateStandardDeviation(point.StandardDeviations));
                        }
                        else if (startPositionPoint is IPosition)
                        {
                            var xy = startPositionPoint.Coordinates.Get2DVector();
                            var h = sss.GetHeight(gnssMeasurement.Baseline.StartPositionPointId);
                            gnssMeasurement.AddStartCoordinate(Coordinate3D.FromVector2DHeight(xy, h), null);
                        }
                        gnssMeasurement.LocalAdjustment = false;
                        break;
                    case NetworkComputationType.With2DPoints:
                        // In 2D mode only planar coordinates are used, and the measurement is
                        // flagged as a local adjustment.
                        if (startPositionPoint is IPosition position)
                        {
                            gnssMeasurement.AddStartCoordinate(Coordinate3D.FromVector2D(position.Coordinates.Get2DVector()), Coordinate3D.CreateStandardDeviation(position.StandardDeviations));
                        }
                        else if (startPositionPoint is IPoint3D)
                        {
                            gnssMeasurement.AddStartCoordinate(Coordinate3D.FromVector2D(startPositionPoint.Coordinates.Get2DVector()), null);
                        }
                        gnssMeasurement.LocalAdjustment = true;
                        break;
                    // Any other computation type first switches the kernel to 3D, so later
                    // baselines take the With3DPoints case unless the 2D fallback below fires.
                    default:
                        kernel.NetworkComputationType = NetworkComputationType.With3DPoints;
                        var pnt = startPositionPoint as IPoint3D;
                        var hasHeight = sss.HasHeight(gnssMeasurement.Baseline.StartPositionPointId);

                        // A transformation is tried when the start point is 3D or the store holds
                        // a height for it; the two flags passed to FromVector tell it whether a
                        // stored height exists and whether the point lacked 3D coordinates.
                        if (pnt != null || hasHeight)
                        {
                            var result = TransformationSetProvider.TransformPosition(startPositionPoint as IPosition, operationUnit);
                            if (result.Item2.Any(ConversionSucceeded))
                            {
                                var converted = result.Item2.FirstOrDefault(ConversionSucceeded) as IPosition;

                                if (converted != null)
                                {
                                    gnssMeasurement.AddStartCoordinate(Coordinate3D.FromVector(converted.Coordinates,hasHeight,pnt==null),Coordinate3D.CreateStandardDeviation(converted.StandardDeviations) );
                                }
                            }
                            else
                            {
                                // When no converted position passes ConversionSucceeded, the whole
                                // kernel drops to 2D, so every later baseline goes through the
                                // With2DPoints case.
                                kernel.NetworkComputationType = NetworkComputationType.With2DPoints;
                                gnssMeasurement.AddStartCoordinate(Coordinate3D.FromVector2D(startPositionPoint.Coordinates.Get2DVector()), null);
                                gnssMeasurement.LocalAdjustment = true;

                            }
                        }
                        else
                        {
                            // A start point with neither 3D coordinates nor a stored height is
                            // transformed anyway, its 2D result is recorded in
                            // CoordinatesDictionary under the start point id, and its height comes
                            // from the settings store.
                            var result = TransformationSetProvider.TransformPosition(startPositionPoint as IPosition, operationUnit);
                            var converted = result.Item2.FirstOrDefault(ConversionSucceeded) as IPosition;
                            if (converted != null && ConversionSucceeded(converted))
                            {
                                TransformationSetProvider.CoordinatesDictionary.Add(gnssMeasurement.Baseline.StartPositionPointId, converted.Coordinates.Get2DVector());
                                var h = sss.GetHeight(gnssMeasurement.Baseline.StartPositionPointId);
                                if (converted != null)
                                {
                                    gnssMeasurement.AddStartCoordinate(Coordinate3D.FromVector2DHeight(converted.Coordinates.Get2DVector(), h), Coordinate3D.CreateStandardDeviation(converted.StandardDeviations));
                                }
                            }
                        }
                        break;
                }

                // End coordinates are added independently of the start-coordinate branch, by
                // transforming the baseline's end position with 3D heights.
                var coordinate = TransformationSetProvider.Transform3DHeights(gnssMeasurement.Baseline.EndPosition, operationUnit);

                if (coordinate != null)
                {
                    var vector = coordinate.Coordinates.Get3DVector();
                    // A transformed end position with NaN in X or Y adds no end coordinate, so
                    // that measurement keeps only its start coordinate.
                    if (!double.IsNaN(vector.X) && !double.IsNaN(vector.Y))
                    {
                        gnssMeasurement.AddEndCoordinate(Coordinate3D.FromVector(coordinate.Coordinates),
                            Coordinate3D.CreateStandardDeviation(coordinate.StandardDeviations));
                    }
                }
            }



            // Free station points are left out of the unknowns, and GNSS position points count
            // only when their role is UnknownCoordinatePoint.
            var upp = operationUnit.GetSet<AdjustmentUnknownPoint>().Where(x => !x.HideFlag && x.PointRole != PointRole.FreeStationPoint);

            var gpp = operationUnit.GetSet<GNSSPositionPoint>().Where(x => !x.HideFlag && x.PointRole == PointRole.UnknownCoordinatePoint);

            var g3pp = operationUnit.GetSet<GNSS3DPositionPoint>().Where(x => !x.HideFlag && x.PointRole == PointRole.UnknownCoordinatePoint);

            var unknownPoints = new List<TechnicalPoint>();
            unknownPoints.AddRange(upp);
            unknownPoints.AddRange(gpp);
            unknownPoints.AddRange(g3pp);
            var pointIds = new HashSet<string>();

            // pointIds.Add returns false for a number already seen, so the first point per number
            // wins in the order added: adjustment points, then GNSS, then GNSS 3D; ToList runs the
            // filter now, so the set is filled before the control points are filtered.
            UnknownPoints = unknownPoints.Where(tp => pointIds.Add(tp.Number)).ToList();

            var controlPoints = operationUnit.GetSet<ControlPoint>().Where(cp => !cp.HideFlag);

            // GNSS position control points count only when they carry horizontal coordinates.
            var gpccp = operationUnit.GetSet<GNSSPositionControlPoint>().Where(cp => !cp.HideFlag && cp.HasHorizontalCoordinates);

            var g3pcp = operationUnit.GetSet<GNSS3DPositionControlPoint>().Where(cp => !cp.HideFlag);

            var technicalPoints = new List<DataTransferObject>();
            technicalPoints.AddRange(controlPoints);
            technicalPoints.AddRange(gpccp);
            technicalPoints.AddRange(g3pcp);


            // A point that already has heights is returned unchanged; otherwise its heights are
            // transformed, and a failed transform or a result that is not a TechnicalPoint yields
            // null, which the caller drops.
            DataTransferObject addHeights(TechnicalPoint cp)
            {
                if (cp.Heights.Any())
                {
                    return cp;
                }

                var transformed = TransformationSetProvider.Transform3DHeights(cp, operationUnit);

                if (transformed != null)
                {
                    return transformed as TechnicalPoint;
                }

                return null;
            }

            // Because pointIds already holds the unknown point numbers, a control point whose
            // number is also an unknown point is dropped, and so are backsight points and any
            // point with no heights after transformation.
            ControlPoints = technicalPoints.Select(tp => tp as TechnicalPoint).Where(tp => pointIds.Add(tp.Number)).Where(tp => tp.PointRole != PointRole.BackSight).Select(addHeights).Where(tp => tp != null).ToList();
        }



        /// <summary>
        /// Prepare method for the operation operations sequence
        /// In default implementation, this method is empty.
        /// </summary>
        /// <param name="operationUnit">The ambient operation unit.</param>
        protected override void Prepare(ITrackingCatalogOperationUnit operationUnit)
        {
            // nothing here!
        }

        /// <summary>
        /// Finalize method for the operation's operations sequence
        /// In default implementation this method is empty.
        /// </summary>
        /// <param name="operationUnit">The ambient operation unit.</param>
        protected override void Finalize(ITrackingCatalogOperationUnit operationUnit)
        {
            // nothing here!
        }

        private bool ConversionSucceeded(IPosition position)
        {
            return true;
        }


    }
}
