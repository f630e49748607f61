/*
 * Nested helper types for StringLineBuilder: an immutable construction segment, hash keys that
 * group cross-section components by side of alignment and side position (optionally also by
 * material), an accumulator for left and right boundary point chains, and the per-point record
 * those chains hold. BoundaryConstructionInfo is stateful. Each AddLeft or AddRight call stores
 * the point, the component list it came from and the chain length, and the next call on that side
 * reads them back. It can then restore a point that a change of point name would otherwise drop.
 * Chains count as a boundary only once both sides hold more than one point.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
	public abstract partial class StringLineBuilder
	{
		/// <summary>
		/// Immutable carrier: anchor, direction and length are fixed in the constructor and exposed
		/// read-only.
		/// </summary>
		private sealed class ConstructionSegment
		{
			private readonly Vector3D anchorVector;

			private readonly Vector3D directionVector;

			private readonly double segmentLength;

			public Vector3D Anchor
			{
				get
				{
					return anchorVector;
				}
			}

			public Vector3D Direction
			{
				get
				{
					return directionVector;
				}
			}

			public double Length
			{
				get
				{
					return segmentLength;
				}
			}

			public ConstructionSegment(Vector3D anchor, Vector3D direction, double length)
			{
				anchorVector = anchor;
				directionVector = direction;
				segmentLength = length;
			}
		}

		/// <summary>
		/// Narrows the position key by material, so components in the same side slot but of
		/// different materials map to different dictionary entries.
		/// </summary>
		private class CrossSectionComponentKey : CrossSectionComponentPositionKey, IEqualityComparer<CrossSectionComponentKey>
		{
			private readonly int hashCode;

			private readonly object material;

			public CrossSectionComponentKey(string material, ICrossSectionComponent crossSectionComponent) : base(crossSectionComponent)
			{
				this.material = material;
				// Hash is computed once. For example, a base hash of 100 and a material hash of 2
				// give 100 + 53 * 2 = 206.
				hashCode = base.GetHashCode() + 53 * this.material.GetHashCode();
			}

			public CrossSectionComponentKey(string material, CrossSectionComponentPositionKey positionKey) : base(positionKey)
			{
				this.material = material;
				hashCode = base.GetHashCode() + 53 * this.material.GetHashCode();
			}

			protected CrossSectionComponentKey(CrossSectionComponentKey k) : base(k)
			{
				material = k.material;
				hashCode = base.GetHashCode() + 53 * material.GetHashCode();
			}

			public bool Equals(CrossSectionComponentKey x, CrossSectionComponentKey y)
			{
				// Both the side/position part and the material must match. The material string is
				// compared by value.
				return base.Equals(x, y) && string.Equals(x.material, y.material);
			}

			public override bool Equals(object other)
			{
				return Equals(this, (CrossSectionComponentKey)other);
			}

			public int GetHashCode(CrossSectionComponentKey obj)
			{
				return obj.hashCode;
			}

			public override int GetHashCode()
			{
				return GetHashCode(this);
			}

			public override string ToString()
			{
				return material + "-" + base.ToString();
			}
		}

		/// <summary>
		/// Identifies a component only by its side of alignment and its position on that side, so
		/// components in the same slot compare equal.
		/// </summary>
		private class CrossSectionComponentPositionKey : IEqualityComparer<CrossSectionComponentPositionKey>
		{
			private readonly int hashCode;

			private readonly SideOfAlignment sideOfAlignment;

			private readonly int sidePosition;

			public CrossSectionComponentPositionKey(ICrossSectionComponent crossSectionComponent)
			{
				sideOfAlignment = crossSectionComponent.Side;
				sidePosition = crossSectionComponent.SidePosition;
				// Cached at construction because both fields are readonly. Keys that are equal
				// under Equals also share this value, since it depends only on those two fields.
				hashCode = 19 * sidePosition.GetHashCode() + 37 * sideOfAlignment.GetHashCode();
			}

			protected CrossSectionComponentPositionKey(CrossSectionComponentPositionKey k)
			{
				sideOfAlignment = k.sideOfAlignment;
				sidePosition = k.sidePosition;
				hashCode = 19 * sidePosition.GetHashCode() + 37 * sideOfAlignment.GetHashCode();
			}

			public bool Equals(CrossSectionComponentPositionKey x, CrossSectionComponentPositionKey y)
			{
				if (x.sidePosition == y.sidePosition)
				{
					return x.sideOfAlignment == y.sideOfAlignment;
				}
				return false;
			}

			public override bool Equals(object obj)
			{
				return Equals(this, (CrossSectionComponentPositionKey)obj);
			}

			public int GetHashCode(CrossSectionComponentPositionKey obj)
			{
				return obj.hashCode;
			}

			public override int GetHashCode()
			{
				return GetHashCode(this);
			}

			public override string ToString()
			{
				// Yields "side-position". The material key prefixes this with "material-".
				return sideOfAlignment + "-" + FastConvert.ToString(sidePosition);
			}
		}

		private sealed class BoundaryConstructionInfo
		{
			/// <summary>
			/// Used for every positional comparison below, so points it treats as equal are merged
			/// rather than appended.
			/// </summary>
			private static readonly Point3Comparer PointComparer = new Point3Comparer(0.001);

			private List<XSectionPoint> leftComponent;

			private int leftIndex;

			/// <summary>
			/// The point passed to the previous AddLeft call. It is cast to both ICrossSectionPoint
			/// and IPoint3, so callers must pass points implementing both.
			/// </summary>
			private object leftPredecessor;

			private List<XSectionPoint> rightComponent;

			private int rightIndex;

			private object rightPredecessor;

			private readonly List<PointInfo> LeftPoints;

			private readonly List<PointInfo> RightPoints;

			public bool HasBoundary
			{
				get
				{

					// Needs at least two points on each side to form a boundary line. One point on
					// a side is neither empty nor a boundary.
					if (LeftPoints.Count > 1)
					{
						return RightPoints.Count > 1;
					}
					return false;
				}
			}

			public bool IsEmpty
			{
				get
				{

					if (LeftPoints.Count == 0)
					{
						return true;
					}
					return RightPoints.Count == 0;
				}
			}

			public List<PointInfo> Left
			{
				get
				{
					return LeftPoints;
				}
			}

			public List<PointInfo> Right
			{
				get
				{
					return RightPoints;
				}
			}

			public void AddLeft(List<XSectionPoint> xsectionPoints, ICrossSectionPoint point, PointInfo pointInfo)
			{
				// Handles a name change at a location that coincides with the last stored point.
				// That point is restored so the chain does not jump from one named line to another
				// without a vertex for the old name.
				if (leftPredecessor != null && !string.Equals(((ICrossSectionPoint)leftPredecessor).Name, point.Name) && PointComparer.Equals((IPoint3)leftPredecessor, Left.Back().Point))
				{
					// First tries the previous name in the new component. If found, its location
					// is copied and appended after the last point.
					XSectionPoint i = xsectionPoints.FirstOrDefault((XSectionPoint p) => string.Equals(((ICrossSectionPoint)leftPredecessor).Name, p.Name));
					if (i != null)
					{
						Left.Add(new PointInfo
						{
							Name = ((ICrossSectionPoint)leftPredecessor).Name,
							Point = new Point3(i.Point)
						});
					}
					else if (leftComponent != null)
					{
						// Otherwise looks up the new name in the previous component and inserts it
						// at the chain length recorded by the last call.
						i = leftComponent.FirstOrDefault((XSectionPoint p) => object.Equals(point.Name, p.Name));
						if (i != null)
						{
							Left.Insert(leftIndex, new PointInfo
							{
								Name = point.Name,
								Point = new Point3(i.Point)
							});
						}
					}
				}
				if (Left.Count == 0)
				{
					pointInfo.BoundarySideSlope = new List<IPoint3>();
					Left.Add(pointInfo);
				}
				else
				{
					// Passing the same PointInfo twice in a row adds nothing.
					PointInfo pointInfo2 = Left.Back();
					if (pointInfo != pointInfo2)
					{
						pointInfo.BoundarySideSlope = new List<IPoint3>();
						// A point at the same location replaces the last entry instead of creating
						// a zero-length step.
						if (PointComparer.Equals(pointInfo2.Point, pointInfo.Point))
						{
							Left[Left.Count - 1] = pointInfo;
						}
						else
						{
							Left.Add(pointInfo);
						}
					}
				}
				// Recorded for the next call, which may insert at this index or search this
				// component.
				leftIndex = Left.Count;
				leftComponent = xsectionPoints;
				leftPredecessor = point;
			}

			public void AddRight(List<XSectionPoint> xsectionPoints, ICrossSectionPoint point, PointInfo pointInfo)
			{
				if (rightPredecessor != null)
				{
					// Unlike the left side, a point coinciding with the previous right point is
					// ignored entirely. None of the stored state is updated, so the older
					// predecessor remains.
					if (PointComparer.Equals((IPoint3)rightPredecessor, (IPoint3)point))
					{
						return;
					}
					if (!string.Equals(((ICrossSectionPoint)rightPredecessor).Name, point.Name) && PointComparer.Equals((IPoint3)rightPredecessor, Right.Back().Point))
					{
						// Searches from the end (LastOrDefault), whereas AddLeft takes the first
						// match.
						XSectionPoint i = xsectionPoints.LastOrDefault((XSectionPoint p) => string.Equals(((ICrossSectionPoint)rightPredecessor).Name, p.Name));
						if (i != null)
						{
							Right.Add(new PointInfo
							{
								Name = ((ICrossSectionPoint)rightPredecessor).Name,
								Point = new Point3(i.Point)
							});
						}
						else if (rightComponent != null)
						{
							i = rightComponent.LastOrDefault((XSectionPoint p) => object.Equals(point.Name, p.Name));
							if (i != null)
							{
								Right.Insert(rightIndex, new PointInfo
								{
									Name = point.Name,
									Point = new Point3(i.Point)
								});
							}
						}
					}
				}
				if (Right.Count == 0)
				{
					pointInfo.BoundarySideSlope = new List<IPoint3>();
					Right.Add(pointInfo);
				}
				else
				{
					PointInfo pointInfo2 = Right.Back();
					if (pointInfo != pointInfo2)
					{
						// Every stored point gets its own fresh side-slope list, replacing any
						// list it carried before.
						pointInfo.BoundarySideSlope = new List<IPoint3>();
						if (PointComparer.Equals(pointInfo2.Point, pointInfo.Point))
						{
							Right[Right.Count - 1] = pointInfo;
						}
						else
						{
							Right.Add(pointInfo);
						}
					}
				}
				rightIndex = Right.Count;
				rightComponent = xsectionPoints;
				rightPredecessor = point;
			}

			public BoundaryConstructionInfo()
			{
				LeftPoints = new List<PointInfo>();
				RightPoints = new List<PointInfo>();
			}
		}

		private sealed partial class PointInfo
		{
			private List<IPoint3> sideSlopePoints;

			private ICrossSectionConstructionPoint constructionPoint;

			private Vector3D crossDirection;

			private string pointName2;

			private IPoint3 pointValue;

			public List<IPoint3> BoundarySideSlope
			{
				get
				{
					return sideSlopePoints;
				}
				set
				{
					sideSlopePoints = value;
				}
			}

			public ICrossSectionConstructionPoint CrossSectionConstructionPoint
			{
				get
				{
					return constructionPoint;
				}
				set
				{

					constructionPoint = value;
				}
			}

			public Vector3D CrossVector
			{
				get
				{
					return crossDirection;
				}
				set
				{

					crossDirection = value;
				}
			}

			public string Name
			{
				get
				{
					return pointName2;
				}
				set
				{

					pointName2 = value;
				}
			}

			public IPoint3 Point
			{
				get
				{
					return pointValue;
				}
				set
				{

					pointValue = value;
				}
			}

			/// <summary>
			/// Lazy enumeration of the side-slope points. BoundarySideSlope must be set first; a
			/// null list throws when enumeration starts.
			/// </summary>
			public IEnumerable<IPoint3> GetPoints()
			{

				foreach (IPoint3 item in sideSlopePoints)
				{
					yield return item;
				}
            }
		}

		/// <summary>
		/// Runs once before the type is first used, so all parts of this partial class share one
		/// logger.
		/// </summary>
		static StringLineBuilder()
		{
			Logger = LogManager.GetCurrentClassLogger();
		}
	}
}
