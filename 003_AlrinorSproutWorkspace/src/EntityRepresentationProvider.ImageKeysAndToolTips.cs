/*
 * Picks icon image keys and tooltip text for workspace entities by looking at their state, and
 * builds cached representation items that pair a label and image key with the ids they depend on.
 * Most helpers take an object and cast it to the interface they expect, and some read lookup
 * tables from the query cache. ClearCache walks the entityDependencies map recursively, evicting
 * each cached id and then the ids stored under it. GetAbstractPointRepresentation records the id
 * of the point's highest technical point as its dependency, so clearing that id also evicts the
 * point's entry.
 */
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
			// The track must already be a key in the cache's table, because the dictionary indexer
			// throws rather than returning a default for a missing key. Keys are chosen in this
			// order: no intervals gives projected, two or more give multiple, and one non-static
			// interval gives projected.
			ISet<GNSSInterval> gnssintervals = ((IDictionary<IGNSSTrack, ISet<GNSSInterval>>)((IQueryCache)queryCache).GNSSTrackToGNSSIntervals)[(IGNSSTrack)gnssTrack];
			if (gnssintervals.Count == 0)
			{
				return Properties.Resources.GNSSTrackProjectedImageKey;
			}
			if (gnssintervals.Count > 1)
			{
				return Properties.Resources.GNSSTrackMultipleIntervalsImageKey;
			}
			OccupationKind occupationKind = gnssintervals.First<GNSSInterval>().OccupationKind;
			if (occupationKind != OccupationKind.Static)
			{
				return Properties.Resources.GNSSTrackProjectedImageKey;
			}
			// This is only reached with exactly one static interval. Setups without a technical
			// point are skipped, and a single setup on a control point is enough for the control
			// key.
			if (((IDictionary<IGNSSTrack, ISet<GNSSInstrumentSetupEntity>>)((IQueryCache)queryCache).GNSSTrackToGNSSInstrumentSetups)[(IGNSSTrack)gnssTrack].Any((GNSSInstrumentSetupEntity gnssInstrumentSetup) => gnssInstrumentSetup.TechnicalPoint != null && gnssInstrumentSetup.TechnicalPoint.IsControl()))
			{
				return Properties.Resources.GNSSTrackControlImageKey;
			}
			return Properties.Resources.GNSSTrackNormalImageKey;
		}

		private static string GetImageKeyForImage(object image)
		{
			// Orientation (an interior orientation) is checked first; an MVS result on top of
			// orientation takes precedence.
			if (((IImage)image).InteriorOrientation != null)
			{
				if (((IImage)image).MvsProcessingResult != null)
				{
					return Properties.Resources.ProjectImageMvsReconstructedImageKey;
				}
				return Properties.Resources.ProjectImageOrientedImageKey;
			}
			return Properties.Resources.ProjectImageDefaultImageKey;
		}

		private static string GetImageKeyForImageGroup(object imageGroup)
		{
			// Images from every station are flattened and null entries dropped, so the panorama
			// test only sees real images.
			List<IImage> list = ((IImageGroup)imageGroup).ImageStations.SelectMany((IImageStation imageStation) => imageStation.Images).WhereNotNull<IImage>().ToList<IImage>();
			// Oriented and unoriented groups alike get the panorama icon when one of their images is
			// a panorama.
			if (((IImageGroup)imageGroup).HasOrientationResult())
			{
				if (list.Any((IImage image) => image.ImageKind == ImageKind.Panorama))
				{
					return Properties.Resources.ImageGroupPanoramaImageKey;
				}
				return Properties.Resources.ImageGroupImageKey;
			}
			if (list.Any((IImage image) => image.ImageKind == ImageKind.Panorama))
			{
				return Properties.Resources.ImageGroupPanoramaImageKey;
			}
			return Properties.Resources.ImageGroupImageKey;
		}

		private static string GetImageKeyForImageObservation()
		{
			return Properties.Resources.ImageObservationImageKey;
		}

		private static string GetImageKeyForLevelLineApplication(object levelLineApplication)
		{
			ILevelLineResult levelLineResult = ((ILevelLineApplication)levelLineApplication).Result;
			// A missing result, Undefined and None all count as not adjusted. Any other balance
			// method gives the adjusted key.
			if (levelLineResult != null && levelLineResult.UsedBalanceMethod != LevelLineBalanceMethod.Undefined && levelLineResult.UsedBalanceMethod != LevelLineBalanceMethod.None)
			{
				return Properties.Resources.LevelLineApplicationAdjustedImageKey;
			}
			return Properties.Resources.LevelLineApplicationImageKey;
		}

		private static string GetImageKeyForMesh()
		{
			return Properties.Resources.MeshImageKey;
		}

		private static string GetImageKeyForPanorama()
		{
			return Properties.Resources.ProjectImageImageKey;
		}

		private static string GetImageKeyForProjection()
		{
			return Properties.Resources.ProjectionImageKey;
		}

		private static string GetImageKeyForScanGroup()
		{
			return Properties.Resources.ProjectScanGroupImageKey;
		}

		private static string GetImageKeyForTiltCompensatedPointRole(PointRole pointRole)
		{
			switch (pointRole)
			{
			// Every role gets the default tilt-compensated key; the arms of another product's point
			// roles (TerrestrialGround, TpsGeoid, Tps1200Next*, ...) are not kept.
			default:
				return Properties.Resources.TpsTiltCompensatedPointDefaultImageKey;
			}
		}

		private static string GetImageKeyForTPSSetupObservation(object tpsSetupObservation)
		{
			if (((ITPSSetupObservation)tpsSetupObservation).Measurement == null)
			{
				return Properties.Resources.TPSSetupObservationImageKey;
			}
			// A setup observation with a measurement resolves its target point here, and the
			// following tests run in order, so the first match wins.
			ITechnicalPoint technicalPoint = ((ITPSSetupObservation)tpsSetupObservation).TargetTechnicalPoint();

			// if the point is at 0/0/0 it might be a node (previously a tie spot)
			if (!OffsetExtensions.IsUndefinedOrZero(((ITPSSetupObservation)tpsSetupObservation).Measurement.Offset) && !technicalPoint.IsStaked())
			{
				return Properties.Resources.TpsTechnicalPointReflectorlessImageKey;
			}
			if (technicalPoint != null && technicalPoint.IsTiltCompensated())
			{
				return Properties.Resources.TpsTiltCompensatedPointImageKey;
			}
			// When neither earlier test matches, the measurement's reflector decides between the
			// reflectorless node key and the plain node key.
			if (((ITPSSetupObservation)tpsSetupObservation).Measurement.Reflector().Equals(TPSReflector.Reflectorless))
			{
				return Properties.Resources.TpsTiltCompensatedPointNodeReflectorlessImageKey;
			}
			return Properties.Resources.TpsTiltCompensatedPointNodeImageKey;
		}

		private static string GetImageKeyForTPSTraverseApplication(object tpsTraverseApplication)
		{
			// Either a plain result or an adjusted traverse result is enough to show the adjusted
			// key.
			if (((ITPSTraverseApplication)tpsTraverseApplication).Result != null || ((ITPSTraverseApplication)tpsTraverseApplication).AdjustedTraverseResult != null)
			{
				return Properties.Resources.TpsTraverseApplicationAdjustedImageKey;
			}
			return Properties.Resources.TpsTraverseApplicationImageKey;
		}

		private static string GetImageKeyForTransformation()
		{
			return Properties.Resources.TransformationImageKey;
		}

		private static string GetImageKeyForTransformationSet(object transformationSet)
		{
			// A null set keeps the plain key. Only a non-null set that reports itself as master
			// switches to the master key.
			string result = Properties.Resources.TransformationSetImageKey;
			if (transformationSet != null)
			{
				if (((ITransformationSet)transformationSet).IsMaster())
				{
					result = Properties.Resources.MasterTransformationSetImageKey;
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
				// The null-conditional means a measurement without a target point gives a null
				// name. Convert.ToString turns a null object into an empty string, not null.
				name = ((IMeasurement)measurement).TargetTechnicalPoint()?.PointId();
			}

			return Convert.ToString(name);
		}

		private static string GetToolTipForSetup(object setup)
		{
			object name = null;
			if (setup != null)
			{
				name = ((ISetup)setup).PointId();
			}

			return Convert.ToString(name);
		}

		private static string GetToolTipForTechnicalPoint(object technicalPoint)
		{
			if (technicalPoint == null)
			{
				return null;
			}
			// Unlike the measurement and setup tooltips, a null point returns null rather than an
			// empty string. Otherwise the tooltip is the translated name of the point's role.
			return EnumTranslationProvider.GetTranslation(((ITechnicalPoint)technicalPoint).PointRole);
		}

		private static string GetTypeResourceKey(Type type)
		{
			if (typeof(Entity).IsAssignableFrom(type))
			{
				// For Entity types the key is the metadata interface name without its first
				// character. For example, ITechnicalPoint becomes TechnicalPoint. Other types use
				// their own name.
				return TypeMetadataProvider.Instance.GetMetadata(type).InterfaceType.Name.Substring(1);
			}
			return type.Name;
		}

		/// <summary>
		/// The context set is shared across the recursion and collects every id already cleared in
		/// this pass. A null identifier list is a no-op.
		/// </summary>
		private void ClearCache(StringIdSet context, IEnumerable<string> identifiers)
		{
			if (identifiers == null)
			{
				return;
			}
			foreach (string text in identifiers)
			{
				// Add returns false for an id already seen, so duplicates and dependency cycles
				// stop here instead of recursing forever.
				if (((HashSet<string>)context).Add(text))
				{
					RemoveCacheItem(text);
					SyncedHashSet<string> syncedHashSet;
					// TryRemove takes the dependent list out of the map, so each id's list is
					// walked at most once, and then the recursion clears the ids stored under it.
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
				// Only points that are entities are handed to AddDependency. Plain abstract points
				// add nothing to the dependency set.
				AddDependency(ref dependencies, abstractPoint);
				name = abstractPoint.PointId;
			}
			else
			{
				if (abstractPoint == null)
				{
					name = null;
				}
				else
				{
					name = abstractPoint.PointId;
				}
			}
			// A null or empty point id falls back to the generic point label.
			if (string.IsNullOrEmpty(name))
			{
				return Resources.EntityLabel_Point;
			}
			return abstractPoint.PointId;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetAbstractPointRepresentation(IAbstractPoint abstractPoint)
		{
			IDictionary<IAbstractPoint, TechnicalPoint> abstractPointToHighestTechnicalPoint = queryCache.AbstractPointToHighestTechnicalPoint;
			// The point must be a key in the cache's table, because the indexer does not return
			// null for a missing key. A null value stored there is handled below.
			TechnicalPoint technicalPoint = abstractPointToHighestTechnicalPoint[abstractPoint];
			EntityRepresentationProvider.EntityRepresentationCacheItem result = default(EntityRepresentationProvider.EntityRepresentationCacheItem);
			StringIdSet stringIdSet = null;
			result.EntityRepresentation = new EntityRepresentation(GetAbstractPointLabel(abstractPoint, ref stringIdSet), GetImageKeyForTechnicalPoint(technicalPoint));
			StringIdSet stringIdSet2;
			if (technicalPoint != null)
			{
				// The dependency set holds only the highest technical point's id. When there is no
				// such point, the entry has no dependencies.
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
			// EntityDependencies is left at its default, so this entry is not tied to any other
			// id.
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(GetAdjustmentResultLabel(adjustmentResult), GetImageKeyForAdjustmentResult(adjustmentResult))
			};
		}
	}
}
