/*
 * Builds each manager without a constructor by planting named fields, found through its base
 * classes, into an uninitialized instance. A helper then reaches the private computation and
 * rethrows that computation's own exceptions. The tests compare the pixel and world corners of the
 * returned control points and image tile to six decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Xunit;

namespace Alrinor.Sprout.Interactivity.Tests
{
    /// <summary>
    /// The base-map tile display and the georeferenced image placement, without a window: the
    /// managers are made without their constructors (which need a session and a view) and are
    /// handed only the state that the computation reads.
    /// </summary>
    public class TileDisplayTests
    {
        private static T Bare<T>(params (string Field, object Value)[] fields)
        {
            // GetUninitializedObject runs no constructor and no field initializers, so every field
            // not set below stays null or zero.
            var instance = (T)FormatterServices.GetUninitializedObject(typeof(T));
            foreach (var (name, value) in fields)
            {
                FieldOf(typeof(T), name).SetValue(instance, value);
            }

            return instance;
        }

        /// <summary>
        /// Type.GetField does not return private fields declared on base classes, so each type up
        /// the chain is asked in turn.
        /// </summary>
        private static FieldInfo FieldOf(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return field;
                }
            }

            // A field missing from the whole chain stops the test here rather than leaving the
            // instance half set up.
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// GetMethod matches by name alone, so the target must have a single nonpublic instance
        /// method of that name or it throws AmbiguousMatchException.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the method's own exception so the test sees it instead of the
                // reflection wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Only X and Y are compared, to six decimals; Z is left to the callers.
        /// </summary>
        private static void AssertAt(double x, double y, IPoint3 point)
        {
            Assert.Equal(x, point.GetX(), 6);
            Assert.Equal(y, point.GetY(), 6);
        }

        [Fact]
        public void A_clipped_base_map_image_is_georeferenced_by_the_outer_corners_of_its_tiles()
        {
            // Zoom 2 of the Web Mercator grid: columns of 90 degrees, rows counted from the south.
            var source = new GenericTiledMapSource("base map", "http://127.0.0.1/{z}/{x}/{y}.png", null);
            // Columns 1 and 2 of 256-pixel tiles make the picture 512 pixels wide, and rows 1 to 3
            // make it 768 high.
            var tiles = new List<TileDefinition>();
            for (int x = 1; x <= 2; x++)
            {
                for (int y = 1; y <= 3; y++)
                {
                    tiles.Add(new TileDefinition(2, x, y, source, 256));
                }
            }

            var manager = Bare<TileDisplayManager>();
            // The pairs come back as top-left, top-right, bottom-left, bottom-right, each with a
            // pixel corner as source and a latitude, longitude corner as destination.
            var pairs = (List<IControlPointPair>)Call(manager, "GetControlPoints", tiles, CoordinateReferenceSystem.WGS84, null);

            // Pixel corners of the 2 x 3 tile picture, paired with the latitude/longitude corners.
            double north = 85.0511287798066, south = -66.5132604431119;
            // Columns 1 and 2 of the four 90-degree columns span -90 to 90 degrees of longitude;
            // rows 1 to 3 leave out only the southernmost row, so the top edge is the grid's
            // northern limit and the bottom edge is the top of row 0.
            Assert.Equal(4, pairs.Count);
            AssertAt(0, 0, pairs[0].SourcePoint.Position);
            AssertAt(north, -90, pairs[0].DestinationPoint.Position);
            AssertAt(512, 0, pairs[1].SourcePoint.Position);
            AssertAt(north, 90, pairs[1].DestinationPoint.Position);
            AssertAt(0, 768, pairs[2].SourcePoint.Position);
            AssertAt(south, -90, pairs[2].DestinationPoint.Position);
            AssertAt(512, 768, pairs[3].SourcePoint.Position);
            AssertAt(south, 90, pairs[3].DestinationPoint.Position);
        }

        [Fact]
        public void A_georeferenced_image_is_placed_by_its_transformation_just_below_the_model()
        {
            // PredefinedLayers is reached through a Lazy, so the field receives a Lazy that builds
            // a fresh set.
            var project = Bare<ProjectPerspective>(("predefinedLayers", new Lazy<PredefinedLayers>(() => new PredefinedLayers())));
            // The model's bounding box runs from z 10 to 110, and its lower face sets the image
            // height.
            var shapes = Bare<ShapeManager>(("boundingBox", new AxisAlignedBox(new Vector3D(0, 0, 10), new Vector3D(5000, 5000, 110))));
            // The manager gets the project, the shape manager and a live cancellation token
            // source; all its other fields stay uninitialized.
            var manager = Bare<GeoreferencedImageManager>(("activeProject", project), ("shapeManager", shapes), ("cancellationTokenSource", new CancellationTokenSource()));

            // Pixel (u, v) lies at x = 1000 + 0.5 u, y = 2000 - 0.5 v in the local grid.
            var image = new GeoreferencedImage { Width = 200, Height = 100, Transformation = ImageTransformation.Create(2000, 1000, -0.5, 0.5, 0, 0) };

            var shape = (LayeredStyledShape)Call(manager, "GetGeoreferencedImageShape", image);

            var tile = Assert.IsType<ImageTile>(shape.Shape);
            // Corners follow from the pixel mapping: NE is pixel (200, 0) at x = 1000 + 100, and
            // SE is pixel (200, 100) at y = 2000 - 50.
            AssertAt(1000, 2000, tile.NW);
            AssertAt(1100, 2000, tile.NE);
            AssertAt(1100, 1950, tile.SE);
            AssertAt(1000, 1950, tile.SW);
            // Height 9 is one unit below the bounding box's lower z of 10.
            Assert.Equal(9, tile.NW.GetZ(), 6);
            // The shape goes on the predefined georeferenced image layer, matched by name.
            Assert.Equal(project.PredefinedLayers.GeoreferencedImage.Name, shape.LayerId);

            // The texture maps a world point back onto the picture: its middle is (0.5, 0.5).
            var middle = tile.Texture.TextureTransform(new Point2(1050, 1975));
            // World (1050, 1975) is pixel ((1050 - 1000) / 0.5, (2000 - 1975) / 0.5) = (100, 50),
            // half of the 200 by 100 picture in each direction.
            Assert.Equal(0.5, middle.X, 6);
            Assert.Equal(0.5, middle.Y, 6);
        }

        [Fact]
        public void An_image_without_a_pixel_transformation_gets_no_shape()
        {
            var project = Bare<ProjectPerspective>(("predefinedLayers", new Lazy<PredefinedLayers>(() => new PredefinedLayers())));
            var manager = Bare<GeoreferencedImageManager>(("activeProject", project));

            // An image with a size but no Transformation yields null rather than a shape.
            Assert.Null(Call(manager, "GetGeoreferencedImageShape", new GeoreferencedImage { Width = 200, Height = 100 }));
        }
    }
}
