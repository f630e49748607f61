/*
 * Static factory methods that build the parameter objects handed to context-menu commands, mostly
 * report commands, from the domain objects the user picked. Many of them wrap each domain object
 * through ObjectProvider<T>.TryCreate before passing it on. For collections, many first drop null
 * entries and then drop null TryCreate results with WhereNotNull. How null input is handled
 * differs by method: some pass null through via the null-conditional operator, some throw
 * ArgumentNullException, and one returns null. The class is abstract and holds only static
 * methods, so it keeps no state and the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Cogo;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Geomatics.Contracts.Math;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    /// Provides factory methods for creating <see cref="CommandParameters" />.
    /// </summary>
    public abstract class CommandParametersFactory
    {
        #region Factory Methods

        /// <summary>
        /// Wraps the adjustment result as an IResult through the non-generic ObjectProvider.Create,
        /// not through the TryCreate call that the other factories use.
        /// </summary>
        public static ResultReportParameters NewAdjustmentReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IAdjustmentResult adjustmentResult)
        {
            return new ResultReportParameters(
                documentContext,
                reportName,
                ObjectProvider.Create<IResult>(adjustmentResult));
        }
        
        public static ApplicationsReportParameters NewApplicationsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<IApplication> applications)
        {
            // A null applications sequence reaches the constructor as null. Otherwise, null
            // entries are removed before TryCreate and null TryCreate results are removed after
            // it. Select is deferred, so the wrapping runs when the parameters object enumerates
            // the sequence, not during this call.
            return new ApplicationsReportParameters(
                documentContext,
                reportName,
                applications?.WhereNotNull().Select(ObjectProvider<IApplication>.TryCreate).WhereNotNull());
        }

        public static AuditLogReportParameters NewAuditLogReportParameters(
            IDocumentContext documentContext,
            string reportName)
        {
            return new AuditLogReportParameters(documentContext, reportName);
        }
        
        /// <summary>
        /// Passes the clipping method through unchanged; no document context is involved.
        /// </summary>
        public static ClipPointCloudParameters NewClipPointCloudParameters(
            PointCloudClippingMethod clipingMethod)
        {
            return new ClipPointCloudParameters(clipingMethod);
        }

        /// <summary>
        /// Uses the same null handling as the applications report: a null sequence stays null, and
        /// null entries and null wrap results are both filtered out.
        /// </summary>
        public static CodeTablesReportParameters NewCodeTablesReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<ICodeTable> codeTables)
        {
            return new CodeTablesReportParameters(
                documentContext,
                reportName,
                codeTables?.WhereNotNull().Select(ObjectProvider<ICodeTable>.TryCreate).WhereNotNull());
        }

        public static CogoComputeForwardIntersectionParameters NewCogoComputeForwardIntersectionParameters(
            IDocumentContext documentContext,
            ITechnicalPoint technicalPoint)
        {
            // The null check covers only the point; documentContext is passed on without a check.
            if (technicalPoint == null)
            {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            // The single point is wrapped, and the TryCreate result is passed on as it is, with no
            // null filtering.
            return new CogoComputeForwardIntersectionParameters(
                documentContext,
                ObjectProvider<ITechnicalPoint>.TryCreate(technicalPoint));
        }

        public static CogoComputeForwardIntersectionParameters NewCogoComputeForwardIntersectionParameters(
            IDocumentContext documentContext,
            IEnumerable<IMeasurement> measurements)
        {
            // Unlike the report factories, a null measurements sequence throws here instead of
            // passing through as null.
            if (measurements == null)
            {
                throw new ArgumentNullException(nameof(measurements));
            }

            // Null entries are not removed before TryCreate; only null results of TryCreate are
            // dropped from the deferred sequence.
            return new CogoComputeForwardIntersectionParameters(
                documentContext,
                measurements.Select(ObjectProvider<IMeasurement>.TryCreate).WhereNotNull());
        }

        public static CogoComputePointParameter NewCogoComputePointParameter(
            IDocumentContext documentContext,
            ComputePointsMethodKind method)
        {
            return new CogoComputePointParameter(documentContext, method);
        }
        
        public static CogoResultsReportParameters NewCogoResultsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<ICogoApplication> cogoApplications)
        {
            // Null applications inside the sequence go straight to TryCreate without a prior
            // filter; only null results are removed afterwards.
            return new CogoResultsReportParameters(
                documentContext,
                reportName,
                cogoApplications?.Select(ObjectProvider<ICogoApplication>.TryCreate).WhereNotNull());
        }

        public static CreateCutFillMapParameters NewCreateCutFillMapCommandParameter(
            IDocumentContext documentContext,
            ISurface referenceSurface,
            ISurface targetSurface)
        {
            // A null surface is passed as null rather than being handed to TryCreate, so the
            // reference surface and the target surface can each be absent on their own.
            return new CreateCutFillMapParameters(
                documentContext,
                referenceSurface == null ? 
                    null : 
                    ObjectProvider<ISurface>.TryCreate(referenceSurface),
                targetSurface == null ?
                    null :
                    ObjectProvider<ISurface>.TryCreate(targetSurface));
        }

        public static CreateComparisonMapParameters NewCreateComparisonMapCommandParameter(
            IDocumentContext documentContext,
            IComparisonMapReference reference,
            IComparisonMapReference target)
        {
            // Each side becomes a one-element array. A null reference or target therefore gives an
            // array that holds null, not an empty array.
            return new CreateComparisonMapParameters(documentContext, new[] { reference }, new[] { target });
        }

        public static CreateComparisonMapParameters NewCreateComparisonMapCommandParameter(
            IDocumentContext documentContext,
            IEnumerable<IComparisonMapReference> references,
            IEnumerable<IComparisonMapReference> targets)
        {
            // The sequences are forwarded as they are, with no wrapping or filtering.
            return new CreateComparisonMapParameters(documentContext, references, targets);
        }
        
        public static CreateCutFillMapContoursParameters NewCreateCutFillMapContoursCommandParameter(
            IDocumentContext documentContext,
            ICutFillMap cutFillMap)
        {
            // The check is needed because both tolerances are read from cutFillMap directly below;
            // without it, a null map would fail with a NullReferenceException instead of a named
            // argument error.
            if (cutFillMap == null)
            {
                throw new ArgumentNullException(nameof(cutFillMap));
            }

            // Passes the wrapped map, a fixed 0d, and a two-element array read from the map: max
            // cut tolerance first, then max fill tolerance.
            return new CreateCutFillMapContoursParameters(
                documentContext,
                ObjectProvider<ICutFillMap>.TryCreate(cutFillMap),
                0d,
                new []{ cutFillMap.MaxCutTolerance, cutFillMap.MaxFillTolerance });
        }

        public static CreateGNSSObstructionParameters NewCreateGNSSObstructionCommandParameter(
            IDocumentContext documentContext,
            ISite site)
        {
            // The site goes to TryCreate even when it is null; this method has no null guard.
            return new CreateGNSSObstructionParameters(documentContext, ObjectProvider<ISite>.TryCreate(site));
        }

        public static CreateGNSSPlanningParameters NewCreateGNSSPlanningCommandParameter(
            IDocumentContext documentContext, 
            ISite site)
        {
            return new CreateGNSSPlanningParameters(documentContext, ObjectProvider<ISite>.TryCreate(site));
        }

        public static CreateGNSSPlanningParameters NewCreateGNSSPlanningCommandParameter(
            IDocumentContext documentContext,
            ISite site,
            IEnumerable<ISite> secondarySites)
        {
            // The primary site is wrapped on its own. Secondary sites follow the usual pattern: a
            // null sequence stays null, and null entries and null results are filtered out.
            return new CreateGNSSPlanningParameters(
                documentContext,
                ObjectProvider<ISite>.TryCreate(site),
                secondarySites?.WhereNotNull().Select(ObjectProvider<ISite>.TryCreate).WhereNotNull());
        }

        public static CreateGNSSSiteParameters NewCreateGNSSSiteCommandParameter(
            IDocumentContext documentContext,
            IShape shape)
        {
            // The shape is forwarded unwrapped, unlike the sites in the neighbouring GNSS
            // factories.
            return new CreateGNSSSiteParameters(documentContext, shape);
        }

        /// <summary>
        /// Create parameters which can be passed when the attribute table in data 
        /// management is opened.
        /// </summary>
        /// <param name="documentContext">The current document context</param>
        /// <param name="dataSource">The data source to instantiate the attribute table from</param>
        /// <returns>An instance of <see cref="DataAttributeTableParameters"/> or null in case the method could not
        /// determined reasonable values for the return value creation</returns>
        public static DataAttributeTableParameters NewDataAttributeTableParameters(
            IDocumentContext documentContext, IDataSource dataSource)
        {
            // Missing parameters - can't create the object
            if (documentContext == null)
            {
                // Returns null instead of throwing, so callers must check the result before
                // running the command.
                return null;
            }

            // Missing parameters - can't create the object
            if (dataSource == null)
            {
                return null;
            }

            // Try to determine the initial CodeId
            string codeId;
            // codeId and codeKind are assigned only inside the two branches below; each branch
            // returns as soon as it has a non-empty code.
            CodeKind codeKind;

            // Point priority
            var point = documentContext
                .QueryCache
                .DataSourceToTechnicalPoints[dataSource]
                ?.FirstOrDefault(tp => tp.AbstractPoint?.CodeInstances != null);
            // The null-conditional after the cache lookup turns a null point list into a null
            // point. The predicate ensures that a point found here has a non-null AbstractPoint
            // and CodeInstances. An empty code list still yields a null firstCode, which falls
            // through to the feature search.
            var firstCode = point?.AbstractPoint?.CodeInstances.FirstOrDefault();
            if (firstCode != null)
            {
                codeId = firstCode.CodeId;
                codeKind = CodeKind.Point;

                // An empty code id does not end the search, and no later point is tried. Example:
                // if the first coded point's first code has an empty id and the source has a line
                // feature with code "X", the method returns "X" with CodeKind.Line.
                if (!string.IsNullOrEmpty(codeId))
                {
                    return new DataAttributeTableParameters(documentContext, codeId, codeKind, dataSource);
                }
            }

            // Feature priority
            var features = documentContext.QueryCache.DataSourceToFeatures[dataSource]; 
            // Only the first feature whose CodeInstances list is non-null is examined, and only
            // that feature's first code is read.
            var firstFeature = features?.FirstOrDefault(f => f.CodeInstances != null);
            firstCode = firstFeature?.CodeInstances.FirstOrDefault();
            if (firstCode != null)
            {
                codeId = firstCode.CodeId;
                // Normal is the fallback when the feature is neither a line nor an area. ILine is
                // tested first, so an object that implements both interfaces gets CodeKind.Line.
                codeKind = CodeKind.Normal;
                if (firstFeature is ILine)
                {
                    codeKind = CodeKind.Line;
                }
                else if (firstFeature is IArea)
                {
                    codeKind = CodeKind.Area;
                }
                
                // As with points, an empty code id here leads to the null return below.
                if (!string.IsNullOrEmpty(codeId))
                {
                    return new DataAttributeTableParameters(documentContext, codeId, codeKind, dataSource);
                }
            }

            // No code found - can't create the object
            return null;
        }

        public static DataSourceReportParameters NewDataSourceReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<IDataSource> dataSources)
        {
            // Dropping no nulls here means null data sources, and null TryCreate results, reach
            // the parameters object as they are; only a null sequence is passed as null.
            return new DataSourceReportParameters(
                documentContext,
                reportName,
                dataSources?.Select(ObjectProvider<IDataSource>.TryCreate));
        }

        public static FeaturesReportParameters NewFeaturesReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<IFeature> features)
        {
            return new FeaturesReportParameters(
                documentContext,
                reportName,
                features?.WhereNotNull().Select(ObjectProvider<IFeature>.TryCreate).WhereNotNull());
        }
        
        public static FlightReportParameters NewFlightReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IImageGroup imageGroup)
        {
            // The image group is wrapped even when it is null; there is no guard.
            return new FlightReportParameters(
                documentContext,
                reportName,
                ObjectProvider<IImageGroup>.TryCreate(imageGroup));
        }

        public static GNSSChartParameters NewGNSSChartParameters(
            IDocumentContext documentContext,
            IGNSSProcessingResult gnssProcessingResult,
            IGNSSKernelResult gnssKernelResult,
            IGNSSKernelResult parentGNSSKernelResult)
        {
            // All three GNSS results are forwarded unwrapped. Either kernel result may be passed
            // as given, including null.
            return new GNSSChartParameters(documentContext, gnssProcessingResult, gnssKernelResult, parentGNSSKernelResult);
        }
        
        public static GNSSIntervalsReportParameters NewGNSSIntervalsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<IGNSSInterval> gnssIntervals)
        {
            // Follows the common collection pattern: a null sequence stays null, and null entries
            // and null wrap results are removed lazily.
            return new GNSSIntervalsReportParameters(
                documentContext,
                reportName,
                gnssIntervals?.WhereNotNull().Select(ObjectProvider<IGNSSInterval>.TryCreate).WhereNotNull());
        }

        public static GNSSPlanningsReportParameters NewGNSSPlanningsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<IGNSSPlanning> gnssPlannings)
        {
            return new GNSSPlanningsReportParameters(
                documentContext,
                reportName, 
                gnssPlannings?.WhereNotNull().Select(ObjectProvider<IGNSSPlanning>.TryCreate).WhereNotNull());
        }
        
        public static GNSSProcessingReportParameters NewGNSSProcessingReportCommandParameters(
            IDocumentContext documentContext,
            string reportName, 
            IGNSSProcessingResult gnssProcessingResult,
            IEnumerable<IDomainItemViewModel> domainItemViewModels)
        {
            // Without a processing result, the report is built from the selected view models. With
            // one, the view models are ignored and only the wrapped result is used.
            if (gnssProcessingResult == null)
            {
                return new GNSSProcessingReportParameters(documentContext, reportName, domainItemViewModels);
            }
            
            // TryCreate is closed over the concrete GNSSProcessingResult type rather than the
            // interface.
            return new GNSSProcessingReportParameters(
                documentContext,
                reportName,
                ObjectProvider<GNSSProcessingResult>.TryCreate(gnssProcessingResult));
        }

        public static GNSSProcessingReportParameters NewGNSSProcessingReportCommandParameters(
            IDocumentContext documentContext,
            string reportName,
            IGNSSProcessingResult gnssProcessingResult,
            IEnumerable<IGNSSPosition> gnssPositions)
        {
            // The processing result goes to TryCreate without a null check. Positions are wrapped
            // as the concrete GNSSPosition type, with nulls filtered before and after.
            return new GNSSProcessingReportParameters(
                documentContext,
                reportName,
                ObjectProvider<GNSSProcessingResult>.TryCreate(gnssProcessingResult),
                gnssPositions?.WhereNotNull().Select(ObjectProvider<GNSSPosition>.TryCreate).WhereNotNull());
        }

        public static GNSSProcessingReportParameters NewGNSSProcessingBaselinesReportCommandParameters(
            IDocumentContext documentContext,
            string reportName, 
            IGNSSProcessingResult gnssProcessingResult,
            IEnumerable<IDomainItemViewModel> domainItemViewModels)
        {
            // Uses the same fallback as NewGNSSProcessingReportCommandParameters: view models when
            // the result is null, otherwise only the wrapped result.
            if (gnssProcessingResult == null)
            {
                return new GNSSProcessingReportParameters(documentContext, reportName, domainItemViewModels);
            }

            return new GNSSProcessingReportParameters(
                documentContext,
                reportName,
                ObjectProvider<GNSSProcessingResult>.TryCreate(gnssProcessingResult));
        }

        public static PointsReportParameters NewImagePointsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // Keeps only the points that have at least one stereo-pair application image group in
            // the query cache. The lambda captures documentContext and runs during enumeration, so
            // the context must be non-null when the report reads the points.
            return new PointsReportParameters(
                documentContext,
                reportName,
                technicalPoints?.Where(tp => documentContext.QueryCache.TechnicalPointToStereoPairApplicationImageGroup[tp].Any())
                    .Select(ObjectProvider<ITechnicalPoint>.TryCreate).WhereNotNull());
        }

        public static MeasurementsReportParameters NewMeasurementsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<IMeasurement> measurements)
        {
            // Same collection pattern as the other reports: null passes through, and null entries
            // and null wrap results are removed.
            return new MeasurementsReportParameters(
                documentContext,
                reportName,
                measurements?.WhereNotNull().Select(ObjectProvider<IMeasurement>.TryCreate).WhereNotNull());
        }

        public static MvsProcessingParameters NewMvsProcessingCommandParameter(
            IDocumentContext documentContext,
            IEnumerable<IImageGroup> imageGroups,
            MvsProcessingTask mvsProcessingTask)
        {
            // Both arguments are checked here, before the deferred Select is built, so a null
            // shows up at the call site and not later when the groups are enumerated.
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (imageGroups == null)
            {
                throw new ArgumentNullException(nameof(imageGroups));
            }

            // Wrapped groups are not null-filtered, so a failed TryCreate leaves a null element in
            // the sequence given to the parameters.
            return new MvsProcessingParameters(documentContext, imageGroups.Select(ObjectProvider<IImageGroup>.TryCreate), mvsProcessingTask);
        }
        
        public static MvsProcessingParameters NewMvsProcessingCommandParameter(IDocumentContext documentContext, IEnumerable<IImageGroup> imageGroups)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (imageGroups == null)
            {
                throw new ArgumentNullException(nameof(imageGroups));
            }

            // Same as the overload above, but without an MvsProcessingTask.
            return new MvsProcessingParameters(documentContext, imageGroups.Select(ObjectProvider<IImageGroup>.TryCreate));
        }

        public static MvsProcessingReportParameters NewMvsProcessingReportCommandParameters(
            IDocumentContext documentContext,
            string reportName, 
            IEnumerable<IMvsProcessingResult> mvsProcessingResults)
        {
            // There is no null guard. A null sequence makes Enumerable.Select throw
            // ArgumentNullException at this call, and null TryCreate results are kept.
            return new MvsProcessingReportParameters(
                documentContext,
                reportName,
                mvsProcessingResults.Select((ObjectProvider<IMvsProcessingResult>.TryCreate)));
        }

        public static MvsProcessingReportParameters NewMvsProcessingReportCommandParameters(
            IDocumentContext documentContext,
            string reportName, 
            IEnumerable<IImageGroup> imageGroups)
        {
            // Builds the same report type from image groups instead of processing results, with
            // the same lack of filtering.
            return new MvsProcessingReportParameters(
                documentContext,
                reportName, 
                imageGroups.Select(ObjectProvider<IImageGroup>.TryCreate));
        }

        public static MvsProcessingResultParameters NewMvsProcessingResultCommandParameter(
            IDocumentContext documentContext,
            IEnumerable<IMvsProcessingResult> mvsProcessingResults)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (mvsProcessingResults == null)
            {
                throw new ArgumentNullException(nameof(mvsProcessingResults));
            }
            
            // After both guards, the results are wrapped lazily, and null wrap results are not
            // removed.
            return new MvsProcessingResultParameters(
                documentContext,
                mvsProcessingResults.Select(ObjectProvider<IMvsProcessingResult>.TryCreate));
        }
        
        public static JobAssetsParameters NewJobAssetsCommandParameter(
            IDocumentContext documentContext,
            IMvsProcessingResult mvsProcessingResult)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (mvsProcessingResult == null)
            {
                throw new ArgumentNullException(nameof(mvsProcessingResult));
            }
            
            // The processing result is passed unwrapped, unlike in the other MVS factories.
            return new JobAssetsParameters(documentContext, mvsProcessingResult);
        }

        public static PointsReportParameters NewPointsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // This general points report keeps every non-null point. The image, staked and road
            // variants below apply their own filters.
            return new PointsReportParameters(
                documentContext,
                reportName,
                technicalPoints?.WhereNotNull().Select(ObjectProvider<ITechnicalPoint>.TryCreate).WhereNotNull());
        }

        /// <summary>
        /// Only the document context is needed; the command works without a selection passed in.
        /// </summary>
        public static RemoveVerticesParameters NewRemoveVerticesCommandParameter(IDocumentContext documentContext)
        {
            return new RemoveVerticesParameters(documentContext);
        }

        public static PointsReportParameters NewRoadSurveyPointsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // Delegates to the staked-points factory, so this report contains only points for
            // which IsStaked returns true.
            return NewStakedPointsReportCommandParameter(documentContext, reportName, technicalPoints);
        }

        public static SetupsReportParameters NewSetupsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<ISetup> setups)
        {
            // Same collection pattern as the other reports: a null sequence passes through, and
            // nulls are removed before and after wrapping.
            return new SetupsReportParameters(
                documentContext,
                reportName,
                setups?.WhereNotNull().Select(ObjectProvider<ISetup>.TryCreate).WhereNotNull());
        }

        public static ShiftRotateScaleReportParameters NewShiftRotateScaleReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            ShiftRotateScaleResult shiftRotateScaleResult)
        {
            // The concrete ShiftRotateScaleResult is forwarded unwrapped.
            return new ShiftRotateScaleReportParameters(documentContext, reportName, shiftRotateScaleResult);
        }

        public static PointsReportParameters NewStakedPointsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // Entries are not null-filtered before IsStaked is called on them. Only points that
            // pass the staked test are wrapped, and null wrap results are dropped.
            return new PointsReportParameters(
                documentContext,
                reportName,
                technicalPoints?.Where(tp => tp.IsStaked()).Select(ObjectProvider<ITechnicalPoint>.TryCreate).WhereNotNull());
        }
        
        public static PointsReportParameters NewStakedRoadPointsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // Shares the staked filter with the road-survey variant, so both produce identical
            // parameters for the same input.
            return NewStakedPointsReportCommandParameter(documentContext, reportName, technicalPoints);
        }

        public static TimeSeriesPointChartParameters NewTimeSeriesPointChartParameters(
            IDocumentContext documentContext,
            ITimeSeriesPointResult timeSeriesPointResult,
            ITimeSeriesPointKernelResult timeSeriesPointKernelResult)
        {
            // Both results are forwarded unwrapped.
            return new TimeSeriesPointChartParameters(
                documentContext,
                timeSeriesPointResult,
                timeSeriesPointKernelResult);
        }

        public static TimeSeriesPointParameters NewTimeSeriesPointParameters(
            IDocumentContext documentContext,
            IEnumerable<ITechnicalPoint> references,
            IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // Each sequence is passed as null when it is null. Otherwise every entry is wrapped,
            // and null TryCreate results are kept in both sequences.
            return new TimeSeriesPointParameters(
                documentContext,
                references?.Select(ObjectProvider<ITechnicalPoint>.TryCreate),
                technicalPoints?.Select(ObjectProvider<ITechnicalPoint>.TryCreate));
        }

        public static TimeSeriesPointReportParameters NewTimeSeriesPointReportCommandParameters(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<ITimeSeriesPointResult> timeSeriesPointResults)
        {
            // A null results sequence makes Select throw ArgumentNullException, because this
            // method has no null-conditional operator.
            return new TimeSeriesPointReportParameters(documentContext, reportName, timeSeriesPointResults.Select(ObjectProvider<ITimeSeriesPointResult>.TryCreate));
        }

        public static TransformationReportParameters NewTransformationReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            ITransformation transformation,
            ITransformationSet transformationSet)
        {
            // The transformation is always handed to TryCreate, while a null transformation set is
            // mapped directly to null.
            return new TransformationReportParameters(
                documentContext, 
                reportName,
                ObjectProvider<ITransformation>.TryCreate(transformation), 
                transformationSet == null ? null : ObjectProvider<ITransformationSet>.TryCreate(transformationSet));
        }

        public static TransformationSetsReportParameters NewTransformationSetsReportCommandParameter(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<ITransformationSet> transformationSets)
        {
            // Follows the common pattern: a null sequence stays null, and null entries and null
            // wrap results are removed.
            return new TransformationSetsReportParameters(
                documentContext,
                reportName,
                transformationSets?.WhereNotNull().Select(ObjectProvider<ITransformationSet>.TryCreate).WhereNotNull());
        }

        /// <summary>
        /// Create parameters for the TrimTriangles command
        /// </summary>
        /// <param name="documentContext">The current document context.</param>
        /// <returns>Parameters for the TrimTriangles command</returns>
        public static TrimTrianglesParameters NewTrimTrianglesCommandParameter(IDocumentContext documentContext)
        {
            return new TrimTrianglesParameters(documentContext);
        }

        public static AdjustmentProcessingResultParameters NewAdjustmentProcessingResultParameters(IDocumentContext documentContext, IAdjustmentResult adjustmentResult)
        {
            // The explicit cast lets null through as null, but any IAdjustmentResult that is not
            // an AdjustmentResult throws InvalidCastException here.
            return new AdjustmentProcessingResultParameters(documentContext, (AdjustmentResult) adjustmentResult);
        }
        #endregion
    }
}
