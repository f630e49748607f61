/*
 * Round-trips settings objects through BinaryFormatter and checks that value equality survives the
 * trip and reacts to a changed field. It also checks that the shared default contour settings
 * refuse changes.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Xunit;

namespace Alrinor.Sprout.Dom.Persistence.Tests
{
    public sealed class ProjectSettingsTests
    {
        /// <summary>
        /// The helper serializes into memory and rewinds to position 0 before deserializing;
        /// without the rewind the read would start at the end of the stream.
        /// </summary>
        static T WrittenAndRead<T>(T settings)
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, settings);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void ProjectSettingsAreWrittenAndReadBackEqual()
        {
            var settings = new ProjectSettings();
            settings.GNSSVRSSettings.VRSStationName = "VRS_01";
            settings.GNSSVRSSettings.ObservationSamplingRateMsec = 1000;

            var read = WrittenAndRead(settings);

            Assert.Equal("VRS_01", read.GNSSVRSSettings.VRSStationName);
            // The copy is a separate object, so Equals passing here shows that it compares values.
            Assert.True(read.Equals(settings));
            // Changing one VRS field on the copy must break equality, which shows that Equals
            // covers that field.
            read.GNSSVRSSettings.ObservationSamplingRateMsec = 5000;
            Assert.False(read.Equals(settings));
        }

        [Fact]
        public void ProgramSettingsAreWrittenAndReadBackEqual()
        {
            var settings = new UserSettings { ShowCrosshair = false, GraphicsAdapter = "GPU 1" };

            var read = WrittenAndRead(settings);

            Assert.False(read.ShowCrosshair);
            Assert.True(read.Equals(settings));
            // The same check for UserSettings, this time using the graphics adapter field.
            read.GraphicsAdapter = "GPU 2";
            Assert.False(read.Equals(settings));
        }

        [Fact]
        public void DefaultSettingsCannotBeChanged()
        {
            // The shared Default instance rejects a property set with NotSupportedException.
            Assert.Throws<NotSupportedException>(() => ContourSettings.Default.MinorInterval = 1);
        }
    }
}
