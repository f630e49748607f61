using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using Application = Alrinor.Sprout.Data.LandXml.V12.Application;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        #region Pocedures and Functions

        private void ProcessTPSInstrumentSetups(Survey survey, TPSInstrumentDetail tpsInstrumentDetail)
        {
            // Only occupied setups that carry a total-station element are imported; other setup
            // types are ignored here.
            using (var instrumentSetups =
                survey.Items.OfType<InstrumentSetup>().Where(x => x.total != null && x.setType == "occupied")
                    .GetEnumerator())
            {
                while (instrumentSetups.MoveNext())
                {
                    var instrumentSetup = instrumentSetups.Current;

                    var tpsInstrumentSetup = new TPSInstrumentSetup
                                             {
#if OTHER_DOMAIN_VERSION
                                                 InstrumentHeight = instrumentSetup.instrHeight.ToDistance(HeightUnit),
#endif
#if OTHER_DOMAIN_VERSION
                                                 TPSInstrumentInfo = tpsInstrumentDetail.InstrumentInfo
#endif
                                             };

#if OTHER_DOMAIN_VERSION
                    if (instrumentSetup.orientationAzimuthSpecified)
                        tpsInstrumentSetup.OrientationAzimuth = instrumentSetup.orientation.ToDirection(DirectionUnit);
#endif

                    var pointType = instrumentSetup.Items.OfType<PointType>().FirstOrDefault();

                    // A setup without a point element is skipped entirely: it is not registered,
                    // and its targets and observations are not read.
                    if (pointType == null) continue;

                    // A point with neither a reference nor a name falls back to the setup id, so
                    // GetOrCreateTechnicalPoint always has a key to match or create it by.
                    if (string.IsNullOrEmpty(pointType.pntRef) && string.IsNullOrEmpty(pointType.name))
                        pointType.name = instrumentSetup.id;

                    tpsInstrumentSetup.TechnicalPoint = GetOrCreateTechnicalPoint(pointType);

                    // Starts at zero so a setup without measurements or setup observations still
                    // carries a defined delta angle right.
#if OTHER_DOMAIN_VERSION
                    tpsInstrumentSetup.DeltaAngleRight = 0.0D.ToAngle(angularUnit);
#endif

                    // Setups are keyed by station name, so a setup with an empty station name is
                    // processed but never added to the lookup.
                    if (!string.IsNullOrEmpty(instrumentSetup.stationName))
                    {
                        // Registration happens before measurements are read, so later lookups by
                        // station name can already find this setup.
                        TPSInstrumentSetups.TryAddChecked(instrumentSetup.stationName, DataSource,
                            tpsInstrumentSetup);

                        TPSInstrumentDetails.TryAdd(instrumentSetup.id, tpsInstrumentDetail);
                    }

                    ProcessTPSTargets(instrumentSetup.Items.OfType<TargetSetup>());

                    ProcessTPSInstrumentMeasurements(instrumentSetup.Items as IList, tpsInstrumentSetup,
                        tpsInstrumentDetail);

                    foreach (var observationGroup in instrumentSetup.Items.OfType<ObservationGroup>()
                        .Where(x => x.Items != null))
                    {
                        ProcessObservationGroup(observationGroup, tpsInstrumentSetup, tpsInstrumentDetail);
                    }

                    // Runs after all measurements and observation groups are processed, so the
                    // numeric delta angle is computed from the complete setup; the application's
                    // last measured observation then overrides it below.
                    TPSSetupNumerics.SetDeltaAngleRight(tpsInstrumentSetup);

                    if (tpsInstrumentSetup.SetupApplication != null &&
                        tpsInstrumentSetup.SetupApplication.SetupObservations.Any())
                    {
                        var lastSetupObservation =
                            tpsInstrumentSetup.SetupApplication.SetupObservations.LastOrDefault(
                                y => y.Measurement != null);
#if OTHER_DOMAIN_VERSION
                        if (lastSetupObservation != null)
                            tpsInstrumentSetup.DeltaAngleRight =
                                lastSetupObservation.Measurement.DeltaAngleRigth.Angle;
#endif
                    }

                    // Only setups whose point could be resolved get the setup role and timestamp;
                    // without a technical point the setup is still registered but leaves no mark
                    // on any point.
                    if (tpsInstrumentSetup.TechnicalPoint == null) continue;

#if OTHER_DOMAIN_VERSION
                    tpsInstrumentSetup.TechnicalPoint.RoleFlags = PointRole.Unknown | PointRole.Setup;
#endif

                    if (tpsInstrumentSetup.DateTime != DateTime.MinValue)
                        ((ITechnicalPoint)tpsInstrumentSetup.TechnicalPoint).DateTime = tpsInstrumentSetup.DateTime;
                }
            }
        }

        private void ProcessTPSTargets(IEnumerable<TargetSetup> targetSetups)
        {
            // Targets without a target id are skipped; those kept are keyed by the setup id, with
            // height in the height unit and prism constant in the linear unit.
            foreach (var targetSetup in targetSetups.Where(x => x.targID != null))
                GetOrCreateTPSTarget(targetSetup.id, targetSetup.targetHeight.ToDistance(HeightUnit),
                    targetSetup.prismConstant.ToDistance(LinearUnit));
        }

#if OTHER_DOMAIN_VERSION
        private bool ProcessTPSTraverseStations(ITPSTraverseApplication tpsTraverseApplication, Feature feature,
            IDictionary<string, TechnicalPoint> tpsTraverseControlPoints)
        {
            // Returns false when there is no application or feature, so callers can tell nothing
            // was processed.
            if (tpsTraverseApplication == null || feature == null) return false;

            // Only properties from the Sprout agency are deserialized; any that fail to cast to a
            // traverse setup become null entries in the sequence.
#if OTHER_DOMAIN_VERSION
            var tpsTraverseSetups =
                feature.Property.Where(x => x.propertyAgency == LandXmlConstants.SproutProperty).Select(
                    x => x.Serializer.Deserialize(x.AnyElement) as TPSTraverseSetup);
#endif

#if OTHER_DOMAIN_VERSION
            return base.ProcessTPSTraverseStations(tpsTraverseApplication, tpsTraverseSetups,
                tpsTraverseControlPoints);
#endif
        }
#endif

        private void PutTPSSurvey(ICatalogOperationUnit unit)
        {
            // Measurements are stored before traverse applications within the same unit.
            PutTPSMeasurements(unit);
            PutTPSTraverseApplications(unit);
        }

        #endregion

        #region Constructors and Destructors

        public LandXml12FileImport(LandXML rawLandXml, Stream stream, string inputFile) : base(stream)
        {
            // The dictionaries are created before the argument checks, so the fields are set even
            // on the paths that throw.
            landXmlGpsSetups = new Dictionary<string, GPSSetup>();
            referencedMeasurements = new Dictionary<string, ITPSInstrumentMeasurement>();
            if (rawLandXml == null)
                throw new ArgumentNullException(nameof(rawLandXml));
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            // An empty path is rejected like null, since the data source name and last write time
            // are both taken from it.
            if (string.IsNullOrEmpty(inputFile))
                throw new ArgumentNullException(nameof(inputFile));
            FilePath = inputFile;

            DataSource = new Alrinor.Sprout.Dom.DataSource
                         {
                             Name = Path.GetFileName(inputFile)
                         };
#if OTHER_DOMAIN_VERSION
            DataSource.SetLastWriteTime(inputFile);
#endif
#if OTHER_DOMAIN_VERSION
            DataSource.SetAccessMode(AccessMode.Read);
#endif
#if OTHER_DOMAIN_VERSION
            DataSource.SetProvider(Version12);
#endif

            var app = rawLandXml.Items.OfType<Application>().FirstOrDefault();
            if (app != null)
            {
                var createdBy = string.Empty;
                var creator = string.Empty;
                var author = app.Items?.OfType<Author>().FirstOrDefault();
                if (author != null)
                {
                    createdBy = author.createdBy;
#if OTHER_DOMAIN_VERSION
                    creator = author.SerializationInfo.FullName;
#endif
                    DataSource.Creator = createdBy;
                }

                // When the author has no serialization name, the application's manufacturer is
                // used to identify the exporter.
                if (string.IsNullOrEmpty(creator))
                    creator = app.manufacturer;

#if OTHER_DOMAIN_VERSION
                IsAlrinorExport = app.IsAlrinorExport(createdBy, creator);
#endif

#if OTHER_DOMAIN_VERSION
                IsLatestAlrinorExport = app.IsLatestAlrinorExport(app.name, createdBy);
#endif
#if OTHER_DOMAIN_VERSION
                IsFlexLineExport = DataSource.CheckComment("FlexLine");
#endif

#if OTHER_DOMAIN_VERSION
                CanCreateInfrastructureFromBreaklines = app.CanCreateInfrastructureFromBreaklines(createdBy, creator);
#endif
            }

            // Files from the own exporter store vertical distances relative to instrument height;
            // all others, including files with no application element, are read as target height.
#if OTHER_DOMAIN_VERSION
            VerticalDistanceKind = IsAlrinorExport
                ? VerticalDistanceKind.InstrumentHeight
                : VerticalDistanceKind.TargetHeight;
#endif

            var project = rawLandXml.Items.OfType<Project>().FirstOrDefault();
            var desc = project?.desc;
            // An empty description leaves the data source description unchanged rather than
            // clearing it.
            if (!string.IsNullOrEmpty(desc))
            {
                DataSource.Description = project.desc;
            }

#if OTHER_DOMAIN_VERSION
            apd = rawLandXml;
#endif
            landXml = rawLandXml;
        }

        #endregion

#if OTHER_VERSION // another version of RawLandXml; the one built is in LandXml12FileImport.cs
        public LandXML RawLandXml => apd;
#endif


        public virtual void Import(DataContext context)
        {
            // Options may be null when the provider does not supply LandXmlImportOptions.
#if OTHER_DOMAIN_VERSION
            Options = context.ServiceProvider.GetService(typeof(LandXmlImportOptions)) as LandXmlImportOptions;
#endif
            // Units and the coordinate system must be known before any entity is created, since
            // the Create steps convert values with them.
            DetermineUnits();
            DetermineCRS();

            // All Create steps build entities in memory first; the Put steps then store them
            // within the single operation unit, which is disposed when the import ends.
            using (var unit = BeginImport(context))
            {
                CreatePoints();
                CreateTPSSurvey();
                CreateGPSSurvey();
                CreateLines();
                CreateAreas();
                CreateInfrastructures(context);
                // The quality set is ensured after infrastructures and before free codes and any
                // Put step, so stored entities can refer to it.
                EnsureQualitySet(context);
                CreateFreeCodes();
                PutCoordinateSystem(unit);
                PutTPSSurvey(unit);
                PutLines(unit);
                PutAreas(unit);
                PutSurfaces(unit);
                PutCodeLookupTable(unit);
                PutFreeCodes(unit);
                PutGNSSSurvey(unit);
                PutPoints(unit);
                PutAlignments(unit);
                PutInfrastructures(unit);
                PutModifiedExistingEntities(unit);
            }
        }
    }
}
