/*
 * Tests settings defaults, equality and metadata, and the time range a GNSS track takes from
 * stored observations. The class owns a unique temp folder for the key-value store and deletes it
 * in Dispose. xUnit calls Dispose after each test on that test's own instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints;
using Alrinor.Sprout.Geometry.Contracts;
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

            // A freshly constructed LevelSettings must give least-squares balancing for level
            // lines.
            Assert.Equal(LevelLineBalanceMethod.LeastSquares, LevelSettings.CreateLevelLineParameter(settings).BalanceMethod);
        }

        [Fact]
        public void TheRoadDefaultsAreRoadSettings()
        {
            Assert.True(new RoadSettings().Equals(RoadSettings.Default));
        }

        [Fact]
        public void SliceAndBoxClipsDescribeTheEnabledFlagOfEveryClip()
        {
            Assert.Contains("IsEnabled", new ClipSliceConstraintMetadata().Properties.Keys);
            Assert.Contains("IsEnabled", new ClipBoxConstraintMetadata().Properties.Keys);
        }

        [Fact]
        public void InfrastructureSettingsWithOtherPointOfInterestLabelsAreNotEqual()
        {
            // Each instance changes one label in one of the two point-of-interest maps, and each
            // must differ from the defaults.
            var horizontal = new InfrastructureSettings();
            horizontal.HorizontalPointsOfInterest[PointOfInterest.TS] = "TS";
            var vertical = new InfrastructureSettings();
            vertical.VerticalPointsOfInterest[PointOfInterest.PI] = "PVI";

            Assert.False(InfrastructureSettingsMetadata.AreEqual(new InfrastructureSettings(), horizontal));
            Assert.False(InfrastructureSettingsMetadata.AreEqual(new InfrastructureSettings(), vertical));
        }

        [Fact]
        public void TheFirstStoredChunkGivesTheTrackItsTimeRange()
        {
            var track = new GNSSTrack();
            var first = new GPSTime(2000, 100);
            var last = new GPSTime(2000, 200);

            // The catalogue sits on a key-value store in the temp folder under a project root
            // namespace, with only Blob registered as a type.
            using (var catalog = new Catalog(new KeyValueFactory(
                StoreFactory.CreateEntityManagerFactory(this.store, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = "/projects/p1" }),
                new HashSet<Type> { typeof(Blob) })))
            using (var unit = catalog.BeginReadWrite())
            {
                // Stores a three-byte chunk tagged RINEX that covers the range from first to last
                // epoch.
                track.StoreGNSSObservations(unit, "RINEX", new byte[] { 1, 2, 3 }, first, last);
            }

            // The range is read from the track object after the unit of work has been closed.
            Assert.Equal(first, track.Observations.FirstEpoch);
            Assert.Equal(last, track.Observations.LastEpoch);
        }
    }
}
