/*
 * Checks that WfsImport.TryGetEntities turns one WFS feature member into a point entity plus an
 * attribute dictionary. The child holding the gml:Point supplies the geometry, and the other child
 * elements become attributes keyed by their local names.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Data.Gml.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Xunit;

namespace Alrinor.Sprout.Data.Gml.Tests
{
    public class WfsImportTests
    {
        [Fact]
        public void ReadsFeatureMemberAsPointWithAttributes()
        {
            var member = XElement.Parse(
                "<app:Tree xmlns:app=\"http://example.com/app\" xmlns:gml=\"http://www.opengis.net/gml\">" +
                "<app:kind>oak</app:kind><app:height>12.5</app:height>" +
                "<app:geom><gml:Point srsName=\"EPSG:4326\"><gml:coordinates>8.5,47.25</gml:coordinates></gml:Point></app:geom></app:Tree>");
            var dataSource = new DataSource { Name = "trees" };

            Assert.True(WfsImport.TryGetEntities(member, "trees", dataSource, out IList<Entity> entities, out IDictionary<string, object> attributes));

            var point = Assert.IsType<TechnicalPoint>(entities.Single());
            Assert.Same(dataSource, point.DataSource);
            // The EPSG:4326 coordinates "8.5,47.25" are read as degrees, and X gets the second
            // value: 47.25 × π/180.
            Assert.Equal(47.25 * System.Math.PI / 180, point.GetX(), 9);
            Assert.Equal(8.5 * System.Math.PI / 180, point.GetY(), 9);
            Assert.Equal("oak", attributes["kind"]);
            // Only kind and height count as attributes; the geometry element is not added to the
            // dictionary.
            Assert.Equal(2, attributes.Count);
        }
    }
}
