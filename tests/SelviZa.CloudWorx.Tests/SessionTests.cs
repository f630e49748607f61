/*
 * Checks that without the point cloud server, Initialize throws an ApplicationException with a
 * session failure message and Connected stays false.
 */
using System;
using SelviZa.CloudWorx.Cyclone.Com;
using Xunit;

namespace SelviZa.CloudWorx.Tests
{
    public class SessionTests
    {
        [Fact]
        public void WithoutThePointCloudServerTheSessionIsRefused()
        {
            var ex = Assert.Throws<ApplicationException>(() => CmCycloneCom.Initialize());
            Assert.StartsWith("Failed to establish session with Cyclone", ex.Message);
            Assert.False(CmCycloneCom.Connected);
        }
    }
}
