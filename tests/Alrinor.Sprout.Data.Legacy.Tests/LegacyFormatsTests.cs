/*
 * Round-trips Trimble dc records through Conversion.Write and Conversion.Read on a temporary file.
 * It checks that each record comes back as the same record type, in the order it was written, with
 * its fields intact. Each test owns its temporary path and deletes it in a finally block, so the
 * file is removed even when an assertion fails.
 */
using System.IO;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;
using Xunit;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class LegacyFormatsTests
    {
        [Fact]
        public void Trimble_dc_records_written_by_the_writer_are_read_back_by_their_keywords()
        {
            string path = Path.GetTempFileName();
            try
            {
                // Five records of different kinds; the index checks below rely on Read returning
                // them in this same order.
                var records = new IDcRecord[]
                {
                    new HeaderRecord { VersionNumber = "1", AngleUnits = AngleUnits.Grads, DistanceUnits = DistanceUnits.UsFeet, PressureUnits = PressureUnits.Millibar, TemperatureUnits = TemperatureUnits.Celsius, CoordinateOrder = CoordinateOrder.NorthEastElevation, AngleDirection = AngleDirection.Clockwise },
                    new JobRecord { JobName = "JOB1" },
                    new HorizontalAdjustRecord { OriginNorth = 1, OriginEast = 2, TranslationNorth = 3, TranslationEast = 4, RotationAboutOrigin = 0, ScaleFactor = 1 },
                    new NoteRecord { Note = "checked" },
                    new GpsPositionRecord { PointName = "P1", Latitude = 47.5, Longitude = 8.25, EllipsoidalHeight = 400, FeatureCode = "FC", GpsMethod = GpsMethod.RTKFixed, Classification = Classification.Control },
                };

                Conversion.Write(records, path);
                var read = Conversion.Read(path);

                // The count is checked first, because a dropped or extra record would shift every
                // index checked after it.
                Assert.Equal(5, read.Count);
                var header = Assert.IsType<HeaderRecord>(read[0]);
                Assert.Equal(AngleUnits.Grads, header.AngleUnits);
                Assert.Equal(DistanceUnits.UsFeet, header.DistanceUnits);
                Assert.Equal("JOB1", Assert.IsType<JobRecord>(read[1]).JobName);
                // Only TranslationEast is checked, and 4.0 is the only field of this record set to
                // 4, so a value taken from any other field of the record would not match.
                Assert.Equal(4.0, Assert.IsType<HorizontalAdjustRecord>(read[2]).TranslationEast);
                Assert.Equal("checked", Assert.IsType<NoteRecord>(read[3]).Note);
                // GpsMethod and Classification are checked as well as the name, because the enums
                // must map back to the same members after the text round trip.
                var position = Assert.IsType<GpsPositionRecord>(read[4]);
                Assert.Equal("P1", position.PointName);
                Assert.Equal(GpsMethod.RTKFixed, position.GpsMethod);
                Assert.Equal(Classification.Control, position.Classification);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void A_grid_position_without_elevation_keeps_its_feature_code_when_read_back()
        {
            string path = Path.GetTempFileName();
            try
            {
                // The dc export writes a NaN elevation for a point whose height is not orthometric.
                Conversion.Write(new IDcRecord[] { new GridPositionRecord { PointName = "P1", Northing = 200, Easting = 100, Elevation = double.NaN, FeatureCode = "FC", GpsMethod = GpsMethod.UserInput, Classification = Classification.Control } }, path);
                // Assert.Single fails if the NaN elevation made the writer emit no record or an
                // extra one. The elevation itself is not compared, only the fields around it.
                var position = Assert.IsType<GridPositionRecord>(Assert.Single(Conversion.Read(path)));

                Assert.Equal(200.0, position.Northing);
                Assert.Equal(100.0, position.Easting);
                Assert.Equal("FC", position.FeatureCode);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
