/*
 * Turns the records of a TDS survey file into domain objects. Each ProcessDataRecord overload
 * handles one record kind and stores its results in the instance's fields, which the Put methods
 * later write to a catalog operation unit. Abstract points are shared by point id. Point records
 * fill technicalPointsByPointId, and later deleted-point and stakeout records look up points
 * there, so point records must come before the records that refer to them. Attribute records
 * attach to the code and code instance stored by the most recent feature-code record, so they must
 * follow it.
 */
namespace Alrinor.Sprout.Data.Legacy.Import.TDS
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Base;
    using Alrinor.Sprout.Data.Legacy.Models.Tds;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility.Collections;
    using NLog;

    internal sealed partial class TdsFileImport : TdsFile
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly string fileName;
        /// <summary>
        /// Holds points that existed before this import and gained a code during it, so the code
        /// change is saved along with them.
        /// </summary>
        private readonly EntitySet<Entity> modifiedExistingEntities;
        private AngularUnit angularUnit;
        private LinearUnit linearUnit;
        private CodeLookupTable codeLookupTable;
        private CodeTableBuilder codeTableBuilder;
        private Code lastProcessedCode;
        /// <summary>
        /// Set by each accepted feature-code record and read by later attribute records. It stays
        /// set until the next feature code arrives, so every following attribute record lands on
        /// the same instance.
        /// </summary>
        private CodeInstance lastProcessedCodeInstance;

        /// <summary>
        /// One abstract point per point id, shared by every technical point, code and stakeout
        /// record that names that id.
        /// </summary>
        private readonly Dictionary<string, AbstractPoint> abstractPoints =
             new Dictionary<string, AbstractPoint>();

        /// <summary>
        /// Keeps every technical point created, in record order, and PutTechnicalPoints writes them
        /// all.
        /// </summary>
        private readonly List<TechnicalPoint> technicalPoints =
             new List<TechnicalPoint>();

        /// <summary>
        /// Lets deleted-point and stakeout records find a point that an earlier record created, by
        /// its name.
        /// </summary>
        private readonly Dictionary<string, TechnicalPoint> technicalPointsByPointId =
             new Dictionary<string, TechnicalPoint>();

        private readonly List<StakeoutApplication> stakeoutApplications =
             new List<StakeoutApplication>();

        private readonly List<GNSSBaseline> gnssBaselines =
            new List<GNSSBaseline>();

        private GNSSBaseline lastProcessedGNSSBaseline;

        private GNSSInstrumentSetupEntity lastProcessedGNSSInstrumentSetupEntity;

        private double lastProcessedReferenceAntennaHeight;

        private double lastProcessedRoverAntennaHeight;

        private readonly TPSCorrection tpsCorrection =
                      new TPSCorrection();

        private readonly List<TPSInstrumentSetup> tpsInstrumentSetups =
            new List<TPSInstrumentSetup>();

        private readonly Dictionary<string, TPSInstrumentSetup> tpsInstrumentSetupsByPointId =
            new Dictionary<string, TPSInstrumentSetup>();

        private readonly List<TPSMeasurement> tpsMeasurements = new List<TPSMeasurement>();

        private readonly DistinctValueCollection<string, TPSReflector> tpsReflectors =
            new DistinctValueCollection<string, TPSReflector>(5);

        private TdsImportOptions tdsImportOptions;

        /// <summary>
        /// Used by stakeout records only when lastProcessedTpsInstrumentSetup is the setup being
        /// occupied. Otherwise the stakeout measurement gets a reflector height of 0.0.
        /// </summary>
        private double lastProcessedReflectorHeight;

        private TPSInstrumentSetup lastProcessedTpsInstrumentSetup;

        private List<TPSSetupObservation> resectionSetupObservations;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Each code goes into the default group for the table builder. A point that already existed
        /// before this import is recorded as modified so that its new code instance is saved with
        /// it.
        /// </summary>
        private void AddCode(AbstractPoint abstractPoint, Code code, CodeInstance codeInstance)
        {
            // A new default group is created for each call, so one code produces one group in the
            // builder.
            var codeGroup = CodeGroup.CreateDefaultCodeGroup();
            codeGroup.Codes.Add(code);
            abstractPoint.GetOrAddCodeInstance(codeInstance);

            // A transient point was created by this import and is saved anyway. Only points that
            // were already stored need to be tracked here.
            if (!abstractPoint.IsTransient())
            {
                this.modifiedExistingEntities.Add(abstractPoint);
            }

            this.codeTableBuilder.AddCodeGroup(codeGroup);
        }

        /// <summary>
        /// Adds a named attribute to the most recent feature code and its instance. Records with no
        /// name, or that come before any accepted feature code, are ignored.
        /// </summary>
        private new void ProcessDataRecord(Attributes attributes)
        {
            if (attributes != null && !string.IsNullOrEmpty(attributes.AttributeName))
            {
                if (this.lastProcessedCodeInstance != null && this.lastProcessedCode != null)
                {
                    if (this.lastProcessedCodeInstance.Attributes == null)
                    {
                        this.lastProcessedCodeInstance.Attributes = new Dictionary<string, object>();
                    }

                    // Dictionary.Add throws if the same attribute name repeats for one code
                    // instance.
                    this.lastProcessedCodeInstance.Attributes.Add(attributes.AttributeName, attributes.AttributeValue);
                    this.lastProcessedCode.Attributes.Add(new CodeAttribute(attributes.AttributeName, CodeAttributeType.String));
                }
            }
        }

        /// <summary>
        /// Feature codes attach only to points already in abstractPoints. A code for an unknown
        /// point name is dropped, and lastProcessedCode keeps its earlier value.
        /// </summary>
        private new void ProcessDataRecord(FeatureCode featureCode)
        {
            AbstractPoint abstractPoint;

            if (featureCode == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(featureCode.PointName))
            {
                return;
            }

            if (string.IsNullOrEmpty(featureCode.FeatureCodeName))
            {
                return;
            }

            if (this.abstractPoints.TryGetValue(featureCode.PointName, out abstractPoint))
            {
                this.lastProcessedCode = new Code(featureCode.FeatureCodeName, CodeKind.FieldCode);
                this.lastProcessedCodeInstance = new CodeInstance(featureCode.FeatureCodeName, this.DataSource);
                this.AddCode(abstractPoint, this.lastProcessedCode, this.lastProcessedCodeInstance);
            }
        }

        /// <summary>
        /// This method puts the code lookup table built from the collected codes
        /// </summary>
        private void PutCodeLookupTable(ICatalogOperationUnit catalogOperationUnit)
        {
            if (catalogOperationUnit != null)
            {
                // Nothing is written unless the builder was changed, so an import that finds no
                // codes leaves the lookup table untouched.
                if (this.codeTableBuilder.IsModified)
                {
                    this.codeLookupTable.AddFieldCodeTable(this.DataSource, this.codeTableBuilder, true);
                    catalogOperationUnit.Put(this.codeLookupTable, true);
                }
            }
        }

        /// <summary>
        /// Returns null for an empty id. If the Description coding source is selected and the
        /// description is non-empty, the description becomes a field code on the abstract point and
        /// no PointInfo is set. Otherwise the description, even if null or empty, is stored as the
        /// note.
        /// </summary>
        private TechnicalPoint CreateTechnicalPoint(string pointId, IPosition position, string description)
        {
            if (string.IsNullOrEmpty(pointId))
            {
                return null;
            }

            var abstractPoint = this.GetOrCreateAbstractPoint(pointId);

            if (abstractPoint == null)
            {
                return null;
            }

            var technicalPoint = new TechnicalPoint
            {
                AbstractPoint = abstractPoint,
                DataSource = this.DataSource,
                Position = position
            };

            if (this.tdsImportOptions.CodingSourceKind == TdsCodingSourceKind.Description && !string.IsNullOrEmpty(description))
            {
                this.AddCode(abstractPoint, new Code(description, CodeKind.FieldCode), new CodeInstance(description, this.DataSource));
                return technicalPoint;
            }

            technicalPoint.Info = new PointInfo
            {
                Note = description
            };
            return technicalPoint;
        }

        /// <summary>
        /// Returns null for an empty id. Otherwise it returns the cached point or creates and
        /// registers a new one, so repeated ids share a single AbstractPoint.
        /// </summary>
        private AbstractPoint GetOrCreateAbstractPoint(string pointId)
        {
            AbstractPoint abstractPoint;

            if (string.IsNullOrEmpty(pointId))
            {
                abstractPoint = null;
            }
            else if (!this.abstractPoints.TryGetValue(pointId, out abstractPoint))
            {
                abstractPoint = new AbstractPoint(pointId);
                this.abstractPoints.Add(abstractPoint.PointId, abstractPoint);
            }

            return abstractPoint;
        }

        private new void ProcessDataRecord(AdjustedPointRecord adjustedPointRecord)
        {
            if (adjustedPointRecord == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(adjustedPointRecord.PointName))
            {
                return;
            }

            // Values are converted from the file's linear unit into distances on the local grid,
            // with all three dimensions set.
            var technicalPoint = this.CreateTechnicalPoint(adjustedPointRecord.PointName, new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid), adjustedPointRecord.AdjustedEasting.ToDistance(this.linearUnit), adjustedPointRecord.AdjustedNorthing.ToDistance(this.linearUnit), adjustedPointRecord.AdjustedElevation.ToDistance(this.linearUnit), DimensionKind.XYZ), adjustedPointRecord.Description);

            if (technicalPoint == null)
            {
                return;
            }

            // Adjusted points are always marked as design points, whatever role the import options
            // give.
            technicalPoint.PointRole = PointRole.Design;
            this.technicalPoints.Add(technicalPoint);
            this.technicalPointsByPointId.AddOrUpdate(adjustedPointRecord.PointName, technicalPoint);
        }

        private new void ProcessDataRecord(StorePointRecord storePointRecord)
        {
            if (storePointRecord == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(storePointRecord.PointNumber))
            {
                return;
            }

            var technicalPoint = this.CreateTechnicalPoint(storePointRecord.PointNumber,
                new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid), storePointRecord.Northing.ToDistance(this.linearUnit), storePointRecord.Easting.ToDistance(this.linearUnit), storePointRecord.Elevation.ToDistance(this.linearUnit), DimensionKind.XYZ), storePointRecord.Description);

            if (technicalPoint == null)
            {
                return;
            }

            // Stored points take their role from the import options, unlike adjusted points.
            technicalPoint.PointRole = this.tdsImportOptions.PointRole;
            this.technicalPoints.Add(technicalPoint);
            this.technicalPointsByPointId.AddOrUpdate(storePointRecord.PointNumber, technicalPoint);
        }

        /// <summary>
        /// Only sets a flag. The point stays in technicalPoints and is still written by
        /// PutTechnicalPoints. An unknown name is ignored.
        /// </summary>
        private new void ProcessDataRecord(DeletedPointRecord deletedPointRecord)
        {
            if (deletedPointRecord == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(deletedPointRecord.PointName))
            {
                TechnicalPoint technicalPoint;

                if (this.technicalPointsByPointId.TryGetValue(deletedPointRecord.PointName, out technicalPoint))
                {
                    technicalPoint.PointFlags |= TechnicalPointFlags.RawDataDeleted;
                }
            }
        }

        /// <summary>
        /// Writes every collected point, including those flagged RawDataDeleted or Staked.
        /// </summary>
        private void PutTechnicalPoints(ICatalogOperationUnit unit)
        {
            foreach (var technicalPoint in this.technicalPoints)
            {
                unit.Put(technicalPoint, true);
            }
        }

        /// <summary>
        /// Builds a TPS measurement from the occupied setup to the foresight point and records it
        /// as a one-result stakeout. The record is dropped if either point name is empty, if no
        /// instrument setup is registered for the occupied point, or if the measurement has no
        /// resolvable target technical point.
        /// </summary>
        private new void ProcessDataRecord(StakeOutRecord stakeOutRecord)
        {
            if (stakeOutRecord == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(stakeOutRecord.OccupyPoint))
            {
                return;
            }

            if (string.IsNullOrEmpty(stakeOutRecord.ForesightPoint))
            {
                return;
            }

            TPSInstrumentSetup tpsInstrumentSetup;

            if (!this.tpsInstrumentSetupsByPointId.TryGetValue(stakeOutRecord.OccupyPoint, out tpsInstrumentSetup))
            {
                return;
            }

            // The reflector height carries over only while the same setup is still the last
            // processed one. A stakeout from any other setup uses 0.0.
            var tpsInstrumentMeasurement = this.CreateTpsInstrumentMeasurement(tpsInstrumentSetup, stakeOutRecord.ForesightPoint, double.NaN, stakeOutRecord.AngleRight.ToAngle(this.angularUnit), stakeOutRecord.Zenith.ToAngle(this.angularUnit), stakeOutRecord.SlopeDistance.ToDistance(this.linearUnit), double.NaN, double.NaN, this.lastProcessedTpsInstrumentSetup == tpsInstrumentSetup ? this.lastProcessedReflectorHeight : 0.0, null);

            if (tpsInstrumentMeasurement == null)
            {
                return;
            }

            if (tpsInstrumentMeasurement.Target == null)
            {
                return;
            }

            // The measured point is what the measurement yields, not the design point, which is
            // looked up separately below.
            var measuredTechnicalPoint = tpsInstrumentMeasurement.TargetTechnicalPoint() as TechnicalPoint;

            if (measuredTechnicalPoint == null)
            {
                return;
            }

            // The measurement is stored only once its target point resolves, so every stored
            // stakeout measurement has a point flagged Staked.
            this.tpsMeasurements.Add(tpsInstrumentMeasurement);
            measuredTechnicalPoint.PointFlags |= TechnicalPointFlags.Staked;

            var pointStakeoutResult = new PointStakeoutResult
            {
                TechnicalPoint = measuredTechnicalPoint,
                DesignPointId = stakeOutRecord.ForesightPoint
            };

            TechnicalPoint targetTechnicalPoint;
            // Deltas are design minus measured, with Y as easting and X as northing. For a design
            // point at X 100, Y 200, Z 10 and a measured point at X 97, Y 196, Z 10, the result is
            // easting 4, northing 3, horizontal 5 and slope 5. If the foresight point was never
            // loaded, the design position and deltas are left unset.
            if (this.technicalPointsByPointId.TryGetValue(stakeOutRecord.ForesightPoint, out targetTechnicalPoint))
            {
                pointStakeoutResult.DesignPosition = new Position(targetTechnicalPoint.Position);
                pointStakeoutResult.DeltaEasting = targetTechnicalPoint.GetY() - measuredTechnicalPoint.GetY();
                pointStakeoutResult.DeltaNorthing = targetTechnicalPoint.GetX() - measuredTechnicalPoint.GetX();
                pointStakeoutResult.DeltaHeight = targetTechnicalPoint.GetZ() - measuredTechnicalPoint.GetZ();
                pointStakeoutResult.VerticalDistance = pointStakeoutResult.DeltaHeight;
                pointStakeoutResult.HorizontalDistance = (float)System.Math.Sqrt((pointStakeoutResult.DeltaEasting * pointStakeoutResult.DeltaEasting) + (pointStakeoutResult.DeltaNorthing * pointStakeoutResult.DeltaNorthing));

                pointStakeoutResult.SlopeDistance = (float)System.Math.Sqrt((pointStakeoutResult.DeltaEasting * pointStakeoutResult.DeltaEasting) + (pointStakeoutResult.DeltaNorthing * pointStakeoutResult.DeltaNorthing) + (pointStakeoutResult.DeltaHeight * pointStakeoutResult.DeltaHeight));
            }

            // Each stakeout record produces its own application, timed from the measured point.
            var stakeoutApplication = new StakeoutApplication
            {
                DataSource = this.DataSource,
                DateTime = measuredTechnicalPoint.DateTime
            };

            stakeoutApplication.Results.Add(pointStakeoutResult);
            this.stakeoutApplications.Add(stakeoutApplication);
        }

        #endregion Methods
    }
}
