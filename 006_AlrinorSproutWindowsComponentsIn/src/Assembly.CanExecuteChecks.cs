/*
 * Holds the CanExecute predicates for infrastructure commands. Each takes an untyped command
 * parameter and casts it to the parameter type it expects. Each returns false for a wrong type or
 * missing document data. Two of them first require checking out the Infrastructure license
 * feature. The others resolve document objects and report whether the command would change
 * anything: a road element's material-surface exclusion, a missing connection between
 * cross-section points on the same root road, or the absence of cross sections along the chosen
 * alignments.
 */
using System.Linq;
using System.Windows;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
	public abstract partial class Assembly
	{
		private	static	bool	CanExecuteInfrastructureCommand(object o)
		{
			if (o is InfrastructureParameters)
			{
				// Once the parameter type matches, availability depends only on the license
				// check-out succeeding, not on the parameter contents.
				return LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure);
			}
			else
			{
				return false;
			}
		}

		private static bool CanExecuteExcludeFromMaterialLayerCommand(object o)
		{
            var commandParams = o as ExcludeFromMaterialSurfaceParameters;
			if (commandParams?.Alignment == null || commandParams.Road == null || commandParams.RoadElement == null)
			{
				return false;
			}

			// Alignment, Road and RoadElement are read in parallel by index up to the RoadElement
			// length, and the first element whose state would change makes the command available.
			for (var i = 0; i < commandParams.RoadElement.Length; i++)
			{
				var alignment = commandParams.Alignment[i].GetObject(commandParams.DocumentContext.Resolver);
				var road = commandParams.Road[i].GetObject(commandParams.DocumentContext.Resolver);
				var roadElement = commandParams.RoadElement[i].GetObject(commandParams.DocumentContext.Resolver);
				if (alignment is Entity && road is Entity && roadElement is DomainObject)
				{
					// Test whether rod element is eligible for excluding from material layer
					var excludeFromMaterialLayerFilter = roadElement.Components.FirstOrDefault(c => c.Feature == alignment);
					if (excludeFromMaterialLayerFilter != null)
					{
						// This is true only when the current flag differs from the requested one;
						// an element already excluded with Exclude set to true adds nothing.
						if (excludeFromMaterialLayerFilter.RoadElementComponentFlags.HasFlag(RoadElementComponentFlags.ExcludeFromSurface) != commandParams.Exclude)
						{
							return true;
						}
					}
					else if (roadElement.LocatedBy == alignment)
					{
						// With no component tied to this alignment, an element located by the
						// alignment still qualifies.
						return true;
					}
				}
			}

			return false;
		}

		private static bool CanExecuteLinkCrossSectionPointsConnections(object obj)
		{
			if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
			{
				return false;
			}

			var p = obj as CrossSectionPointConnectionsParameters;
			var document = p?.DocumentContext;
			var resolver = document?.Resolver;
			if (resolver == null ||
				document.Perspective == null)
			{
				return false;
			}

			var fromPoints = p.FromPoints.ToList();
			if (fromPoints.Count == 0)
			{
				return false;
			}

			var toPoints = p.ToPoints.ToList();
			if (toPoints.Count == 0)
			{
				return false;
			}

			var queryCache = document.QueryCache;
			var roads = queryCache.Roads;
			foreach (var fromPoint in fromPoints)
			{
				var point = fromPoint.GetObject(resolver);
				if (point is null)
				{
					continue;
				}

				// Source and target points are matched by their root road, and a source point
				// without a road root is skipped.
				Road root = (Road)GetRoot<Road>(fromPoint, roads);
				if (root is null)
				{
					continue;
				}

				var toPointsSet = new IdentitySet<ICrossSectionPoint>();
				foreach (var toPoint in toPoints.Where(t => GetRoot<Road>(t, roads) == root))
				{
					if (point.Connections is null)
					{
						// A source point with no connections qualifies as soon as any target point
						// shares its root road.
						return true;
					}
					else if (point.Connections.Count == 0)
					{
						return true;
					}

					// The existing connection targets are collected once per source point, on the
					// first same-road target, because the set is recreated for each source point.
					if (toPointsSet.Count == 0)
					{
						toPointsSet.AddRange(point.Connections.Select((conn) => conn.To));
					}

					var otherPoint = toPoint.GetObject(resolver);
					if (otherPoint is null)
					{
						continue;
					}

					// For example, a point connected only to A, with targets A and B, returns true
					// when B is reached.
					if (!toPointsSet.Contains(otherPoint))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Determines whether the direction of the given alignments can be reversed, that is whether no road has cross sections on them
		/// </summary>
		private static bool	CanExecuteReverseAlignmentDirectionCommand(object o)
		{
			var parameters = o as InfrastructureParameters;

			if (parameters is null)
			{
				return false;
			}

			var anyAlignment = parameters.Alignments.Any();
			if (!anyAlignment)
			{
				return false;
			}

			var document = parameters.DocumentContext;
			var queryCache = document?.QueryCache;
			if (queryCache is null)
			{
				return false;
			}
			
			var alignments = parameters.Alignments.Select((alignment) => alignment.GetObject(document.Resolver));
			var roadSet = new EntitySet<Alrinor.Sprout.Dom.Infrastructure.Road.Road>();
			foreach (var alignment in alignments)
			{
				foreach (var road in queryCache.AlignmentToFacilityPart[alignment].OfType<Alrinor.Sprout.Dom.Infrastructure.Road.Road>())
				{
					if (!roadSet.Add(road))
						continue;

					// A road with no cross sections counts as zero, and any cross section located
					// along this alignment blocks the reversal.
					var roadCrossSectionsCount = road.CrossSections?.Count(cs => cs.LocatedAlong == alignment) ?? 0;
					if (roadCrossSectionsCount > 0)
					{
						return false;
					}
				}
			}
			
			// Reached only when no road checked along any of the alignments had such cross
			// sections.
			return true;
		}
	}
}
