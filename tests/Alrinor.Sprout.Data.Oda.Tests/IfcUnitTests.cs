/*
 * Checks that the MILLI prefix of a METRE unit applies once per dimension: 1e-3 for length, 1e-6
 * for area and 1e-9 for volume, whatever the case, and 1e-3 for unknown types.
 */
using Alrinor.Sprout.Data.Oda.Ifc;
using Xunit;

namespace Alrinor.Sprout.Data.Oda.Tests
{
    public class IfcUnitTests
    {
        [Theory]
        [InlineData("LENGTHUNIT", 1e-3)]
        [InlineData("AREAUNIT", 1e-6)]
        [InlineData("VOLUMEUNIT", 1e-9)]
        [InlineData("areaunit", 1e-6)]
        [InlineData("VolumeUnit", 1e-9)]
        [InlineData("NOSUCHUNIT", 1e-3)]
        public void PrefixAppliesOncePerDimension(string type, double factor)
        {
            var unit = new IfcUnit(type, "MILLI", "METRE", double.NaN);

            Assert.Equal(factor, unit.Factor, 15);
        }
    }
}
