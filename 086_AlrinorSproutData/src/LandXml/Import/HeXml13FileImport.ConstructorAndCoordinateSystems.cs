namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Globalization;
    using Alrinor.Sprout.Data.LandXml.HeXml.V13;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

    /// <summary>
    /// Keys of the road string line layer mapping and of the cross section vertex details.
    /// </summary>
    internal static class LandXmlImportConstants
    {
        internal const string StringLineLayerIdMapperPrimary = "Primary";
        internal const string StringLineLayerIdMapperAlignment = "Alignment";
        internal const string StringLineLayerIdMapperExcluded = "Excluded";
        internal const string VertexOrder = "VertexOrder";
        internal const string RrVertexLink = "RRVertexLink";
        internal const string RrVertexContinue = "RRVertexContinue";
    }

    internal sealed partial class HeXml13FileImport
    {
        public HeXml13FileImport(Alrinor.Sprout.Data.LandXml.V12.LandXML rawLandXml, System.IO.Stream stream, string inputFile)
            : base(rawLandXml, stream, inputFile)
        {
            // Marks the data source as format version 1.3.
            DataSource.Version = new Alrinor.Sprout.Dom.VersionInfo { Major = 1, Minor = 3 };
            // Null when the file carries no vendor-specific root; later steps check for this.
            rawHexagonLandXml = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<Alrinor.Sprout.Data.LandXml.HeXml.V13.HexagonLandXML>(rawLandXml.Items));
        }

        /// <summary>
        /// The numbers of the file's text values are written in the US English format.
        /// </summary>
        private static readonly CultureInfo CultureInfoUS = CultureInfo.GetCultureInfo("en-US");

        /// <summary>Texts of the exceptions this import throws.</summary>
        private static class LandXmlImportExportResources
        {
            internal const string RsGeographicSystemIsNotSet = "The geographic coordinate system is not set.";
        }

        /// <summary>
        /// Builds a transformation set from one coordinate system element. A one- or two-step
        /// system takes its combined transformation (and the two-step ellipsoid) from the projected
        /// transformation; any other kind keeps ellipsoid, projection and datum transformation as
        /// separate members. Geoid, CSCS model and residual distribution are read for every kind.
        /// </summary>
        private TransformationSet CreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            var transformationSet = new TransformationSet();
            transformationSet.Name = hexagonCoordinateSystem.name;
            if (hexagonCoordinateSystem.typeSpecified)
                transformationSet.TransformationSetKind = ToTransformationSetKind(hexagonCoordinateSystem.type);
            if (transformationSet.TransformationSetKind == TransformationSetKind.Transformation1DThenProjection
                || transformationSet.TransformationSetKind == TransformationSetKind.ProjectionThenTransformation2D)
            {
                Transformation transformation = this.GetOrCreateTransformation(hexagonCoordinateSystem);
                if (transformation?.TransformationParam is Twostep twostep)
                    transformationSet.Ellipsoid = twostep.Ellipsoid;
            }
            else
            {
                if (hexagonCoordinateSystem.Ellipsoid != null)
                    transformationSet.Ellipsoid = this.GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
                if (hexagonCoordinateSystem.Projection != null)
                    transformationSet.Projection = this.GetOrCreateProjection(hexagonCoordinateSystem.Projection);
                if (hexagonCoordinateSystem.DatumTransformation != null)
                    transformationSet.DatumTransformation = (ITransformation)this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
            }
            if (hexagonCoordinateSystem.GeoidModel != null)
                transformationSet.GeoidModel = this.GetOrCreateGeoidModel(hexagonCoordinateSystem.GeoidModel);
            if (hexagonCoordinateSystem.CsCsModel != null)
                transformationSet.CscsModel = this.GetOrCreateCscsModel(hexagonCoordinateSystem.CsCsModel);
            transformationSet.ResidualDistributionKind = ToResidualDistributionKind(hexagonCoordinateSystem.residualDistributionKind);
            return transformationSet;
        }

        /// <summary>
        /// A projection with its name and the parameters of whichever projection element the file
        /// holds; a projection kind this import has no parameter builder for keeps no parameters.
        /// </summary>
        private Projection CreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            var projection = new Projection();
            projection.Name = hexagonProjection.name;
            switch (hexagonProjection.Item)
            {
                case HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection cassiniSoldner:
                    projection.ProjectionParam = this.CreateCassiniSoldnerProjectionParameters(cassiniSoldner);
                    break;
                case HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection doubleStereographic:
                    projection.ProjectionParam = this.CreateDoubleStereographicProjectionParameters(doubleStereographic);
                    break;
                case HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale lambertWithoutScale:
                    projection.ProjectionParam = this.CreateLambert2ProjectionParameters(lambertWithoutScale);
                    break;
                case HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection lambert:
                    projection.ProjectionParam = this.CreateLambertProjectionParameters(lambert);
                    break;
                case HexagonLandXMLCoordinateSystemProjectionMercatorProjection mercator:
                    projection.ProjectionParam = this.CreateMercatorProjectionParameters(mercator);
                    break;
                case HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection transverseMercator:
                    projection.ProjectionParam = this.CreateTraverseMercatorProjectionParameters(transverseMercator);
                    break;
                case HexagonLandXMLCoordinateSystemProjectionUTMProjection utm:
                    projection.ProjectionParam = CreateUtmProjectionParameters(utm);
                    break;
                case HexagonLandXMLCoordinateSystemProjectionCustomizedProjection customized:
                    projection.ProjectionParam = CreateCustomizedProjectionParameters(customized);
                    break;
            }

            return projection;
        }

        /// <summary>
        /// A datum transformation element yields Helmert 3D parameters under its name.
        /// </summary>
        private Transformation CreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            return new Transformation
            {
                Name = hexagonDatumTransformation.name,
                TransformationParam = this.CreateHelmert3DTransformationParameters(hexagonDatumTransformation.Helmert3DTransformation)
            };
        }

        /// <summary>
        /// The combined transformation of a one- or two-step coordinate system, built from its
        /// projected transformation's hybrid 3D element under the projected transformation's name.
        /// </summary>
        private Transformation CreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            var hybrid3DTransformation = hexagonCoordinateSystem.ProjectedTransformation.Hybrid3DTransformation;
            var transformation = new Transformation { Name = hexagonCoordinateSystem.ProjectedTransformation.name };
            if (hexagonCoordinateSystem.typeSpecified && hexagonCoordinateSystem.type == CoordinateSystemType.Item1step)
                transformation.TransformationParam = (ITransformationParam)this.CreatOneStepTransformationParameters(hybrid3DTransformation);
            else
                transformation.TransformationParam = (ITransformationParam)this.CreatTwoStepTransformationParameters(hybrid3DTransformation);
            return transformation;
        }

        /// <summary>
        /// Marks a technical point as coming from the imported file's data source.
        /// </summary>
        private void InitializeSourceInformation(Alrinor.Sprout.Dom.TechnicalPoint technicalPoint, Alrinor.Sprout.Dom.IDataSource dataSource)
        {
            technicalPoint.DataSource = dataSource;
        }

        /// <summary>Texts of the messages this import logs.</summary>
        private static class Resources
        {
            internal const string ImportingTechPoint = "Importing the technical point {0} ({1}).";
        }
    }

    /// <summary>
    /// The traverse results the file can carry; the import keeps only the adjusted values.
    /// </summary>
    internal enum TraverseOutputResults
    {
        ValueAdjusted,
    }
}
