using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
	internal sealed partial class AbstractPointToLevelLineApplicationCacheRule
	{
		/// <summary>
		/// Adds the application under the abstract point of its start point, its end point and every
		/// point its level setups measured. With <paramref name="abstractPointEntitiesOnly"/> only abstract
		/// points that are AbstractPoint entities get a key (as AbstractPointToEntitiesCacheRule indexes them).
		/// </summary>
		internal static void Add<TValue>(LevelLineApplication application, bool abstractPointEntitiesOnly, IDictionary<IAbstractPoint, ISet<TValue>> lookup)
			where TValue : class, IMetadataProvider
		{
			var technicalPoints = new[] { application.StartPoint, application.EndPoint }
				.Concat(application.LevelSetups.WhereNotNull()
					.SelectMany(levelSetup => levelSetup.Measurements)
					.WhereNotNull()
					.Select(measurement => measurement.TargetTechnicalPoint()));

			foreach (var abstractPoint in technicalPoints.WhereNotNull().Select(tp => tp.AbstractPoint).WhereNotNull().Distinct())
			{
				if (abstractPointEntitiesOnly && !(abstractPoint is AbstractPoint))
					continue;

				lookup.Add(abstractPoint, _ => new EntitySet<TValue>(), (TValue)(object)application);
			}
		}
	}
}
