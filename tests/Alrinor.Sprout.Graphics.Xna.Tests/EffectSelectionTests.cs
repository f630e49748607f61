/*
 * Checks that an XnaEffectSelection made over a new graphics device and an empty parameter
 * collection gives back the very array assigned as its 32-point selection polygon.
 */
namespace Alrinor.Sprout.Graphics.Xna.Tests
{
    using System.Linq;
    using SharpDX;
    using SharpDX.Toolkit.Graphics;
    using Xunit;

    public class EffectSelectionTests
    {
        [Fact]
        public void ASelectionPolygonOfThirtyTwoPointsCanBeAssigned()
        {
            var selection = new XnaEffectSelection(new GraphicsDevice(), new EffectParameterCollection());
            var polygon = Enumerable.Range(0, 32).Select(i => new Vector2(i, i % 2)).ToArray();

            selection.SelectionPolygon = polygon;

            Assert.Same(polygon, selection.SelectionPolygon);
        }
    }
}
