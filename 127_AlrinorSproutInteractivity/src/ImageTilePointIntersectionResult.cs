/*
 * Records an intersection between a ray and a point on an image tile. It also carries the tile
 * definition. The tile and point go to the base class as its shape and intersectable object, and
 * the typed properties cast them back from there.
 */
using System;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
    internal sealed class ImageTilePointIntersectionResult : IntersectionResult, IImageTilePointIntersectionResult
    {
        private readonly TileDefinition tileDefinition;
        /// <summary>
        /// The tile and point are null-checked here, but tileDefinition is stored as given.
        /// </summary>
        public ImageTilePointIntersectionResult(IPoint3 point, ImageTile imageTile, TileDefinition tileDefinition, double distanceOnRay, double distanceToRay)
            : base(default,
                imageTile ?? throw new ArgumentNullException(nameof(imageTile)),
                point ?? throw new ArgumentNullException(nameof(point)),
                distanceOnRay,
                distanceToRay)
        {
            this.tileDefinition = tileDefinition;
        }

        /// <summary>
        /// Valid because the constructor always passes an ImageTile as the base shape.
        /// </summary>
        public ImageTile ImageTile => (ImageTile)Shape;

        public IPoint3 Point => (IPoint3)Intersectable;

        public TileDefinition TileDefinition => tileDefinition;
    }
}
