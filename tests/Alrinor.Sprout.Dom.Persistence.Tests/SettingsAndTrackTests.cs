using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Xunit;
using KeyValueFactory = Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory;
using StoreFactory = Cyvovan.Persistence.EntityManagerFactory;

namespace Alrinor.Sprout.Dom.Persistence.Tests
{
    public sealed class SettingsAndTrackTests : IDisposable
    {
        readonly string store = Path.Combine(Path.GetTempPath(), "trk-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(this.store))
            {
                Directory.Delete(this.store, true);
            }
        }

        [Fact]
        public void LevelLinesAreBalancedByTheMethodOfTheSettings()
        {
            var settings = new LevelSettings();

            Assert.Equal(LevelLineBalanceMethod.LeastSquares, LevelSettings.CreateLevelLineParameter(settings).BalanceMethod);
        }

        [Fact]
        public void TheRoadDefaultsAreRoadSettings()
        {
            Assert.True(new RoadSettings().Equals(RoadSettings.Default));
        }
    }
}
