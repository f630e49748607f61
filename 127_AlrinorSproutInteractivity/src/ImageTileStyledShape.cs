using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Geospatial;

namespace Alrinor.Sprout.Interactivity
{
	/// <summary>
	/// The constructor the tile display manager builds its base-map tiles with: the tile definition
	/// gives the shape its tile id.
	/// </summary>
	internal sealed partial class ImageTileStyledShape
	{
		internal ImageTileStyledShape(IShape shape, ILayer layer, TileDefinition tileDefinition)
			: base(shape, null, layer)
		{
			this.tileDefinition_ = tileDefinition;
		}
	}
}
