/*
 * Ray intersection result that also carries a 3D point and a tile definition.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Geospatial;

namespace Alrinor.Sprout.Interactivity
{
	public interface IImageTilePointIntersectionResult : IIntersectionResult
	{
		IPoint3 Point { get; }

		TileDefinition TileDefinition { get; }
	}
}
