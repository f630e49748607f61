/*
 * Builds the display label, image key and dependency set for GNSS domain entities: intervals,
 * measurements, message groups, obstructions, planning, positions, processing results, proposed
 * baselines and reference stations. Each method returns an EntityRepresentationCacheItem that
 * pairs an EntityRepresentation with the StringIdSet of entities the label was built from.
 * Point-based labels come from GetAbstractPointLabel, which takes the set by ref so it can add to
 * the dependencies collected so far. Methods with no point-derived text leave EntityDependencies
 * at its default.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Workspace
{
	public sealed partial class EntityRepresentationProvider
	{

		/// <summary>
		/// Only static occupations look up their instrument setup, so only they can produce a
		/// point-based label. A static interval whose setup has a point P1 gets P1's label and the
		/// static icon. Moving and all other kinds get fixed resource labels.
		/// </summary>
		private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSIntervalRepresentation(global::Alrinor.Sprout.Dom.Gnss.IGNSSInterval gnssInterval)
		{
			// Stays null unless the static technical-point branch runs, so every other branch
			// returns an item with no dependencies.
			StringIdSet stringIdSet = null;
			string label;
			string imageKey;
			if (gnssInterval.OccupationKind == OccupationKind.Static)
			{
				ISet<GNSSInstrumentSetupEntity> source = this.queryCache.GNSSIntervalToGNSSInstrumentSetups[gnssInterval];
				// SingleOrDefault yields null for an empty set and throws
				// InvalidOperationException if the lookup holds more than one setup for this
				// interval.
				GNSSInstrumentSetupEntity gnssinstrumentSetupEntity = (source != null) ? source.SingleOrDefault<GNSSInstrumentSetupEntity>() : null;
				global::Alrinor.Sprout.Dom.ITechnicalPoint technicalPoint = (gnssinstrumentSetupEntity != null) ? gnssinstrumentSetupEntity.TechnicalPoint : null;
				// A virtual reference station takes precedence over the technical point, even when
				// the setup also has a point.
				if (gnssinstrumentSetupEntity != null && gnssinstrumentSetupEntity.VirtualReferenceStation != null)
				{
					label = Resources.GNSSVRSIntervalLabel;
					imageKey = "GNSS_INTERVAL_VRS";
				}
				else if (technicalPoint != null)
				{
					// Both the point and the setup are recorded so the cached label can be tied to
					// either of them.
					EntityRepresentationProvider.AddDependency(ref stringIdSet, technicalPoint);
					EntityRepresentationProvider.AddDependency(ref stringIdSet, gnssinstrumentSetupEntity);
					label = this.GetAbstractPointLabel((global::Alrinor.Sprout.Dom.IAbstractPoint)technicalPoint, ref stringIdSet);
					imageKey = "GNSS_INTERVAL_STATIC";
				}
				else
				{
					// Used when a static interval has no setup, or a setup without a technical
					// point.
					label = Resources.TechnicalPoint_Abstract;
					imageKey = "GNSS_INTERVAL_NORMAL";
				}
			}
			else if (gnssInterval.OccupationKind == OccupationKind.Moving)
			{
				label = Resources.GNSSIntervalLabel_Moving;
				imageKey = "GNSS_INTERVAL_MOVING";
			}
			else
			{
				label = Resources.TechnicalPoint_Abstract;
				imageKey = "GNSS_INTERVAL_NORMAL";
			}
			return new EntityRepresentationProvider.EntityRepresentationCacheItem
			{
				EntityRepresentation = new EntityRepresentation(label, imageKey),
				EntityDependencies = stringIdSet
			};
		}

		/// <summary>
		/// For a measurement with a target, the result is the target's abstract-point label, a
		/// space, then the measurement's own ToString text, with the target and its technical point
		/// recorded as dependencies. Without a target it defers to the general measurement label
		/// and its dependencies.
		/// </summary>
		private string GetGNSSMeasurementLabel(global::Alrinor.Sprout.Dom.Gnss.IGNSSMeasurement measurement, out StringIdSet dependencies)
		{
			if (((global::Alrinor.Sprout.Dom.IMeasurement)measurement).Target == null)
			{
				return this.GetMeasurementLabel(measurement, out dependencies);
			}
			// Reset here because the out parameter must be assigned before AddDependency receives
			// it by ref.
			dependencies = null;
			EntityRepresentationProvider.AddDependency(ref dependencies, measurement.Target);
			EntityRepresentationProvider.AddDependency(ref dependencies, (measurement.Target != null) ? measurement.Target.TechnicalPoint : null);
			string measurementText = measurement.ToString();
			if (measurement.Target == null)
			{
				return measurementText;
			}
			global::Alrinor.Sprout.Dom.IAbstractPoint targetAbstractPoint = (global::Alrinor.Sprout.Dom.IAbstractPoint)measurement.Target;
			return this.GetAbstractPointLabel(targetAbstractPoint, ref dependencies) + " " + measurementText;
		}

		/// <summary>
		/// Uses one fixed image key, so the icon does not depend on whether the measurement has a
		/// target.
		/// </summary>
		private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSMeasurementRepresentation(global::Alrinor.Sprout.Dom.Gnss.IGNSSMeasurement gnssMeasurement)
		{
			EntityRepresentationProvider.EntityRepresentationCacheItem result = default(EntityRepresentationProvider.EntityRepresentationCacheItem);
			StringIdSet entityDependencies;
			string gnssmeasurementLabel = this.GetGNSSMeasurementLabel(gnssMeasurement, out entityDependencies);
			string imageKey = "GNSS_MEASUREMENT_NORMAL";
			result.EntityRepresentation = new EntityRepresentation(gnssmeasurementLabel, imageKey);
			result.EntityDependencies = entityDependencies;
			return result;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSMessageGroupRepresentation(global::Alrinor.Sprout.Dom.Gnss.IGNSSMessageGroup gnssMessageGroup)
		{
			EntityRepresentationProvider.EntityRepresentationCacheItem result = default(EntityRepresentationProvider.EntityRepresentationCacheItem);
			// Has no dependencies; the label is the group's DisplayName alone.
			result.EntityRepresentation = new EntityRepresentation(gnssMessageGroup.DisplayName, this.GetImageKeyForGNSSMessageGroup());
			return result;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSObstructionRepresentation(global::Alrinor.Sprout.Dom.Gnss.IGNSSObstruction gnssObstruction)
		{
			EntityRepresentationProvider.EntityRepresentationCacheItem result = default(EntityRepresentationProvider.EntityRepresentationCacheItem);
			// Label comes only from the obstruction's ToString, with no dependencies.
			result.EntityRepresentation = new EntityRepresentation(gnssObstruction.ToString(), "GNSS_SIGNAL_OBSTRUCTION_NORMAL");
			return result;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSPlanningRepresentation(global::Alrinor.Sprout.Dom.Gnss.IGNSSPlanning gnssPlanning)
		{
			EntityRepresentationProvider.EntityRepresentationCacheItem result = default(EntityRepresentationProvider.EntityRepresentationCacheItem);
			result.EntityRepresentation = new EntityRepresentation(this.GetGNSSPlanningLabel(gnssPlanning), "GNSS_PLANNING_NORMAL");
			return result;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSPositionRepresentation(global::Alrinor.Sprout.Dom.Gnss.IGNSSPosition gnssPosition)
		{
			EntityRepresentationProvider.EntityRepresentationCacheItem result = default(EntityRepresentationProvider.EntityRepresentationCacheItem);
			StringIdSet entityDependencies;
			// Uses the general measurement label rather than GetGNSSMeasurementLabel; only the
			// image key is chosen per position.
			string measurementLabel = this.GetMeasurementLabel(gnssPosition, out entityDependencies);
			result.EntityRepresentation = new EntityRepresentation(measurementLabel, this.GetImageKeyForGNSSPosition(gnssPosition));
			result.EntityDependencies = entityDependencies;
			return result;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSProcessingResultRepresentation(global::Alrinor.Sprout.Dom.Gnss.IGNSSProcessingResult gnssProcessingResult)
		{
			EntityRepresentationProvider.EntityRepresentationCacheItem result = default(EntityRepresentationProvider.EntityRepresentationCacheItem);
			// Always uses the measurement-error image key, whatever the result holds.
			result.EntityRepresentation = new EntityRepresentation(gnssProcessingResult.ToString(), "GNSS_MEASUREMENT_ERROR");
			return result;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSProposedBaselineRepresentation(global::Alrinor.Sprout.Dom.Gnss.IGNSSProposedBaseline gnssProposedBaseline)
		{
			// The proposed baseline is read through its Position measurement, from the reference
			// technical point to the target.
			global::Alrinor.Sprout.Dom.ITechnicalPoint referenceTechnicalPoint = gnssProposedBaseline.Position.ReferenceTechnicalPoint;
			string imageKey = "GNSS_PROPOSED_BASELINE_NORMAL";
			// The endpoint form applies only when the processing tool is Undefined or Automatic
			// and the target point is not abstract, or both points are abstract. A concrete target
			// with an abstract reference, or any other tool, falls through to the measurement
			// label.
			if ((gnssProposedBaseline.ProcessingTool == ProcessingTool.Undefined || gnssProposedBaseline.ProcessingTool == ProcessingTool.Automatic)
				&& (!gnssProposedBaseline.Position.TargetTechnicalPoint.IsAbstract || referenceTechnicalPoint.IsAbstract))
			{
				// Begins as an empty set rather than null, so this branch always returns a
				// non-null dependency set.
				StringIdSet stringIdSet = new StringIdSet();
				global::Alrinor.Sprout.Dom.IMeasurement measurement = gnssProposedBaseline.Position;
				EntityRepresentationProvider.AddDependency(ref stringIdSet, referenceTechnicalPoint);
				// Produces "reference - target", for example "A - B" when the reference is labeled
				// A and the target B.
				string str2 = this.GetAbstractPointLabel((global::Alrinor.Sprout.Dom.IAbstractPoint)referenceTechnicalPoint, ref stringIdSet) + " - " + this.GetAbstractPointLabel(global::Alrinor.Sprout.Dom.MeasurementExtensions.TargetAbstractPoint(measurement), ref stringIdSet);
				// Appends the target's DateTime in parentheses only when its timestamp is set,
				// giving for example "A - B (time)".
				if (!measurement.Target.Timestamp.IsEmpty)
				{
					str2 = str2 + " (" + measurement.Target.DateTime.ToString() + ")";
				}
				return new EntityRepresentationProvider.EntityRepresentationCacheItem
				{
					EntityRepresentation = new EntityRepresentation(str2, imageKey),
					EntityDependencies = stringIdSet
				};
			}
			// Keeps the measurement's text and dependencies but swaps in the proposed-baseline
			// image key.
			EntityRepresentationProvider.EntityRepresentationCacheItem gnssmeasurementRepresentation = this.GetGNSSMeasurementRepresentation(gnssProposedBaseline.Position);
			EntityRepresentationProvider.EntityRepresentationCacheItem result = default(EntityRepresentationProvider.EntityRepresentationCacheItem);
			result.EntityRepresentation = new EntityRepresentation(gnssmeasurementRepresentation.EntityRepresentation.DisplayText, imageKey);
			result.EntityDependencies = gnssmeasurementRepresentation.EntityDependencies;
			return result;
		}

		private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSReferenceStationRepresentation(global::Alrinor.Sprout.Dom.Gnss.IGNSSReferenceStation gnssReferenceStation)
		{
			EntityRepresentationProvider.EntityRepresentationCacheItem result = default(EntityRepresentationProvider.EntityRepresentationCacheItem);
			string imageKey = "GNSS_REFERENCE_STATION_NORMAL";
			// Virtual stations always get the virtual icon, and their constellation is not
			// examined.
			if (gnssReferenceStation.IsVirtual)
			{
				imageKey = "GNSS_REFERENCE_STATION_VIRTUAL";
			}
			else
			{
				string satelliteConstellations = gnssReferenceStation.SatelliteConstellations;
				// The match is exact and case-sensitive; any other value, including null, keeps
				// the normal icon.
				if (satelliteConstellations == "Galileo")
				{
					imageKey = "GNSS_REFERENCE_SATELLITE_GALILEO";
				}
				else if (satelliteConstellations == "GPS")
				{
					imageKey = "GNSS_REFERENCE_SATELLITE_GPS";
				}
			}
			// Label is "ReferenceID - Name", and no dependencies are recorded.
			result.EntityRepresentation = new EntityRepresentation(gnssReferenceStation.ReferenceID + " - " + gnssReferenceStation.Name, imageKey);
			return result;
		}
	}
}
