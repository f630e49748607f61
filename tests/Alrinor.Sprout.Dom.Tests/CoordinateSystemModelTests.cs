/*
 * Checks that geoid and coordinate system correction models keep their local file name when
 * cloned, and that their comparers can back a HashSet.
 */
using System.Collections.Generic;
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

            // A writable clone must carry LocalFileName over for both model kinds.
            Assert.Equal("geoid.gem", geoid.CreateWritableClone().LocalFileName);
            Assert.Equal("model.csc", cscs.CreateWritableClone().LocalFileName);
        }

        [Fact]
        public void CoordinateSystems_ModelsWithoutHashCanBeKeptInASet()
        {
            var geoids = new HashSet<IGeoidModel>(GeoidModelComparer.Instance) { new GeoidModel { Name = "A" } };
            var cscsModels = new HashSet<ICscsModel>(CscsModelComparer.Instance) { new CscsModel { Name = "A" } };

            // Models named B are found in sets holding a model named A, so these comparers match
            // the models without regard to Name.
            Assert.Contains(new GeoidModel { Name = "B" }, geoids);
            Assert.Contains(new CscsModel { Name = "B" }, cscsModels);
        }
    }
}
