using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Alrinor.Sprout.Licensing;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
	public abstract partial class Assembly
	{
		private static bool CanExecuteSetAsCenterlineCommand(object o)
		{
			var setCenterlineParameters = o as Contracts.CommandParameters.SetCenterlineParameters;
			if (setCenterlineParameters?.Alignment == null)
				return false;
			if (setCenterlineParameters.Road == null)
				return false;
			var documentContext = setCenterlineParameters.DocumentContext;
			var objectProvider = setCenterlineParameters.Alignment.GetObject(documentContext.Resolver) as Dom.Infrastructure.IAlignment;
			var objectProvider2 = setCenterlineParameters.Road.GetObject(documentContext.Resolver) as Dom.Infrastructure.Road.IRoad;
			// Both the alignment and the road must resolve to model entities; otherwise the
			// command stays disabled.
			if (!(objectProvider is Model.Entity))
				return false;
			if (!(objectProvider2 is Model.Entity))
				return false;
			// Without a road element the whole road's centerline is set; otherwise only that
			// element's.
			if (setCenterlineParameters.RoadElement == null)
				return CanSetAsCenterline(objectProvider2, objectProvider);
			return CanSetAsRoadElementCenterline(setCenterlineParameters.RoadElement.GetObject(documentContext.Resolver), objectProvider);
		}

		private static bool CanExecuteUnlinkCrossSectionPointsConnections(object obj)
		{
			// Unlinking requires the infrastructure license feature and a writable document.
			if (!LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Infrastructure))
				return false;
			var parameters = obj as Contracts.CommandParameters.CrossSectionPointConnectionsParameters;
			var fromDocumentContext = parameters?.DocumentContext;
			if (fromDocumentContext?.Perspective == null)
				return false;
#if OTHER_DOMAIN_VERSION
			if (fromDocumentContext.Document.IsReadOnly)
				return false;
#endif
			var fromPoints = parameters.FromPoints.ToList();
			if (fromPoints.Count == 0)
				return false;
			var toPoints = parameters.ToPoints.ToList();
			// An empty target list means "unlink everything", so any source point with at least
			// one connection enables the command.
			var unlinkAll = toPoints.Count == 0;
			var roads = fromDocumentContext.QueryCache.Roads;
			using (var enumerator = fromPoints.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					var objectProvider = enumerator.Current;
					var root = objectProvider.GetObject(fromDocumentContext.Resolver);
					if (root?.Connections == null || root.Connections.Count == 0)
						continue;
					if (unlinkAll)
						return true;

					var root2 = GetRoot<Dom.Infrastructure.Road.Road>(objectProvider, roads);
					if (root2 == null)
						continue;

					// Identity set: a target counts only when it is the same cross-section point
					// object, not merely an equal one.
					var connections = new Utility.Collections.IdentitySet<Dom.Infrastructure.Road.ICrossSectionPoint>(root.Connections.Select(it => it.To));
					// Only targets on the same road as the source point are checked.
					using (var point = toPoints.Where(it => GetRoot<Dom.Infrastructure.Road.Road>(it, roads) == root2).GetEnumerator())
					{
						while (point.MoveNext())
						{
							var crossSectionPoint = point.Current.GetObject(fromDocumentContext.Resolver);
							if (crossSectionPoint == null)
								continue;
							if (connections.Contains(crossSectionPoint))
								return true;
						}
					}
				}
			}
			return false;
		}

		private static Dom.Infrastructure.Alignment ConvertFeature(object feature, object dataSource)
		{
			// Works on a clone, so setting the dimension below does not change the source
			// feature's shape.
			var shape = Utility.CloneFactoryExtensions.Clone((Geometry.Contracts.IShape)GetShape(feature));
			if (shape == null)
				return null;

			var array = new int[3];
			using (var enumerator = shape.GetConstructionVertices().Select(it => it.GetDimension()).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					var dimensionKind = enumerator.Current;
					switch (dimensionKind)
					{
						case Geometry.Contracts.DimensionKind.Z:
							{
								array[0]++;
								break;
							}
						case Geometry.Contracts.DimensionKind.XY:
							{
								array[1]++;
								break;
							}
						case Geometry.Contracts.DimensionKind.XYZ:
							{
								array[2]++;
								break;
							}
					}
				}
			}
			// Majority vote over vertex dimensions: One wins only if it outnumbers Two and Three
			// together, e.g. counts 3/1/1 give One, but 2/1/1 falls through to Two. Ties between
			// Two and Three go to Three. A shape with no counted vertices yields no alignment.
			if (array[0] > array[1] + array[2])
				((Geometry.Shapes.Shape)shape).Dimension = Geometry.Contracts.DimensionKind.Z;
			else if (array[1] > array[2])
				((Geometry.Shapes.Shape)shape).Dimension = Geometry.Contracts.DimensionKind.XY;
			else if (array[2] > 0)
				((Geometry.Shapes.Shape)shape).Dimension = Geometry.Contracts.DimensionKind.XYZ;
			else
				return null;

			var polyline = shape as Geometry.Shapes.Polyline;
			if (polyline != null)
			{
				var point = default(Geometry.Contracts.IPoint3);
				var list = new List<Geometry.Contracts.ICurve>();
				using (var enumerator2 = polyline.Curves.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						var curve = enumerator2.Current;
						// Grab the end point before the gap check so the next curve is compared
						// against this curve's end.
						var point3 = curve.GetEndPoint();
						if (point != null)
						{
							var point2 = curve.GetStartPoint();
							// Any gap wider than 0.001 between consecutive curves is bridged with
							// a 3D line segment, so the rebuilt polyline is continuous.
							if (!Geometry.PointExtensions.AlmostEqual(point, point2, 0.001))
								list.Add(new Geometry.Shapes.LineSegment(point, point2, Geometry.Contracts.DimensionKind.XYZ));
						}
						list.Add(curve);
						point = point3;
					}
				}
				// The rebuilt polyline is always 3D, so the voted dimension is replaced here
				// before the One test below.
				shape = new Geometry.Shapes.Polyline(list, Geometry.Contracts.DimensionKind.XYZ);
			}

			var alignment = new Dom.Infrastructure.Alignment();
			alignment.DateTime = DateTime.Now;
			alignment.DataSource = (Dom.IDataSource)dataSource;
			var alignment3 = alignment;

			// Only a shape voted One becomes a horizontal alignment; Two and Three both become a
			// 3D alignment.
			if (shape.GetDimension() == Geometry.Contracts.DimensionKind.Z)
			{
				var horizontalAlignment = new Dom.Infrastructure.HorizontalAlignment();
				horizontalAlignment.DateTime = alignment3.DateTime;
				horizontalAlignment.Shape = (Geometry.Contracts.ICurve)shape;
				alignment3.Horizontal = horizontalAlignment;
			}
			else
			{
				var alignment2 = new Dom.Infrastructure.Alignment3D();
				alignment2.Shape = (Geometry.Contracts.ICurve)shape;
				alignment3.Alignment3D = alignment2;
			}
			return alignment3;
		}
	}
}
