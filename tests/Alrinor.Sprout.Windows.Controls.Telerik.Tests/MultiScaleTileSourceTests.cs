/*
 * Checks that a tile whose first load throws is requested again on a later pass rather than
 * dropped. The source subclass fails its first GetTile call with an IOException and succeeds after
 * that. The test keeps requesting tiles until it sees a second call or five seconds pass.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;

    using Xunit;

    public class MultiScaleTileSourceTests
    {
        [Fact]
        public void TileWhoseFirstLoadFailedIsLoadedAgain()
        {
            var source = new FirstLoadFailsTileSource();
            var watch = Stopwatch.StartNew();

            // The loop polls instead of checking once, because the second GetTile call may come
            // after RequestTiles returns. The five-second limit ends the loop if that call never
            // comes, and the assert below then fails with the count it saw.
            while (source.Calls < 2 && watch.Elapsed < TimeSpan.FromSeconds(5))
            {
                source.RequestTiles(0, 0, 0, 0, 0, 0);
                Thread.Sleep(50);
            }

            Assert.Equal(2, source.Calls);
        }

        private sealed class FirstLoadFailsTileSource : MultiScaleTileSource
        {
            private int calls;

            public FirstLoadFailsTileSource()
                : base(256, 256, 256, 256, 0)
            {
            }

            public int Calls => this.calls;

            protected override object GetTile(int tileLevel, int tilePositionX, int tilePositionY)
            {
                // Interlocked.Increment lets exactly one call, the first, see 1 and throw, even
                // when calls overlap.
                if (Interlocked.Increment(ref this.calls) == 1)
                {
                    throw new IOException("tile file is locked");
                }

                return new byte[] { 1 };
            }
        }
    }
}
