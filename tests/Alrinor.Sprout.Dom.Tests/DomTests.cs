/*
 * Unit checks on domain types covering point-role ranges, GNSS antenna merging and name lookup,
 * and TPS distances, face and height checks. It also tests levelling kinds, feature and road
 * predicates, Helmert validity, metadata flattening and image acquisition kind. Further tests
 * cover reference-station URL letters, processing parameter equality, the antenna XML round trip,
 * Cartesian-to-ellipsoidal conversion and zenith angles. The last group covers deep zoom tiles,
 * connection-string providers and set membership of measurements. Each test builds its own
 * objects; only the deep zoom test writes files, and it removes its folder in a finally block.
 */
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math;
using Xunit;

namespace Alrinor.Sprout.Dom.Tests
{
    public class DomTests
    {
        [Fact]
        public void Points_RoleRangesClassifyControlAndMeasuredPoints()
        {
            // The role numbers are cast directly: 150 counts as fixed control, 140 as control but
            // not fixed, 80 as levelled and 100 as GNSS measured.
            Assert.True(((PointRole)150).IsControlFixed());
            Assert.True(((PointRole)140).IsControl());
            Assert.False(((PointRole)140).IsControlFixed());
            Assert.True(((PointRole)80).IsLevelMeasured());
            Assert.True(((PointRole)100).IsGnssMeasured());
        }

        [Fact]
        public void Gnss_AntennaWithSameIgsNameTakesInMissingCalibration()
        {
            // The IGS names differ only in case, so incoming is matched to known and its
            // calibration is copied over.
            var known = new GNSSAntenna { IGSName = "ANT1" };
            var incoming = new GNSSAntenna { IGSName = "ant1" };
            incoming.Calibrations.Add(new GNSSAntennaCalibration { Agency = "A" });

            var merged = GNSSAntennaComparer.TryGetOrMergeGNSSAntenna(new List<IGNSSAntenna> { known }, incoming, true);

            Assert.Same(known, merged);
            Assert.Single(known.Calibrations);
            // A second merge finds the calibration already held.
            var again = false;
            // False means nothing was added this time, and the call sets the ref flag to true.
            Assert.False(known.TryMergeCalibration(incoming, true, ref again));
            Assert.True(again);
        }

        [Fact]
        public void Gnss_AntennaWithOtherIgsNameIsNotMerged()
        {
            var known = new GNSSAntenna { IGSName = "ANT1" };
            var incoming = new GNSSAntenna { IGSName = "ANT2" };
            incoming.Calibrations.Add(new GNSSAntennaCalibration());

            // With no name match, the incoming antenna itself is returned and known gains nothing.
            Assert.Same(incoming, GNSSAntennaComparer.TryGetOrMergeGNSSAntenna(new List<IGNSSAntenna> { known }, incoming, false));
            Assert.Empty(known.Calibrations);
        }

        [Fact]
        public void Tps_HorizontalDistanceFromSlopeDistanceAndZenith()
        {
            // A vertical angle of π/2 is a horizontal sight, so 10 × sin(π/2) = 10.
            var measurement = new TPSMeasurement { SlopeDistance = 10.0, VerticalAngle = System.Math.PI / 2 };
            Assert.Equal(10.0, measurement.CalculateApproximateHorizontalDistance(), 9);

            // An angle of 3π/2 marks a face-two reading, and the signed horizontal distance must
            // still come out as +10.
            var face2 = new TPSMeasurement { SlopeDistance = 10.0, VerticalAngle = 3 * System.Math.PI / 2 };
            Assert.True(face2.IsFace2());
            Assert.Equal(10.0, face2.CalculateSignedApproximateHorizontalDistance(), 9);
        }

        [Fact]
        public void Levelling_BacksightKindsAreBacksights()
        {
            Assert.True(new LevelMeasurement { Kind = LevelMeasurementKind.BacksightOne }.IsBacksightMeasurement());
            Assert.False(new LevelMeasurement { Kind = LevelMeasurementKind.ForesightOne }.IsBacksightMeasurement());
        }

        [Fact]
        public void Features_FeatureWithIdAndNoLayerIsLibraryObject()
        {
            // A feature id with no layer makes a library object; a feature without an id is not
            // one.
            Assert.True(new Feature { FeatureId = "F1" }.IsLibraryObject());
            Assert.False(new Feature().IsLibraryObject());
        }

        [Fact]
        public void CoordinateSystems_HelmertWithNaNHeightShiftIsUndefined()
        {
            // With all parameters finite the transformation is defined. A NaN height shift alone
            // makes it undefined.
            var helmert = new HelmertXYH { Scale = 1, Rotation = 0, Shift = new Vector2D(0, 0), HeightShift = 0 };
            Assert.False(helmert.IsUndefined());
            helmert.HeightShift = double.NaN;
            Assert.True(helmert.IsUndefined());
        }

        [Fact]
        public void CoordinateSystems_StoringAControlPointWalksToItsPosition()
        {
            var point = new ControlPoint { PointId = "CP1", PointRole = PointRole.ControlPoint, Position = new Position(1, 2, 3) };

            // Storing an entity flattens it through its metadata's property names.
            var reached = Alrinor.Sprout.Model.DomainObject.FlattenDomainObject<IPosition>(point);

            // Exactly one IPosition is reached, and it is the point's own Position instance.
            Assert.Same(point.Position, Assert.Single(reached).Value);
        }

        [Fact]
        public void Roads_RoadWithNamedSurfaceHasSurfaces()
        {
            var road = new Road();
            Assert.False(road.HasSurfaces());
            road.Surfaces.Add("Top");
            Assert.True(road.HasSurfaces());
        }

        [Fact]
        public void Imaging_CameraKindDecidesAcquisitionKind()
        {
            // CameraKind.Arial gives an aerial acquisition, and OnAxis gives a terrestrial one.
            Assert.Equal(AcquisitionKind.Aerial, new Image { CameraKind = CameraKind.Arial }.AcquisitionKind());
            Assert.Equal(AcquisitionKind.Terrestrial, new Image { CameraKind = CameraKind.OnAxis }.AcquisitionKind());
        }

        [Fact]
        public void Gnss_AntennaNamesDifferingOnlyInCaseFindTheSameEntry()
        {
            // The stored key has two spaces and upper case, while the lookup has one space and
            // lower case. The comparer must still match them.
            var antennas = new Dictionary<string, int>(GNSSAntennaIGSNameComparer.Instance) { { "LEIAR25  LEIT", 1 } };

            Assert.True(antennas.ContainsKey("leiar25 leit"));
        }

        [Fact]
        public void Gnss_MeasurementStartOfOccupationHasMetadataAndValidates()
        {
            var measurement = new GNSSMeasurement
            {
                Source = new GNSSInstrumentSetup { TechnicalPoint = new TechnicalPoint { AbstractPoint = new AbstractPoint("REF") } },
                Target = new GNSSInstrumentSetup { TechnicalPoint = new TechnicalPoint { AbstractPoint = new AbstractPoint("ROV") } },
            };

            // The metadata must list StartOfOccupation, and a measurement whose two setups both
            // hold technical points must validate.
            Assert.True(measurement.Metadata.Properties.ContainsKey("StartOfOccupation"));
            Assert.True(measurement.IsValid);
        }

        [Fact]
        public void Gnss_LgoHourlyFileAtNineUsesLetterJ()
        {
            // Sixty seconds past nine in GPS time keeps the UTC conversion inside hour nine
            // despite the GPS–UTC offset.
            var time = new Alrinor.Sprout.Math.Units.GPSTime(2000, 9 * 3600.0 + 60.0);

            Assert.Equal(9, time.ToDateTime(System.DateTimeKind.Utc).Hour);
            // The HH placeholder becomes one letter per hour, counting from a for hour zero, so
            // hour nine is j.
            Assert.Equal("j", new GNSSReferenceStationUrlLgoParser().Parse("lgo_HH", time));
        }

        [Fact]
        public void Gnss_ProcessingParametersDifferingInDisabledSatellitesAreNotEqual()
        {
            var a = new GNSSProcessingParameters();
            var b = new GNSSProcessingParameters();
            b.DisabledSatellites.Add(new GNSSSatelliteId(SatelliteSystem.GPS, 5));

            // b disables satellite 5 and a disables none, so the two must differ.
            Assert.False(GNSSProcessingParametersMetadata.AreEqual(a, b));

            // Now a holds 7 then 5 and b holds 5 then 7. Equality must ignore insertion order.
            a.DisabledSatellites.Add(new GNSSSatelliteId(SatelliteSystem.GPS, 7));
            a.DisabledSatellites.Add(new GNSSSatelliteId(SatelliteSystem.GPS, 5));
            b.DisabledSatellites.Add(new GNSSSatelliteId(SatelliteSystem.GPS, 7));
            Assert.True(GNSSProcessingParametersMetadata.AreEqual(a, b));
        }

        [Fact]
        public void Gnss_AntennaCalibrationWithoutValuesWritesToXmlKeepingItsDate()
        {
            var calibrated = new System.DateTime(2020, 5, 1);
            var antenna = new GNSSAntenna { IGSName = "ANT1" };
            antenna.Calibrations.Add(new GNSSAntennaCalibration { Agency = "A", Calibrated = calibrated });

            // The antenna is written to its XML form and read back. Its calibration holds only an
            // agency and a date, with no values.
            var xml = Alrinor.Sprout.Dom.Gnss.Xml.GNSSAntennaFactory.CreateGNSSAntenna(antenna);
            var readBack = Alrinor.Sprout.Dom.Gnss.Xml.GNSSAntennaFactory.CreateGNSSAntenna(xml);

            Assert.Equal(calibrated, Assert.Single(readBack.Calibrations).Calibrated);
        }

        [Fact]
        public void CoordinateSystems_SouthPoleConvertsToLatitudeMinus90AndHeightZero()
        {
            // The point lies on the negative Z axis at the WGS84 semi-minor axis length, which is
            // the south pole on the ellipsoid.
            var position = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84Cartesian), 0.0, 0.0, -6356752.314245);

            Assert.True(position.ConvertWGS84CartesianToEllipsoidal());
            // Latitude ends up in X as -π/2, and height in Z as 0 to the millimetre.
            Assert.Equal(-System.Math.PI / 2.0, position.X, 12);
            Assert.Equal(0.0, position.Z, 3);
        }

        [Fact]
        public void CoordinateSystems_SteepDifferenceHasZenithAngleFromSlopeDistance()
        {
            // With east 3, north 4 and height 10, the slope distance is √(9 + 16 + 100) = √125.
            // The zenith angle is therefore acos(10 / √125), about 26.6°.
            var difference = PositionDifference.FromDeltaENH(3.0, 4.0, 10.0);

            Assert.Equal(System.Math.Acos(10.0 / System.Math.Sqrt(125.0)), difference.VerticalAngle, 12);
        }

        [Fact]
        public void Imaging_DeepZoomImageWithoutTilesFolderHasNoTiles()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var imageFilename = Path.Combine(folder, "image.dzi");
                File.WriteAllText(imageFilename, "<Image/>");

                // The .dzi file exists but has no tiles folder beside it, so the lookup fails and
                // returns null tiles.
                Assert.False(MultiScaleImage.TryGetImageTiles(imageFilename, "jpg", 0, out var tiles));
                Assert.Null(tiles);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Project_ReplacingTheProviderOfALocalConnectionStringTakesEffect()
        {
            var connectionString = Alrinor.Sprout.Dom.Project.StorageReference.CreateFromFilename(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Survey.db")).ConnectionString;

            // The provider entry of the connection string is replaced, then parsed back out by its
            // key.
            var replaced = Alrinor.Sprout.Dom.Project.StorageReference.ReplaceProvider(connectionString, "Hyper");

            Assert.Equal("Hyper", Alrinor.Sprout.Dom.Project.StorageReference.ExtractParamDictionary(replaced)["Provider"]);
        }

        [Fact]
        public void Tps_TargetBelowTheInstrumentAtItsStoredHeightPassesTheHeightCheck()
        {
            var crs = CoordinateReferenceSystem.LocalGrid;
            var measurement = new TPSMeasurement
            {
                VerticalDistance = -5.0,
                Target = new TPSTarget { TechnicalPoint = new TechnicalPoint { Position = new Position(crs, 10.0, 0.0, 95.0) } }
            };

            // The target's own stored position is passed to the check together with a vertical
            // distance of -5. The check must run and report the height as valid.
            Assert.True(measurement.CheckVerticalDistance(new Position(crs, 10.0, 0.0, 95.0), out bool isValid));
            Assert.True(isValid);
        }

        [Fact]
        public void Tps_EqualInstrumentMeasurementsAreOneEntryInASet()
        {
            // Two measurements with equal values compare and hash alike, so the set keeps only
            // one.
            var measurements = new HashSet<TPSInstrumentMeasurement>
            {
                new TPSInstrumentMeasurement { FaceKind = FaceKind.Two },
                new TPSInstrumentMeasurement { FaceKind = FaceKind.Two }
            };

            Assert.Single(measurements);
        }

        [Fact]
        public void Tps_MeasureForesightWithoutRoundsHasNoValidSets()
        {
            // A new foresight application has no measured rounds, so no set is valid.
            Assert.Empty(new Alrinor.Sprout.Dom.Tps.Applications.TPSMeasureForesightApplication().GetValidSets());
        }
    }
}
