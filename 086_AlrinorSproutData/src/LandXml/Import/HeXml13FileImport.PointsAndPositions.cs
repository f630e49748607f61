using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using System.Globalization;
using UnitExtensions = Alrinor.Sprout.Math.Units.UnitExtensions;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml13FileImport : LandXml12FileImport
	{
		/// <summary>
		/// Refines the role from the point class by sub-class. Combinations not listed here keep
		/// the role from the class alone.
		/// </summary>
		private static PointRole ToPointRole(PointClassType hexagonPointClass, SubClassType hexagonPointSubClass)
		{
			PointRole pointRole = ToPointRole(hexagonPointClass);
			switch (hexagonPointSubClass)
			{
				case SubClassType.TPS:
					if (pointRole == PointRole.Measured)
					{
						return PointRole.TpsMeasured;
					}
					if (pointRole == PointRole.Reference)
					{
						return PointRole.ReferenceTPS;
					}
					break;
				case SubClassType.GPScode:
					if (pointRole == PointRole.Measured)
					{
						return PointRole.MeasuredGnssCode;
					}
					break;
				case SubClassType.GPSfloat:
					if (pointRole == PointRole.Measured)
					{
						return PointRole.MeasuredGnssFloat;
					}
					break;
				case SubClassType.GPSphase:
					if (pointRole == PointRole.Measured)
					{
						return PointRole.MeasuredGnssPhase;
					}
					break;
				case SubClassType.level:
					if (pointRole == PointRole.Measured)
					{
						return PointRole.LevelMeasured;
					}
					if (pointRole == PointRole.Reference)
					{
						return PointRole.ReferenceLevel;
					}
					break;
				// Navigated points with this sub-class are also counted as measured RTK phase
				// points.
				case SubClassType.GPSphasexRTK:
					if (pointRole == PointRole.Measured || pointRole == PointRole.Navigated)
					{
						return PointRole.MeasuredGnssPhaseRtk;
					}
					break;
			}
			return pointRole;
		}

		/// <summary>
		/// Maps a line style to a 16-bit stroke pattern. Solid and unknown styles both give 0.
		/// </summary>
		private static int ToStrokePattern(LineStyleType lineStyle)
		{
			switch (lineStyle)
			{
				case LineStyleType.Solid:
					return 0;
				case LineStyleType.Dash:
					return 61680;
				case LineStyleType.Dot:
					return 43690;
				case LineStyleType.DashDot:
					return 62194;
				case LineStyleType.DashDotDot:
					return 64250;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Registers the point under its uniqueID once, then either reuses an earlier averaged
		/// point with the same PointId or processes this one. Points with no uniqueID are skipped.
		/// </summary>
		private void GetAndProcessTechnicalPoint(HexagonLandXMLPoint hexagonPoint)
		{
			if (string.IsNullOrEmpty(hexagonPoint.uniqueID))
			{
				return;
			}
			TechnicalPoint technicalPoint = GetTechnicalPoint(hexagonPoint.uniqueID);
			if (technicalPoint == null)
			{
				LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture, Resources.ImportingTechPoint, hexagonPoint, hexagonPoint.uniqueID);
				TechnicalPoint technicalPoint2 = new TechnicalPoint
				{
					AbstractPoint = GetOrCreateAbstractPoint(hexagonPoint.uniqueID)
				};
				this.InitializeSourceInformation(technicalPoint2, base.DataSource);
				technicalPoint = technicalPoint2;
				TechnicalPoints.AddChecked(hexagonPoint.uniqueID, technicalPoint);
			}
			// An averaged point whose PointId was already seen is mapped to the stored instance
			// instead of being processed again, so all averaged records with one PointId share a
			// single technical point.
			if (hexagonPoint.pointClass == PointClassType.averaged)
			{
				string pointId = (technicalPoint.AbstractPoint != null) ? technicalPoint.AbstractPoint.PointId : null;
				TechnicalPoint averagedPoint;
				if (pointId != null && AveragedPoints.TryGetValue(pointId, out averagedPoint))
				{
					TechnicalPoints[hexagonPoint.uniqueID] = averagedPoint;
					return;
				}
			}
			ProcessTechnicalPoint(technicalPoint, hexagonPoint);
			// Reassigned after processing so that the dictionary always points at the instance
			// that received the data.
			TechnicalPoints[hexagonPoint.uniqueID] = technicalPoint;
			if (hexagonPoint.pointClass == PointClassType.averaged)
			{
				string pointId = (technicalPoint.AbstractPoint != null) ? technicalPoint.AbstractPoint.PointId : null;
				if (pointId != null)
				{
					// TryAdd keeps the first averaged point stored for a PointId; later ones never
					// replace it.
					AveragedPoints.TryAdd(technicalPoint.AbstractPoint.PointId, technicalPoint);
				}
			}
		}

		/// <summary>
		/// Creates PointInfo on demand. Empty or null annotations never overwrite existing text.
		/// </summary>
		private void ProcessAnnotations(ITechnicalPoint technicalPoint, HexagonLandXMLPointAnnotations hexagonPointAnnotations)
		{
			if (technicalPoint.Info == null)
			{
				technicalPoint.Info = new PointInfo();
			}
			IPointInfo pointInfo = (IPointInfo)technicalPoint.Info;
			if (!string.IsNullOrEmpty(hexagonPointAnnotations.annotation1))
			{
				pointInfo.Annotation1 = hexagonPointAnnotations.annotation1;
			}
			if (!string.IsNullOrEmpty(hexagonPointAnnotations.annotation2))
			{
				pointInfo.Annotation2 = hexagonPointAnnotations.annotation2;
			}
			if (!string.IsNullOrEmpty(hexagonPointAnnotations.annotation3))
			{
				pointInfo.Annotation3 = hexagonPointAnnotations.annotation3;
			}
			if (!string.IsNullOrEmpty(hexagonPointAnnotations.annotation4))
			{
				pointInfo.Annotation4 = hexagonPointAnnotations.annotation4;
			}
		}

		private void ProcessPosition(IPosition position, CartesianCoordinateType hexagonPosition)
		{
			ICoordinateReferenceSystem coordinateReferenceSystem = position.CRS;
			if (coordinateReferenceSystem != null)
			{
				coordinateReferenceSystem.CoordinateSystem = CoordinateSystemKind.Cartesian;
				coordinateReferenceSystem.HeightKind = HeightKind.Unknown;
			}
			// NaN marks an absent value, so the existing coordinate is left unchanged rather than
			// overwritten.
			if (!double.IsNaN(hexagonPosition.x))
			{
				position.X = UnitExtensions.ToDistance(hexagonPosition.x, LinearUnit);
			}
			if (!double.IsNaN(hexagonPosition.y))
			{
				position.Y = UnitExtensions.ToDistance(hexagonPosition.y, LinearUnit);
			}
			if (!double.IsNaN(hexagonPosition.z))
			{
				position.Z = UnitExtensions.ToDistance(hexagonPosition.z, LinearUnit);
			}
		}

		private void ProcessPosition(IPosition position, GeodeticCoordinateType hexagonPosition)
		{
			ICoordinateReferenceSystem coordinateReferenceSystem = position.CRS;
			if (coordinateReferenceSystem != null)
			{
				coordinateReferenceSystem.CoordinateSystem = CoordinateSystemKind.Geographic;
				if (hexagonPosition.hghtESpecified)
				{
					coordinateReferenceSystem.HeightKind = HeightKind.Ellipsoidal;
				}
				else if (hexagonPosition.mSLSpecified)
				{
					coordinateReferenceSystem.HeightKind = HeightKind.Orthometric;
				}
			}
			// Latitude goes to X and longitude to Y. Unspecified components leave the existing
			// values unchanged.
			if (hexagonPosition.latitudeSpecified)
			{
				position.X = UnitExtensions.ToLatitude(hexagonPosition.latitude, LatLongAngularUnit);
			}
			if (hexagonPosition.longitudeSpecified)
			{
				position.Y = UnitExtensions.ToLongitude(hexagonPosition.longitude, LatLongAngularUnit);
			}
			// Ellipsoidal height takes precedence over MSL here, matching the height kind chosen
			// above.
			if (hexagonPosition.hghtESpecified)
			{
				position.Z = UnitExtensions.ToDistance(hexagonPosition.hghtE, HeightUnit);
			}
			else if (hexagonPosition.mSLSpecified)
			{
				position.Z = UnitExtensions.ToDistance(hexagonPosition.mSL, HeightUnit);
			}
		}

		private void ProcessPosition(IPosition position, GridCoordinateType hexagonPosition, CoordSysKind coordSysKind)
		{
			ICoordinateReferenceSystem coordinateReferenceSystem = position.CRS;
			if (coordinateReferenceSystem != null)
			{
				// A grid position is always given a local datum, whatever the file states.
				coordinateReferenceSystem.CoordinateSystem = ((coordSysKind == CoordSysKind.Vertical) ? CoordinateSystemKind.LinearVertical : CoordinateSystemKind.Projection);
				coordinateReferenceSystem.GeodeticDatum = Alrinor.Sprout.Dom.GeodeticDatumKind.Local;
				if (hexagonPosition.mSLSpecified)
				{
					coordinateReferenceSystem.HeightKind = HeightKind.Orthometric;
				}
				else if (hexagonPosition.hghtESpecified)
				{
					coordinateReferenceSystem.HeightKind = HeightKind.Ellipsoidal;
				}
			}
			// Northing goes to X and easting to Y.
			if (hexagonPosition.nSpecified)
			{
				position.X = UnitExtensions.ToDistance(hexagonPosition.n, LinearUnit);
			}
			if (hexagonPosition.eSpecified)
			{
				position.Y = UnitExtensions.ToDistance(hexagonPosition.e, LinearUnit);
			}
			// For grid coordinates the order is reversed: MSL wins over ellipsoidal height,
			// matching the height kind set above.
			if (hexagonPosition.mSLSpecified)
			{
				position.Z = UnitExtensions.ToDistance(hexagonPosition.mSL, HeightUnit);
			}
			else if (hexagonPosition.hghtESpecified)
			{
				position.Z = UnitExtensions.ToDistance(hexagonPosition.hghtE, HeightUnit);
			}
			// For vertical systems the position's dimensions are reduced to what was supplied.
			// Planar needs both n and e; one alone does not count.
			if (coordSysKind == CoordSysKind.Vertical)
			{
				bool hasPlanar = hexagonPosition.eSpecified && hexagonPosition.nSpecified;
				bool hasHeight = hexagonPosition.mSLSpecified || hexagonPosition.hghtESpecified;
#if OTHER_DOMAIN_VERSION
				position.UpdateDimensions(hasPlanar, hasHeight);
#endif
			}
		}
	}
}
