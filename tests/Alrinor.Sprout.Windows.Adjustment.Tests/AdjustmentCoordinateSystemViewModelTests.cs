/*
 * Checks that coordinate-system entries compare by value. Two entries built from the same name and
 * system are equal and have equal hash codes, while a different name makes them unequal.
 */
using Alrinor.Sprout.Windows.Adjustment.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Adjustment.Tests
{
    public class AdjustmentCoordinateSystemViewModelTests
    {
        [Fact]
        public void CoordinateSystemEntriesMatchByNameAndSystem()
        {
            var local = new AdjustmentCoordinateSystemViewModel("Local", null);

            Assert.Equal(new AdjustmentCoordinateSystemViewModel("Local", null), local);
            Assert.Equal(new AdjustmentCoordinateSystemViewModel("Local", null).GetHashCode(), local.GetHashCode());
            Assert.NotEqual(new AdjustmentCoordinateSystemViewModel("WGS 84", null), local);
        }
    }
}
