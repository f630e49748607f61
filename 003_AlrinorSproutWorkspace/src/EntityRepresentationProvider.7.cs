using System;
using Alrinor.Sprout.Dom.Features;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Properties;

namespace Alrinor.Sprout.Workspace
{
	public sealed partial class EntityRepresentationProvider
	{

		private static string GetImageKeyForGNSSTrack(object queryCache, object gnssTrack)
		{
			// Indexing throws when the track has no entry; the set itself decides the icon: empty
			// gives the projected key, more than one interval gives the multiple-intervals key.
			ISet<GNSSInterval> gnssintervals = ((IDictionary<IGNSSTrack, ISet<GNSSInterval>>)((IQueryCache)queryCache).GNSSTrackToGNSSIntervals)[(IGNSSTrack)gnssTrack];
			if (gnssintervals.Count == 0)
			{
				return EntityGraphicResourceKeyStore.GNSSTrackProjected;
			}
			if (gnssintervals.Count > 1)
			{
				return NonStandardGnssTracksResourceKeyStore.GNSSTrackMultipleIntervals;
			}
			OccupationKind occupationKind = gnssintervals.First<GNSSInterval>().OccupationKind;
			if (occupationKind == OccupationKind.Manual)
			{
				return EntityGraphicResourceKeyStore.GNSSTrackManual;
			}
			// Any single interval that is neither manual nor static, for example kinematic, shares
			// the projected icon with tracks that have no intervals.
			if (occupationKind != OccupationKind.Static)
			{
				return EntityGraphicResourceKeyStore.GNSSTrackProjected;
			}
			// A static track shows the control icon as soon as one of its instrument setups is a
			// control point.
			if (((IDictionary<IGNSSTrack, ISet<GNSSInstrumentSetupEntity>>)((IQueryCache)queryCache).GNSSTrackToGNSSInstrumentSetups)[(IGNSSTrack)gnssTrack].Any((GNSSInstrumentSetupEntity gnssInstrumentSetup) => gnssInstrumentSetup is GNSSControlPoint))
			{
				return EntityGraphicResourceKeyStore.GNSSTrackControl;
			}
			return EntityGraphicResourceKeyStore.GNSSTrackNormal;
		}

		private static string GetImageKeyForImage(object image)
		{
			// Orientation is checked first, so an oriented image never gets the ORS or urban
			// icons; an MVS result on top of orientation takes precedence.
			if (((IImage)image).IsOriented)
			{
				if (((IImage)image).MvsProcessingResult != null)
				{
					return EntityGraphicResourceKeyStore.ProjectImageMvsReconstructed;
				}
				return EntityGraphicResourceKeyStore.ProjectImageOriented;
			}
			if (((IImage)image).ImageKind == ImageKind.ORSImage)
			{
				return EntityGraphicResourceKeyStore.ProjectImage;
			}
			if (((IImage)image).CameraKind == CameraKind.UrbanImagingSingle || ((IImage)image).CameraKind == CameraKind.UrbanImagingDownward)
			{
				return EntityGraphicResourceKeyStore.ProjectImageUrban;
			}
			if (((IImage)image).CameraKind == CameraKind.UrbanImagingTilt)
			{
				return EntityGraphicResourceKeyStore.ProjectImageUrbanTilt;
			}
			return EntityGraphicResourceKeyStore.ProjectImageDefault;
		}

		private static string GetImageKeyForImageGroup(object imageGroup)
		{
			// Null images inside stations are dropped before the camera-kind checks.
			List<IImage> list = ((IImageGroup)imageGroup).ImageStations.SelectMany((IImageStation imageStation) => imageStation.Images).WhereNotNull<IImage>().ToList<IImage>();
			// Oriented groups and unoriented groups use different camera kinds to decide on the
			// panorama icon: Fixed or PMag when oriented, PanoMax otherwise.
			if (((IImageGroup)imageGroup).HasOrientationResult())
			{
				if (list.Any((IImage image) => image.CameraKind == CameraKind.Fixed || image.CameraKind == CameraKind.PMag))
				{
					return EntityGraphicResourceKeyStore.ImageGroupPanorama;
				}
				return EntityGraphicResourceKeyStore.ImageGroup;
			}
			if (list.Any((IImage image) => image.CameraKind == CameraKind.PanoMax))
			{
				return EntityGraphicResourceKeyStore.ImageGroupPanorama;
			}
			return EntityGraphicResourceKeyStore.ImageGroup;
		}

		private static string GetImageKeyForImageObservation()
		{
			return EntityGraphicResourceKeyStore.ImageObservation;
		}

		private static string GetImageKeyForLevelLineApplication(object levelLineApplication)
		{
			// Every method other than levelling gets the trigon icon, whatever its result.
			if (((ILevelLineApplication)levelLineApplication).Method != LevelMethod.Levelling)
			{
				return EntityGraphicResourceKeyStore.LevelLineApplicationTrigon;
			}
			ILevelLineResult levelLineResult = ((ILevelLineApplication)levelLineApplication).Result;
			// A levelling line without a result falls back to the plain icon instead of the
			// adjusted one.
			if (levelLineResult != null && levelLineResult.UsedBalanceMethod.IsAdjusted())
			{
				return EntityGraphicResourceKeyStore.LevelLineApplicationAdjusted;
			}
			return EntityGraphicResourceKeyStore.LevelLineApplication;
		}

		private static string GetImageKeyForMesh()
		{
			return EntityGraphicResourceKeyStore.Mesh;
		}

		private static string GetImageKeyForPanorama()
		{
			return EntityGraphicResourceKeyStore.ProjectImage;
		}

		private static string GetImageKeyForProjection()
		{
			return EntityGraphicResourceKeyStore.Projection;
		}

		private static string GetImageKeyForScanGroup()
		{
			return EntityGraphicResourceKeyStore.ProjectScanGroup;
		}

		private static string GetImageKeyForTiltCompensatedPointRole(PointRole pointRole)
		{
			switch (pointRole)
			{
			case PointRole.TerrestrialGround:
				return TpsTechnicalPointImageKeyStore.TpsTechnicalPoint;
			case PointRole.TiltCompensatedPoint:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointDefault;
			case PointRole.TpsGeoid:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointGeoid;
			case PointRole.TpsInnerOrientation:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointInnerOrientation;
			case PointRole.TpsRemoteControl:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointRemoteControl;
			case PointRole.TpsOuterOrientation:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointOuterOrientation;
			case PointRole.TpsScale:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointScale;
			case PointRole.TpsLens:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointLens;
			case PointRole.GpsPcSetup:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointGpsPcSetup;
			case PointRole.Tps1200NextP1:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointNextStationPoint1;
			case PointRole.Tps1200NextP2:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointNextStationPoint2;
			case PointRole.Tps1200NextP3:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointNextStationPoint3;
			case PointRole.TpsHeightOffset:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointHeightOffset;
			case PointRole.TpsLengthOffset:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointLengthOffset;
			case PointRole.TpsCrossOffset:
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointCrossOffset;
			// Roles not listed here fall back to the extension method's key.
			default:
				return pointRole.GetTPSTiltCompensatedPointImageKey();
			}
		}

		private static string GetImageKeyForTPSSetupObservation(object tpsSetupObservation)
		{
			if (((ITPSSetupObservation)tpsSetupObservation).Measurement == null)
			{
				return EntityGraphicResourceKeyStore.TPSSetupObservation;
			}
			ITechnicalPoint technicalPoint = ((ITPSSetupObservation)tpsSetupObservation).TechnicalPoint;

			// if the point is at 0/0/0 it might be a node (previously a tie spot)
			if (!OffsetExtensions.IsUndefinedOrZero(((ITPSSetupObservation)tpsSetupObservation).Measurement.Offset) && !technicalPoint.IsStaked())
			{
				return TpsTechnicalPointImageKeyStore.TpsTechnicalPointReflectorless;
			}
			if (technicalPoint != null && technicalPoint.IsTiltCompensated)
			{
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPoint;
			}
			// Only reached for a zero or undefined offset, or a staked point, that is not tilt
			// compensated.
			if (((ITPSSetupObservation)tpsSetupObservation).Measurement.Reflector.Equals(TPSReflector.Reflectorless))
			{
				return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointNodeReflectorless;
			}
			return TpsTiltCompensatedPointImageKeyStore.TpsTiltCompensatedPointNode;
		}

		private static string GetImageKeyForTPSTraverseApplication(object tpsTraverseApplication)
		{
			// Either a reduced or an adjusted result is enough for the adjusted icon.
			if (((ITPSTraverseApplication)tpsTraverseApplication).ReducedResult != null || ((ITPSTraverseApplication)tpsTraverseApplication).AdjustedResult != null)
			{
				return TpsTraverseApplicationImageKeyStore.TpsTraverseApplicationAdjusted;
			}
			return TpsTraverseApplicationImageKeyStore.TpsTraverseApplication;
		}

		private static string GetImageKeyForTransformation()
		{
			return EntityGraphicResourceKeyStore.Transformation;
		}

		private static string GetImageKeyForTransformationSet(object transformationSet)
		{
			string result = EntityGraphicResourceKeyStore.TransformationSet;
			// A null set keeps the plain transformation-set key; master is tested before default,
			// so a set that is both shows as master.
			if (transformationSet != null)
			{
				if (((ITransformationSet)transformationSet).IsMaster())
				{
					result = EntityGraphicResourceKeyStore.MasterTransformationSet;
				}
				else if (((ITransformationSet)transformationSet).IsDefault)
				{
					result = EntityGraphicResourceKeyStore.DefaultTransformationSet;
				}
			}
			return result;
		}

		private static string GetPoint2Label()
		{
			return Resources.EntityLabel_Point2;
		}

		private static string GetToolTipForMeasurement(object measurement)
		{
			object name = null;
			if (measurement != null)
			{
				name = ((IMeasurement)measurement).Name;
			}

			// Convert.ToString turns a null name into an empty string, so a null measurement gives
			// an empty tooltip, not null.
			return Convert.ToString(name);
		}

		private static string GetToolTipForSetup(object setup)
		{
			object name = null;
			if (setup != null)
			{
				name = ((ISetup)setup).Name;
			}

			// As with measurements, a null setup or name yields an empty string.
			return Convert.ToString(name);
		}

		private static string GetToolTipForTechnicalPoint(object technicalPoint)
		{
			if (technicalPoint == null)
			{
				// Unlike the other tooltips, a null technical point gives null, not an empty
				// string.
				return null;
			}
			return EnumTranslationProvider.GetTranslation<PointRole>(((ITechnicalPoint)technicalPoint).PointRole);
		}

		private static string GetTypeResourceKey(Type type)
		{
			// For entity types the key comes from the interface name with its first character cut
			// off, so an interface named IPoint would give Point; other types use their own name.
			if (typeof(Entity).IsAssignableFrom(type))
			{
				return TypeMetadataProvider.Instance.GetMetadata(type).InterfaceType.Name.Substring(1);
			}
			return type.Name;
		}

		private void ClearCache(StringIdSet context, IEnumerable<string> identifiers)
		{
			if (identifiers == null)
			{
				return;
			}
			// The context set doubles as the visited set: an id is cleared only the first time it
			// is added, so cycles and shared dependents in entityDependencies end the recursion
			// instead of looping or clearing twice.
			foreach (string text in identifiers)
			{
				// The cast exposes the HashSet Add, whose false return for a duplicate id is what
				// skips the already cleared branch.
				if (((HashSet<string>)context).Add(text))
				{
					RemoveCacheItem(text);
					SyncedHashSet<string> syncedHashSet;
					// Removing the dependents entry before recursing means each id's dependents
					// are walked once and are not kept after the clear; they are recorded again
					// when the representation is rebuilt.
					if (entityDependencies.TryRemove(text, out syncedHashSet))
					{
						ClearCache(context, syncedHashSet);
					}
				}
			}
		}

		private string GetAbstractPointLabel(IAbstractPoint abstractPoint, ref StringIdSet dependencies)
		{
			string name;
			if (abstractPoint is IEntity)
			{
				// Only points that are entities are recorded as dependencies, so a cached label is
				// cleared when that point's cache entry is cleared.
				AddDependency(ref dependencies, abstractPoint);
				name = abstractPoint.Name;
			}
			else
			{
				if (abstractPoint == null)
				{
					name = null;
				}
				else
				{
					name = abstractPoint.Name;
				}
			}
			// A missing or empty name falls back to the generic point label; a null point reaches
			// this branch with a null name and so never dereferences abstractPoint below.
			if (string.IsNullOrEmpty(name))
			{
				return Resources.EntityLabel_Point;
			}
			return abstractPoint.Name;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetAbstractPointRepresentation(IAbstractPoint abstractPoint)
		{
			IDictionary<IAbstractPoint, TechnicalPoint> abstractPointToHighestTechnicalPoint = queryCache.AbstractPointToHighestTechnicalPoint;
			// The indexer throws when the point has no entry in the query cache; a present entry
			// may still map to null, which is handled below.
			TechnicalPoint technicalPoint = abstractPointToHighestTechnicalPoint[abstractPoint];
			EntityRepresentationProvider.EntityRepresentationCacheItem result = default(EntityRepresentationProvider.EntityRepresentationCacheItem);
			StringIdSet stringIdSet = null;
			result.EntityRepresentation = new EntityRepresentation(GetAbstractPointLabel(abstractPoint, ref stringIdSet), GetImageKeyForTechnicalPoint(technicalPoint));
			StringIdSet stringIdSet2;
			// The representation depends on the highest technical point, so clearing that point's
			// id also invalidates this item; with no technical point there is nothing to record.
			if (technicalPoint != null)
			{
				stringIdSet2 = new StringIdSet();
				stringIdSet2.Add(technicalPoint.Id);
			}
			else
			{
				stringIdSet2 = null;
			}
			result.EntityDependencies = stringIdSet2;
			return result;
		}

		private string GetAdjustmentResultLabel(IAdjustmentResult adjustmentResult)
		{
			return adjustmentResult.Name;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetAdjustmentResultRepresentation(IAdjustmentResult adjustmentResult)
		{
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(GetAdjustmentResultLabel(adjustmentResult), GetImageKeyForAdjustmentResult(adjustmentResult))
			};
		}
	}
}
