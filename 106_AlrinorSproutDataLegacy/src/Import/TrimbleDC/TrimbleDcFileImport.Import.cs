/*
 * Imports a Trimble DC survey file into the catalog. The constructor reads the file's records up
 * front. Import or ImportTransformationSet then opens one read-write catalog unit, loads the
 * existing abstract points, transformation sets and code table into instance fields, and derives
 * units, technical points and the coordinate-system set from the records. Import writes points and
 * the transformation set through that unit, while ImportTransformationSet only hands a new set
 * back through the caller's list. Coordinate-system parts are swapped for catalog instances where
 * lookups find them, and a set equal to one already stored is reused rather than added again.
 */
namespace Alrinor.Sprout.Data.Legacy.Import.TrimbleDC
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Dom;
    using Model;
    using Persistence.Contracts;

    using Alrinor.Sprout.Data.Legacy.Base;
    using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC;
    using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math.Units;

    using NLog;


    internal sealed partial class TrimbleDcFileImport : TrimbleDcFile
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="TrimbleDcFileImport" />
        ///     class.
        /// </summary>
        public TrimbleDcFileImport(string fileName)
        {
            // The lookup collections are created before the argument check, so they exist even on
            // an instance built from a file read that later fails.
            this.technicalPointsByName = new Dictionary<string, TechnicalPoint>();
            this.technicalPointsByRecordId = new Dictionary<long, TechnicalPoint>();
            this.existingTransformationSets = new List<ITransformationSet>();
            this.abstractPoints = new Dictionary<string, AbstractPoint>();

            // An empty string is rejected like null, and both raise ArgumentNullException.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            this.fileName = fileName;
            // The whole file is read here in the constructor, so a missing or unreadable file
            // fails at construction rather than at import.
            this.dataRecords = Models.TrimbleDC.Conversion.Read(this.fileName);
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        /// <summary>
        /// Returns null for a null context instead of throwing, which keeps BeginImport's
        /// ArgumentNullException from ever being reached on this path.
        /// </summary>
        public override ImportResult Import(DataContext dataContext, IDataSource dataSource = null)
        {
            if (dataContext == null)
            {
                return null;
            }

            // Name keeps only the last path segment, so "jobs/site.dc" gives "site.dc", while
            // OriginalFilename keeps the full path.
            var source = new DataSource
                         {
                             Name = Path.GetFileName(this.fileName), 
                             OriginalFilename = this.fileName, 
                             DataFormat = "TrimbleDC"
                         };
            this.DataSource = source;

            ImportResult importResult = null;

            var result = new ImportResult { DataSource = this.DataSource };

            importResult = result;
            // The lambda captures importResult, so any Put reported to the catalog's gatherer
            // during this import flags the result as having imported data.
            dataContext.Catalog.Gatherer =
                (unitOfWork, operation, entity) =>
                {
                    if (operation == Alrinor.Sprout.Persistence.Contracts.CatalogOperation.Put)
                        importResult.HasDataImported = true;
                };

            // BeginImport has to run before the other steps, because
            // ProcessCoordinateSystemComponents compares against the existing sets it loads. The
            // unit is disposed when the method returns from inside the using block.
            using (var unitOfWork = this.BeginImport(dataContext))
            {
                this.DetermineUnits();
                this.CreateTechnicalPoints();
                this.DetermineCoordinateSystemComponents();
                this.PutTechnicalPoints(unitOfWork);
                this.PutCoordinateSystems(unitOfWork);
                // The catalogs here do not call the gatherer, so what was put is counted directly.
                if (this.technicalPointsByRecordId.Count > 0 || this.transformationSet != null)
                    importResult.HasDataImported = true;

                return importResult;
            }
        }

        /// <summary>
        /// Runs the same preparation as Import but issues no Put of its own. A set that is not
        /// already in the catalog is appended to the caller's list.
        /// </summary>
        public override ImportResult ImportTransformationSet(IList<ITransformationSet> transformationSets, 
                                                             DataContext dataContext)
        {
            if (dataContext == null)
            {
                return null;
            }

            var source = new DataSource
                         {
                             Name = Path.GetFileName(this.fileName), 
                             OriginalFilename = this.fileName, 
                             DataFormat = "TrimbleDC"
                         };
            this.DataSource = source;

            var importResult = new ImportResult { DataSource = this.DataSource };
            
            using (var unitOfWork = this.BeginImport(dataContext))
            {
                this.DetermineUnits();
                this.CreateTechnicalPoints();
                this.DetermineCoordinateSystemComponents();
                this.ProcessCoordinateSystemComponents(unitOfWork);

                // transformationSet is checked again here because
                // ProcessCoordinateSystemComponents sets it to null when a customized projection
                // has no predefined ellipsoid.
                if (transformationSet != null
                    && TransformationSetComparer.GetExistingTransformationSet(
                        this.existingTransformationSets, transformationSet) == null)
                {
                    transformationSet.DataSource = this.DataSource;
                    transformationSets.Add(transformationSet);
                }
            }

            // The flag reflects the size of the whole list after the call, so entries the caller
            // passed in count as well.
            importResult.HasDataImported = transformationSets.Count > 0;

            return importResult;
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// Values without a case, such as any unit other than degrees or grads, are logged at debug
        /// level and fall back to the enum's zero value. The three converters below follow the same
        /// pattern.
        /// </summary>
        private static AngularUnit ToAngularUnit(AngleUnits angleUnits)
        {
            switch (angleUnits)
            {
                case AngleUnits.Degrees:
                    return AngularUnit.DecimalDegrees;

                case AngleUnits.Grads:
                    return AngularUnit.Grads;
            }

            Logger.Debug("Using default for ['{0}'].", angleUnits);
            return default(AngularUnit);
        }

        private static LinearUnit ToLinearUnit(DistanceUnits distanceUnits)
        {
            switch (distanceUnits)
            {
                case DistanceUnits.Meters:
                    return LinearUnit.Meter;
                case DistanceUnits.Feet:
                    return LinearUnit.Foot;
                case DistanceUnits.UsFeet:
                    return LinearUnit.UsSurveyFoot;
            }

            Logger.Debug("Using default for ['{0}'].", distanceUnits);
            return default(LinearUnit);
        }

        private static PressureUnit ToPressureUnit(PressureUnits pressureUnits)
        {
            switch (pressureUnits)
            {
                case PressureUnits.MillimeterOfMercury:
                    return PressureUnit.MillimeterOfMercury;
                case PressureUnits.InchOfMercury:
                    return PressureUnit.InchOfMercury;
                case PressureUnits.Millibar:
                    return PressureUnit.Millibar;
            }

            Logger.Debug("Using default for ['{0}'].", pressureUnits);
            return default(PressureUnit);
        }

        private static TemperatureUnit ToTemperatureUnit(TemperatureUnits temperatureUnits)
        {
            switch (temperatureUnits)
            {
                case TemperatureUnits.Celsius:
                case TemperatureUnits.Fahrenheit:
                    return TemperatureUnit.Celsius;
            }

            Logger.Debug("Using default for ['{0}'].", temperatureUnits);
            return default(TemperatureUnit);
        }

        /// <summary>
        ///     Registers all data changes with the current context for the import.
        /// </summary>
        /// <param name="dataContext">
        ///     The
        ///     <see cref="DataContext" />
        ///     that will provide read and write support to the underlying
        ///     database.
        /// </param>
        private ICatalogOperationUnit BeginImport(DataContext dataContext)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            // Every catalog read and write for this import goes through this one unit, which the
            // caller owns and disposes.
            var catalogOperationUnit = dataContext.Catalog.BeginReadWrite();

            // Gather and prepare database.
            var entries = catalogOperationUnit.Get<Entity>(
                typeof(TransformationSet), 
                typeof(TechnicalPoint), 
                typeof(AbstractPoint));

            // Dictionary.Add throws ArgumentException if two stored abstract points share a
            // PointId.
            entries.OfType<AbstractPoint>().ForEach(p => this.abstractPoints.Add(p.PointId, p));
            entries.OfType<TransformationSet>().ForEach(p => this.existingTransformationSets.Add(p));

            // SingleOrDefault throws InvalidOperationException if more than one code lookup table
            // is present, and falls back to a new empty table when there is none.
            this.codeLookupTable = entries.OfType<CodeLookupTable>().SingleOrDefault()
                                   ?? new CodeLookupTable();
            this.codeTableBuilder = new CodeTableBuilder();

            return catalogOperationUnit;
        }

        /// <summary>
        /// Replaces each part of the set with the catalog's equivalent where a lookup succeeds, so
        /// a stored set can be matched and reused rather than duplicated. It may set
        /// transformationSet to null, so every caller must check it again afterwards.
        /// </summary>
        private void ProcessCoordinateSystemComponents(ICatalogOperationUnit catalogOperationUnit)
        {
            if (this.transformationSet == null)
            {
                return;
            }

            // The lookup takes the projection by ref, so on success the local variable already
            // holds the catalog instance that the ellipsoid step below inspects.
            var projection = (Projection)this.transformationSet.Projection;
            if (projection != null
                && ProjectionManager.Instance.TryGetProjection(catalogOperationUnit, ref projection))
            {
                this.transformationSet.Projection = projection;
            }

            var ellipsoid = (Ellipsoid)this.transformationSet.Ellipsoid;
            if (ellipsoid != null)
            {
                // For a customized projection the file's own ellipsoid is dropped and replaced
                // with a predefined one chosen by projection kind. If none matches, the whole set
                // is discarded.
                var customized = projection != null ? projection.ProjectionParam as Customized : null;

                if (customized != null)
                {
                    IEllipsoid predefinedEllipsoid = null;
                    if (!ProjectionManager.Instance.TryGetEllipsoid(
                            customized.ProjectionKind, 
                            EllipsoidManager.Instance.PredefinedEntities.Values, 
                            out predefinedEllipsoid))
                    {
                        Logger.Info("Projection systems are not embedded");
                        this.transformationSet = null;
                        return;
                    }

                    ellipsoid = (Ellipsoid)predefinedEllipsoid;
                }

                // When the lookup reports success, the ref variable holds the ellipsoid to use,
                // and that instance is stored on the set.
                if (TryGetExistingEllipsoid(catalogOperationUnit, ref ellipsoid))
                {
                    this.transformationSet.Ellipsoid = ellipsoid;

                    // For a local set, the datum transformation's two-step parameters are pointed
                    // at the same ellipsoid instance, so the set and its transformation refer to
                    // one object.
                    if (this.transformationSet.TransformationSetKind == TransformationSetKind.Local
                        && this.transformationSet.DatumTransformation != null)
                    {
                        var twostep = this.transformationSet.DatumTransformation.TransformationParam as ITwostep;
                        if (twostep != null)
                        {
                            twostep.Ellipsoid = ellipsoid;
                        }
                    }
                }
            }

            var datumTransformation = (Transformation)this.transformationSet.DatumTransformation;
            if (datumTransformation != null
                && TransformationManager.Instance.TryGetTransformation(catalogOperationUnit, ref datumTransformation))
            {
                this.transformationSet.DatumTransformation = datumTransformation;
            }

            var projectedTransformation = (Transformation)this.transformationSet.ProjectedTransformation;
            if (projectedTransformation != null
                && TransformationManager.Instance.TryGetTransformation(catalogOperationUnit, ref projectedTransformation))
            {
                this.transformationSet.ProjectedTransformation = projectedTransformation;

                if (this.transformationSet.TransformationSetKind == TransformationSetKind.Local)
                {
                    // For a local set, the projected transformation's two-step target ellipsoid is
                    // swapped for a catalog instance when one is found; otherwise it is left as
                    // read.
                    var twostep = this.transformationSet.ProjectedTransformation.TransformationParam as ITwostep;
                    var targetEllipsoid = twostep != null ? (Ellipsoid)twostep.Ellipsoid : null;

                    if (targetEllipsoid != null
                        && EllipsoidManager.Instance.TryGetEllipsoid(catalogOperationUnit, ref targetEllipsoid))
                    {
                        twostep.Ellipsoid = targetEllipsoid;
                        // Dom's TransformationSet has no target ellipsoid of its own; the two-step keeps it.
                    }
                }
            }

            var localTransformation = (Transformation)this.transformationSet.LocalTransformation;
            if (localTransformation != null
                && TransformationManager.Instance.TryGetTransformation(catalogOperationUnit, ref localTransformation))
            {
                this.transformationSet.LocalTransformation = localTransformation;
            }

            // A set whose target datum is still undefined after reading is marked local before it
            // is compared with stored sets.
            if (this.transformationSet.TargetDatum == GeodeticDatumKind.Undefined)
            {
                this.transformationSet.TargetDatum = GeodeticDatumKind.Local /* the file's own local datum; Dom has no datum lookup */;
            }

            // Names are made unique only for a set that has no stored equivalent, so a matching
            // set keeps the names it shares with the stored one.
            if (TransformationSetComparer.GetExistingTransformationSet(this.existingTransformationSets, this.transformationSet) != null)
            {
                return;
            }

            this.transformationSet.EnsureUniqueNames(this.existingTransformationSets);
        }

        /// <summary>
        /// Used by Import after PutTechnicalPoints. It stores either the matching existing set with
        /// this data source added as an owner, or the new set itself.
        /// </summary>
        private void PutCoordinateSystems(ICatalogOperationUnit catalogOperationUnit)
        {
            if (this.transformationSet == null)
            {
                return;
            }

            this.ProcessCoordinateSystemComponents(catalogOperationUnit);

            // Checked again because the processing step can discard a set whose customized
            // projection has no predefined ellipsoid.
            if (this.transformationSet == null)
            {
                return;
            }

            ITransformationSet existingTransformationSet = TransformationSetComparer.GetExistingTransformationSet(
                            this.existingTransformationSets, this.transformationSet);
            // A stored equal set is written back with the new owner added instead of inserting a
            // duplicate, and the imported set is then left unused.
            if (existingTransformationSet != null)
            {
                existingTransformationSet.AddOwner((IEntity)this.DataSource);
                catalogOperationUnit.Put((TransformationSet)existingTransformationSet, true);
                return;
            }

            this.transformationSet.AddOwner((IEntity)this.DataSource);

            // A DataSource already assigned to the set is kept, and this import's source is only
            // filled in when it is empty.
            if (this.transformationSet.DataSource == null)
            {
                this.transformationSet.DataSource = this.DataSource;
            }

            catalogOperationUnit.Put(this.transformationSet, true);
        }

        #endregion Methods
    }
}
