/*
 * Checks that two overlay styles whose X offsets differ by 1e-13 compare equal with matching hash
 * codes, so a HashSet keeps only one of them.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Media.Styles;
using Xunit;

namespace Alrinor.Sprout.Media.Tests
{
    public class OverlayStyleTests
    {
        [Fact]
        public void StylesWhoseOffsetsDifferByATinyAmount_AreOneKeyInAHashSet()
        {
            var styles = new HashSet<OverlayStyle>
            {
                new OverlayStyle { OffsetX = 1.0, OffsetY = 2.0 },
                new OverlayStyle { OffsetX = 1.0000000000001, OffsetY = 2.0 },
            };

            Assert.Single(styles);
        }
    }
}
