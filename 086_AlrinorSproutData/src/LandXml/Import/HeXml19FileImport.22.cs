using System;
using System.IO;
using System.Collections.Generic;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml19FileImport : LandXml12FileImport
	{
		/// <summary>
		/// Builds a scan feature from one scan element, giving it a fresh feature id. It registers
		/// the scan data file path and any linked panorama in the importer's lookup tables, keyed
		/// by the new scan.
		/// </summary>
		private Dom.Features.Scan CreateScan(HexagonLandXMLSurveyInstrumentSetupScan hexagonScan)
		{
			var result = new Dom.Features.Scan { DataSource = this.DataSource, FeatureId = NextFeatureId() };

			if(!string.IsNullOrEmpty(hexagonScan.name))
			{
				result.Name = hexagonScan.name;
			}

			if(hexagonScan.ScanDefinition != null)
			{
				result.ScanParameters = CreateScanParameters(hexagonScan.ScanDefinition);
			}

			var file = (DocFileRef)hexagonScan.Item;
			if(file != null)
			{
				string filename = string.Empty;
				string fileClass = "SP_SCAN_FILEIMAGE";
				string format = "10";
				string scanFileRelativePath;

				if(!string.IsNullOrEmpty(file.fileName))
				{
					filename = file.fileName;
				}

				if(!string.IsNullOrEmpty(file.fileFormat))
				{
					format = file.fileFormat;
				}

				if(!string.IsNullOrEmpty(file.fileClass))
				{
					fileClass = file.fileClass;
				}

				if(!string.IsNullOrEmpty(filename))
				{
					// Path relative to the job folder, with defaults for a missing class or
					// format. For example, class "SP_SCAN_FILEIMAGE" and file name "A" give
					// "SP_SCAN_FILEIMAGE\A_s.shp". The format value is read but does not affect
					// the path.
					scanFileRelativePath = $@"{fileClass}\{filename}_s.shp";

					string scanFilePath = Path.Combine(this.FilePath, scanFileRelativePath);

					// TryAdd keeps the first path registered for a scan and never throws on a
					// duplicate key.
					this.ScansFileNames.TryAdd(result, scanFilePath);
				}
			}

			if(hexagonScan.imageRef != null)
			{
				Dom.Imaging.Panorama panorama = GetPanorama(hexagonScan.imageRef);

				// The panorama and its image are re-owned by the scan only when the scan has a
				// feature id. Otherwise the panorama keeps its previous owner.
				if(!string.IsNullOrEmpty(result.FeatureId) && panorama != null)
				{
					panorama.Owner = result;
					this.PanoramaToScan.TryAdd(result, panorama);

					var image = panorama.Image;
					if(image != null)
					{
						image.Owner = result;
					}
				}
			}

			if(!string.IsNullOrEmpty(hexagonScan.description))
			{
				result.Description = hexagonScan.description;
			}

			if(hexagonScan.dateTimeScanSpecified)
			{
				// The stored time is labelled Local as-is; no time zone conversion takes place.
				result.DateTime = DateTime.SpecifyKind(hexagonScan.dateTimeScan, DateTimeKind.Local);
			}

			return result;
		}

		/// <summary>
		/// Returns null when there is no definition. The scan kind is always set, even when the
		/// definition has no item; the rest is copied only where the file marks the value as
		/// specified.
		/// </summary>
		private Dom.Scanning.IScanParameters CreateScanParameters(HexagonLandXMLSurveyInstrumentSetupScanScanDefinition hexagonScanDefinition)
		{
			if(hexagonScanDefinition is null)
			{
				return null;
			}

			var result = new ScanParameters();

			var item = hexagonScanDefinition.Item;

			result.ScanKind = ToScanKind(hexagonScanDefinition);

			if(item != null)
			{
				if(item.ScanVelocitySpecified)
				{
					result.ScanRate = ToScanRate(item.ScanVelocity);
				}

				if(item.HorizScanVelocitySpecified)
				{
					result.HorizontalResolution = item.AngleResolutionHz.ToAngle(this.AngularUnit);
				}

				if(item.VertScanVelocitySpecified)
				{
					result.VerticalResolution = item.AngleResolutionV.ToAngle(this.AngularUnit);
				}

				if(item.UpperRightCornerSpecified)
				{
					result.UpperRightCorner = new Vector2D(item.UpperRightCornerHz.ToAngle(this.AngularUnit), item.UpperRightCornerV.ToDistance(this.LinearUnit));
				}

				if(item.LowerLeftCornerSpecified)
				{
					result.LowerLeftCorner = new Vector2D(item.LowerLeftCornerHz.ToAngle(this.AngularUnit), item.LowerLeftCornerV.ToDistance(this.LinearUnit));
				}

				if(item.ScanDirectionSpecified)
				{
					result.ScanDirection = ToScanDirection(item.ScanDirection);
				}

				if(item.ScanDefPoints != null)
				{
					// An empty point array still yields an empty, non-null list.
					result.ScanDefinitionPoints = new List<Dom.Scanning.IScanDefinitionPoint>();
					for(int i = 0; i < item.ScanDefPoints.Length; i++)
					{
						var scanDefPoints = item.ScanDefPoints[i];

						Dom.Scanning.IScanDefinitionPoint scanDefinitionPoint = ToScanDefinitionPoint(scanDefPoints);
						// Points that fail to convert are dropped rather than stored as nulls.
						if(scanDefinitionPoint is object)
						{
							result.ScanDefinitionPoints.Add(scanDefinitionPoint);
						}
					}
				}
			}

			return result;
		}

		private static Dom.Scanning.ScanRate ToScanRate(ScanRateType scanRate)
		{
			switch(scanRate)
			{
				case ScanRateType.Full:
					return Dom.Scanning.ScanRate.Full;
				case ScanRateType.Middle:
					return Dom.Scanning.ScanRate.Middle;
				case ScanRateType.Low:
					return Dom.Scanning.ScanRate.Low;
				case ScanRateType.Adaptive:
					return Dom.Scanning.ScanRate.Adaptive;
				case ScanRateType.Invalid:
					return Dom.Scanning.ScanRate.Invalid;
				// Any value not listed above maps to None.
				default:
					return Dom.Scanning.ScanRate.None;
			}
		}

		private Dom.Scanning.IScanDefinitionPoint ToScanDefinitionPoint(ScanAreaScanDefPoints hexagonScanDefinitionPoint)
		{
			Dom.Scanning.ScanDefinitionPoint result = new Dom.Scanning.ScanDefinitionPoint();

			// NaN means the angle is absent, so the property keeps its default.
			if(!double.IsNaN(hexagonScanDefinitionPoint.horizAngle))
			{
				result.Angle = hexagonScanDefinitionPoint.horizAngle.ToAngle(this.AngularUnit);
			}

			// A zero or negative horizontal distance is treated as not given.
			if(hexagonScanDefinitionPoint.horizDistanceSpecified && hexagonScanDefinitionPoint.horizDistance > 0)
			{
				result.Distance = hexagonScanDefinitionPoint.horizDistance.ToLinear(this.LinearUnit);
			}

			if(!double.IsNaN(hexagonScanDefinitionPoint.vertAngle))
			{
				result.VerticalAngle = hexagonScanDefinitionPoint.vertAngle.ToAngle(this.AngularUnit);
			}

			return result;
		}

		/// <summary>
		/// Builds traverse parameters for a hidden point measured from a setup. Returns null when
		/// the input is null or the source setup cannot be resolved. isBackward selects the reverse
		/// bearing and the first vertical angle.
		/// </summary>
		private Dom.Cogo.Applications.ICogoParameter CreateBearingAndDistanceCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint, bool isBackward)
		{
			var observableGpsPoint = applicationGPSHiddenPoint;
			if(observableGpsPoint == null)
			{
				return null;
			}

			var instrument = GetTechnicalPoint(observableGpsPoint.GPSHiddenPointFromInstrumentSetupId);
			if(instrument!= null)
			{
				var result = new CogoTraverseParameter(instrument);
				result.DistanceKind = CogoDistanceKind.Measured;
				result.IsBackward = true;

				//set bearing
				if (isBackward)
				{
					// The reverse direction is the bearing turned by half a turn.
					result.Angle = observableGpsPoint.GPSHiddenPointBearing.ToAngle(this.AngularUnit) + System.Math.PI;
				}
				else
				{
					result.Angle = observableGpsPoint.GPSHiddenPointBearing.ToAngle(this.AngularUnit);
				}
				// Brings the angle below a full turn. For example, a bearing of 300° plus 180°
				// gives 480°, which reduces to 120°. Only the upper bound is enforced here.
				while(result.Angle >= 2 * System.Math.PI)
				{
					result.Angle -= 2 * System.Math.PI;
				}

				result.Method = CogoTraverseMethod.Angle;

				var pointTo = GetTechnicalPoint(observableGpsPoint.GPSHiddenPointToInstrumentSetupId);
				if(pointTo != null)
				{
					result.PointTo = pointTo;

					// A resolved target setup switches the method from a plain angle to a
					// calculated point.
					result.Method = CogoTraverseMethod.CalculatedPoint;
				}

				result.HeightKind = ToHeightKind(observableGpsPoint.GPSHiddenPointHeightKind);

				if(observableGpsPoint.HeightDifference1Specified)
				{
					result.HeightDifference1 = observableGpsPoint.HeightDifference1.ToLinear(this.LinearUnit);
				}

				double verticalAngle;

				if (isBackward)
				{
					if(observableGpsPoint.GPSHiddenPointVElevAngle1Specified)
					{
						verticalAngle = observableGpsPoint.GPSHiddenPointVElevAngle1.ToAngle(this.AngularUnit);
					}
					else
					{
						// With no vertical angle given, a horizontal sight (π/2) is assumed. That
						// makes the tangent below zero, so the slope value is 0.
						verticalAngle = System.Math.PI/2.0;
					}
				}
				else
				{
					if (observableGpsPoint.GPSHiddenPointVElevAngle2Specified)
					{
						verticalAngle = observableGpsPoint.GPSHiddenPointVElevAngle2.ToAngle(this.AngularUnit);
					}
					else
					{
						verticalAngle = System.Math.PI / 2.0;
					}
				}

				var horizDist = 0d;
				if (observableGpsPoint.GPSHiddenPointHDistSpecified)
				{
					horizDist = observableGpsPoint.GPSHiddenPointHDist.ToLinear(LinearUnit);
				}

				// Horizontal distance times |tan(π/2 − v)|. For example, 10 m at v = π/4 gives 10
				// × 1 = 10 m. A missing distance gives 0.
				result.DistanceSlope = horizDist * System.Math.Abs(System.Math.Tan(System.Math.PI / 2.0 - verticalAngle)); 

				//height offset and height difference
				if (string.Equals(observableGpsPoint.GPSHiddenPointHeightOffsetKind, "SP_INSTRUMENT_HEIGHT", StringComparison.OrdinalIgnoreCase))
				{
					result.HeightOffset1 = -1.0 * result.HeightOffset1;

					if (isBackward)
					{
						if(observableGpsPoint.GPSHiddenPointVDiffSpecified)
						{
							result.HeightDifference1 = observableGpsPoint.GPSHiddenPointVDiff.ToLinear(LinearUnit);
						}
					}
				}
				else if (string.Equals(observableGpsPoint.GPSHiddenPointHeightOffsetKind, "SP_REFLECTOR_HEIGHT", StringComparison.OrdinalIgnoreCase)) 
				{
					if(observableGpsPoint.GPSHiddenPointVDiffSpecified)
					{
						result.HeightDifference1 = -1.0*observableGpsPoint.GPSHiddenPointVDiff.ToLinear(LinearUnit);
					}

				}

				if(isBackward)
				{
					result.ElevationAngle1 = -1.0 * result.ElevationAngle1;
				}

				return result;
			}
			return null;
		}
	}
}
