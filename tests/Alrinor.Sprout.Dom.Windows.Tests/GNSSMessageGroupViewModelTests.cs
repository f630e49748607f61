namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Xunit;

    public class GNSSMessageGroupViewModelTests
    {
        // BeiDou almanac weeks count from the BeiDou epoch (1 January 2006), not from the GPS one.
        [Fact]
        public void BeidouAlmanacDateCountsFromBeidouEpoch()
        {
            var viewModel = new GNSSMessageGroupViewModel(new GNSSMessageGroup());
            viewModel.BeidouAlmanac = new List<IBeidouAlmanac> { new BeidouAlmanac { SvId = 1, WN = 0, Toa = 0 } };

            Assert.InRange(viewModel.AlmanacInfoDateTime, new DateTime(2005, 12, 31), new DateTime(2006, 1, 2));
        }
    }
}
