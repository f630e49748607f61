using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.KdTree;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Members the library converter's pieces call that none of them holds.
    /// </summary>
    public abstract partial class LibraryConverter
    {
        private static IShape GetShape(object containsShape) => (containsShape as IContainsShape)?.Shape;

        private static IAbstractPoint GetAbstractPoint(TechnicalPoint technicalPoint) => technicalPoint.AbstractPoint;

        private static IShape GetFeatureShape(IFeature feature) => feature.Shape;

        /// <summary>A feature that is already in the library is not copied there again.</summary>
        private static bool IsFeatureExcluded(IFeature feature) => feature.IsLibraryObject();

        internal sealed partial class PointConvertingVisitor
        {
            /// <param name="maximumError">Points nearer than this to each other become one technical point.</param>
            public PointConvertingVisitor(NameProvider nameProvider, CADConversionSettings conversionSettings, bool replacePoints,
                ICoordinateReferenceSystem coordinateReferenceSystem, double maximumError)
            {
                this.nameProvider = nameProvider;
                this.conversionSettings = conversionSettings;
                this.replacePoints = replacePoints;
                this.coordinateReferenceSystem = coordinateReferenceSystem;
                excludeHeightMaximumError = maximumError;
                pointRole = conversionSettings.DefaultPointRole;
                newTechnicalPoints3D = new Point3KdTree<TechnicalPoint>(maximumError);
                newTechnicalPoints2D = new Point2KdTree<TechnicalPoint>(maximumError);
                newTechnicalPointsCache = new FastLazy<System.Collections.Generic.ICollection<TechnicalPoint>>(CollectNewTechnicalPoints);
            }
        }
    }
}
