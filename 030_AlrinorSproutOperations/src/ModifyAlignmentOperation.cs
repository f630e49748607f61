/*
 * Applies an edit of an alignment to its derived geometry and to the roads that use it. Execute
 * runs the static Update, which compares the old and new alignment, rebuilds the horizontal,
 * vertical and 3D curves as needed, and edits writable clones of the affected roads. Those clones
 * are collected in the modifiedRoads set, and Finalize later puts each of them into the operation
 * unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using NLog;
using InfrastructureBuilder = Alrinor.Sprout.Geomatics.Infrastructure.InfrastructureBuilder;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	internal sealed class ModifyAlignmentOperation : GenericModifiedTypeOperation<IAlignment>
	{
		/// <summary>
		/// Differences on the properties in these sets do not count as a horizontal or vertical
		/// change.
		/// </summary>
		private static readonly IdentitySet<IPropertyMetadata> IgnoreHorizontalAlignmentProperties;
		private static readonly IdentitySet<IPropertyMetadata> IgnoreVerticalAlignmentProperties;
		/// <summary>
		/// Holds road clones edited across Execute, so that Finalize can put them into the
		/// operation unit.
		/// </summary>
		[NonSerialized] private readonly EntitySet<Road> modifiedRoads;
		public ModifyAlignmentOperation(ModifiedType modifiedType, OperationContext context) : base(modifiedType, context)
		{
			this.modifiedRoads = new EntitySet<Road>();
		}

		public override OperationLiveUpdateFlags LiveUpdateFlags
		{
			get
			{
				return OperationLiveUpdateFlags.None;
			}
		}

		/// <summary>
		/// Returns true when the start distance moved, or the horizontal or vertical geometry
		/// changed, or the vertical was removed. A station-equation change alone returns false,
		/// though it is still recorded. When operation is null, no modified properties are
		/// recorded.
		/// </summary>
		internal static bool Update(
			ModifyAlignmentOperation operation,
			OperationUnit operationUnit,
			QueryCache queryCache,
			IAlignment oldValue,
			IAlignment newValue,
			EntityDictionary<Road> roads,
			EntitySet<Road> modifiedRoads)
		{
			bool flag = !MathPrecision.AlmostEqual(oldValue.StartDistanceAlong, newValue.StartDistanceAlong);
			bool flag2 = !DomainObject.AreEqual(oldValue.Horizontal, newValue.Horizontal, (DomainObjectDifference d) => !ModifyAlignmentOperation.IgnoreHorizontalAlignmentProperties.Contains(d.ModifiedProperty.Property), out _);
			// A removed vertical is its own case, so flag4 excludes it.
			bool flag3 = oldValue.Vertical != null && newValue.Vertical == null;
			bool flag4 = !flag3 && !DomainObject.AreEqual(oldValue.Vertical, newValue.Vertical, (DomainObjectDifference d) => !ModifyAlignmentOperation.IgnoreVerticalAlignmentProperties.Contains(d.ModifiedProperty.Property), out _);
			bool flag5 = !DomainObject.AreEqual(oldValue.StationEquations, newValue.StationEquations);
			IHorizontalAlignment horizontal = newValue.Horizontal;
			IVerticalAlignment vertical = newValue.Vertical;
			if (flag2)
			{
				if (((horizontal != null) ? horizontal.Shape : null) != null)
				{
                    horizontal.Shape = ShapeBuilder.CreateCurve(horizontal);
                    operation?.AddOrUpdateModifiedProperty<IAlignment, IHorizontalAlignment>(((IAlignment it) => it.Horizontal), oldValue.Horizontal, horizontal);
				}
			}
			// The shift applied to the vertical and to cross sections: a start moving from 100 to
			// 120 gives 20.
			double num = newValue.StartDistanceAlong - oldValue.StartDistanceAlong;
			if (flag && vertical != null)
			{
				vertical.MoveAlong(num);
			}
			if (flag4 || flag)
			{
				if (((vertical != null) ? vertical.Shape : null) != null)
				{
					vertical.Shape = ShapeBuilder.CreateCurve(vertical);
                    operation?.AddOrUpdateModifiedProperty<IAlignment, IVerticalAlignment>(((IAlignment it) => it.Vertical), oldValue.Vertical, vertical);
				}
			}
			// When the vertical is removed, the existing 3D alignment is recorded as replaced by
			// null rather than rebuilt.
			if (newValue.Alignment3D != null && flag3)
			{
                operation?.AddOrUpdateModifiedProperty<IAlignment, IAlignment3D>(it => it.Alignment3D, newValue.Alignment3D, null);
			}
			else if (flag2 || flag4 || (flag && newValue.Horizontal != null && newValue.Vertical != null))
			{
				// A missing vertical or horizontal is rebuilt from the old 3D curve, so that the
				// 3D shape can be recomputed from both.
				if (newValue.Vertical == null)
				{
					Alrinor.Sprout.Geometry.Contracts.ICurve shape = oldValue.Alignment3D?.Shape;
					if (shape != null)
					{
						newValue.Vertical = InfrastructureBuilder.CreateVerticalAlignment(oldValue.StartDistanceAlong, shape);
						if (flag)
						{
							// The rebuilt vertical comes from the old start distance, so it is
							// shifted like a vertical that already existed.
							newValue.Vertical?.MoveAlong(num);
						}
						operation?.AddOrUpdateModifiedProperty<IAlignment, IVerticalAlignment>(it => it.Vertical, oldValue.Vertical, newValue.Vertical);
					}
				}
				if (newValue.Vertical != null)
				{
					if (newValue.Horizontal == null)
					{
						Alrinor.Sprout.Geometry.Contracts.ICurve shape2 = oldValue.Alignment3D?.Shape;
						if (shape2 != null)
						{
							newValue.Horizontal = InfrastructureBuilder.CreateHorizontalAlignment(shape2);
							operation?.AddOrUpdateModifiedProperty<IAlignment, IHorizontalAlignment>(it => it.Horizontal, oldValue.Horizontal, newValue.Horizontal);
						}
					}
					if (newValue.Horizontal != null)
					{
						if (newValue.Alignment3D == null)
						{
							newValue.Alignment3D = new Alignment3D
							{
								Description = newValue.Horizontal.Description,
								State = newValue.Horizontal.State,
								Vertical = newValue.Vertical
							};
						}
						// The 3D curve is rebuilt from the current horizontal, vertical and start
						// distance, even when the 3D object already existed.
						newValue.Alignment3D.Shape = ShapeBuilder.CreateCurve(newValue.Horizontal, newValue.Vertical, newValue.StartDistanceAlong);
                        operation?.AddOrUpdateModifiedProperty<IAlignment, IAlignment3D>(it => it.Alignment3D, oldValue.Alignment3D, newValue.Alignment3D);
					}
				}
			}
			// The roads that use this alignment, as found through the query cache.
			List<Road> list = queryCache.AlignmentToFacilityPart[newValue].OfType<Road>().ToList<Road>();
			// When only the start moved, each cross section located along this alignment shifts by
			// num; for example, 50 becomes 70 when num is 20. Roads already in modifiedRoads are
			// skipped so their sections shift only once.
			if (flag && !flag2 && !flag4)
			{
				// GetOrAdd keys clones by road Id, so each road is cloned at most once per Update
				// call.
				list.Where((Road r) => !modifiedRoads.Contains(r)).Select((Road r) => roads.GetOrAdd<string, Road>(r.Id, (string _) => operationUnit.GetWritableClone<Road>(r))).ForEach(delegate(Road r)
				{
					if (r.CrossSections == null)
					{
						return;
					}
					r.CrossSections.Where((ICrossSection cs) => oldValue.IsIdentical(cs.LocatedAlong)).ForEach(delegate(ICrossSection cs)
					{
						cs.DistanceAlong = cs.DistanceAlong + num;
					});
					modifiedRoads.Add(r);
				});
			}
			if (flag3)
			{
				IEnumerable<Road> enumerable = from r in list
				where r.CrossSections != null && r.CrossSections.Count > 0
				select roads.GetOrAdd<string, Road>(r.Id, (string _) => operationUnit.GetWritableClone<Road>(r));
				foreach (Road road in enumerable)
				{
					// The callback removes the string-line alignments of the detached road
					// elements from the operation unit. The road counts as modified only when
					// RemoveLocatedAlong returns true.
					if (road.RemoveLocatedAlong(newValue, delegate(IRoad owner, IRoadElement element, IEnumerable<IAlignment> stringLines)
					{
                        stringLines.OfType<Alignment>().ForEach<Alignment>(operationUnit.Remove<Alignment>);
                    }))
					{
                        modifiedRoads.Add(road);
					}
				}
			}
			else if (flag2 || flag4)
			{
				foreach (Road road in list.Select((Road r) => roads.GetOrAdd<string, Road>(r.Id, (string _) => operationUnit.GetWritableClone<Road>(r))))
				{
					// Add returns false for a road that has already been handled, so the rebuild
					// runs once per road.
					if (modifiedRoads.Add(road))
					{
						// The first surface's octree is used as the target when there is one.
						// Otherwise the rebuild gets a null target.
						Octree<Triangle> targetSurface = null;
						ISurface surface = road.Surfaces(queryCache).FirstOrDefault<ISurface>();
						if (surface != null)
						{
							targetSurface = queryCache.TargetSurfaceOctrees[surface];
						}
						// Cross sections are moved from the old geometry onto the new one before
						// the road elements are updated.
						InfrastructureBuilder.ReAssignCrossSections(road, oldValue, newValue, targetSurface, null);
						InfrastructureBuilder.UpdateRoadElements(road, newValue, targetSurface);
					}
				}
			}
			if (flag5)
			{
				operation?.AddOrUpdateModifiedProperty<IAlignment, List<IStationEquation>>(it => it.StationEquations, oldValue.StationEquations, newValue.StationEquations);
			}
			return flag | flag2 | flag4 | flag3;
		}
		
		protected override void Execute(OperationUnit operationUnit)
		{
			// A new dictionary is created on each call, while the field set keeps its contents
			// between Execute and Finalize.
			ModifyAlignmentOperation.Update(this, operationUnit, base.QueryCache, base.OldValue, base.NewValue, new EntityDictionary<Road>(), this.modifiedRoads);
			base.Execute(operationUnit);
		}

		protected override void Finalize(OperationUnit operationUnit)
		{
			// Each edited road clone is put into the operation unit before the base finalization
			// runs.
			this.modifiedRoads.ForEach(delegate(Road r)
			{
				operationUnit.Put<Road>(r, true);
			});
			base.Finalize(operationUnit);
		}
	}
}
