/*
 * Gathers and orders the entities related to technical points in a project perspective.
 * GetRelatedEntities turns each technical point in the input into the point itself plus the
 * setups, measurements, features and duplicate points it references, looking each one up by id.
 * FilterAndOrderEntities sorts a mixed collection by runtime type name and then by a key that
 * depends on the type. TryGetEntity turns an arbitrary object, such as a profile bound, into the
 * entity it stands for.
 */
namespace Alrinor.Sprout.Dom.Utility
{
	using System.Diagnostics;
	using System.Globalization;
	using Alrinor.Sprout.Collections.Extensions;
	using Alrinor.Sprout.Dom.Bounds;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Tps;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Math.Extensions;
	using Alrinor.Sprout.Persistence;

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Alrinor.Sprout.Dom.Timings;
	using Alrinor.Sprout.Model;

	public static class EntityUtilities
	{
		public static IEnumerable<IMetadataProvider> GetRelatedEntities(
			ProjectPerspective project,
			IEnumerable<IMetadataProvider> originalEntities)
		{
			// Only technical points are expanded. Other input entities never reach the output, and
			// the lookups run lazily as the caller enumerates.
			foreach (ITechnicalPoint tp in originalEntities.OfType<ITechnicalPoint>())
			{
				yield return tp;

				var technicalPointSet = project.TechnicalPoints;
				{
					// Ids are de-duplicated only within one point, case-insensitively under the
					// current culture, so "A1" and "a1" give one lookup. A setup shared by two
					// points is still yielded twice.
					foreach (string setup in tp.Setups.Distinct(StringComparer.CurrentCultureIgnoreCase))
						yield return project.Setups.GetById(setup);

					foreach (string measurement in tp.Measurements.Distinct(StringComparer.CurrentCultureIgnoreCase))
						yield return project.Measurements.GetById(measurement);

					foreach (string feature in tp.Features.Distinct(StringComparer.CurrentCultureIgnoreCase))
						yield return project.Features.GetById(feature);

					// Duplicates resolve through the technical point set captured above, not
					// through the setup, measurement or feature sets.
					foreach (string duplicate in tp.Duplicates.Distinct(StringComparer.CurrentCultureIgnoreCase))
						yield return technicalPointSet.GetById(duplicate);
				}
			}
		}

		/// <summary>
		/// Sort entities to keep a consistent order.
		/// </summary>
		/// <param name="project">The project to deal with.</param>
		/// <param name="unfiltered">The collection of entities to order.</param>
		/// <returns>The ordered collection of entities.</returns>
		public static IEnumerable<IMetadataProvider> FilterAndOrderEntities(
			ProjectPerspective project,
			IEnumerable<IMetadataProvider> unfiltered)
		{
			// Extract all technical points to avoid suppresed (hidden or deleted)
			var technicalPoints = unfiltered.OfType<ITechnicalPoint>().ToList();

			// ToList forces the sort here, so the keys and the project lookups they need are
			// computed once. Items are grouped by type name, and the string keys then order items
			// within each group.
			return unfiltered
					// Sort entities to preserve order consistency
					.OrderBy(item => item.GetType().Name)
					.ThenBy(item =>
						{
							// Deal with setup
							var setup = item as ISetup;
							if (setup != null)
							{
								// Setups order by instrument serial, then by the added time
								// written in invariant format.
								return setup.InstrumentSerial + " " + setup.AddedAt.ToString(CultureInfo.InvariantCulture);
							}

							// Deal with measurements
							var measurement = item as IMeasurement;
							if (measurement != null)
							{
								return measurement.AddedAt.ToString(CultureInfo.InvariantCulture);
							}

							// Deal with features
							var feature = item as Alrinor.Sprout.Dom.Features.IFeature;
							if (feature != null)
							{
								return feature.Timestamp.ToString(CultureInfo.InvariantCulture);
							}

							// Deal with technical points
							var tp = item as ITechnicalPoint;
							if (tp != null)
							{
								// Points that share a first feature get the same key and sort
								// together. For example, a feature with points P1, P2 and P3,
								// where P1 and P2 are in the input, gives the key "P3". If all of
								// the feature's points are in the input, the key is empty.
								if (tp.Features.Any())
								{
									// Get the feature's technical points that are not part of the input
									var feature1 = tp.Features.First();
									var p = project.Features.GetById(feature1).AbstractPoints.OfType<ITechnicalPoint>().Select(x => x.Id);
									return string.Join(" ", project.TechnicalPoints.GetMany(p.Except(technicalPoints.Select(x => x.Id))).Select(x => x.Id));
								}

								if (tp.Measurements.Any())
								{
									// Unlike the feature case, the measurement key lists all of
									// its technical points, whether or not they are in the input.
									return string.Join(" ", project.Measurements.GetById(tp.Measurements.First()).AbstractPoints.OfType<ITechnicalPoint>().Select(x => x.Id));
								}

								if (tp.Setups.Any())
								{
									return string.Join(" ", project.Setups.GetById(tp.Setups.First()).AbstractPoints.OfType<ITechnicalPoint>().Select(x => x.Id));
								}
							}

							// No relation, then entity itself
							return item.Id;
						})
					.ToList();
		}

		[DebuggerStepThrough]
		public static T TryGetEntity<T>(object o)
			where T : class, IMetadataProvider
		{
			// The direct cast is tried first. Otherwise the object is resolved through the
			// non-generic overload and then cast. The result is null when neither path fits T.
			return o as T ?? TryGetEntity(o) as T;
		}

		[DebuggerStepThrough]
		public static IEntity TryGetEntity(object o)
		{
			// A ProfileBound maps to its Surface. Any other non-entity, or null, yields null.
			return o as IEntity ?? (o as ProfileBound)?.Surface;
		}
	}
		
}
