using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Data.LandXml;
    using Alrinor.Sprout.Data.LandXml.V11;

    internal sealed partial class LandXml11FileImport : LandXmlFileImport
    {
        #region Methods

        public LandXml11FileImport(LandXML rawLandXml, Stream stream, string inputFile)
            : base(stream)
        {
            if (rawLandXml == null)
            {
                throw new ArgumentNullException("rawLandXml");
            }

            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (string.IsNullOrEmpty(inputFile))
            {
                throw new ArgumentNullException("inputFile");
            }

            // The full path is resolved against the current working directory at construction, so
            // a relative inputFile must already be correct at this point.
            this.FilePath = Path.GetFullPath(inputFile);

            this.DataSource = new DataSource
                                  {
                                      Name = Path.GetFileName(inputFile),
#if OTHER_DOMAIN_VERSION
                                      Location = inputFile,
#endif
#if OTHER_DOMAIN_VERSION
                                      Format = "LandXML",
#endif
#if OTHER_DOMAIN_VERSION
                                      Version = Alrinor.Sprout.Data.LandXml.LandXmlFileImport.Version11
#endif
                                  };

            // Only the first Application element is read; writer detection and the Creator value
            // come from it alone.
            var application = rawLandXml.Items.OfType<Application>().FirstOrDefault();

            if (application != null)
            {
                var authorcreator = string.Empty;
                var authorcompany = string.Empty;

#if OTHER_DOMAIN_VERSION
                var author = application.Author != null ? application.Author.OfType<Author>().FirstOrDefault() : null;
#endif

#if OTHER_DOMAIN_VERSION
                if (author != null)
                {
                    authorcreator = author.createdBy;
                    authorcompany = author.company;
                    this.DataSource.Creator = authorcreator;
                }
#endif

                // When the Author names no company, the application manufacturer stands in, so
                // both signature checks below still get a company to match against.
                if (string.IsNullOrEmpty(authorcompany))
                {
                    authorcompany = application.manufacturer;
                }

#if OTHER_DOMAIN_VERSION
                this.IsAlrinorExport = HasAlrinorSignature(application.name, authorcreator, authorcompany);
#endif
#if OTHER_DOMAIN_VERSION
                this.IsLatestAlrinorExport = HasLatestAlrinorSignature(application.name, application.desc, authorcreator);
#endif

                // DataSource.Creator is set only when the Application has an Author, so a missing
                // Creator means the file is not a FlexLine export.
                this.IsFlexLineExport = !string.IsNullOrEmpty(this.DataSource.Creator)
                    && this.DataSource.Creator.Contains("FlexLine");

#if OTHER_DOMAIN_VERSION
                this.CanCreateInfrastructureFromBreaklines =
                    SupportsInfrastructureFromBreaklines(application.name, authorcreator, authorcompany);
#endif
            }

            // Files written by a Alrinor exporter carry slope-based vertical distances; every
            // other writer is read as horizontal-based, so this flag must be settled before any
            // measurement is converted.
#if OTHER_DOMAIN_VERSION
            this.VerticalDistanceKind = this.IsAlrinorExport
                                            ? VerticalDistanceKind.SlopeBased
                                            : VerticalDistanceKind.HorizontalBased;
#endif

            var project = rawLandXml.Items.OfType<Project>().FirstOrDefault();
            var projectDescription = (project != null) ? project.desc : null;

            if (!string.IsNullOrEmpty(projectDescription))
            {
                this.DataSource.Description = projectDescription;
            }

            this.rawLandXml = rawLandXml;
        }

        public void Import(DataContext context)
        {
            // Options is null when the context carries options of another type.
            this.Options = context.Options as LandXmlImportOptions;
            // Units and the coordinate system are read before the import unit is opened because
            // every later conversion of heights, distances and angles depends on them.
            this.DetermineUnits();
            this.DetermineCRS();
            using (var unit = this.BeginImport(context))
            {
                // The Create steps only build entities in memory and the Put steps write them
                // through the unit afterwards; points come first so the surveys, lines and areas
                // created after them can resolve point references.
                this.CreatePoints();
                this.CreateTPSSurvey();
                this.CreateGPSSurvey();
                this.CreateLines();
                this.CreateAreas();
                this.CreateInfrastructures(context);
                this.EnsureQualitySet(context);
                this.CreateFreeCodes();
                this.PutCoordinateSystem(unit);
                this.PutTPSSurvey(unit);
                this.PutLines(unit);
                this.PutAreas(unit);
                this.PutSurfaces(unit);
                this.PutCodeLookupTable(unit);
                this.PutFreeCodes(unit);
                this.PutGNSSSurvey(unit);
                this.PutPoints(unit);
                this.PutAlignments(unit);
                this.PutInfrastructures(unit);
                this.PutModifiedExistingEntities(unit);
            }
        }

        private static Alrinor.Sprout.Geometry.Contracts.BoundaryKind ToBoundaryKind(Alrinor.Sprout.Data.LandXml.V11.surfBndType bndType)
        {
            switch (bndType)
            {
                case Alrinor.Sprout.Data.LandXml.V11.surfBndType.outer: return Alrinor.Sprout.Geometry.Contracts.BoundaryKind.Outer;
                case Alrinor.Sprout.Data.LandXml.V11.surfBndType.@void: return Alrinor.Sprout.Geometry.Contracts.BoundaryKind.Void;
                case Alrinor.Sprout.Data.LandXml.V11.surfBndType.island: return Alrinor.Sprout.Geometry.Contracts.BoundaryKind.Island;
            }

            // Any boundary type other than outer, void or island is treated as a plain polyline.
            return Alrinor.Sprout.Geometry.Contracts.BoundaryKind.Polyline;
        }

        /// <summary>
        /// Takes the original time of a PointType or the observation time of a FeaturePoint and
        /// marks it as local time without shifting it; any other input, null included, gives tick
        /// zero.
        /// </summary>
        private static DateTime ToDateTime(object pointType)
        {
            if (pointType is PointType)
            {
#if OTHER_DOMAIN_VERSION
                return DateTime.SpecifyKind(((PointType)pointType).orgtime, DateTimeKind.Local);
#endif
            }

#if OTHER_DOMAIN_VERSION
            if (pointType is FeaturePoint)
            {
                return DateTime.SpecifyKind(((FeaturePoint)pointType).obstime, DateTimeKind.Local);
            }
#endif

            return new DateTime(0, DateTimeKind.Local);
        }

        private void ProcessTPSInstrumentSetups(Survey survey, TPSInstrumentDetail tpsInstrumentDetail)
        {
            foreach (var instrumentSetup in survey.Items.OfType<InstrumentSetup>().Where(
                item => !string.IsNullOrEmpty(item.id)))
            {
                var tpsInstrumentSetup = new TPSInstrumentSetup
                                             {
                                                 InstrumentHeight =
                                                     instrumentSetup.instrumentHeight.ToDistance(this.HeightUnit),
#if OTHER_DOMAIN_VERSION
                                                 TPSInstrumentInfo = tpsInstrumentDetail.InstrumentInfo
#endif
                                             };

                if (instrumentSetup.backsightSpecified)
                {
                    tpsInstrumentSetup.OrientationAzimuth = instrumentSetup.backsight.ToAngle(this.DirectionUnit);
                }

                var pointType = instrumentSetup.Items.OfType<PointType>().FirstOrDefault();

                // A setup point with neither a reference nor a name takes the station name, so
                // GetOrCreateTechnicalPoint still has something to identify it by.
                if (pointType != null && string.IsNullOrEmpty(pointType.pntRef) && string.IsNullOrEmpty(pointType.name))
                {
                    pointType.name = instrumentSetup.stationName;
                }

#if OTHER_DOMAIN_VERSION
                tpsInstrumentSetup.TechnicalPoint = this.GetOrCreateTechnicalPoint(pointType);
#endif
                // This is only a first value: the time of the last setup observation that has a
                // measurement replaces it further down.
#if OTHER_DOMAIN_VERSION
                tpsInstrumentSetup.CreateDateTime = ToDateTime(pointType);
#endif

                if (!string.IsNullOrEmpty(instrumentSetup.id))
                {
                    // Setups and details are registered under the same id, so a measurement that
                    // refers to a setup id can find both.
                    this.TPSInstrumentSetups.TryAddChecked(instrumentSetup.id, this.DataSource, tpsInstrumentSetup);
                    this.TPSInstrumentDetails.TryAdd(instrumentSetup.id, tpsInstrumentDetail);
                }

                this.ProcessTPSTargets(instrumentSetup.Items.OfType<TargetSetup>());

                this.ProcessTPSInstrumentMeasurements(instrumentSetup.Items, tpsInstrumentSetup, tpsInstrumentDetail);

                var measurements = instrumentSetup.Items.OfType<ObservationGroup>()
                    .Where(item => !string.IsNullOrEmpty(item.formatMask));

                foreach (var observationGroup in measurements)
                {
                    this.ProcessObservationGroup(observationGroup, tpsInstrumentSetup, tpsInstrumentDetail);
                }

                // Runs after all observation groups are processed, since the delta angle is
                // derived from the observations just added to the setup.
                TPSSetupNumerics.SetDeltaAngleRight(tpsInstrumentSetup);

                if (tpsInstrumentSetup.SetupApplication != null
                    && tpsInstrumentSetup.SetupApplication.SetupObservations.Any())
                {
                    var lastSetupObservation = tpsInstrumentSetup.SetupApplication.SetupObservations
                        .LastOrDefault(observation => observation.Measurement != null);

                    if (lastSetupObservation != null)
                    {
#if OTHER_DOMAIN_VERSION
                        tpsInstrumentSetup.CreateDateTime = lastSetupObservation.Measurement.DateTime;
#endif
                    }
                }

                if (tpsInstrumentSetup.TechnicalPoint != null)
                {
                    tpsInstrumentSetup.TechnicalPoint.PointRole = PointRole.Instrument;

                    // DateTime.MinValue is the same value as the tick-zero fallback from
                    // ToDateTime, so a setup with no known time leaves the technical point's own
                    // time untouched.
#if OTHER_DOMAIN_VERSION
                    if (tpsInstrumentSetup.CreateDateTime != DateTime.MinValue)
                    {
                        tpsInstrumentSetup.TechnicalPoint.DateTime = tpsInstrumentSetup.DateTime;
                    }
#endif
                }
            }
        }

        private void ProcessTPSTargets(IEnumerable<TargetSetup> targetSetups)
        {
            foreach (var targetSetup in targetSetups.Where(ts => ts != null))
            {
                GetOrCreateTPSTarget(
                    targetSetup.id,
                    targetSetup.targetHeight.ToDistance(this.HeightUnit),
                    targetSetup.prismConstant.ToDistance(this.LinearUnit));
            }
        }

#if OTHER_DOMAIN_VERSION
        private bool ProcessTPSTraverseStations(ITPSTraverseApplication tpsTraverseApplication, Feature feature,
            IDictionary<string, TechnicalPoint> tpsTraverseControlPoints)
        {
            if (tpsTraverseApplication == null || feature == null)
            {
                return false;
            }

            // Each non-primary property label becomes one traverse station name; primary
            // properties are left out.
#if OTHER_DOMAIN_VERSION
            var traverseSetups = feature.Property.Where(prop => !prop.isPrimary)
                .Select(prop => new TPSTraverseSetup { Name = prop.label, });
#endif

#if OTHER_DOMAIN_VERSION
            return base.ProcessTPSTraverseStations(tpsTraverseApplication, traverseSetups, tpsTraverseControlPoints);
#endif
        }
#endif

        private void PutTPSSurvey(ICatalogOperationUnit unit)
        {
            // Measurements are written before the traverse applications.
            this.PutTPSMeasurements(unit);
            this.PutTPSTraverseApplications(unit);
        }

        #endregion Methods
    }
}
