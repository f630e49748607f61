using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal partial class LandXmlFileImport : LandXmlFile
	{
		private bool TryGetSourceLine(IFeature feature, out ITPSInstrumentSetup setup)
		{
			setup = null;

			var containsVertices = feature as IContainsVertices;
			if (containsVertices is null)
			{
				return false;
			}

			// Only technical-point vertices are tried. The result is the setup of the first vertex
			// that has one.
			foreach (var technicalPoint in containsVertices.GetVertices().OfType<ITechnicalPoint>())
			{
				if (TryGetSourceTechnicalPoint(technicalPoint, out setup))
				{
					return true;
				}
			}

			return false;
		}

		private bool TryGetSourceTechnicalPoint(ITechnicalPoint technicalPoint, out ITPSInstrumentSetup setup)
		{
			setup = null;

			if (!Measurements.Any())
			{
				return false;
			}

			// Groups by reference identity, so two setups with equal values still count as
			// separate keys. Measurements are visited setup by setup, and the first matching
			// measurement found wins.
#if OTHER_DOMAIN_VERSION
			var measurementsBySetup =
				Measurements.WhereNotNull()
					.GroupBy(x => x.Setup, new IdentityComparer<ISetup>())
					.ToDictionary(x => x.Key, x => x.ToList(), new IdentityComparer<ISetup>());
#endif

#if OTHER_DOMAIN_VERSION
			foreach (var keyValuePair in measurementsBySetup)
			{
				foreach (var measurement in keyValuePair.Value)
				{
#if OTHER_DOMAIN_VERSION
					ITechnicalPoint p = measurement?.TargetTechnicalPoint();
#endif

					if (p is null)
					{
						continue;
					}

					if (technicalPoint.PointId() != p.PointId())
					{
						continue;
					}

#if OTHER_DOMAIN_VERSION
					setup = measurement.Setup as ITPSInstrumentSetup;
#endif

					// A measurement from a setup that is not a total-station setup is skipped, and
					// the search goes on with the next one.
					if (setup is null)
					{
						continue;
					}

					return true;
				}
			}
#endif

			return false;
		}

		private void Add(AbstractPoint item)
		{
			// TryAdd keeps the first point for an id, so later duplicates are ignored.
			abstractPoints.TryAdd(item.PointId, item);
		}

		private void Add(TechnicalPoint item)
		{
			AveragedPoints.TryAdd(item.PointId(), item);
		}

		private void Add(TransformationSet item)
		{
			existingTransformationSets.Add(item);
		}

		private void Add(CrossSectionTemplate item)
		{
			existingCrossSectionTemplates.Add(item);
		}

		private TPSReflector CreateDefaultReflector()
		{
			return new TPSReflector
			{
				DataSource = DataSource
			};
		}
	}
}
