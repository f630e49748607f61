/*
 * Extension methods on IFeature that classify a feature by the interfaces it implements, maintain
 * its list of code instances, and answer questions about its shape. Code instances count as the
 * same only when both the code id and the data source match, via DataSourceMetadata.AreEqual. The
 * instance list is created when it is still null. Shape questions dispatch on the runtime type of
 * the feature or of its Shape. Null features are handled differently per method: some return a
 * default, others throw ArgumentNullException.
 */
using System;
using Label = Alrinor.Sprout.Dom.Features.Label;
using Symbol = Alrinor.Sprout.Dom.Features.Symbol;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Dom
{
	public static class FeatureExtensions
	{
		/// <summary>
		/// ILine is tested before IArea, so a feature implementing both reports Line. A null
		/// feature gives Undefined, and any other feature gives Feature.
		/// </summary>
		public static CodeKind CodeKind(this IFeature feature)
		{
			if (feature == null) { return Coding.CodeKind.Undefined; }

			// Overrides are not necessary because inherited 'IFeaturePolygon' is 'IArea' and inherited 'IFeaturePolyline' is 'ILine' itself.
			if (feature is ILine) { return Coding.CodeKind.Line; }
			if (feature is IArea) { return Coding.CodeKind.Area; }
			return Coding.CodeKind.Feature;
		}

		public static ICodeInstance GetOrAddCodeInstance(
			this IFeature feature, 
			string codeId,
			IDataSource dataSource)
		{
			// A null feature yields null rather than an exception, but an empty codeId throws
			// ArgumentNullException just as a null one does.
			if (feature == null) { return null; }

			if (string.IsNullOrEmpty(codeId) == true)
			{
				throw new ArgumentNullException(nameof(codeId));
			}

			// Two instances with the same code id but different data sources coexist, so both
			// fields must match to reuse one.
			var codeInstance = 
				feature.CodeInstances?.FirstOrDefault(ci => (ci.CodeId == codeId && DataSourceMetadata.AreEqual(ci.DataSource, dataSource)));

			if (codeInstance == null)
			{
				codeInstance = new CodeInstance(codeId) 
				{ 
					DataSource = dataSource 
				};

				if (feature.CodeInstances != null)
				{
					feature.CodeInstances.Add(codeInstance);
				}
				else
				{
					feature.CodeInstances = new List<ICodeInstance> { codeInstance };
				}
			}

			return codeInstance;
		}

		public static ICodeInstance GetOrAddCodeInstance(
			this IFeature feature,
			ICodeInstance codeInstance)
		{
			if (feature == null) { return null; }

			if (codeInstance == null) { throw new ArgumentNullException(nameof(codeInstance)); }
			if (string.IsNullOrEmpty(codeInstance.CodeId) == true)
			{
				throw new ArgumentException($"{nameof(codeInstance.CodeId)} in '{nameof(codeInstance)}' must be defined.", nameof(codeInstance));
			}

			// With no list yet, the given instance becomes the first entry and there is nothing to
			// merge.
			if (feature.CodeInstances == null)
			{
				feature.CodeInstances = new List<ICodeInstance> { codeInstance };
				return codeInstance;
			}

			var existingCodeInstance = 
				feature.CodeInstances.FirstOrDefault(ci => ci.CodeId == codeInstance.CodeId && DataSourceMetadata.AreEqual(ci.DataSource, codeInstance.DataSource));

			// On a match, the given instance is not added; its attributes are merged into the
			// existing one, which is returned instead.
			if (existingCodeInstance == null)
			{
				feature.CodeInstances.Add(codeInstance);
				return codeInstance;
			}

			// Only attributes exist in an external code instance:
			if (existingCodeInstance.Attributes == null)
			{
				existingCodeInstance.Attributes = codeInstance.Attributes;
			}
			else
			{
				// TryAdd keeps the existing value on a duplicate key, so incoming attributes only
				// fill keys that are missing.
				codeInstance.Attributes?.ForEach(kv => existingCodeInstance.Attributes.TryAdd(kv.Key, kv.Value));
			}

			return existingCodeInstance;
		}

		public static bool HasClosedBoundary(this IFeature feature)
		{
			// Areas always count as closed. A line counts only when its shape is an ICurve with
			// IsClosed set, and everything else, null included, gives false.
			if (feature is IArea) { return true; }

			var line = feature as ILine;
			var curve = line?.Shape as ICurve;
			
			return curve?.IsClosed ?? (false);
		}

		public static bool IsIndividualColored(this IFeature feature)
		{
			if (feature == null) { throw new ArgumentNullException(nameof(feature)); }

			// Plain 2D shapes and image tiles are rejected before the mesh, solid and element
			// checks below.
			if (feature.Shape == null) { return false; }
			if (feature.Shape is Polyline) { return false; }
			if (feature.Shape is Polygon) { return false; }
			if (feature.Shape is Circle) { return false; }
			if (feature.Shape is Ellipse) { return false; }
			if (feature.Shape is ImageTile) { return false; }

			if (feature.Shape is IMesh mesh) { return mesh.GetHasColoredFaces(); }
			if (feature.Shape is ISolid solid) { return solid.GetHasColoredFaces(); }

			// For other shapes, a single triangle or line segment implementing IColored is enough
			// to return true.
			if (feature.Shape is IContainsTriangles ct)
			{
				if (ct.GetTriangles().OfType<IColored>().Any()) { return true; }
			}

			if (feature.Shape is IContainsLineSegments cls)
			{
				if (cls.GetLineSegments().OfType<IColored>().Any()) { return true; }
			}

			return false;
		}

		public static bool IsLibraryObject(this IFeature feature)
		{
			// A FeatureId is required. On a layer, every kind except Reference qualifies, and a
			// feature with no layer always qualifies.
			if (string.IsNullOrEmpty(feature?.FeatureId)) { return false; }
			if (feature.Layer != null) { return feature.Layer.LayerKind != LayerKind.Reference; }
			return true;
		}

		public static bool IsLocalGrid(this IFeature feature)
		{
			if (feature == null) { throw new ArgumentNullException(nameof(feature)); }

			return CoordinateReferenceSystemExtensions.IsLocalGrid(feature.CRS);
		}

		public static bool IsValidShape(this IFeature feature, IShape shape)
		{
			if (feature == null) { throw new ArgumentNullException(nameof(feature)); }

			if (shape == null) { return false; }
			// The first matching interface decides which validator runs. A feature matching none
			// of them accepts any non-null shape.
			if (feature is IArea) { return Area.IsValidShape(shape); }
			if (feature is ILabel) { return Label.IsValidShape(shape); }
			if (feature is ILine) { return Line.IsValidShape(shape); }
			if (feature is IScan) { return Scan.IsValidShape(shape); }
			if (feature is ISurface) { return Surface.IsValidShape(shape); }
			if (feature is ISymbol) { return Symbol.IsValidShape(shape); }
			if (feature is ISite) { return Site.IsValidShape(shape); }

			return true;
		}

		public static bool IsValidWithoutPoint(this IFeature feature, IPoint3 point)
		{
			if (feature == null) { throw new ArgumentNullException(nameof(feature)); }

			// Validity is checked on the shape that RemovePoint returns, judged by this feature's
			// kind.
			return feature.IsValidShape((IShape)feature.Shape.RemovePoint(point));
		}

		public static IShapeStyle LayerStyle(this IFeature feature)
		{
			if (feature == null) { return null; }

			return (feature.Layer as ILayer)?.Style;
		}

		public static IEnumerable<IPoint3> QueryPoints(this IFeature feature)
		{			
			if (feature == null) { throw new ArgumentNullException(nameof(feature)); }

			// Null points from the shape are filtered out.
			return feature.Shape.QueryPoints().WhereNotNull();
		}

		public static IEnumerable<ITechnicalPoint> QueryTechnicalPoints(this IFeature feature) 
		{
			if (feature == null) { throw new ArgumentNullException(nameof(feature)); }

				Surface surface = feature as Surface;

				// A Surface with a References list takes its technical points from the references
				// whose shape is an ITechnicalPoint, even when the list is empty; other features
				// use their Shape.
				if (surface?.References != null)
				{
					return 
						from r in surface.References
						select r.Shape as ITechnicalPoint into tp
						where tp != null 
						select tp;
				}

			return feature.Shape.QueryTechnicalPoints();
		}
	}
}
