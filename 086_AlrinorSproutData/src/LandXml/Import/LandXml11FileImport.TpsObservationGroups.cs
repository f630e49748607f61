using AutoMapper;
using Alrinor.Sprout.Data.LandXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class LandXml11FileImport : LandXmlFileImport
	{
		/// <summary>
		/// Each reduced observation becomes one target and one measurement, which are added to
		/// Measurements.
		/// </summary>
		private void ProcessObservationGroup(ObservationGroup observationGroup, ITPSInstrumentSetup tpsInstrumentSetup, TPSInstrumentDetail tpsInstrumentDetail)
		{
			// Marks where the raw measurements added by the call below begin, so they can be
			// linked later when the group holds a single reduced observation.
			int measurementCount = Measurements.Count;
			ProcessTPSInstrumentMeasurements(observationGroup.Items, tpsInstrumentSetup, tpsInstrumentDetail);
			// Observations that carry a target setup ID are left out of this group pass.
			var tpsReducedObservations = observationGroup.Items.OfType<ReducedObservation>().Where(rs => string.IsNullOrWhiteSpace(rs.targetSetupID)).ToList();

			TPSTarget tpsTarget = null;
			TPSReducedMeasurement tpsMeasurement = null;
			double horizontalDistance = 0d;
			double verticalDistance = 0d;
			int measurementDistinctIndex;

			foreach (var reducedObservation in tpsReducedObservations)
			{
				// A missing target height is passed as zero.
#if OTHER_DOMAIN_VERSION
				tpsTarget = GetOrCreateTPSTarget(reducedObservation.name, reducedObservation.targetHeightSpecified ? reducedObservation.targetHeight.ToDistance(HeightUnit) : 0, 0, GetOrCreateMeasuredTechnicalPoint((PointType)reducedObservation.Item));
#endif

				tpsMeasurement = new TPSReducedMeasurement
				{
#if OTHER_DOMAIN_VERSION
					TPSCorrection = tpsInstrumentDetail.TPSCorrection,
#endif
#if OTHER_DOMAIN_VERSION
					InstrumentSetup = tpsInstrumentSetup,
#endif
					Target = tpsTarget
				};

				if (tpsMeasurement.Target != null)
					tpsMeasurement.Target.TechnicalPoint.PointRole = PointRole.Target;

				if (reducedObservation.horizAngleSpecified)
					tpsMeasurement.HorizontalAngle = reducedObservation.horizAngle.ToAngle(AngularUnit);

				if (reducedObservation.zenithAngleSpecified)
					tpsMeasurement.VerticalAngle = reducedObservation.zenithAngle.ToAngle(AngularUnit);

				if (reducedObservation.slopeDistanceSpecified)
					tpsMeasurement.SlopeDistance = reducedObservation.slopeDistance.ToDistance(LinearUnit);

				if (reducedObservation.dateSpecified)
				{
					tpsMeasurement.DateTime = DateTime.SpecifyKind(reducedObservation.date, System.DateTimeKind.Local);

					// The first dated measurement stamps the target and its setup. Later
					// measurements leave those stamps alone, because only DateTime.MinValue counts
					// as unset.
					if (tpsTarget != null && tpsTarget.DateTime == DateTime.MinValue)
					{
						tpsTarget.DateTime = tpsMeasurement.DateTime;

#if OTHER_DOMAIN_VERSION
						if (tpsTarget.TargetSetup != null && tpsTarget.TargetSetup.DateTime == DateTime.MinValue)
							tpsTarget.TargetSetup.DateTime = tpsMeasurement.DateTime;
#endif
					}
				}

				// Raw measurements are linked only when the group has exactly one reduced
				// observation. With several, there is no way to tell which raw measurement belongs
				// to which one, so none are linked.
				if (tpsReducedObservations.Count == 1)
				{
					for (measurementDistinctIndex = measurementCount; measurementDistinctIndex < Measurements.Count; measurementDistinctIndex++)
					{
#if OTHER_DOMAIN_VERSION
						tpsMeasurement.Measurements.Add(Measurements[measurementDistinctIndex]);
#endif
					}
				}

				if (reducedObservation.horizDistanceSpecified)
					tpsMeasurement.HorizontalDistance = reducedObservation.horizDistance.ToDistance(LinearUnit);

				if (reducedObservation.vertDistanceSpecified)
				{
					switch (VerticalDistanceKind)
					{
						case VerticalDistanceKind.HeightDifference:
							{
								// In height-difference mode the file value runs from ground to
								// ground. It is brought back to instrument-to-target by removing
								// the instrument height and adding the target height. For example,
								// 2.0 - 1.5 + 1.8 = 2.3.
#if OTHER_DOMAIN_VERSION
								tpsMeasurement.VerticalDistance = reducedObservation.vertDistance.ToDistance(HeightUnit) - tpsInstrumentSetup.HeightOfInstrument + tpsTarget.HeightOfTarget;
#endif
							}
							break;
						default:
							{
								tpsMeasurement.VerticalDistance = reducedObservation.vertDistance.ToDistance(HeightUnit);
							}
							break;
					}
				}

				// Derived distances only fill values that are still NaN. Distances read from the
				// file are never overwritten, which is why this runs after they are set.
				if (tpsMeasurement.CalculateHorizontalAndVerticalDistance(out horizontalDistance, out verticalDistance))
				{
					if (!double.IsNaN(horizontalDistance) && double.IsNaN(tpsMeasurement.HorizontalDistance))
						tpsMeasurement.HorizontalDistance = horizontalDistance;

					if (!double.IsNaN(verticalDistance) && double.IsNaN(tpsMeasurement.VerticalDistance))
						tpsMeasurement.VerticalDistance = verticalDistance;
				}

				if (reducedObservation.OffsetVals != null)
				{
					tpsMeasurement.Offset = new Offset();

#if OTHER_DOMAIN_VERSION
					if (reducedObservation.OffsetVals.offsetInOutSpecified)
						tpsMeasurement.Offset.InOut = reducedObservation.OffsetVals.offsetInOut.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
					if (reducedObservation.OffsetVals.offsetLeftRightSpecified)
						tpsMeasurement.Offset.LeftRight = reducedObservation.OffsetVals.offsetLeftRight.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
					if (reducedObservation.OffsetVals.offsetUpDownSpecified)
						tpsMeasurement.Offset.UpDown = reducedObservation.OffsetVals.offsetUpDown.ToDistance(LinearUnit);
#endif
				}

				Measurements.AddChecked(DataSource, tpsMeasurement);
			}
		}
	}
}
