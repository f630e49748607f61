using Alrinor.Sprout.Dom.CoordinateSystems;
using Xunit;

namespace Alrinor.Sprout.Dom.Tests
{
    public class CoordinateSystemModelTests
    {
        [Fact]
        public void CoordinateSystems_ACopiedModelKeepsItsLocalFile()
        {
            var geoid = new GeoidModel { Name = "Geoid", LocalFileName = "geoid.gem" };
            var cscs = new CscsModel { Name = "Cscs", LocalFileName = "model.csc" };

            Assert.Equal("geoid.gem", geoid.CreateWritableClone().LocalFileName);
            Assert.Equal("model.csc", cscs.CreateWritableClone().LocalFileName);
        }
    }
}
