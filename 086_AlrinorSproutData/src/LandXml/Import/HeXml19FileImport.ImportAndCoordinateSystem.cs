namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;

    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {




        /// <summary>
        /// Builds the one-step parameters from the height part and the position part. A null source
        /// returns null, so the caller must accept a null result.
        /// </summary>
        private IOnestep CreatOneStepTransformationParameters(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            if (hexagonHybrid3DTransformation == null)
            {
                return null;
            }

            Onestep transformationParameters = new Onestep
            {
                HeightTransformation = this.CreateApprox1DTransformationParameters(hexagonHybrid3DTransformation.Approx1DTransformation),
                PositionTransformation = this.CreateHelmert2DTransformationParameters(hexagonHybrid3DTransformation.Helmert2DTransformation),
            };

            // Height kind will only be used in the case of Approx1D
            transformationParameters.HeightKind = transformationParameters.HeightTransformation is Approx1D approx1D ? approx1D.HeightKind : HeightKind.UndefinedHeight;

            return transformationParameters;
        }

        /// <summary>
        /// Uses the same inputs and the same height-kind rule as the one-step version, but produces
        /// Twostep parameters.
        /// </summary>
        private ITwostep CreatTwoStepTransformationParameters(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            if (hexagonHybrid3DTransformation == null)
            {
                return null;
            }

            Twostep transformationParameters = new Twostep
            {
                HeightTransformation = this.CreateApprox1DTransformationParameters(hexagonHybrid3DTransformation.Approx1DTransformation),
            };

            transformationParameters.PositionTransformation = this.CreateHelmert2DTransformationParameters(hexagonHybrid3DTransformation.Helmert2DTransformation);

            // Height kind will only be used in the case of Approx1D
            transformationParameters.HeightKind = transformationParameters.HeightTransformation is Approx1D approx1D ? approx1D.HeightKind : HeightKind.UndefinedHeight;

            return transformationParameters;
        }

        /// <summary>
        /// Models are cached by name, so two entries with the same name share the first instance.
        /// An entry with a null or empty name returns null and is never cached. The other
        /// GetOrCreate methods follow this rule.
        /// </summary>
        private CscsModel GetOrCreateCscsModel(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemCsCsModel hexagonCscsModel)
        {
            if (string.IsNullOrEmpty(hexagonCscsModel.name))
            {
                return null;
            }

            CscsModel result;

            if (this.CSCSModels.TryGetValue(hexagonCscsModel.name, out result))
            {
                return result;
            }

            result = CreateCscsModel(hexagonCscsModel);

            this.CSCSModels.AddChecked(hexagonCscsModel.name, result);

            return result;
        }

        private Ellipsoid GetOrCreateEllipsoid(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            if (string.IsNullOrEmpty(hexagonEllipsoid.name))
            {
                return null;
            }

            Ellipsoid result;

            if (!this.Ellipsoids.TryGetValue(hexagonEllipsoid.name, out result))
            {
                result = this.CreateEllipsoid(hexagonEllipsoid);

                this.Ellipsoids.AddChecked(hexagonEllipsoid.name, result);
            }

            return result;
        }

        private GeoidModel GetOrCreateGeoidModel(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemGeoidModel hexagonGeoidModel)
        {
            if (string.IsNullOrEmpty(hexagonGeoidModel.name))
            {
                return null;
            }

            if (!this.GeoidModels.TryGetValue(hexagonGeoidModel.name, out GeoidModel result))
            {
                result = (GeoidModel)CreateGeoidModel(hexagonGeoidModel);

                this.GeoidModels.AddChecked(hexagonGeoidModel.name, result);
            }

            return result;
        }

        private Projection GetOrCreateProjection(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            if (string.IsNullOrEmpty(hexagonProjection.name))
            {
                return null;
            }

            if (!this.Projections.TryGetValue(hexagonProjection.name, out Projection result))
            {
                result = this.CreateProjection(hexagonProjection);

                this.Projections.AddChecked(hexagonProjection.name, result);
            }

            return result;
        }

        private Transformation GetOrCreateTransformation(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            if (string.IsNullOrEmpty(hexagonDatumTransformation.name))
            {
                return null;
            }

            if (!this.Transformations.TryGetValue(hexagonDatumTransformation.name, out Transformation result))
            {
                result = this.CreateTransformation(hexagonDatumTransformation);

                this.Transformations.AddChecked(hexagonDatumTransformation.name, result);
            }

            return result;
        }

        /// <summary>
        /// This overload uses the same Transformations dictionary as the datum overload. A
        /// projected transformation and a datum transformation with the same name therefore resolve
        /// to whichever was created first.
        /// </summary>
        private Transformation GetOrCreateTransformation(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformation hexagonTransformation = hexagonCoordinateSystem.ProjectedTransformation;

            // The null-conditional operator covers a coordinate system with no projected
            // transformation, which returns null.
            if (string.IsNullOrEmpty(hexagonTransformation?.name))
            {
                return null;
            }

            if (!this.Transformations.TryGetValue(hexagonTransformation.name, out Transformation result))
            {
                result = this.CreateTransformation(hexagonCoordinateSystem);

                this.Transformations.AddChecked(hexagonTransformation.name, result);
            }

            return result;
        }

        /// <summary>
        /// Transformation sets are keyed by the coordinate system id, not by a name. A coordinate
        /// system without an id yields no set.
        /// </summary>
        private TransformationSet GetOrCreateTransformationSet(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            if (string.IsNullOrEmpty(hexagonCoordinateSystem.id))
            {
                return null;
            }

            if (!this.TransformationSets.TryGetValue(hexagonCoordinateSystem.id, out TransformationSet result))
            {
                result = this.CreateTransformationSet(hexagonCoordinateSystem);

                this.TransformationSets.AddChecked(hexagonCoordinateSystem.id, result);
            }

            return result;
        }

        /// <summary>
        /// A missing document or missing coordinate system leaves TransformationSet unchanged.
        /// </summary>
        private void ProcessCoordinateSystem()
        {
            Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem hexagonCoordinateSystem = this.rawHexagonLandXml?.CoordinateSystem;

            if (hexagonCoordinateSystem == null)
            {
                return;
            }

            this.TransformationSet = this.GetOrCreateTransformationSet(hexagonCoordinateSystem);
        }

        /// <summary>
        /// Runs the whole import against one catalog unit. Coordinate system objects are resolved
        /// first, before any catalog work starts. Entities are then built in memory and written
        /// with the Put calls. The order of the steps below is part of the contract, so keep it
        /// when adding a new kind of data.
        /// </summary>
        public override void Import(DataContext context)
        {
            this.dataContext = context;
            // The "as" cast leaves Options null when the context returns an option of another
            // type.
#if OTHER_DOMAIN_VERSION // DataContext.GetOption
            this.Options = context.GetOption<LandXmlImportOptions>() as LandXmlImportOptions;
#endif
#if OTHER_DOMAIN_VERSION // DataContext.GetSetting
            this.tpsSettings = (TPSSettings)context.GetSetting<TPSSettings>();
#endif
#if OTHER_DOMAIN_VERSION // DataContext.GetSetting
            this.levelSettings = (LevelSettings)context.GetSetting<LevelSettings>();
#endif

            ICatalogOperationUnit catalog = null;

            try
            {
                this.DetermineUnits();

                // These steps run outside the catalog unit, so the transformation set exists
                // before BeginImport.
                this.DetermineCRS();

                this.ProcessCoordinateSystem();

                catalog = this.BeginImport(this.dataContext);

                this.ProcessCodeLists();

                this.CreatePoints();

                this.ProcessTechnicalPoints();
                this.CreateTPSSurvey();

                this.ProcessSurvey();

                this.CreateLines();

                // ProcessLines runs only when CreateLines produced at least one line. ProcessAreas
                // and ProcessInfrastructures are guarded the same way.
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

                this.EnsureQualitySet(this.dataContext);

                this.CreateFreeCodes();

                this.PutCoordinateSystem(catalog);
                this.PutTPSSurvey(catalog);
                this.PutLevelLineApplications(catalog);
                this.PutStakeoutApplications(catalog);
                this.PutCogoApplications(catalog);
                this.PutLines(catalog);
                this.PutAreas(catalog);
                this.PutSurfaces(catalog);
                this.PutCodeLookupTable(catalog);
                this.PutFreeCodes(catalog);

                // The first flush writes everything put so far before images are added. The second
                // flush writes the images before scans and GNSS data follow.
                catalog.Flush();

                this.PutImages(catalog, context.TransformationSetProvider);

                catalog.Flush();

                this.PutScans(catalog);

                // The GNSS survey is created and processed only after the flushes. Its put comes
                // before points, alignments and infrastructure.
                this.CreateGPSSurvey();

                this.ProcessGNSSSurvey();

                this.PutGNSSSurvey(catalog);
                this.PutPoints(catalog);
                this.PutAlignments(catalog);

                this.PutInfrastructures(catalog);

                this.PutModifiedExistingEntities(catalog);
            }
            finally
            {
                // This runs on both success and failure, so whatever was put before an exception
                // is still submitted. If the failure happens before BeginImport, the catalog is
                // null and nothing is submitted.
#if OTHER_DOMAIN_VERSION // ICatalogOperationUnit.Submit
                catalog?.Submit();
#endif
            }
        }

        /// <summary>
        /// The argument is typed as object but is cast to CoordinateTypeCoordinates. Any other
        /// non-null type throws InvalidCastException, and null returns null.
        /// </summary>
        private static ICoordinateReferenceSystem CreateCoordinateReferenceSystem(object hexagonCoordinateTypeCoordinates)
        {
            if (hexagonCoordinateTypeCoordinates == null)
            {
                return null;
            }

            CoordinateReferenceSystem result = new CoordinateReferenceSystem
            {
#if OTHER_DOMAIN_VERSION // CoordinateReferenceSystem.ProjectionKind
                ProjectionKind = ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).projectionKind.ToCoreEnum(),
#endif
                GeodeticDatum = ToGeodeticDatumKind(((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).originalGeodeticDatumKind),
#if OTHER_DOMAIN_VERSION // CoordinateReferenceSystem.HeightDatumKind
                HeightDatumKind = ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates).heightDatumKind.ToCoreEnumHeight(),
#endif
            };

            return result;
        }
    }
}
