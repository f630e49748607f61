/*
 * Checks that ShapeEntityMap keeps shapes per entity and drops them either by entity or by layer.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Xunit;

namespace Alrinor.Sprout.Interactivity.Tests
{
    public class ShapeEntityMapTests
    {
        /// <summary>
        /// A minimal Identifyable that carries only an Id.
        /// </summary>
        private sealed class Thing : Identifyable
        {
            public Thing(string id) { Id = id; }

            public string Id { get; }
        }

        private static LayeredStyledShape ShapeOn(string layerId)
        {
            // Every shape has the same point and default style; only the layer id differs between
            // shapes, and it is what layer removal goes by.
            return new LayeredStyledShape((IObjectReference)null, new Point3(1.0, 2.0, 3.0), new ShapeStyle(), layerId);
        }

        [Fact]
        public void Shapes_added_for_an_entity_are_found_again_and_removed_with_it()
        {
            var map = new ShapeEntityMap();
            var entity = new Thing("e1");
            var shape = ShapeOn("L1");

            map.Add(entity, new List<LayeredStyledShape> { shape });

            Assert.True(map.TryGetShapes(entity, out var found));
            Assert.Same(shape, Assert.Single(found));
            // Remove hands back the shapes it held for the entity, and afterwards the entity is no
            // longer found.
            Assert.True(map.Remove(entity, out var removed));
            Assert.Same(shape, Assert.Single(removed));
            Assert.False(map.TryGetShapes(entity, out _));
        }

        [Fact]
        public void Removing_layers_drops_their_shapes_and_entities_left_without_shapes()
        {
            var map = new ShapeEntityMap();
            var onlyOnRemoved = new Thing("a");
            var onBoth = new Thing("b");
            var kept = ShapeOn("L2");
            map.Add(onlyOnRemoved, new List<LayeredStyledShape> { ShapeOn("L1") });
            map.Add(onBoth, new List<LayeredStyledShape> { ShapeOn("L1"), kept });

            // Removing L1 strips the L1 shapes from every entity; "a" is then left with no shapes
            // and is dropped, while "b" keeps only its L2 shape.
            map.Remove(new StringIdSet { "L1" });

            Assert.False(map.TryGetShapes(onlyOnRemoved, out _));
            Assert.True(map.TryGetShapes(onBoth, out var left));
            Assert.Same(kept, Assert.Single(left));
        }
    }
}
