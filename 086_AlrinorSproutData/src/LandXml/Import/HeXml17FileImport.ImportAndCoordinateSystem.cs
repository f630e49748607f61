using System;
using System.IO;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;

    using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;

    /// <summary>
    /// Importer for the vendor-extended 1.7 exchange format; reuses the 1.2 import pipeline and
    /// adds the vendor coordinate system, survey, infrastructure, application and image data on top
    /// of it.
    /// </summary>
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {

        public HeXml17FileImport(
            V12.LandXML rawLandXml,
            Stream stream,
            string inputFile)
            : base(rawLandXml, stream, inputFile)
        {
            // Takes the first vendor extension element, or null when the file has none; every use
            // of this field must therefore tolerate null.
            this.rawHexagonLandXml = this.RawLandXml.Items.OfType<HexagonLandXML>().FirstOrDefault();
            // Stores the directory of the input file, not the file itself.
            this.FilePath = Path.GetDirectoryName(inputFile);
#if OTHER_DOMAIN_VERSION // FileImportResources (no part)
            this.DataSource.Name = FileImportResources.srFromLandXmlHE;
#endif
            this.DataSource.Version = new VersionInfo { Major = 1, Minor = 7 };
        }

        public override void Import(DataContext context)
        {
            this.dataContext = context;
            // The options cast yields null when the context carries options of another type, so
            // later code reading Options must allow for that.
            this.Options = this.dataContext.Options as LandXmlImportOptions;
#if OTHER_DOMAIN_VERSION // DataContext.GetSettings stands in no part
            this.tpsSettings = this.dataContext.GetSettings<TPSSettings>();
#endif
#if OTHER_DOMAIN_VERSION // DataContext.GetSettings stands in no part
            this.levelSettings = this.dataContext.GetSettings<LevelSettings>();
#endif
            // Units and the reference system are resolved before the catalog is opened, so every
            // created entity is converted with them.
            this.DetermineUnits();
            this.DetermineCRS();
            this.ProcessCoordinateSystem();
            // All creation and storing happens inside this catalog scope; disposing it ends the
            // import even when a step throws.
            using (var localizationCatalog = this.BeginImport(this.dataContext))
            {
                this.ProcessCodeLists();
                // Points are created before surveys, lines and areas, which refer to them.
                this.CreatePoints();
                this.ProcessTechnicalPoints();
                this.CreateTPSSurvey();
                this.ProcessSurvey();
                this.CreateLines();
                // Lines, areas and facility parts are only processed when creation produced at
                // least one item; null and empty both skip the step.
                if (this.Lines != null && this.Lines.Any())
                {
                    this.ProcessLines();
                }

                this.CreateAreas();
                if (this.Areas != null && this.Areas.Any())
                {
                    this.ProcessAreas();
                }

                this.CreateStakeoutApplications();
                this.CreateInfrastructures(context);
                if (this.FacilityParts != null && this.FacilityParts.Any())
                {
                    this.ProcessInfrastructures();
                }

                this.CreateCogoApplications();
                // The quality set is ensured before anything is stored, so stored entities can
                // refer to it.
                this.EnsureQualitySet(this.dataContext);
                this.CreateFreeCodes();
                // The coordinate system is stored first so later entities can be placed in it.
                this.PutCoordinateSystem(localizationCatalog);
                this.PutTPSSurvey(localizationCatalog);
                this.PutLevelLineApplications(localizationCatalog);
                this.PutStakeoutApplications(localizationCatalog);
                this.PutCogoApplications(localizationCatalog);
                this.PutLines(localizationCatalog);
                this.PutAreas(localizationCatalog);
                this.PutSurfaces(localizationCatalog);
                this.PutCodeLookupTable(localizationCatalog);
                this.PutFreeCodes(localizationCatalog);
                // Flushes the stored entities before images are written, and again before scans.
                localizationCatalog.Flush();
                this.PutImages(localizationCatalog, context.TransformationSetProvider);
                localizationCatalog.Flush();
                this.PutScans(localizationCatalog);
                // The GNSS survey is created and stored only after images and scans, and points
                // after the GNSS survey, so points go into the catalog last among the survey data.
                this.CreateGPSSurvey();
                this.ProcessGNSSSurvey();
                this.PutGNSSSurvey(localizationCatalog);
                this.PutPoints(localizationCatalog);
                this.PutAlignments(localizationCatalog);
                this.PutInfrastructures(localizationCatalog);
                this.PutModifiedExistingEntities(localizationCatalog);
            }
        }

        /// <summary>
        /// Builds a reference system from the original datum, projection and height kind of a
        /// vendor coordinate block; null input gives null. Both names are read from the same source
        /// value by casting it once to a datum and once to a projection.
        /// </summary>
        private static Dom.ICoordinateReferenceSystem CreateCoordinateReferenceSystem(object hexagonCoordinateTypeCoordinates)
        {
            if (hexagonCoordinateTypeCoordinates == null)
            {
                return null;
            }

            return new CoordinateReferenceSystem
            {
#if OTHER_DOMAIN_VERSION // CoordinateReferenceSystem.Datum stands in no part
                Datum = ((Dom.CoordinateSystems.Datum)((CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).originalCoordSysKind).Name,
#endif
#if OTHER_DOMAIN_VERSION // CoordinateReferenceSystem.Projection stands in no part
                Projection = ((Dom.CoordinateSystems.Projections.Projection)((CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).originalCoordSysKind).Name,
#endif
                HeightKind = ToHeightKind(((CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).originalHeightKind)
            };
        }

        /// <summary>
        /// Splits a hybrid 3D transformation into a height part and a planar part; null input gives
        /// null.
        /// </summary>
        private ITwostep CreatTwoStepTransformationParameters(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            if (hexagonHybrid3DTransformation == null)
            {
                return null;
            }

            var twoStepTransformationParameters = new Twostep();

            twoStepTransformationParameters.HeightTransformation =
                this.CreateApprox1DTransformationParameters((Approx1DTransformationType)hexagonHybrid3DTransformation.@object);
#if OTHER_DOMAIN_VERSION // Twostep.PlanarTransformation stands in no part
            twoStepTransformationParameters.PlanarTransformation =
                this.CreateHelmert2DTransformationParameters((Helmert2DTransformationType)hexagonHybrid3DTransformation.@object1);
#endif
            // The two-step height kind follows the height part when that part is an Approx1D, and
            // otherwise takes the default height kind.
            twoStepTransformationParameters.HeightKind =
                (twoStepTransformationParameters.HeightTransformation as Approx1D)?.HeightKind ?? default(HeightKind);

            return twoStepTransformationParameters;
        }

        /// <summary>
        /// Each GetOrCreate method here returns null when the element or its name is missing or
        /// empty, and otherwise keeps one instance per name. A second element with the same name
        /// reuses the first instance and its contents are never read.
        /// </summary>
        private CscsModel GetOrCreateCscsModel(HexagonLandXMLCoordinateSystemCsCsModel hexagonCscsModel)
        {
            CscsModel cscsModel;
            if (string.IsNullOrEmpty(hexagonCscsModel?.name))
            {
                return null;
            }

            if (!this.CSCSModels.TryGetValue(hexagonCscsModel.name, out cscsModel))
            {
                cscsModel = (CscsModel)CreateCscsModel(hexagonCscsModel);
                CSCSModels.AddChecked(hexagonCscsModel.name, cscsModel);
            }

            return cscsModel;
        }

        private Ellipsoid GetOrCreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            Ellipsoid ellipsoid;
            if (string.IsNullOrEmpty(hexagonEllipsoid?.name))
            {
                return null;
            }

            if (!this.Ellipsoids.TryGetValue(hexagonEllipsoid.name, out ellipsoid))
            {
                ellipsoid = this.CreateEllipsoid(hexagonEllipsoid);
                this.Ellipsoids.AddChecked(hexagonEllipsoid.name, ellipsoid);
            }

            return ellipsoid;
        }

        private GeoidModel GetOrCreateGeoidModel(HexagonLandXMLCoordinateSystemGeoidModel hexagonGeoidModel)
        {
            GeoidModel geoidModel;
            if (string.IsNullOrEmpty(hexagonGeoidModel?.name))
            {
                return null;
            }

            if (!this.GeoidModels.TryGetValue(hexagonGeoidModel.name, out geoidModel))
            {
                geoidModel = (GeoidModel)CreateGeoidModel(hexagonGeoidModel);
                this.GeoidModels.AddChecked(hexagonGeoidModel.name, geoidModel);
            }

            return geoidModel;
        }

        private Projection GetOrCreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            Projection projection;
            if (string.IsNullOrEmpty(hexagonProjection?.name))
            {
                return null;
            }

            if (!this.Projections.TryGetValue(hexagonProjection.name, out projection))
            {
                projection = this.CreateProjection(hexagonProjection);
                this.Projections.AddChecked(hexagonProjection.name, projection);
            }

            return projection;
        }

        private Dom.CoordinateSystems.Transformations.Transformation GetOrCreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            Dom.CoordinateSystems.Transformations.Transformation transformation;
            if (string.IsNullOrEmpty(hexagonDatumTransformation?.name))
            {
                return null;
            }

            if (!this.Transformations.TryGetValue(hexagonDatumTransformation.name, out transformation))
            {
                transformation = this.CreateTransformation(hexagonDatumTransformation);
                this.Transformations.AddChecked(hexagonDatumTransformation.name, transformation);
            }

            return transformation;
        }

        private Dom.CoordinateSystems.Transformations.Transformation GetOrCreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            // The cast throws when Item holds a type other than a projected transformation; a null
            // Item gives null.
            var hexagonProjectedTransformation = (HexagonLandXMLCoordinateSystemProjectedTransformation)hexagonCoordinateSystem.Item;
            string projectedTransformationName = (hexagonProjectedTransformation != null) ? hexagonProjectedTransformation.name : null;

            if (string.IsNullOrEmpty(projectedTransformationName))
            {
                return null;
            }

            Dom.CoordinateSystems.Transformations.Transformation projectedTransformation;
            // The cache key is the projected transformation's name, but the entry is built from
            // the whole coordinate system.
            if (!this.Transformations.TryGetValue(hexagonProjectedTransformation.name, out projectedTransformation))
            {
                projectedTransformation = this.CreateTransformation(hexagonCoordinateSystem);
                this.Transformations.AddChecked(hexagonProjectedTransformation.name, projectedTransformation);
            }

            return projectedTransformation;
        }

        private TransformationSet GetOrCreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            TransformationSet transformationSet;
            // Unlike the other lookups, the coordinate system itself must not be null here; only
            // its name is checked.
            if (string.IsNullOrEmpty(hexagonCoordinateSystem.name))
            {
                return null;
            }

            if (!this.TransformationSets.TryGetValue(hexagonCoordinateSystem.name, out transformationSet))
            {
                transformationSet = this.CreateTransformationSet(hexagonCoordinateSystem);
                this.TransformationSets.AddChecked(hexagonCoordinateSystem.name, transformationSet);
            }

            return transformationSet;
        }

        /// <summary>
        /// Leaves the transformation set unchanged when the file has no vendor coordinate system.
        /// </summary>
        private void ProcessCoordinateSystem()
        {
            var hexagonCoordinateSystem = this.rawHexagonLandXml?.CoordinateSystem;
            if (hexagonCoordinateSystem != null)
            {
                this.TransformationSet = this.GetOrCreateTransformationSet(hexagonCoordinateSystem);
            }
        }
    }
}
