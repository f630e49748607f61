using Xunit;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tests
{
    public class TemplateMapSourceTests
    {
        /// <summary>
        /// A tile of an {x}/{y}/{zoom} template service is requested at its own column, row and zoom level.
        /// </summary>
        [Fact]
        public void GetTileUri_RequestsTheTileAtItsColumnRowAndZoom()
        {
            var source = new TemplateMapSource(null, null, "http://tiles.example/{zoom}/{x}/{y}.png", "Tiles");

            // Tile level 20 of a 256-pixel tile is zoom level 12.
            Assert.Equal("http://tiles.example/12/5/7.png", source.GetTileUri(20, 5, 7).ToString());
        }
    }
}
