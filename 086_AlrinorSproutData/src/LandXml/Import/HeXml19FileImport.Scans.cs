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
#if OTHER_DOMAIN_VERSION // CreateScan inner guard left no return
		private Dom.Features.Scan CreateScan(HexagonLandXMLSurveyInstrumentSetupScan hexagonScan)
		{
#if OTHER_DOMAIN_VERSION // NextFeatureId missing
			var result = new Dom.Features.Scan { DataSource = this.DataSource, FeatureId = NextFeatureId() };
#endif

			if(!string.IsNullOrEmpty(hexagonScan.name))
			{
#if OTHER_DOMAIN_VERSION // Scan.Name
				result.Name = hexagonScan.name;
#endif
			}

			if(hexagonScan.ScanDefinition != null)
			{
#if OTHER_DOMAIN_VERSION // Scan.ScanParameters
				result.ScanParameters = CreateScanParameters(hexagonScan.ScanDefinition);
#endif
			}

			var file = (DocFileRef)hexagonScan.DocFileRef;
			if(file != null)
			{
				string filename = string.Empty;
				string fileClass = "SP_SCAN_FILEIMAGE";
				string format = "10";
				string scanFileRelativePath;

				if(!string.IsNullOrEmpty(file.filename))
				{
					filename = file.filename;
				}

				if(!string.IsNullOrEmpty(file.fileFormat))
				{
					format = file.fileFormat;
				}

#if OTHER_DOMAIN_VERSION // DocFileRef.fileClass
				if(!string.IsNullOrEmpty(file.fileClass))
				{
					fileClass = file.fileClass;
				}
#endif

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
#if OTHER_DOMAIN_VERSION // result guarded above
					this.ScansFileNames.TryAdd(result, scanFilePath);
#endif
				}
			}

			if(hexagonScan.imageRef != null)
			{
				Dom.Imaging.Panorama panorama = GetPanorama(hexagonScan.imageRef);

				// The panorama and its image are re-owned by the scan only when the scan has a
				// feature id. Otherwise the panorama keeps its previous owner.
#if OTHER_DOMAIN_VERSION // result guarded above
				if(!string.IsNullOrEmpty(result.FeatureId) && panorama != null)
				{
					panorama.Owner = result;
					this.PanoramaToScan.TryAdd(result, panorama);

					var image = panorama.Image;
					if(image != null)
					{
#if OTHER_DOMAIN_VERSION // IImage.Owner
						image.Owner = result;
#endif
					}
				}
#endif
			}

			if(!string.IsNullOrEmpty(hexagonScan.description))
			{
#if OTHER_DOMAIN_VERSION // result guarded above
				result.Description = hexagonScan.description;
#endif
			}

			if(hexagonScan.dateTimeScanSpecified)
			{
				// The stored time is labelled Local as-is; no time zone conversion takes place.
#if OTHER_DOMAIN_VERSION // result guarded above
				result.DateTime = DateTime.SpecifyKind(hexagonScan.dateTimeScan, DateTimeKind.Local);
#endif
			}

#if OTHER_DOMAIN_VERSION // result guarded above
			return result;
#endif
		}
#endif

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

#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'HexagonLandXMLSurveyInstrumentSetupSc
			result.ScanKind = ToScanKind(hexagonScanDefinition);
#endif

			if(item != null)
			{
				if(item.ScanVelocitySpecified)
				{
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'double' to 'ScanRateType'
					result.ScanRate = ToScanRate(item.ScanVelocity);
#endif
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
#if OTHER_DOMAIN_VERSION // ScanParameters.UpperRightCorner
					result.UpperRightCorner = new Vector2D(item.UpperRightCornerHz.ToAngle(this.AngularUnit), item.UpperRightCornerV.ToDistance(this.LinearUnit));
#endif
				}

				if(item.LowerLeftCornerSpecified)
				{
#if OTHER_DOMAIN_VERSION // ScanParameters.LowerLeftCorner
					result.LowerLeftCorner = new Vector2D(item.LowerLeftCornerHz.ToAngle(this.AngularUnit), item.LowerLeftCornerV.ToDistance(this.LinearUnit));
#endif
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
#if OTHER_DOMAIN_VERSION // ScanDefinitionPoint.Angle
				result.Angle = hexagonScanDefinitionPoint.horizAngle.ToAngle(this.AngularUnit);
#endif
			}

			// A zero or negative horizontal distance is treated as not given.
			if(hexagonScanDefinitionPoint.horizDistanceSpecified && hexagonScanDefinitionPoint.horizDistance > 0)
			{
				result.Distance = hexagonScanDefinitionPoint.horizDistance.ToDistance(this.LinearUnit);
			}

			if(!double.IsNaN(hexagonScanDefinitionPoint.zenithAngle))
			{
				result.VerticalAngle = hexagonScanDefinitionPoint.zenithAngle.ToAngle(this.AngularUnit);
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
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'TechnicalPoint' to 'CogoTraverseParam
				var result = new CogoTraverseParameter(instrument);
#endif
#if OTHER_DOMAIN_VERSION // result guarded above
				result.DistanceKind = CogoDistanceKind.Measured;
#endif
#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.IsBackward
				result.IsBackward = true;
#endif

				//set bearing
				if (isBackward)
				{
					// The reverse direction is the bearing turned by half a turn.
#if OTHER_DOMAIN_VERSION // result guarded above
					result.Angle = observableGpsPoint.GPSHiddenPointBearing.ToAngle(this.AngularUnit) + System.Math.PI;
#endif
				}
				else
				{
#if OTHER_DOMAIN_VERSION // result guarded above
					result.Angle = observableGpsPoint.GPSHiddenPointBearing.ToAngle(this.AngularUnit);
#endif
				}
				// Brings the angle below a full turn. For example, a bearing of 300° plus 180°
				// gives 480°, which reduces to 120°. Only the upper bound is enforced here.
#if OTHER_DOMAIN_VERSION // result guarded above
				while(result.Angle >= 2 * System.Math.PI)
				{
					result.Angle -= 2 * System.Math.PI;
				}
#endif

#if OTHER_DOMAIN_VERSION // result guarded above
				result.Method = CogoTraverseMethod.Angle;
#endif

				var pointTo = GetTechnicalPoint(observableGpsPoint.GPSHiddenPointToInstrumentSetupId);
				if(pointTo != null)
				{
#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.PointTo
					result.PointTo = pointTo;
#endif

					// A resolved target setup switches the method from a plain angle to a
					// calculated point.
#if OTHER_DOMAIN_VERSION // result guarded above
					result.Method = CogoTraverseMethod.CalculatedPoint;
#endif
				}

#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.HeightKind
				result.HeightKind = ToHeightKind(observableGpsPoint.GPSHiddenPointHeightKind);
#endif

				if(observableGpsPoint.HeightDifference1Specified)
				{
#if OTHER_DOMAIN_VERSION // result guarded above
					result.HeightDifference1 = observableGpsPoint.HeightDifference1.ToDistance(this.LinearUnit);
#endif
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
					horizDist = observableGpsPoint.GPSHiddenPointHDist.ToDistance(LinearUnit);
				}

				// Horizontal distance times |tan(π/2 − v)|. For example, 10 m at v = π/4 gives 10
				// × 1 = 10 m. A missing distance gives 0.
#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.DistanceSlope
				result.DistanceSlope = horizDist * System.Math.Abs(System.Math.Tan(System.Math.PI / 2.0 - verticalAngle)); 
#endif

				//height offset and height difference
				if (string.Equals(observableGpsPoint.GPSHiddenPointHeightOffsetKind, "SP_INSTRUMENT_HEIGHT", StringComparison.OrdinalIgnoreCase))
				{
#if OTHER_DOMAIN_VERSION // result guarded above
					result.HeightOffset1 = -1.0 * result.HeightOffset1;
#endif

					if (isBackward)
					{
						if(observableGpsPoint.GPSHiddenPointVDiffSpecified)
						{
#if OTHER_DOMAIN_VERSION // result guarded above
							result.HeightDifference1 = observableGpsPoint.GPSHiddenPointVDiff.ToDistance(LinearUnit);
#endif
						}
					}
				}
				else if (string.Equals(observableGpsPoint.GPSHiddenPointHeightOffsetKind, "SP_REFLECTOR_HEIGHT", StringComparison.OrdinalIgnoreCase)) 
				{
					if(observableGpsPoint.GPSHiddenPointVDiffSpecified)
					{
#if OTHER_DOMAIN_VERSION // result guarded above
						result.HeightDifference1 = -1.0*observableGpsPoint.GPSHiddenPointVDiff.ToDistance(LinearUnit);
#endif
					}

				}

				if(isBackward)
				{
#if OTHER_DOMAIN_VERSION // result guarded above
					result.ElevationAngle1 = -1.0 * result.ElevationAngle1;
#endif
				}

#if OTHER_DOMAIN_VERSION // result guarded above
				return result;
#endif
			}
			return null;
		}
	}
}
