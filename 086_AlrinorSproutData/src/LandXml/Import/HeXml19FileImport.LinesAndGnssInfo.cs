using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;
using DocFileRef = Alrinor.Sprout.Data.LandXml.V12.DocFileRef;
using Image = Alrinor.Sprout.Dom.Imaging.Image;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	/// <summary>
	/// Defines the implementation of the <see cref="HeXml19FileImport"/>.
	/// Reads HeXML files created with the 1.9 version of the schemas in the SPROUT format.
	/// </summary>
	internal sealed partial class HeXml19FileImport : LandXml12FileImport
	{
		void ProcessCoordGeom(IFeature line, HexagonLandXMLPlanFeature hexagonPlanFeature)
		{
			// get the coordinates from the new description of the line to import
			var items = hexagonPlanFeature.CoordGeom?.Items;

			if (items == null)
			{
				return;
			}

			if (items.Length == 0)
			{
				return;
			}

			// A line is either a polyline of several segments or a single curve. Any other shape
			// is left as imported.
			if (!(line.Shape is Polyline currentPolyline))
			{
				if (!(line.Shape is ICurve currentCurve))
				{
					return;
				}

				// The single curve is wrapped in a one-element list so the same per-item
				// replacement logic serves both cases.
				List<ICurve> singleCurves = new List<ICurve> { currentCurve };
				bool isCurveModified = false;

				for (int i = 0; i < items.Length; i++)
				{
					var item = items[i];

					ProcessCoordGeom(singleCurves, item, ref isCurveModified);
				}

				if (isCurveModified)
				{
					// Only the replacement for the one segment is taken back; the shape is
					// reassigned only when an item matched it.
					line.Shape = singleCurves.FirstOrDefault();
				}

				return;
			}

			// Edits go to a copy so the polyline is rebuilt only when at least one segment was
			// replaced.
			List<ICurve> curves = currentPolyline.Curves.ToList();
			bool isCurvesModified = false;

			for (int i = 0; i < items.Length; i++)
			{
				var item = items[i];

				ProcessCoordGeom(curves, item, ref isCurvesModified);
			}

			if (isCurvesModified)
			{
				// Clear before AddRange, or the replaced segments would be appended after the old
				// ones.
#if OTHER_DOMAIN_VERSION // Polyline.ClearCurves
				currentPolyline.ClearCurves();
#endif
				currentPolyline.AddRange(curves);
			}
		}

		void ProcessCoordGeom(IList<ICurve> curves, object item, ref bool isModified)
		{
			// Items without a curve id cannot be matched to a segment and are ignored.
			if (!TryGetCurveId(item, out var id))
			{
				return;
			}

			// Replacement needs all three checks to pass: the item converts to a curve, a segment
			// with the referenced id exists, and the replacement is allowed. Otherwise the list
			// and flag stay unchanged.
			if (TryGetCurve(item, out ICurve curve) &&
				TryGetCurveByReferencedId(curves, id, out ICurve currentCurve, out int itemIndex) &&
				CanReplace(curve, currentCurve))
			{
				// The list slot is replaced in place, so segment order and count are kept and
				// later items can still find their own targets by index.
				curves[itemIndex] = GetOrConcatenateCurve(curve, currentCurve);
				isModified = true;
			}
		}

		void ProcessCoordGeom(IFeature area, HexagonLandXMLParcel hexagonParcel)
		{
			if (!(area.Shape is Polygon currentPolygon))
			{
				return;
			}

			// Only the first outer boundary is matched against the parcel geometry; any other
			// boundaries stay untouched.
			Polyline currentOuterBoundaries = currentPolygon.OuterBoundaries.FirstOrDefault();
			if (currentOuterBoundaries == null)
			{
				return;
			}

			// A null item array does not stop here because the comparison is false for null. It is
			// caught by the null check below.
			if (hexagonParcel.CoordGeom?.Items?.Length == 0)
			{
				return;
			}

			// get the coordinates from the new description of the Area to import
			var items = (hexagonParcel.CoordGeom as HexagonLandXMLParcelCoordGeom)?.Items;

			if (items == null)
			{
				return;
			}

			List<ICurve> curves = currentOuterBoundaries.Curves.ToList();
			bool isCurvesModified = false;

			for (int i = 0; i < items.Length; i++)
			{
				var item = items[i];

				ProcessCoordGeom(curves, item, ref isCurvesModified);
			}

			if (isCurvesModified)
			{
#if OTHER_DOMAIN_VERSION // Polyline.ClearCurves
				currentOuterBoundaries.ClearCurves();
#endif
				currentOuterBoundaries.AddRange(curves);
			}
		}

		private void ProcessLines()
		{
			var planFeatures = rawHexagonLandXml?.PlanFeature;
			if (planFeatures == null)
			{
				return;
			}

			var items = planFeatures;

			for (int i = 0; i < items.Length; i++)
			{
				var planFeature = items[i];

				// Plan features are matched to imported lines by name. Features without a matching
				// line are skipped entirely.
				if (planFeature.name == null || !Lines.TryGetValue(planFeature.name, out var line))
				{
					continue;
				}

				ProcessCoordGeom(line, planFeature);

				// Add image references to the line
				if (planFeature.Items != null &&
					planFeature.Items.OfType<DocFileRef>().Any())
				{
					var docFileRefs = planFeature.Items.OfType<DocFileRef>().ToArray();

					for (int j = 0; j < docFileRefs.Length; j++)
					{
						var landXmlDocFileRef = docFileRefs[j];
						Image image = GetOrCreateImage(landXmlDocFileRef);

						// References that yield no image are skipped, so the remaining images are
						// still attached.
						if (image == null)
						{
							continue;
						}

#if OTHER_DOMAIN_VERSION // Image.AddReference
						image.AddReference(line);
#endif
					}
				}

				var lineCode = planFeature.Items?.OfType<HexagonLandXMLPlanFeatureLineCode>().FirstOrDefault();

				// A database color only counts when an ARGB color is present as well. A line type
				// of 0 alone does not trigger line code processing.
				if (lineCode != null &&
					(!string.IsNullOrEmpty(lineCode.color) ||
					 (!string.IsNullOrEmpty(lineCode.dbColor) && !string.IsNullOrEmpty(lineCode.argbColor)) ||
					 lineCode.lineType != 0))
				{
					ProcessLineCodes(line, lineCode);
				}

				// Style is applied only when at least one style attribute was present in the file,
				// so defaults are not overwritten.
				if (planFeature.lineStyleSpecified ||
					planFeature.lineWeightSpecified ||
					planFeature.colorSpecified)
				{
					ProcessLineStyle(line, planFeature);
				}
			}
		}

		private bool TryGetCurve(object item, out ICurve curve)
		{
			if (item is HexagonLandXMLPlanFeatureCoordGeomSpline planFeatureSpline)
			{
				curve = CreateCurve(planFeatureSpline);
			}
			else if (item is HexagonLandXMLParcelCoordGeomSpline parcelSpline)
			{
				curve = CreateCurve(parcelSpline);
			}
#if OTHER_DOMAIN_VERSION // CreateCurve overload guarded (ProjectSettings.SpatialTolerance)
			else if (item is HexagonLandXMLPlanFeatureCoordGeomCurve planFeatureCurve)
			{
				curve = CreateCurve(planFeatureCurve);
			}
#endif
#if OTHER_DOMAIN_VERSION // CreateCurve overload guarded (ProjectSettings.SpatialTolerance)
			else if (item is HexagonLandXMLParcelCoordGeomCurve parcelCurve)
			{
				curve = CreateCurve(parcelCurve);
			}
#endif
#if OTHER_DOMAIN_VERSION // CreateCurve overload guarded (ProjectSettings.SpatialTolerance)
			else if (item is HexagonLandXMLPlanFeatureCoordGeomBestFitCurve planFeatureBestFitCurve)
			{
				curve = CreateCurve(planFeatureBestFitCurve);
			}
#endif
#if OTHER_DOMAIN_VERSION // CreateCurve overload guarded (ProjectSettings.SpatialTolerance)
			else if (item is HexagonLandXMLParcelCoordGeomBestFitCurve parcelBestFitCurve)
			{
				curve = CreateCurve(parcelBestFitCurve);
			}
#endif
			else
			{
				curve = null;
			}

			// Item types that are not splines, curves or best-fit curves give false, and the
			// caller ignores them.
			return curve != null;
		}

		private static void ProcessGNSSSatelliteInfo(
			IGNSSBaseline gnssBaseline,
			HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo hexagonGNSSSatelliteInfo)
		{
			// Tracked and used counts are passed as pairs for each constellation: GPS, GLONASS,
			// Galileo, then BeiDou.
			ToGNSSSatelliteInfo(
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GPSSatTracked),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GPSSatUsed),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GLONASSSatTracked),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GLONASSSatUsed),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GALILEOSatTracked),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GALILEOSatUsed),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.BEIDOUSatTracked),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.BEIDOUSatUsed),
				out var gpsSvInfo,
				out var glonassSvInfo,
				out var galileoSvInfo,
				out var beidouSvInfo);

			gnssBaseline.GpsSvInfo = gpsSvInfo;
			gnssBaseline.GlonassSvInfo = glonassSvInfo;
			gnssBaseline.GalileoSvInfo = galileoSvInfo;
			gnssBaseline.BeidouSvInfo = beidouSvInfo;
		}

		private static void ProcessGNSSSatelliteInfo(IGNSSPppMeasurementInfo gnssPppMeasurementInfo, HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo hexagonGNSSSatelliteInfo)
		{
			ToGNSSSatelliteInfo(
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GPSSatTracked),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GPSSatUsed),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GLONASSSatTracked),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GLONASSSatUsed),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GALILEOSatTracked),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.GALILEOSatUsed),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.BEIDOUSatTracked),
				Convert.ToInt32(hexagonGNSSSatelliteInfo.BEIDOUSatUsed),
				out var gpsSvInfo,
				out var glonassSvInfo,
				out var galileoSvInfo,
				out var beidouSvInfo);

			gnssPppMeasurementInfo.GpsSvInfo = gpsSvInfo;
			gnssPppMeasurementInfo.GlonassSvInfo = glonassSvInfo;
			gnssPppMeasurementInfo.GalileoSvInfo = galileoSvInfo;
			gnssPppMeasurementInfo.BeidouSvInfo = beidouSvInfo;
		}

		private static GNSSBaselineFlags ToBaseLineFlags(
			HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo hexagonRtkInfo)
		{
			var flags = GNSSBaselineFlags.None;

			// A flag is set only when its value was actually specified in the file. Unspecified
			// values leave the flag cleared.
			if (hexagonRtkInfo.networkSolutionSpecified &&
				hexagonRtkInfo.networkSolution)
			{
				flags |= GNSSBaselineFlags.InRTKNetwork;
			}

			if (hexagonRtkInfo.insideRTKNetworkSpecified &&
				hexagonRtkInfo.insideRTKNetwork == 0)
			{
				flags |= GNSSBaselineFlags.InsiteRTKNetwork;
			}

			return flags;
		}
	}
}
