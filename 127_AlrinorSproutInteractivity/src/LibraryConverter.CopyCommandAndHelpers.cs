using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.KdTree;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Members the library converter's pieces call that none of them holds.
    /// </summary>
    public abstract partial class LibraryConverter
    {
        // The data formats whose entities keep their own code and layer are not in the files; none is listed.
        static LibraryConverter()
        {
            ImmutableCodeAndLayerDataSources = new HashSet<string>();
        }

        private static IShape GetShape(object containsShape) => (containsShape as IContainsShape)?.Shape;

        private static IAbstractPoint GetAbstractPoint(TechnicalPoint technicalPoint) => technicalPoint.AbstractPoint;

        private static IShape GetFeatureShape(IFeature feature) => feature.Shape;

        /// <summary>A feature that is already in the library is not copied there again.</summary>
        private static bool IsFeatureExcluded(IFeature feature) => feature.IsLibraryObject();

        /// <summary>
        /// The command form of CopyFeaturePointsToLibrary: copies the selected features, building objects
        /// and technical points that CanCopyFeaturePointsToLibrary found resolvable.
        /// </summary>
        private static void CopyFeaturePointsToLibrary(object arg)
        {
            var parameters = arg as CopyFeaturePointsToLibraryParameters;
            var documentContext = parameters?.DocumentContext;
            if (documentContext == null)
            {
                return;
            }

            var containsShapes = new List<IContainsShape>();
            if (parameters.Features != null)
            {
                containsShapes.AddRange(parameters.Features.Select(f => f.GetObject(documentContext.Resolver)).OfType<IContainsShape>());
            }

            if (parameters.IfcObjects != null)
            {
                containsShapes.AddRange(parameters.IfcObjects.Select(i => i.GetObject(documentContext.Resolver)).OfType<IContainsShape>());
            }

            if (parameters.TechnicalPoints != null)
            {
                containsShapes.AddRange(parameters.TechnicalPoints.Select(t => t.GetObject(documentContext.Resolver)).OfType<IContainsShape>());
            }

            CopyFeaturePointsToLibrary(documentContext, containsShapes.ToArray(), null);
        }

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

    /// <summary>Clears a cloned feature's code instances and surface references with fresh lists, so the source's lists stay as they are.</summary>
    internal static class LibraryConverterCloneExtensions
    {
        internal static void ClearCodeInstances(this FeatureEntity feature) => feature.CodeInstances = new List<ICodeInstance>();

        internal static void ClearReferences(this Surface surface) => surface.References = new List<ISurfaceReference>();
    }
}
