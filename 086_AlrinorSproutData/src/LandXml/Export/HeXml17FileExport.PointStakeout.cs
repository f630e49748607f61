namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Globalization;
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math.Units;

    #region Types
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
		#region Methods

		/// <summary>
		/// Builds the stakeout element for one point result; returns null when the result, its
		/// result group or the application is missing, or when no unique ID can be found, so the
		/// caller must handle a null element.
		/// </summary>
		private HexagonLandXMLApplicationResultsApplicationStakeout CreateHexagonApplicationStakeout(IPointStakeoutResult pointStakeoutResult, IStakeoutApplication stakeoutApplication)
		{
			if (pointStakeoutResult == null)
			{
				return null;
			}

#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.ResultGroup stands in no part
			ITechnicalPoint resultGroup = pointStakeoutResult.ResultGroup;
#endif

#if OTHER_DOMAIN_VERSION // needs resultGroup (guarded above)
			if (resultGroup == null || stakeoutApplication == null)
			{
				return null;
			}
#endif

#if OTHER_DOMAIN_VERSION // needs resultGroup (guarded above)
			if (!TryGetUniqueId(resultGroup, out var uniqueId))
			{
				Logger.Warn("Could not unique ID for {0}!", resultGroup);
				return null;
			}
#endif

			var resultApplicationStakeout = new HexagonLandXMLApplicationResultsApplicationStakeout
			{
#if OTHER_DOMAIN_VERSION // LandXmlFileExport.uniqueId (not accessible here)
				ApplicationResult = uniqueId,
#endif
				Method = "Standard",
				Number = 1.ToString(CultureInfo.InvariantCulture),
				ApplicationNumber = GetApplicationNumber(stakeoutApplication),
			};

			// DateTime.MinValue means no stake-out time, so the end time is omitted.
#if OTHER_DOMAIN_VERSION // IStakeoutApplication.StakedOut stands in no part
			if (stakeoutApplication.StakedOut != DateTime.MinValue)
			{
				resultApplicationStakeout.EndTimeSpecified = true;
				resultApplicationStakeout.EndTime = stakeoutApplication.StakedOut;
			}
#endif

			resultApplicationStakeout.DesignPointID = pointStakeoutResult.DesignPointId;

			var design = pointStakeoutResult.DesignPosition;

			if (design != null)
			{
#if OTHER_DOMAIN_VERSION // IPosition.CoordinateReferenceSystem stands in no part
				var crs = design.CoordinateReferenceSystem;
#endif

#if OTHER_DOMAIN_VERSION // needs crs (guarded above)
				if (crs != null)
				{
					if (crs.CoordinateSystemKind != CoordinateSystemKind.Unknown)
					{
						resultApplicationStakeout.StakeoutCoordinateSystemKindSpecified = true;
						resultApplicationStakeout.StakeoutCoordinateSystemKind = ToCoordinateKindType(crs.CoordinateSystemKind);
					}

					if (crs.GeodeticDatumKind != GeodeticDatumKind.Unknown)
					{
						resultApplicationStakeout.StakeoutGeodeticDatumKindSpecified = true;
						resultApplicationStakeout.StakeoutGeodeticDatumKind = ToGeodeticDatumKindType(crs.GeodeticDatumKind);
					}

					if (crs.HeightKind != HeightKind.Unknown)
					{
						resultApplicationStakeout.StakeoutHeightKindSpecified = true;
						resultApplicationStakeout.StakeoutHeightKind = ToHeightKindType(crs.HeightKind);
					}

					if (crs.IsProjected || crs.IsLocal)
					{
						// Easting is taken from Y and northing from X, so the design point's X
						// axis is treated as north here; swapping these would transpose the
						// exported coordinates.
						resultApplicationStakeout.DesignPointEasting = design.Y.ToDistanceInUnit(LinearUnit);
						resultApplicationStakeout.DesignPointNorthing = design.X.ToDistanceInUnit(LinearUnit);

						// A geodetic system writes Z as ellipsoid height together with the design
						// position; otherwise Z is written as elevation only when the system has a
						// height.
						if (crs.IsGeodetic)
						{
							resultApplicationStakeout.DesignPointPosition = ToPositionType(pointStakeoutResult.DesignPosition);
							resultApplicationStakeout.DesignPointEllipsoidHeight = design.Z.ToDistanceInUnit(LinearUnit);
						}
						else if (crs.HasHeight)
						{
							// The elevation value is always assigned, but it is only serialized
							// when the design point actually has a Z.
							resultApplicationStakeout.DesignPointElevationSpecified = design.HasZ();
							resultApplicationStakeout.DesignPointElevation = design.Z.ToDistanceInUnit(LinearUnit);
						}
					}
				}
#endif
			}

			// NaN marks a value that was not measured; each optional field is flagged as specified
			// only when its value is present, so absent values are left out of the file.
			if (!double.IsNaN(pointStakeoutResult.Azimuth))
			{
				resultApplicationStakeout.StakeoutAzimuth = pointStakeoutResult.Azimuth.ToAngleInUnit(AngularUnit);
				resultApplicationStakeout.StakeoutAzimuthSpecified = true;
			}

#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.Elevation stands in no part
			if (!double.IsNaN(pointStakeoutResult.Elevation))
			{
				resultApplicationStakeout.StakeoutElevationSpecified = true;
				// Heights and height differences use the height unit, while horizontal, slope and
				// coordinate distances use the linear unit.
				resultApplicationStakeout.StakeoutElevation = pointStakeoutResult.Elevation.ToDistanceInUnit(HeightUnit);
			}
#endif

			// The height type is always written, even when no elevation was exported.
			resultApplicationStakeout.StakeoutHeightTypeSpecified = true;
#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.HeightType stands in no part
			resultApplicationStakeout.StakeoutHeightType = pointStakeoutResult.HeightType;
#endif

			if (!double.IsNaN(pointStakeoutResult.VerticalDistance))
			{
				resultApplicationStakeout.StakeoutVertDist = pointStakeoutResult.VerticalDistance.ToDistanceInUnit(HeightUnit);
				resultApplicationStakeout.StakeoutVertDistSpecified = true;
			}

			if (!double.IsNaN(pointStakeoutResult.HorizontalDistance))
			{
				resultApplicationStakeout.StakeoutHorzDist = pointStakeoutResult.HorizontalDistance.ToDistanceInUnit(LinearUnit);
				resultApplicationStakeout.StakeoutHorzDistSpecified = true;
			}

			if (!double.IsNaN(pointStakeoutResult.SlopeDistance))
			{
				resultApplicationStakeout.StakeoutSlopeDist = pointStakeoutResult.SlopeDistance.ToDistanceInUnit(LinearUnit);
				resultApplicationStakeout.StakeoutSlopeDistSpecified = true;
			}

			// The easting difference is filled from the horizontal distance delta.
#if OTHER_DOMAIN_VERSION // IPointStakeoutResult.DeltaHorizontalDistance stands in no part
			if (!double.IsNaN(pointStakeoutResult.DeltaHorizontalDistance))
			{
				resultApplicationStakeout.StakeoutEastingDiff = pointStakeoutResult.DeltaHorizontalDistance.ToDistanceInUnit(LinearUnit);
				resultApplicationStakeout.StakeoutEastingDiffSpecified = true;
			}
#endif

			if (!double.IsNaN(pointStakeoutResult.DeltaNorthing))
			{
				resultApplicationStakeout.StakeoutNorthingDiffSpecified = true;
				resultApplicationStakeout.StakeoutNorthingDiff = pointStakeoutResult.DeltaNorthing.ToDistanceInUnit(LinearUnit);
			}

			if (!double.IsNaN(pointStakeoutResult.DeltaHeight))
			{
				resultApplicationStakeout.StakeoutElevationDiffSpecified = true;
				resultApplicationStakeout.StakeoutElevationDiff = pointStakeoutResult.DeltaHeight.ToDistanceInUnit(HeightUnit);
			}

			return resultApplicationStakeout;
		}

		#endregion
    }
    #endregion
}
