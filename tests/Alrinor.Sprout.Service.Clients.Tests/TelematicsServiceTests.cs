using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using Alrinor.Sprout.Service.Clients.Telematics;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Xunit;

namespace Alrinor.Sprout.Service.Clients.Tests
{
    public class TelematicsServiceTests
    {
        [Fact]
        public void DownloadDesign_ReplacesTheFileWithTheDesign()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { 9, 9, 9, 9 });
            var service = new TelematicsService(new HttpClient());

            service.DownloadDesignAsync(Guid.NewGuid(), new Design { Name = "road.xml", Content = new byte[] { 1, 2 } }, path, CancellationToken.None).Wait();

            Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(path));
        }
    }
}
