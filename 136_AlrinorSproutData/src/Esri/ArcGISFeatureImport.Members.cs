namespace Alrinor.Sprout.Data.Esri
{
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Contracts;

    public sealed partial class ArcGISFeatureImport
    {
        /// <summary>The data format written into the data source of a feature layer import.</summary>
        internal const string ArcGisFeatureServerDataFileFormatName = "ArcGISFeatureServer";

        /// <summary>
        /// The part of a feature service URL before the service path; the data source is named from the character after
        /// its slash, e.g. "rest/services/Roads/FeatureServer/0".
        /// </summary>
        internal const string ArcGisFeatureServerUrlPathNameRestPath = "/rest/services";

        /// <summary>
        /// A technical point at the WGS84 position (latitude, longitude, height; a NaN height makes it 2D), with the
        /// layer and code instance on its abstract point.
        /// </summary>
        private static TechnicalPoint CreateTechnicalPoint(double x, double y, double z, IDataSource dataSource, ILayer layer, ICodeInstance codeInstance)
        {
            var point = CreatePoint3(x, y, z);
            return new TechnicalPoint
            {
                AbstractPoint = new AbstractPoint
                {
                    Layer = layer,
                    CodeInstances = codeInstance != null ? new List<ICodeInstance> { codeInstance } : null
                },
                DataSource = dataSource,
                Position = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84), point.GetX(), point.GetY(), point.GetZ(), point.GetDimension())
            };
        }
    }
}
