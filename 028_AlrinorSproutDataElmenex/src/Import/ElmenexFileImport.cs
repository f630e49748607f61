/*
 * Turns a parsed UAV flight session into catalog objects: one aerial trajectory of images for each
 * sensor recording, plus GNSS baselines and GNSS chains built from camera positions, flight
 * context positions and any GNSS raw logs the session lists. Import is the entry point. It sets
 * DataSource, then, inside one read-write catalog unit, builds everything into the instance's
 * dictionaries and sets before writing trajectories, then baselines, then chains. Building runs in
 * a fixed order: camera calibrations and platform info, then images and camera poses, then GNSS
 * intervals, references, baselines and chains. File names from the session are resolved against
 * the project path and the directories around it, and all created objects share one DataSource.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using EVRILIX.UAV.MetaData;
using EVRILIX.UAV.RawDataReader;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.Elmenex.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;
using NLog;
using JetBrains.Annotations;
using Dom = Alrinor.Sprout.Dom;
using ImageGroup = Alrinor.Sprout.Dom.Imaging.ImageGroup;

namespace Alrinor.Sprout.Data.Elmenex.Import
{
	/// <summary>
	/// Holds the state of one import run; the collections below are filled during Import and are
	/// never cleared in this class.
	/// </summary>
	internal sealed class ElmenexFileImport : ElmenexFile
	{
		/// <summary>
		/// CreatePosition compares this with a position's EPSG reference item; a position whose
		/// item holds any other value is dropped.
		/// </summary>
		private const string EpsgCode = "4979";
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Top-level subdirectories of path. Directory.EnumerateDirectories is lazy, so the
		/// directory is read again each time TryGetFullFileName loops over it.
		/// </summary>
		private readonly IEnumerable<string> dataDirectories;
		private readonly string fileName;
		private readonly string path;
		private readonly Sessions sessions;
		/// <summary>
		/// Not readonly because Dispose(true) sets it to null. Methods reached from Import read it,
		/// so Import has to run before the instance is disposed.
		/// </summary>
		private ExtendedSessions extendedSessions;
		/// <summary>
		/// Baselines keyed by the camera-side instrument setup object, compared by identity. This
		/// lets CreateGNSSData find and retarget a baseline after it swaps that setup for a plain
		/// copy.
		/// </summary>
		private readonly IdentityDictionary<IGNSSInstrumentSetup, GNSSBaseline> gnssBaselines = new IdentityDictionary<IGNSSInstrumentSetup, GNSSBaseline>();
		private readonly IdentitySet<GNSSChain> gnssChains = new IdentitySet<GNSSChain>();
		/// <summary>
		/// Cache of GNSS importers per raw-log file extension; the list is filled from the first
		/// file seen with that extension and reused for later files with the same extension.
		/// </summary>
		private readonly IDictionary<string, IList<IGNSSDataImport>> gnssDataImporters = new Dictionary<string, IList<IGNSSDataImport>>();
		/// <summary>
		/// Interior orientations read from calibration files, keyed by camera serial number, or by
		/// the empty string when the sensor has no serial; CreateImage looks them up with the
		/// frame's camera serial, using the empty string when that is null.
		/// </summary>
		private readonly IDictionary<string, IInteriorOrientation> interiorOrientations = new Dictionary<string, IInteriorOrientation>();
		/// <summary>
		/// Trajectories keyed by name; CreateGNSSData uses the same keys to group camera setups and
		/// to attach GNSS tracks to the right trajectory.
		/// </summary>
		private readonly IDictionary<string, MvsAerialTrajectory> mvsAerialTrajectories = new Dictionary<string, MvsAerialTrajectory>();
		/// <summary>
		/// Filled by CreateInstrumentInfo before any image is created, then copied onto each
		/// trajectory and used as a prefix for flight context point names.
		/// </summary>
		private (string Name, string SrialNumber, VersionInfo FirmwareVersion) platformInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="ElmenexFileImport"/> class.
		/// </summary>
		/// <param name="extendedSessions">The extended AIBOT session metadata.</param>
		/// <param name="fileName">Name of the project file.</param>
		/// <param name="path">The path for all related files.</param>
		public ElmenexFileImport([NotNull] ExtendedSessions extendedSessions, [CanBeNull] string fileName, [NotNull] string path)
		{
			// A null or empty path is rejected, so path is never empty after construction.
			if (string.IsNullOrEmpty(path))
				throw new ArgumentException(nameof(path));

			this.extendedSessions = extendedSessions;
			this.sessions = extendedSessions.Sessions;
			this.fileName = fileName;
			this.path = path;

			dataDirectories = string.IsNullOrEmpty(this.path) ? new List<string>() : Directory.EnumerateDirectories(this.path);
		}

		/// <summary>
		/// The finalizer passes false, and Dispose(false) releases nothing, so extendedSessions is
		/// only disposed by an explicit Dispose(true).
		/// </summary>
		~ElmenexFileImport()
		{
			Dispose(false);
		}

		/// <summary>
		/// Set at the start of Import and shared by every object this class creates; code run
		/// before Import would see null.
		/// </summary>
		private DataSource DataSource { get; set; }

		public override void Dispose(bool disposing)
		{
			// Setting the field to null after disposing makes repeated calls do nothing.
			if (disposing && extendedSessions != null)
			{
				extendedSessions.Dispose();
				extendedSessions = null;
			}
		}

		/// <inheritdoc />
		public override ImportResult Import([NotNull] DataContext dataContext)
		{
			if (dataContext == null)
				throw new ArgumentNullException(nameof(dataContext));

			// The source name is the project file name without extension when a file name is
			// given, else the last segment of path; e.g. "flight.xml" gives "flight", and a path
			// ending in "job1" with no file name gives "job1".
			this.DataSource = new DataSource
			{
				DataFormat = NameInternal,
				Name = !string.IsNullOrEmpty(this.fileName) ? Path.GetFileNameWithoutExtension(this.fileName) : Path.GetFileName(this.path),
				OriginalFilename = this.fileName
			};

			// The image directory option is stored only when it names a directory that exists.
			if (dataContext.Options is IAibotImportOptions options && !string.IsNullOrEmpty(options.ImageDataDirectoryName) && Directory.Exists(options.ImageDataDirectoryName))
			{
				if (this.DataSource.Properties == null)
				{
					this.DataSource.Properties = new Dictionary<string, object>();
				}
				this.DataSource.Properties.Add("AibotImageDirectory", options.ImageDataDirectoryName);
			}
			ImportResult importResult = new ImportResult { DataSource = this.DataSource };

			// Without a session nothing is built; the result carries only the DataSource, with
			// HasDataImported left at its default.
			if (this.sessions.Session == null)
				return importResult;

			((ICatalogOperationUnitProvider)dataContext.Catalog).Gatherer = (unit, catalogOperation, obj) =>
			{
				// The gatherer flags the result as having imported data on the first Put or Remove
				// in a unit, then detaches itself from that unit so later operations skip the
				// callback.
				if (catalogOperation == CatalogOperation.Put || catalogOperation == CatalogOperation.Remove)
				{
					importResult.HasDataImported = true;
					unit.Gatherer = null;
				}
			};

			// All objects are built before any Put in this unit. CreateMvsAerialTrajectories also
			// runs CreateGNSSData, which fills gnssBaselines and gnssChains for the two later Put
			// calls.
			using (ICatalogOperationUnit catalogOperationUnit = ((ICatalogOperationUnitProvider)dataContext.Catalog).BeginReadWrite())
			{
				this.CreateMvsAerialTrajectories(dataContext, catalogOperationUnit);
				this.PutMvsAerialTrajectories(catalogOperationUnit);
				this.PutGnssBaselines(catalogOperationUnit);
				this.PutGnssChains(catalogOperationUnit);
			}

			return importResult;
		}

		private static Matrix4D CreateAttitude(TimeAndPositionAndAttitudeAttitude timeAndPositionAndAttitudeAttitude)
		{
			// A missing angle yields the identity matrix, which CreateCameraPose treats as no
			// attitude and then skips omega, phi and kappa.
			if (timeAndPositionAndAttitudeAttitude?.Heading == null ||
				timeAndPositionAndAttitudeAttitude.Pitch == null ||
				timeAndPositionAndAttitudeAttitude.Roll == null)
				return Matrix4D.Identity;

			// Each angle is read in its stated unit when uomSpecified is set, otherwise as
			// radians.
			double heading = ((double)timeAndPositionAndAttitudeAttitude.Heading.Value).ToRawAngle(timeAndPositionAndAttitudeAttitude.Heading.uomSpecified ? ToAngularUnit(timeAndPositionAndAttitudeAttitude.Heading.uom) : AngularUnit.Radians);
			double pitch = ((double)timeAndPositionAndAttitudeAttitude.Pitch.Value).ToRawAngle(timeAndPositionAndAttitudeAttitude.Pitch.uomSpecified ? ToAngularUnit(timeAndPositionAndAttitudeAttitude.Pitch.uom) : AngularUnit.Radians);
			double roll = ((double)timeAndPositionAndAttitudeAttitude.Roll.Value).ToRawAngle(timeAndPositionAndAttitudeAttitude.Roll.uomSpecified ? ToAngularUnit(timeAndPositionAndAttitudeAttitude.Roll.uom) : AngularUnit.Radians);

			if (double.IsNaN(heading) || double.IsNaN(pitch) || double.IsNaN(roll))
				return Matrix4D.Identity;

			// The rotation takes roll, pitch shifted by minus a quarter turn, and negated heading;
			// e.g. heading 0.5, pitch 0 and roll 0 become the angles 0, -π/2 and -0.5.
			return Matrix4D.CreateRotation(roll, pitch - MathUtil.PiOver2, -heading);
		}

		private static IPosition CreatePosition(EVRILIX.UAV.MetaData.Position evrilixUavMetaDataPosition)
		{
			// All three of latitude, longitude and ellipsoidal height are needed, otherwise the
			// result is null.
			if (evrilixUavMetaDataPosition?.Latitude == null || evrilixUavMetaDataPosition.Longitude == null || evrilixUavMetaDataPosition.EllipsoidHeight == null)
				return null;

			// The EPSG check runs only when both choice arrays exist and have equal length. Then
			// the EPSGReferenceCode item must be present and equal EpsgCode, or the position is
			// dropped; positions without those arrays are accepted as WGS84.
			if (evrilixUavMetaDataPosition.Items != null && evrilixUavMetaDataPosition.ItemsElementName != null && evrilixUavMetaDataPosition.Items.Length == evrilixUavMetaDataPosition.ItemsElementName.Length)
			{
				int index = Array.IndexOf(evrilixUavMetaDataPosition.ItemsElementName, ItemsChoiceType.EPSGReferenceCode);
				if (index < 0 || !string.Equals(evrilixUavMetaDataPosition.Items[index], EpsgCode))
				{
					Logger.Debug("Only position defined in EPSG4979 are supported");
					return null;
				}
			}
			// Builds a WGS84 ellipsoidal position; angles default to radians and height to meters
			// when no unit is given.
			return new Dom.Position(CoordinateReferenceSystem.WGS84, ((double)evrilixUavMetaDataPosition.Latitude.Value).ToLatitude(evrilixUavMetaDataPosition.Latitude.uomSpecified ? ToAngularUnit(evrilixUavMetaDataPosition.Latitude.uom) : AngularUnit.Radians),
				((double)evrilixUavMetaDataPosition.Longitude.Value).ToLongitude(evrilixUavMetaDataPosition.Longitude.uomSpecified ? ToAngularUnit(evrilixUavMetaDataPosition.Longitude.uom) : AngularUnit.Radians),
				((double)evrilixUavMetaDataPosition.EllipsoidHeight.Value).ToDistance(evrilixUavMetaDataPosition.EllipsoidHeight.uomSpecified ? ToLinearUnit(evrilixUavMetaDataPosition.EllipsoidHeight.uom) : LinearUnit.Meter),
				DimensionKind.XYZ);
		}

		private static GNSSChain CreateRTKGNSSChain(IGNSSTrack gnssTrack, IGNSSInstrumentSetup referenceGnssInstrumentSetupEntity, IEnumerable<IGNSSInstrumentSetup> gnssInstrumentSetups)
		{
			// RTK chains store each moving position as a Cartesian offset from the reference, so
			// the reference needs a WGS84 position that is already Cartesian or can be converted;
			// otherwise no chain is built.
			if (referenceGnssInstrumentSetupEntity?.TechnicalPoint?.Position == null)
				return null;

			Dom.Position referencePosition = new Dom.Position(referenceGnssInstrumentSetupEntity.TechnicalPoint.Position);
			if (!referencePosition.IsWGS84())
				return null;
			if (!referencePosition.IsCartesian() && !referencePosition.ConvertWGS84EllipsoidalToCartesian())
				return null;

			GNSSChain gnssChain = new GNSSChain { DataSource = gnssTrack.DataSource, ChainKind = GNSSChainKind.RTK, Track = gnssTrack, Reference = referenceGnssInstrumentSetupEntity };
			// Setups without a usable WGS84 position are skipped. Offsets are moving minus
			// reference; e.g. reference X 4000000.0 and moving X 4000012.5 give DX 12.5.
			foreach (IGNSSInstrumentSetup gnssInstrumentSetup in gnssInstrumentSetups)
			{
				if (gnssInstrumentSetup.TechnicalPoint?.Position == null)
					continue;
				Dom.Position position = new Dom.Position(gnssInstrumentSetup.TechnicalPoint?.Position);
				if (!position.IsWGS84() || (!position.IsCartesian() && !position.ConvertWGS84EllipsoidalToCartesian()))
					continue;

				gnssChain.Positions.Add(new GNSSMeasurement
				{
					DateTime = gnssInstrumentSetup.DateTime,
					StartOfOccupation = gnssInstrumentSetup.StartOfOccupation,
					DX = position.X - referencePosition.X,
					DY = position.Y - referencePosition.Y,
					DZ = position.Z - referencePosition.Z,
					Quality = position.Quality,
					PositionKind = ToPositionKind(gnssInstrumentSetup.TechnicalPoint.PointRole),
					SystemUsed = gnssInstrumentSetup.Interval?.Track?.Observations?.System ?? default(SatelliteSystem)
				});
			}
			// The chain may have no positions; CreateGNSSData keeps it only when it has at least
			// one.
			return gnssChain;
		}

		private static DateTime GetDateTime(string path)
		{
			// A missing path or file gives DateTime.MinValue, which callers treat as no time.
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
				return DateTime.MinValue;

			FileInfo fileInfo = new FileInfo(path);
			// Takes the earlier of the creation and last-write times.
			return fileInfo.CreationTime > fileInfo.LastWriteTime ? fileInfo.LastWriteTime : fileInfo.CreationTime;
		}

		/// <summary>
		/// Latitude and longitude units are ignored: both overloads return radians whatever value
		/// is passed.
		/// </summary>
		private static AngularUnit ToAngularUnit(LatitudeUom latitudeUom)
		{
			return AngularUnit.Radians;
		}

		private static AngularUnit ToAngularUnit(LongitudeUom longitudeUom)
		{
			return AngularUnit.Radians;
		}

		private static AngularUnit ToAngularUnit(EnumAngleUnit enumAngleUnit)
		{
			// Only rad and deg are mapped; any other unit falls back to radians.
			switch (enumAngleUnit)
			{
				case EnumAngleUnit.rad:
					return AngularUnit.Radians;
				case EnumAngleUnit.deg:
					return AngularUnit.DecimalDegrees;
				default:
					return AngularUnit.Radians;
			}
		}

		private static CameraDistortionModel ToCameraDistortionModel(RecordedData.CameraCalibration cameraCalibration)
		{
			// Picks the richest model whose coefficients are all present, NaN meaning absent.
			// Missing the first two radial or tangential terms gives None. No third radial term
			// gives Radial2Tangential2. Missing or near-zero denominator terms give
			// Radial3Tangential2, or Radial4Tangential2Skew when a fourth radial term exists. With
			// denominators, a missing radial 4 to 6 or tangential 3 to 6 term gives
			// Rational3Tangential2, else Rational6Tangential6.
			if (double.IsNaN(cameraCalibration.RadDistortion1) || double.IsNaN(cameraCalibration.RadDistortion2) || double.IsNaN(cameraCalibration.TanDistortion1) || double.IsNaN(cameraCalibration.TanDistortion2))
				return CameraDistortionModel.None;

			if (double.IsNaN(cameraCalibration.RadDistortion3))
				return CameraDistortionModel.Radial2Tangential2;

			if (double.IsNaN(cameraCalibration.RadDistortionD1) || double.IsNaN(cameraCalibration.RadDistortionD2) || double.IsNaN(cameraCalibration.RadDistortionD3) ||
				cameraCalibration.RadDistortionD1.AlmostZero() || cameraCalibration.RadDistortionD2.AlmostZero() || cameraCalibration.RadDistortionD3.AlmostZero())
				return double.IsNaN(cameraCalibration.RadDistortion4) ? CameraDistortionModel.Radial3Tangential2 : CameraDistortionModel.Radial4Tangential2Skew;

			if (double.IsNaN(cameraCalibration.RadDistortion4) || double.IsNaN(cameraCalibration.RadDistortion5) || double.IsNaN(cameraCalibration.RadDistortion6) ||
				double.IsNaN(cameraCalibration.TanDistortion3) || double.IsNaN(cameraCalibration.TanDistortion4) || double.IsNaN(cameraCalibration.TanDistortion5) || double.IsNaN(cameraCalibration.TanDistortion6))
				return CameraDistortionModel.Rational3Tangential2;

			return CameraDistortionModel.Rational6Tangential6;
		}

		private static DateTime ToDateTime(EVRILIX.UAV.MetaData.Time evrilixUavMetaDataTime)
		{
			// A null time gives DateTime.MinValue.
			if (evrilixUavMetaDataTime == null)
				return DateTime.MinValue;

			switch (evrilixUavMetaDataTime.Type)
			{
				case EnumTimeType.UTC:
					// UTC times are turned into local time, and GPS week and second are converted
					// straight into local time. Other time types, or missing fields, give
					// DateTime.MinValue.
					return evrilixUavMetaDataTime.DateTimeSpecified ? evrilixUavMetaDataTime.DateTime.ToLocalTime() : DateTime.MinValue;
				case EnumTimeType.GPS:
					if (!evrilixUavMetaDataTime.WeekSpecified || !evrilixUavMetaDataTime.WeekSecondSpecified)
						return DateTime.MinValue;
					return Conversion.GPSTimeToDateTime(evrilixUavMetaDataTime.Week, (double)evrilixUavMetaDataTime.WeekSecond, DateTimeKind.Local);
				default:
					return DateTime.MinValue;
			}
		}

		private static IInteriorOrientation ToInteriorOrientation(RecordedData.CameraCalibration evrilixUavMetaDataCameraCalibration)
		{
			if (evrilixUavMetaDataCameraCalibration == null)
				return null;

			// None means the file lacks even the first two radial and tangential terms; such a
			// calibration is not used at all.
			CameraDistortionModel distortionModel = ToCameraDistortionModel(evrilixUavMetaDataCameraCalibration);
			if (distortionModel == CameraDistortionModel.None)
				return null;

			// Pixel size is scaled down by 1000, e.g. 4.5 becomes 0.0045. The Y pixel scale is the
			// Y camera constant over the X one, e.g. 3702 / 3700 ≈ 1.00054.
			CameraCalibration cameraCalibration = new CameraCalibration
			{
				DistortionModel = distortionModel,
				Source = CameraCalibrationSource.PreCalibrated,
				Width = evrilixUavMetaDataCameraCalibration.ImageWidth,
				Height = evrilixUavMetaDataCameraCalibration.ImageHeight,
				XPixelSize = evrilixUavMetaDataCameraCalibration.PixelSize / 1000.0,
				YPixelScale = evrilixUavMetaDataCameraCalibration.CameraConstantY / evrilixUavMetaDataCameraCalibration.CameraConstantX
			};

			// Each model copies only the coefficients it uses. Rational6Tangential6 reads Skew1
			// and Shear1, while Radial4Tangential2Skew reads Skew.
			switch (distortionModel)
			{
				case CameraDistortionModel.Radial4Tangential2Skew:
					cameraCalibration.RadialDistortion = new[] { evrilixUavMetaDataCameraCalibration.RadDistortion1, evrilixUavMetaDataCameraCalibration.RadDistortion2, evrilixUavMetaDataCameraCalibration.RadDistortion3, evrilixUavMetaDataCameraCalibration.RadDistortion4 };
					cameraCalibration.TangentialDistortion = new[] { evrilixUavMetaDataCameraCalibration.TanDistortion1, evrilixUavMetaDataCameraCalibration.TanDistortion2 };
					cameraCalibration.Skew = evrilixUavMetaDataCameraCalibration.Skew;
					break;
				case CameraDistortionModel.Radial2Tangential2:
					cameraCalibration.RadialDistortion = new[] { evrilixUavMetaDataCameraCalibration.RadDistortion1, evrilixUavMetaDataCameraCalibration.RadDistortion2 };
					cameraCalibration.TangentialDistortion = new[] { evrilixUavMetaDataCameraCalibration.TanDistortion1, evrilixUavMetaDataCameraCalibration.TanDistortion2 };
					break;
				case CameraDistortionModel.Radial3Tangential2:
					cameraCalibration.RadialDistortion = new[] { evrilixUavMetaDataCameraCalibration.RadDistortion1, evrilixUavMetaDataCameraCalibration.RadDistortion2, evrilixUavMetaDataCameraCalibration.RadDistortion3 };
					cameraCalibration.TangentialDistortion = new[] { evrilixUavMetaDataCameraCalibration.TanDistortion1, evrilixUavMetaDataCameraCalibration.TanDistortion2 };
					break;
				case CameraDistortionModel.Rational3Tangential2:
					cameraCalibration.RadialDistortion = new[] { evrilixUavMetaDataCameraCalibration.RadDistortion1, evrilixUavMetaDataCameraCalibration.RadDistortion2, evrilixUavMetaDataCameraCalibration.RadDistortion3 };
					cameraCalibration.RadialDistortionDenominator = new[] { evrilixUavMetaDataCameraCalibration.RadDistortionD1, evrilixUavMetaDataCameraCalibration.RadDistortionD2, evrilixUavMetaDataCameraCalibration.RadDistortionD3 };
					cameraCalibration.TangentialDistortion = new[] { evrilixUavMetaDataCameraCalibration.TanDistortion1, evrilixUavMetaDataCameraCalibration.TanDistortion2 };
					break;
				case CameraDistortionModel.Rational6Tangential6:
					cameraCalibration.RadialDistortion = new[]
					{
						evrilixUavMetaDataCameraCalibration.RadDistortion1, evrilixUavMetaDataCameraCalibration.RadDistortion2, evrilixUavMetaDataCameraCalibration.RadDistortion3,
						evrilixUavMetaDataCameraCalibration.RadDistortion4, evrilixUavMetaDataCameraCalibration.RadDistortion5, evrilixUavMetaDataCameraCalibration.RadDistortion6
					};
					cameraCalibration.RadialDistortionDenominator = new[] { evrilixUavMetaDataCameraCalibration.RadDistortionD1, evrilixUavMetaDataCameraCalibration.RadDistortionD2, evrilixUavMetaDataCameraCalibration.RadDistortionD3 };
					cameraCalibration.TangentialDistortion = new[]
					{
						evrilixUavMetaDataCameraCalibration.TanDistortion1, evrilixUavMetaDataCameraCalibration.TanDistortion2, evrilixUavMetaDataCameraCalibration.TanDistortion3,
						evrilixUavMetaDataCameraCalibration.TanDistortion4, evrilixUavMetaDataCameraCalibration.TanDistortion5, evrilixUavMetaDataCameraCalibration.TanDistortion6
					};
					cameraCalibration.Skew = evrilixUavMetaDataCameraCalibration.Skew1;
					cameraCalibration.Shear = evrilixUavMetaDataCameraCalibration.Shear1;
					break;
			}

			// Focal length is the X camera constant divided by 1000. The principal point is the
			// image centre in pixels shifted by the offsets divided by pixel size, with Y
			// subtracted: width 6000, PrincipalPointX 9 and PixelSize 4.5 give 3000 + 2 = 3002;
			// height 4000 and PrincipalPointY 9 give 2000 − 2 = 1998.
			return new InteriorOrientation
			{
				CameraCalibration = cameraCalibration,
				FocalLength = evrilixUavMetaDataCameraCalibration.CameraConstantX / 1000.0,
				PrincipalPoint = new Vector2D(cameraCalibration.Width / 2.0 + evrilixUavMetaDataCameraCalibration.PrincipalPointX / evrilixUavMetaDataCameraCalibration.PixelSize,
					cameraCalibration.Height / 2.0 - evrilixUavMetaDataCameraCalibration.PrincipalPointY / evrilixUavMetaDataCameraCalibration.PixelSize)
			};
		}

		private static LinearUnit ToLinearUnit(EnumLengthUnit enumLengthUnit)
		{
			// Unknown length units fall back to meters.
			switch (enumLengthUnit)
			{
				case EnumLengthUnit.m:
					return LinearUnit.Meter;
				case EnumLengthUnit.cm:
					return LinearUnit.Centimeter;
				case EnumLengthUnit.mm:
					return LinearUnit.Millimeter;
				case EnumLengthUnit.ft:
					return LinearUnit.Foot;
				default:
					return LinearUnit.Meter;
			}
		}

		private static PointRole ToPointRole(SolutionType solutionType)
		{
			// Solution types without a listed case, including values not defined in the enum, map
			// to Navigated.
			switch (solutionType)
			{
				case SolutionType.DifferentialCodePos:
					return PointRole.GpsDifferentialCode;
				case SolutionType.FloatPos:
					return PointRole.GNSSFloatMeasuredRTK;
				case SolutionType.DifferentialPhasePos:
					return PointRole.GNSSPhaseMeasuredRTK;
				case SolutionType.PppConverging:
					return PointRole.GNSSPhaseMeasuredPPPConverging;
				case SolutionType.PppConverged:
					return PointRole.GNSSPhaseMeasuredPPPConverged;
				case SolutionType.xRtkDifferentialPhasePos:
					return PointRole.GNSSPhaseMeasuredXRTK;
				default:
					return PointRole.Navigated;
			}
		}

		private static PositionKind ToPositionKind(PointRole pointRole)
		{
			// Groups point roles into kinds: reference and control points, code, float, fixed (RTK
			// and both PPP states) and xRTK; any other role is Unknown.
			switch (pointRole)
			{
				case PointRole.GpsReferencePoint:
				case PointRole.GpsControlPoint:
					return PositionKind.Reference;
				case PointRole.GpsCode:
				case PointRole.GpsDifferentialCode:
					return PositionKind.Code;
				case PointRole.GpsFloat:
				case PointRole.GNSSFloatMeasuredRTK:
					return PositionKind.PhaseFloat;
				case PointRole.GpsFixed:
				case PointRole.GNSSPhaseMeasuredRTK:
				case PointRole.GNSSPhaseMeasuredPPPConverging:
				case PointRole.GNSSPhaseMeasuredPPPConverged:
					return PositionKind.PhaseFixed;
				case PointRole.GNSSPhaseMeasuredXRTK:
				case PointRole.GNSSPhaseMeasuredPPXRTK:
					return PositionKind.xRTK;
				default:
					return PositionKind.Unknown;
			}
		}

		private static VersionInfo ToVersionInfo(string value)
		{
			// VersionText keeps the raw string even when parts fail to parse. Each dot-separated
			// part is parsed on its own, so "4.2.beta" sets Major 4 and Minor 2 and leaves
			// Revision and Patch untouched; parts after the fourth are ignored.
			VersionInfo versionInfo = new VersionInfo { VersionText = value };
			if (string.IsNullOrEmpty(value))
				return versionInfo;

			string[] parts = value.Split('.');
			if (parts.Length > 0 && int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out int major))
				versionInfo.Major = major;
			if (parts.Length > 1 && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int minor))
				versionInfo.Minor = minor;
			if (parts.Length > 2 && int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out int revision))
				versionInfo.Revision = revision;
			if (parts.Length > 3 && int.TryParse(parts[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out int patch))
				versionInfo.Patch = patch;

			return versionInfo;
		}

		private ICameraPose CreateCameraPose(string name, TimeAndPositionContext timeAndPositionContext)
		{
			// A pose needs a name and an adjusted position. If either is missing, or
			// CreatePosition rejects the position, the image gets no instrument setup.
			if (string.IsNullOrEmpty(name) || timeAndPositionContext?.AdjustedPosition?.Position == null)
				return null;

			IPosition cameraPosition = CreatePosition(timeAndPositionContext.AdjustedPosition.Position);
			if (cameraPosition == null)
				return null;

			DateTime dateTime = ToDateTime(timeAndPositionContext.AdjustedPosition.Time);
			// The point name joins the image name and the adjusted time formatted as
			// yyyyMMdd_HHmmssfff; the virtual and the raw point share this name.
			string pointName = $"{name}_{dateTime.ToString("yyyyMMdd_HHmmssfff")}";

			// --- This is the navigation result not the raw measurement ---
			VirtualTechnicalPoint abstractVirtualCameraTechnicalPoint = new VirtualTechnicalPoint
			{
				AbstractPoint = new VirtualAbstractPoint(pointName),
				PointRole = PointRole.XnavigationGpsRtkVirtualCamera,
				PointFlags = TechnicalPointFlags.PreferPositionForImageTiePoints,
				Position = cameraPosition,
				DateTime = dateTime,
				DataSource = DataSource
			};

			// --- This is the raw gnss measurement ---
			TechnicalPoint cameraTechnicalPoint = new TechnicalPoint(abstractVirtualCameraTechnicalPoint)
			{
				AbstractPoint = new AbstractPoint(pointName),
				PointRole = PointRole.Navigated,
				AveragingUsage = Dom.Averaging.AveragingUsage.Ignore
			};

			// The lever arm stays zero unless a raw position exists and its difference to the
			// adjusted position can be computed.
			Vector3D leverArm = Vector3D.Zero;
			if (timeAndPositionContext.RawPosition?.Position != null)
			{
				// The raw point takes the raw measurement's time and position; if CreatePosition
				// rejects the raw position, the point's position becomes null and no quality is
				// attached.
				cameraTechnicalPoint.DateTime = ToDateTime(timeAndPositionContext.RawPosition.Time);
				cameraTechnicalPoint.Position = CreatePosition(timeAndPositionContext.RawPosition.Position);
				if (timeAndPositionContext.InterpolationPositions?.Item1 != null)
				{
					if (cameraTechnicalPoint.Position != null)
					{
						// Quality comes from the first interpolation position's mean error and 3×3
						// covariance; the virtual point gets its own Quality instance built from
						// it.
						cameraTechnicalPoint.Position.Quality = CreateQuality(timeAndPositionContext.InterpolationPositions.Item1.MeanError, timeAndPositionContext.InterpolationPositions.Item1.Covariance);
						if (cameraTechnicalPoint.Position.Quality != null)
							abstractVirtualCameraTechnicalPoint.Position.Quality = new Quality(cameraTechnicalPoint.Position.Quality);
					}
					// The status overrides the role only when it is a defined SolutionType value,
					// so unknown codes keep the Navigated role.
					if (Enum.IsDefined(typeof(SolutionType), timeAndPositionContext.InterpolationPositions.Item1.Status))
						cameraTechnicalPoint.PointRole = ToPointRole((SolutionType)timeAndPositionContext.InterpolationPositions.Item1.Status);
				}

				// --- create cartesian airborne gnss lever arm ---
				if (Geomatics.Math.Numerics.ComputePositionDifference(cameraTechnicalPoint.Position, abstractVirtualCameraTechnicalPoint.Position, out var positionDifference))
					leverArm = new Vector3D(positionDifference.DX, positionDifference.DY, positionDifference.DZ);
			}

			// A missing or incomplete attitude stays the identity matrix.
			Matrix4D attitude = CreateAttitude(timeAndPositionContext.AdjustedPosition.Attitude);
			ICoordinateReferenceSystem coordinateReferenceSystem = null;
			if (abstractVirtualCameraTechnicalPoint.Position.IsWGS84())
			{
				// The attitude is converted while the position is still ellipsoidal, and only then
				// is the position converted to Cartesian in place; the pose is then stored in
				// WGS84Cartesian, while non-WGS84 poses keep a null reference system.
				attitude = Geomatics.Math.Numerics.ConvertLocalGridAttitudeToWGS84Cartesian(default(ITransformationSetProvider), attitude, abstractVirtualCameraTechnicalPoint.DataSource, abstractVirtualCameraTechnicalPoint.Position);
				coordinateReferenceSystem = CoordinateReferenceSystem.WGS84Cartesian;
				abstractVirtualCameraTechnicalPoint.Position.ConvertWGS84EllipsoidalToCartesian();
			}

			// The pose's GNSS setup wraps the raw point as a static occupation of zero duration;
			// CreateGNSSData later links it to an interval and possibly to a baseline.
			CameraPose cameraPose = new CameraPose(abstractVirtualCameraTechnicalPoint, coordinateReferenceSystem, attitude, null)
			{
				DateTime = dateTime,
				DataSource = DataSource,
				GNSSInstrumentSetup = CreateGNSSInstrumentSetup(cameraTechnicalPoint, OccupationKind.GnssRtkCoeMode, OccupationMode.Static),
				LeverArm = leverArm
			};
			// Omega, phi and kappa are filled only for a real attitude on a local-grid pose. X and
			// Y are swapped before extraction, and the vector is filled in the order phi, omega,
			// kappa.
			if (attitude != Matrix4D.Identity && cameraPose.IsLocalGridAttitude())
			{
				Matrix4D omegaPhiKappa = Matrix4D.SwapXY(attitude);
				double phi = 0.0, omega = 0.0, kappa = 0.0;
				Matrix4D.ToOmegaPhiKappa(ref omegaPhiKappa, out omega, out phi, out kappa);
				cameraPose.OmegaPhiKappa = new Vector3D(phi, omega, kappa);
			}
			return cameraPose;
		}

		private void CreateGNSSData(DataContext dataContext)
		{
			// Step one collects, per trajectory, the GNSS setups of all images that have a camera
			// pose. Trajectories without any are left out, and when none remain no GNSS data is
			// built.
			Dictionary<string, List<IGNSSInstrumentSetup>> gnssInstrumentSetupDictionaries = new Dictionary<string, List<IGNSSInstrumentSetup>>();
			foreach (KeyValuePair<string, MvsAerialTrajectory> keyValuePair in this.mvsAerialTrajectories)
			{
				List<IGNSSInstrumentSetup> gnssInstrumentSetups = keyValuePair.Value.Images
					.Select(s => s.InstrumentSetup as ICameraPose)
					.WhereNotNull()
					.Select(c => c.GNSSInstrumentSetup)
					.ToList();
				if (gnssInstrumentSetups.Count != 0)
					gnssInstrumentSetupDictionaries.Add(keyValuePair.Key, gnssInstrumentSetups);
			}

			if (gnssInstrumentSetupDictionaries.Count == 0)
				return;

			// TryImportGNSSDeviceRawLogs always assigns its out values, so they are usable even
			// when it returns false and flight context positions are the reason to go on.
			if (TryImportGNSSDeviceRawLogs(dataContext, out IdentitySet<GNSSInstrumentSetupEntity> referenceGnssInstrumentSetupEntities, out Dictionary<IGNSSInterval, List<IGNSSInstrumentSetup>> movingAutoGnssInstrumentSetups, out Dictionary<IGNSSInterval, IdentitySet<GNSSInstrumentSetupEntity>> movingAutoReferenceGnssInstrumentSetups) ||
				(this.extendedSessions.FlightContextPositions != null && this.extendedSessions.FlightContextPositions.Count > 0))
			{
				List<IGNSSInterval> intervals = new List<IGNSSInterval>();
				using (ICatalogOperationUnit catalogOperationUnit = ((ICatalogOperationUnitProvider)dataContext.Catalog).BeginReadWrite())
				{
					// Only intervals whose track shares this import's DataSource are used; they
					// are read in a separate read-write unit.
					intervals.AddRange(catalogOperationUnit.Get<GNSSInterval>().Where(i => i.Track?.DataSource.IsIdentical(this.DataSource) == true));
				}

				// First pass: a reference setup is linked to every interval that contains its
				// start of occupation.
				foreach (GNSSInstrumentSetupEntity instrumentSetupEntity in referenceGnssInstrumentSetupEntities)
				{
					foreach (IGNSSInterval interval in intervals)
					{
						if (interval.IsInside(instrumentSetupEntity.StartOfOccupation))
							movingAutoReferenceGnssInstrumentSetups.GetOrAdd(interval, _ => new IdentitySet<GNSSInstrumentSetupEntity>()).Add(instrumentSetupEntity);
					}
				}
				// Second pass, for intervals still without a reference: references are tried
				// newest first, and an interval drops out of the filter once it gains one, so each
				// gets only the latest reference starting at or before its end. E.g. references at
				// 100 and 300 and an interval ending at 350 pick 300.
				foreach (GNSSInstrumentSetupEntity instrumentSetupEntity in referenceGnssInstrumentSetupEntities.OrderByDescending(s => s.StartOfOccupation))
				{
					foreach (IGNSSInterval interval in intervals.Where(i => !movingAutoReferenceGnssInstrumentSetups.ContainsKey(i)))
					{
						if (instrumentSetupEntity.StartOfOccupation <= interval.EndOfOccupation())
							movingAutoReferenceGnssInstrumentSetups.GetOrAdd(interval, _ => new IdentitySet<GNSSInstrumentSetupEntity>()).Add(instrumentSetupEntity);
					}
				}

				foreach (KeyValuePair<string, List<IGNSSInstrumentSetup>> keyValuePair in gnssInstrumentSetupDictionaries)
				{
					// Camera setups are handled by start time. Each is linked to the first
					// interval containing its start and takes that interval's antenna settings,
					// and the interval's track is added to the trajectory once, compared by
					// identity.
					foreach (IGNSSInstrumentSetup sortedInstrumentSetup in keyValuePair.Value.OrderBy(e => e.StartOfOccupation))
					{
						foreach (IGNSSInterval interval in intervals)
						{
							if (interval.IsInside(sortedInstrumentSetup.StartOfOccupation))
							{
								sortedInstrumentSetup.Interval = interval;
								sortedInstrumentSetup.AntennaHeightKind = interval.AntennaHeightKind;
								sortedInstrumentSetup.AntennaCarrierOffset = interval.AntennaCarrierOffset;
								sortedInstrumentSetup.AntennaHeight = interval.AntennaHeight;
								sortedInstrumentSetup.AntennaHeightOffset = interval.AntennaHeightOffset;

								// --- add interval to the mvs aerial trajectory ---
								if (interval.Track != null && mvsAerialTrajectories.TryGetValue(keyValuePair.Key, out MvsAerialTrajectory aerialTrajectory) && !aerialTrajectory.Tracks.Contains<object>(interval.Track, IdentityComparer.Instance))
									aerialTrajectory.Tracks.Add(interval.Track);

								// Without a reference for the interval, the camera setup gets no
								// baseline.
								if (!movingAutoReferenceGnssInstrumentSetups.TryGetValue(interval, out IdentitySet<GNSSInstrumentSetupEntity> referenceGnssInstrumentSetups))
									break;

								// Only the first reference in the set is used, because every path
								// out of this loop ends in break. Offsets run from reference to
								// camera position; if they cannot be computed, no baseline is
								// made.
								foreach (GNSSInstrumentSetupEntity referenceGnssInstrumentSetup in referenceGnssInstrumentSetups)
								{
									if (!Geomatics.Math.Numerics.ComputePositionDifference(referenceGnssInstrumentSetup.TechnicalPoint.Position, sortedInstrumentSetup.TechnicalPoint.Position, out PositionDifference positionDifference))
										break;

									GNSSBaseline gnssBaseline = new GNSSBaseline
									{
										DataSource = this.DataSource,
										Source = referenceGnssInstrumentSetup,
										Target = new GNSSTarget { InstrumentSetup = sortedInstrumentSetup, TechnicalPoint = sortedInstrumentSetup.TechnicalPoint },
										StartOfOccupation = sortedInstrumentSetup.StartOfOccupation,
										OccupationTime = sortedInstrumentSetup.OccupationTime,
										DateTime = sortedInstrumentSetup.DateTime,
										PositionKind = ToPositionKind(sortedInstrumentSetup.TechnicalPoint.PointRole),
										Quality = sortedInstrumentSetup.TechnicalPoint.Quality(),
										DX = positionDifference.DX,
										DY = positionDifference.DY,
										DZ = positionDifference.DZ
									};
									this.gnssBaselines.Add(sortedInstrumentSetup, gnssBaseline);

									// A reference whose point is not yet a setup is given the base
									// station role.
									if (referenceGnssInstrumentSetup.TechnicalPoint.IsSetup())
										break;

									referenceGnssInstrumentSetup.TechnicalPoint.PointRole = PointRole.XGPSGpsRtkBaseStation;
									break;
								}
								break;
							}
						}
					}
				}
				// Flight context positions become moving setups only when the raw-log import
				// produced none. Each setup joins every interval containing its start, and its
				// Interval ends up as the last such interval.
				if (movingAutoGnssInstrumentSetups.Count == 0 && this.extendedSessions.FlightContextPositions != null)
				{
					foreach (UAVPosition uavPosition in this.extendedSessions.FlightContextPositions.Values.SelectMany(v => v))
					{
						ITechnicalPoint technicalPoint = CreateTechnicalPoint(uavPosition);
						if (technicalPoint == null)
							continue;

						GNSSInstrumentSetupEntity instrumentSetupEntity = CreateGNSSInstrumentSetup(technicalPoint, OccupationKind.GnssRtkCoeMode, OccupationMode.Moving);
						if (instrumentSetupEntity == null)
							continue;

						foreach (IGNSSInterval interval in intervals)
						{
							if (interval.IsInside(instrumentSetupEntity.StartOfOccupation))
							{
								instrumentSetupEntity.Interval = interval;
								movingAutoGnssInstrumentSetups.GetOrAdd(interval, _ => new List<IGNSSInstrumentSetup>()).Add(instrumentSetupEntity);
							}
						}
					}
				}

				// Intervals with references yield one RTK chain per reference; those without yield
				// a navigated chain of absolute positions. Empty chains are dropped.
				if (movingAutoGnssInstrumentSetups.Count > 0)
				{
					foreach (KeyValuePair<IGNSSInterval, List<IGNSSInstrumentSetup>> keyValuePair in movingAutoGnssInstrumentSetups)
					{
						if (movingAutoReferenceGnssInstrumentSetups.TryGetValue(keyValuePair.Key, out IdentitySet<GNSSInstrumentSetupEntity> referenceGnssInstrumentSetups))
						{
							foreach (GNSSInstrumentSetupEntity referenceGnssInstrumentSetup in referenceGnssInstrumentSetups)
							{
								GNSSChain rtkGnssChain = CreateRTKGNSSChain(keyValuePair.Key.Track, referenceGnssInstrumentSetup, keyValuePair.Value);
								if (rtkGnssChain != null && rtkGnssChain.Positions.Count > 0)
									this.gnssChains.Add(rtkGnssChain);
							}
						}
						else
						{
							GNSSChain navigationChain = CreateNavigatedGNSSChain(keyValuePair.Key.Track, keyValuePair.Value);
							if (navigationChain != null && navigationChain.Positions.Count > 0)
								this.gnssChains.Add(navigationChain);
						}
					}
				}
			}
			// Final pass over all camera poses, including those that got no interval above.
			foreach (MvsAerialTrajectory aerialTrajectory in this.mvsAerialTrajectories.Values)
			{
				foreach (ICameraPose cameraPose in aerialTrajectory.Images.Select(s => s.InstrumentSetup as ICameraPose).WhereNotNull())
				{
					if (!(cameraPose.GNSSInstrumentSetup is GNSSInstrumentSetupEntity instrumentSetupEntity))
						continue;

					// Applies when the setup has no interval, or its interval's track has no
					// observations.
					if (instrumentSetupEntity.Interval?.Track?.Observations == null)
					{
						// --- ensure that the camera positions are not removed from database together with the interval track (cf. catalog.RemoveIntervalEntities!) ---
						IGNSSInstrumentSetup oldIGNSSInstrumentSetup = cameraPose.GNSSInstrumentSetup;
						cameraPose.GNSSInstrumentSetup = new GNSSInstrumentSetup
						{
							DataSource = instrumentSetupEntity.DataSource,
							DateTime = instrumentSetupEntity.DateTime,
							StartOfOccupation = instrumentSetupEntity.StartOfOccupation,
							OccupationTime = instrumentSetupEntity.OccupationTime,
							OccupationKind = instrumentSetupEntity.OccupationKind,
							OccupationMode = instrumentSetupEntity.OccupationMode,
							TechnicalPoint = instrumentSetupEntity.TechnicalPoint,
							PositionReferenceKind = instrumentSetupEntity.PositionReferenceKind,
							Interval = instrumentSetupEntity.Interval,
							AntennaHeightKind = instrumentSetupEntity.AntennaHeightKind,
							AntennaCarrierOffset = instrumentSetupEntity.AntennaCarrierOffset,
							AntennaHeight = instrumentSetupEntity.AntennaHeight,
							AntennaHeightOffset = instrumentSetupEntity.AntennaHeightOffset
						};

						// --- update instrument setup of potential gnss baseline ---
						if (this.gnssBaselines.TryGetValue(oldIGNSSInstrumentSetup, out GNSSBaseline gnssBaseline))
							gnssBaseline.Target = cameraPose.GNSSInstrumentSetup;
					}
				}
			}
		}

		private GNSSInstrumentSetupEntity CreateGNSSInstrumentSetup(ITechnicalPoint technicalPoint, OccupationKind occupationKind, OccupationMode occupationMode)
		{
			// A null point gives null, and callers skip it.
			if (technicalPoint == null)
				return null;

			// Start of occupation is the point's time as GPS time, occupation time is zero and the
			// position is marked approximate.
			GNSSInstrumentSetupEntity instrumentSetup = new GNSSInstrumentSetupEntity
			{
				DataSource = this.DataSource,
				DateTime = technicalPoint.DateTime,
				StartOfOccupation = Conversion.DateTimeToGPSTime(technicalPoint.DateTime),
				OccupationTime = TimeSpan.Zero,
				OccupationKind = occupationKind,
				OccupationMode = occupationMode,
				TechnicalPoint = technicalPoint,
				PositionReferenceKind = PositionReferenceKind.Approximate
			};

			return instrumentSetup;
		}

		private Image CreateImage(string imageFileName, UAVSensorFrame uavSensorFrame, string flightContextName)
		{
			if (string.IsNullOrEmpty(imageFileName) || uavSensorFrame == null)
				return null;

			// Looks up the context under the flight context name and the image file name as passed
			// in, that is, after TryGetFullFileName resolved it. If any level is missing, a
			// context built from the file name and exposure pulse alone is used.
			if (this.extendedSessions.FlightContextDefinitions == null ||
				!this.extendedSessions.FlightContextDefinitions.TryGetValue(flightContextName, out var timeAndPositionContextDictionary) ||
				timeAndPositionContextDictionary == null ||
				!timeAndPositionContextDictionary.TryGetValue(imageFileName, out var timeAndPositionContext))
				timeAndPositionContext = new TimeAndPositionContext(imageFileName, uavSensorFrame.ExposurePulse, null, null);

			// The universal name replaces the path only after the context lookup, so the lookup
			// uses the resolved local path.
			imageFileName = FileUtils.TryGetUniversalName(imageFileName, out string universalName) ? universalName : imageFileName;
			string name = Path.GetFileNameWithoutExtension(imageFileName);
			Image image = new Image
			{
				Name = name,
				FileName = imageFileName,
				InstrumentSetup = CreateCameraPose(name, timeAndPositionContext),
				DateTime = DateTime.MinValue,
				DataSource = this.DataSource
			};
			// The image time starts as MinValue and takes the pose time when a pose exists;
			// CreateImages fills it further when it is still MinValue.
			image.DateTime = image.InstrumentSetup?.DateTime ?? DateTime.MinValue;

			return image;
		}

		private Image CreateImage(UAVSensorFrame uavSensorFrame, string flightContextName)
		{
			// Null frames, and frames without a file name, give null.
			if (string.IsNullOrEmpty(uavSensorFrame?.FileName))
				return null;

			// An image is created only when its file can be found; frames whose files are missing
			// are dropped without a log entry.
			Image image = TryGetFullFileName(uavSensorFrame.FileName, out string imageFileName) ? CreateImage(imageFileName, uavSensorFrame, flightContextName) : null;

			// --- assign interior orientation ---
			if (image != null && this.interiorOrientations.TryGetValue(uavSensorFrame.CameraSerialNo ?? string.Empty, out IInteriorOrientation interiorOrientation))
				image.InteriorOrientation = interiorOrientation;

			return image;
		}

		private List<Image> CreateImages(DataContext dataContext, ICatalogOperationUnit catalogOperationUnit, UAVSensorRecording uavSensorRecording, string flightContextName)
		{
			// Without matching import options in the context, default options are used.
			IAibotImportOptions options = dataContext.Options as IAibotImportOptions ?? new AibotImportOptions();
			// Returns null rather than an empty list when there is nothing to read;
			// CreateMvsAerialTrajectories handles both.
			if (catalogOperationUnit == null || uavSensorRecording?.UAVSensorEvent == null || uavSensorRecording.UAVSensorEvent.Length == 0)
				return null;

			List<Image> images = new List<Image>();
			DateTime dateTime = default(DateTime);
			foreach (UAVSensorEvent uavSensorEvent in uavSensorRecording.UAVSensorEvent.Where(e => e.UAVSensorFrame != null && e.UAVSensorFrame.Length != 0))
			{
				foreach (UAVSensorFrame uavSensorFrame in uavSensorEvent.UAVSensorFrame)
				{
					Image image = CreateImage(uavSensorFrame, flightContextName);
					if (image != null)
					{
						string imageFileName = image.FileName;
						// Metadata-only storage clears the stored file name but still passes the
						// resolved path to ImportImage.
						if (options.StoreKind == ImageDataStoreKind.MetaData)
							image.FileName = null;

						image.ImportImage(catalogOperationUnit, dataContext.TransformationSetProvider, imageFileName);
						// Time falls back from the pose time to the image's DateTime media tag,
						// then to the earlier of the file's creation and last-write times.
						if (image.DateTime == DateTime.MinValue)
							image.DateTime = image.TryGetMediaTagValue("DateTime", out dateTime) ? dateTime : GetDateTime(imageFileName);
						image.DataSource = this.DataSource;

						// When the calibration size differs from the image size and the option
						// does not say to ignore it, a derived calibration replaces it. It has no
						// distortion, a pixel size computed from the image, Y scale 1 and the
						// principal point at the pixel centre, e.g. (2999.5, 1999.5) for
						// 6000×4000; the focal length is kept.
						if (image.InteriorOrientation?.CameraCalibration is CameraCalibration cameraCalibration && (image.Width != cameraCalibration.Width || image.Height != cameraCalibration.Height))
						{
							if (options.IgnoreInconsistentImageDimension == false)
							{
								image.InteriorOrientation = new InteriorOrientation
								{
									FocalLength = image.InteriorOrientation.FocalLength,
									PrincipalPoint = new Vector2D((image.Width - 1) / 2.0, (image.Height - 1) / 2.0),
									CameraCalibration = new CameraCalibration(cameraCalibration)
									{
										Source = CameraCalibrationSource.Derived,
										Width = image.Width,
										Height = image.Height,
										XPixelSize = image.CalculatePixelSize(),
										YPixelScale = 1.0,
										RadialDistortion = null,
										RadialDistortionDenominator = null,
										TangentialDistortion = null,
										Shear = double.NaN,
										Skew = double.NaN
									}
								};
								Logger.Warn("Camera calibration image width/height does not match exif width/height for image {0}", image.Name);
							}
						}
						images.Add(image);
					}
				}
			}

			return images;
		}

		private void CreateInstrumentInfo()
		{
			// Without an installation description nothing is read: platformInfo keeps its defaults
			// and no interior orientations exist.
			EVRILIX.UAV.MetaData.Session session = this.sessions.Session;
			InstalledElements plannedInstallation = session?.InstallationDescription;
			if (plannedInstallation == null)
				return;

			if (plannedInstallation.Platform != null)
				this.platformInfo = (plannedInstallation.Platform.Name, plannedInstallation.Platform.SerialNo, ToVersionInfo(plannedInstallation.Platform.FimwareVersion));

			// Only camera sensors with an existing calibration file are read.
			foreach (Sensor sensor in plannedInstallation.Sensors.Where(s => s.Type == EnumSensorsType.CAMERA))
			{
				if (!string.IsNullOrEmpty(sensor.SensorCalibrationFiles?.CalibrationFile) && File.Exists(sensor.SensorCalibrationFiles.CalibrationFile))
				{
					try
					{
						// Any failure reading or parsing the file is logged at Info and the sensor
						// is skipped; the import goes on.
						XmlSerializer xmlSerializer = new XmlSerializer(typeof(RecordedData.CameraCalibration));
						using (var xmlReader = XmlReader.Create(sensor.SensorCalibrationFiles.CalibrationFile))
						{
							if (xmlSerializer.Deserialize(xmlReader) is RecordedData.CameraCalibration evrilixUavMetaDataCameraCalibration)
							{
								IInteriorOrientation interiorOrientation = ToInteriorOrientation(evrilixUavMetaDataCameraCalibration);
								if (interiorOrientation != null)
								{
									// The key is the serial of the first sensor description;
									// TryAdd keeps the first calibration when two sensors share a
									// serial.
									string calibrationCameraSerial = sensor.SensorDescription?.FirstOrDefault()?.SerialNo;
									this.interiorOrientations.TryAdd(calibrationCameraSerial ?? string.Empty, interiorOrientation);
								}
							}
						}
					}
					catch (Exception)
					{
						Logger.Info("Could not read the camera calibration file {0}", sensor.SensorCalibrationFiles.CalibrationFile);
					}
				}
			}
		}

		private void CreateMvsAerialTrajectories(DataContext dataContext, ICatalogOperationUnit catalogOperationUnit)
		{
			// Nothing is built without a catalog unit or a project list.
			if (catalogOperationUnit == null || this.sessions.Session?.Projects?.Project == null)
				return;

			// Must run before images are created: CreateImage reads interiorOrientations, and
			// trajectories read platformInfo.
			this.CreateInstrumentInfo();
			foreach (Project project in this.sessions.Session?.Projects?.Project)
			{
				if (project.Plan == null || project.Plan.Length == 0)
					continue;

				foreach (var surveyPlan in project.Plan)
				{
					if (surveyPlan.SurveyLine == null || surveyPlan.SurveyLine.Length == 0)
						continue;

					foreach (var surveyLine in surveyPlan.SurveyLine)
					{
						if (surveyLine.SensorRecording == null || surveyLine.SensorRecording.Length == 0)
							continue;

						// Each UAV sensor recording with at least one image becomes one
						// trajectory; images are looked up with the survey line's Uri as flight
						// context name.
						foreach (var uavSensorRecording in surveyLine.SensorRecording.OfType<UAVSensorRecording>())
						{
							List<Image> images = this.CreateImages(dataContext, catalogOperationUnit, uavSensorRecording, surveyLine.Uri);
							if (images == null || images.Count <= 0)
								continue;

							MvsAerialTrajectory aerialTrajectory = new MvsAerialTrajectory
							{
								Name = NumberedNameBuilder.GetThisOrNextName(surveyLine.Name, this.mvsAerialTrajectories.Keys.ToHashSet(StringComparer.InvariantCultureIgnoreCase)),
								Description = surveyLine.Annotation != null ? $" {string.Join(string.Empty, surveyLine.Annotation.Select(a => a.Annotation1))}" : string.Empty,
								StartDateTime = ToDateTime(uavSensorRecording.Start?.Time),
								EndDateTime = ToDateTime(uavSensorRecording.End?.Time),
								DataSource = this.DataSource,
								PlatformName = this.platformInfo.Name,
								PlatformSerialNumber = this.platformInfo.SrialNumber,
								PlatformFirmwareVersion = this.platformInfo.FirmwareVersion
							};
							aerialTrajectory.Images.AddRange(images);
							// Missing recording start or end times fall back to the first or last
							// image's time, in the order images were created.
							if (aerialTrajectory.StartDateTime == DateTime.MinValue)
								aerialTrajectory.StartDateTime = aerialTrajectory.Images.FirstOrDefault()?.DateTime ?? DateTime.MinValue;
							if (aerialTrajectory.EndDateTime == DateTime.MinValue)
								aerialTrajectory.EndDateTime = aerialTrajectory.Images.LastOrDefault()?.DateTime ?? DateTime.MinValue;

							this.mvsAerialTrajectories.TryAdd(aerialTrajectory.Name, aerialTrajectory);
						}
					}
				}
			}
			// GNSS data is built once, after every trajectory exists.
			this.CreateGNSSData(dataContext);
		}

		private GNSSChain CreateNavigatedGNSSChain(IGNSSTrack gnssTrack, IEnumerable<IGNSSInstrumentSetup> gnssInstrumentSetups)
		{
			// Navigated chains have no reference; DX, DY and DZ hold absolute WGS84 Cartesian
			// coordinates rather than offsets.
			GNSSChain gnssChain = new GNSSChain { DataSource = gnssTrack.DataSource, ChainKind = GNSSChainKind.Navigated, Track = gnssTrack };
			foreach (IGNSSInstrumentSetup gnssInstrumentSetup in gnssInstrumentSetups)
			{
				if (gnssInstrumentSetup.TechnicalPoint?.Position == null)
					continue;
				Dom.Position position = new Dom.Position(gnssInstrumentSetup.TechnicalPoint?.Position);
				if (!position.IsWGS84() || (!position.IsCartesian() && !position.ConvertWGS84EllipsoidalToCartesian()))
					continue;

				gnssChain.Positions.Add(new GNSSMeasurement
				{
					DateTime = gnssInstrumentSetup.DateTime,
					StartOfOccupation = gnssInstrumentSetup.StartOfOccupation,
					DX = position.X,
					DY = position.Y,
					DZ = position.Z,
					Quality = position.Quality,
					PositionKind = ToPositionKind(gnssInstrumentSetup.TechnicalPoint.PointRole),
					SystemUsed = gnssInstrumentSetup.Interval?.Track?.Observations?.System ?? default(SatelliteSystem)
				});
			}
			return gnssChain;
		}

		private IQuality CreateQuality(double meanError, IReadOnlyList<double> covariance)
		{
			// Only a full 3×3 covariance in row order is used; indices 0, 1, 2, 4, 5 and 8 are its
			// upper triangle. A mean error of almost zero is replaced by 1.0.
			if (covariance != null && covariance.Count == 9)
			{
				return new Quality
				{
					MeanError = !meanError.AlmostZero() ? meanError : 1.0,
					Q11 = covariance[0],
					Q12 = covariance[1],
					Q13 = covariance[2],
					Q22 = covariance[4],
					Q23 = covariance[5],
					Q33 = covariance[8]
				};
			}
			return null;
		}

		private ITechnicalPoint CreateTechnicalPoint(UAVPosition uavPosition)
		{
			// A NaN coordinate drops the position.
			if (uavPosition == null || double.IsNaN(uavPosition.Latitude) || double.IsNaN(uavPosition.Longitude) || double.IsNaN(uavPosition.EllipsoidHeight))
				return null;

			// Flight context coordinates are taken as radians and meters, with no unit check.
			var position = new Dom.Position(CoordinateReferenceSystem.WGS84, uavPosition.Latitude.ToLatitude(AngularUnit.Radians), uavPosition.Longitude.ToLongitude(AngularUnit.Radians),
				uavPosition.EllipsoidHeight.ToDistance(LinearUnit.Meter), DimensionKind.XYZ)
			{ Quality = CreateQuality(uavPosition.MeanError, uavPosition.Covariance) };

			// The name is the platform serial and an underscore, when a serial is known, followed
			// by the time stamp.
			string pointName = (!string.IsNullOrEmpty(this.platformInfo.SrialNumber) ? this.platformInfo.SrialNumber + "_" : string.Empty) + uavPosition.Time.ToString("yyyyMMdd_HHmmssfff");
			// The status is cast straight to SolutionType, so codes without a listed case become
			// Navigated.
			TechnicalPoint technicalPoint = new TechnicalPoint
			{
				AbstractPoint = new AbstractPoint(pointName),
				DataSource = this.DataSource,
				DateTime = uavPosition.Time,
				PointRole = ToPointRole((SolutionType)uavPosition.Status),
				Position = position
			};
			return technicalPoint;
		}

		private void PutGnssBaselines(ICatalogOperationUnit catalogOperationUnit)
		{
			// Writes every baseline collected in CreateGNSSData.
			foreach (GNSSBaseline gnssBaseline in this.gnssBaselines.Values)
			{
				catalogOperationUnit.Put(gnssBaseline, true);
			}
		}

		private void PutGnssChains(ICatalogOperationUnit catalogOperationUnit)
		{
			// --- add GNSS chains ---
			foreach (GNSSChain gnssChain in this.gnssChains)
			{
				catalogOperationUnit.Put(gnssChain, true);
			}
		}

		private void PutMvsAerialTrajectories(ICatalogOperationUnit catalogOperationUnit)
		{
			// Only trajectories with images are written; each image gets its own station in a
			// group named and timed like the trajectory.
			foreach (MvsAerialTrajectory aerialTrajectory in this.mvsAerialTrajectories.Values.Where(ig => ig.Images.Count > 0))
			{
				ImageGroup imageGroup = new ImageGroup { Name = aerialTrajectory.Name, DateTime = aerialTrajectory.StartDateTime, DataSource = this.DataSource };
				foreach (IImage image in aerialTrajectory.Images)
				{
					ImageStation imageStation = new ImageStation { Setup = image.InstrumentSetup };
					// Images whose camera pose still holds a setup entity without an interval are
					// left out of the group, though the trajectory itself is still written with
					// all its images.
					if (image.InstrumentSetup is ICameraPose cameraPose && cameraPose.GNSSInstrumentSetup is GNSSInstrumentSetupEntity gnssInstrumentSetupEntity && gnssInstrumentSetupEntity.Interval == null)
					{
						Logger.Warn("Missing GNSS interval, ignore image");
						continue;
					}
					imageStation.Images.Add(image);
					imageGroup.ImageStations.Add(imageStation);
				}
				// The image group is written before the trajectory.
				catalogOperationUnit.Put(imageGroup, true);
				catalogOperationUnit.Put(aerialTrajectory, true);
			}
		}

		private bool TryGetFullFileName(string value, out string fullFileName)
		{
			// Tries the value as given, then under path, then under each subdirectory, then under
			// the parent of path. On failure, fullFileName holds the last candidate tried, not the
			// input.
			fullFileName = value;
			if (string.IsNullOrEmpty(fullFileName))
				return false;

			if (File.Exists(fullFileName))
				return true;

			// Leading backslashes are trimmed so Path.Combine does not treat the value as rooted:
			// "\img\a.jpg" under path "job" gives "job\img\a.jpg".
			value = value.TrimStart('\\');
			fullFileName = Path.Combine(this.path, value);
			if (File.Exists(fullFileName))
				return true;

			// --- search for sub directories ---
			foreach (string dataDirectory in this.dataDirectories)
			{
				fullFileName = Path.Combine(dataDirectory, value);
				if (File.Exists(fullFileName))
					return true;
			}

			// A root path has no parent, and the search then fails.
			string parentDirectory = Path.GetDirectoryName(this.path);
			if (string.IsNullOrEmpty(parentDirectory))
				return false;

			fullFileName = Path.Combine(parentDirectory, value);
			return File.Exists(fullFileName);
		}

		private bool TryImportGNSSDeviceRawLogs(DataContext dataContext, out IdentitySet<GNSSInstrumentSetupEntity> referenceGnssInstrumentSetupEntities,
			out Dictionary<IGNSSInterval, List<IGNSSInstrumentSetup>> movingAutoGnssInstrumentSetups, out Dictionary<IGNSSInterval, IdentitySet<GNSSInstrumentSetupEntity>> movingAutoReferenceGnssInstrumentSetups)
		{
			Dictionary<IGNSSDataImport, IList<string>> dictionary = new Dictionary<IGNSSDataImport, IList<string>>();

			if (this.sessions.Session.DeviceRawLogs != null)
			{
				// Only GNSS device logs with a file URI that resolves to a file with an extension
				// are used.
				foreach (DeviceLog deviceLog in this.sessions.Session.DeviceRawLogs.Where(d => d.Type == EnumLogSource.GNSSDevice && !string.IsNullOrEmpty(d.LogFileUri)))
				{
					if (!TryGetFullFileName(deviceLog.LogFileUri, out string rawLogFileName))
						continue;

					string fileExtension = Path.GetExtension(rawLogFileName);
					if (string.IsNullOrEmpty(fileExtension))
						continue;

					// Importers are chosen once per extension, matching supported file types
					// against the first file's name, and kept in OrderIndex order.
					IList<IGNSSDataImport> gnssDataImports = this.gnssDataImporters.GetOrAdd(fileExtension, _ => new List<IGNSSDataImport>());
					if (gnssDataImports.Count == 0)
					{
						foreach (IDataImport dataImport in ServiceProvider.Current.GetExports<IDataImport>()
							.Select(di => di.Value)
							.Where(di => di is IGNSSDataImport && di.SupportedFileTypes.Any(ft => ft.IsMatch(rawLogFileName)))
							.OrderBy(di => di.OrderIndex))
						{
							gnssDataImports.Add((IGNSSDataImport)dataImport);
						}
					}

					foreach (IGNSSDataImport gnssDataImport in gnssDataImports)
					{
						// Groups files by importer, so each importer later receives all its files
						// in one call.
						dictionary.GetOrAdd(gnssDataImport, _ => new List<string>()).Add(rawLogFileName);
					}
				}
			}

			// The out values are assigned even when no logs exist.
			movingAutoGnssInstrumentSetups = new EntityDictionary<IGNSSInterval, List<IGNSSInstrumentSetup>>();
			movingAutoReferenceGnssInstrumentSetups = new EntityDictionary<IGNSSInterval, IdentitySet<GNSSInstrumentSetupEntity>>();
			referenceGnssInstrumentSetupEntities = new IdentitySet<GNSSInstrumentSetupEntity>();

			IdentityDictionary<IGNSSInterval, List<IGNSSInstrumentSetup>> importMovingAutoGnssInstrumentSetups = new IdentityDictionary<IGNSSInterval, List<IGNSSInstrumentSetup>>();
			IdentityDictionary<IGNSSInterval, IdentitySet<GNSSInstrumentSetupEntity>> importMovingAutoReferenceGnssInstrumentSetups = new IdentityDictionary<IGNSSInterval, IdentitySet<GNSSInstrumentSetupEntity>>();
			// Importers run in turn, sharing one reference set and the collecting dictionaries;
			// the loop stops at the first importer that returns any result, so later importers run
			// only when earlier ones produced nothing.
			foreach (KeyValuePair<IGNSSDataImport, IList<string>> keyValuePair in dictionary)
			{
				if (keyValuePair.Value != null && keyValuePair.Value.Count != 0)
				{
					// The time zone passed is the local UTC offset in hours at the session start,
					// e.g. 2.0 for two hours ahead, or 0 when the session has no start time.
					IEnumerable<ImportResult> importResults = keyValuePair.Key.Import(keyValuePair.Value, new GNSSDataImportContext(dataContext)
					{
						DataSource = this.DataSource,
						TimeZone = this.sessions.Session?.Start != null && this.sessions.Session.Start.DateTimeSpecified ? TimeZoneInfo.Local.GetUtcOffset(this.sessions.Session.Start.DateTime).TotalHours : 0.0,
						AbstractPoints = new Dictionary<string, Dom.AbstractPoint>(),
						GNSSAntennae = new List<Dom.Gnss.GNSSAntenna>(),
						ReferenceGNSSInstrumentSetupEntities = referenceGnssInstrumentSetupEntities,
						PotentialReferenceGNSSInstrumentSetupEntities = new Dictionary<ITechnicalPoint, GNSSInstrumentSetupEntity>(),
						ImportMovingAutoGNSSInstrumentSetups = false,
						MovingAutoGNSSInstrumentSetups = importMovingAutoGnssInstrumentSetups,
						MovingAutoReferenceGNSSInstrumentSetups = importMovingAutoReferenceGnssInstrumentSetups
					});
					if (importResults != null && importResults.Any())
						break;
				}
			}

			// Copies the identity-keyed results into the entity dictionaries handed back to
			// CreateGNSSData.
			foreach (KeyValuePair<IGNSSInterval, List<IGNSSInstrumentSetup>> keyValuePair in importMovingAutoGnssInstrumentSetups)
			{
				movingAutoGnssInstrumentSetups.AddOrUpdate(keyValuePair.Key, keyValuePair.Value);
			}

			foreach (KeyValuePair<IGNSSInterval, IdentitySet<GNSSInstrumentSetupEntity>> keyValuePair in importMovingAutoReferenceGnssInstrumentSetups)
			{
				movingAutoReferenceGnssInstrumentSetups.AddOrUpdate(keyValuePair.Key, keyValuePair.Value);
			}

			// Success means at least one moving setup or one reference was found; the importers
			// fill referenceGnssInstrumentSetupEntities through the context.
			return movingAutoGnssInstrumentSetups.Count > 0 || referenceGnssInstrumentSetupEntities.Count > 0;
		}
	}
}
