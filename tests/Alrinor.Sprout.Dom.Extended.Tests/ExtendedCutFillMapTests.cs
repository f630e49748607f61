/*
 * Checks that ExtendedCutFillMap reports cut and fill volumes according to the project's
 * CutFillDefinitionKind setting, not straight from the stored map.
 */
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Xunit;

namespace Alrinor.Sprout.Dom.Extended.Tests
{
    public class ExtendedCutFillMapTests
    {
        // With cut defined below the reference, the map's cut and fill trade places.
        [Theory]
        [InlineData(CutFillDefinitionKind.AboveReference, 10.0, 4.0)]
        [InlineData(CutFillDefinitionKind.BelowReference, 4.0, 10.0)]
        public void Cut_and_fill_follow_the_project_convention(CutFillDefinitionKind convention, double cut, double fill)
        {
            var map = new CutFillMap { CutVolume = 10.0, FillVolume = 4.0 };

            // The provider and the query cache are passed as null, so only the ProjectSettings
            // convention decides the figures. With 10 and 4 stored, AboveReference reports cut 10
            // and fill 4, while BelowReference reports cut 4 and fill 10.
            var extended = new ExtendedCutFillMap(map, (ITransformationSetProvider)null, (IQueryCache)null, new ProjectSettings { CutFillDefinitionKind = convention });

            Assert.Equal(cut, extended.CutVolume);
            Assert.Equal(fill, extended.FillVolume);
        }
    }
}
