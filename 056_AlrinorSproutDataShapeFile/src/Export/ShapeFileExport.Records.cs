// The small pieces that the export writers name: the file extensions, and the filter of closed lines.
namespace Alrinor.Sprout.Data.ShapeFile.Export
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Contracts;

    internal static class FormatVersion
    {
        internal const string ShapefileExtension = Base.ShapeFile.ShapeFileExtension;
        internal const string ShapeIndexFileExtension = Base.ShapeFile.IndexFileExtension;
        internal const string DbaseFileExtension = Base.ShapeFile.DBaseFileExtension;
    }

    internal static class ShapeFileRecordExtensions
    {
        /// <summary>A line whose curve is closed, or an area.</summary>
        public static bool IsClosedFeature(this IFeature feature)
        {
            return feature is IArea || ((feature as IContainsShape)?.Shape as ICurve)?.IsClosed == true;
        }
    }
}
