/*
 * Turns shape-bearing project features into library alignments, string lines, roads and alignment
 * points of interest, and registers the four project commands that run these conversions. Each
 * command has a guard that checks the command parameters and the selection, and an action that
 * resolves the selected features and converts them. Conversion runs CreateAlignments, then
 * ConvertFeature, then GenerateAlignmentId and SetCodeAndLayer. All results of one command go to
 * the catalog history as a single create operation. Name sets and a new-layer dictionary are built
 * once per command and passed down, so names and layers created earlier in the same batch are seen
 * by later items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Resources = Alrinor.Sprout.Workspace.Properties.Resources;

namespace Alrinor.Sprout.Interactivity
{
	/// <summary>
	/// Class contains methods to convert <see cref="IContainsShape"/> to different entities in dom.
	/// </summary>
	public abstract class AlignmentConverter
	{
        /// <summary>
        /// Registers project commands for library conversion.
        /// </summary>
        public static void Initialize()
        {
            // Must run before the commands can be found by their resource titles; calling it twice
            // registers the same titles again.
            RegisterCommands();
        }

	    /// <summary>
        /// Unregisters library exchange commands.
        /// </summary>
        public static void Uninitialize()
        {
            // Removes the commands by the same titles RegisterCommands used, so the two title
            // lists must be kept in step.
            UnregisterCommands();
        }

		/// <summary>
		/// Add points of interest from an alignment in the current project to the library.
		/// </summary>
		/// <param name="arg">The parameter of command of type <see cref="CopyFeaturePointsToLibraryParameters"/>.</param>
		public static void AddPointsOfInterestFromAlignmentToLibrary(object arg)
		{
			// A wrong parameter type becomes null here and is rejected by the check below, so the
			// command does nothing.
			CopyFeaturePointsToLibraryParameters parameters = arg as CopyFeaturePointsToLibraryParameters;
			if (parameters?.DocumentContext == null || parameters.Features == null)
				return;

			IDocumentContext documentContext = parameters.DocumentContext;
			List<ITechnicalPoint> newTechnicalPoints = new List<ITechnicalPoint>();
			// Taken once from the cache and shared by every feature below, so names generated for
			// one alignment are seen as taken by the next one.
			var existingTechnicalPointIds = documentContext.QueryCache.TechnicalPoints.Select(tp => tp.PointId()).ToHashSet();

			foreach (var featureProvider in parameters.Features)
			{
				// Features that do not resolve to an alignment add nothing, because
				// CreatePointsOfInterest returns an empty list for them.
				newTechnicalPoints.AddRange(CreatePointsOfInterest(documentContext, featureProvider, existingTechnicalPointIds));
			}

			int numberOfNewTechnicalPoints = newTechnicalPoints.Count;

			// With no new points, no history entry is recorded at all.
			if (numberOfNewTechnicalPoints == 0)
				return;

			// Only concrete TechnicalPoint instances are wrapped in create operations, and all of
			// them form one undoable step.
			documentContext.Catalog.History.Do(
				Operation.Factory.NewSingleOrCompositeOperation(newTechnicalPoints.OfType<TechnicalPoint>().Select(Operation.Factory.NewCreateOperation)));
		}

        /// <summary>
	    /// Determines whether this instance can add points of interest from an alignment in the current project to the library.
	    /// </summary>
	    /// <param name="arg">The parameter of command of type <see cref="CopyFeaturePointsToLibraryParameters"/>.</param>
	    /// <returns>True if at least one features is an <see cref="IAlignment"/>, False otherwise.</returns>
		public static bool CanAddPointsOfInterestFromAlignmentToLibrary(object arg)
		{
			// This local is only assigned further down, after the parameter checks pass.
			var projectPerspective = (ProjectPerspective)null;

			var parameters = arg as CopyFeaturePointsToLibraryParameters;
			if (parameters == null)
				return false;

			var documentContext = (IDocumentContext)parameters.DocumentContext;
			if (documentContext == null)
				return false;

			if (parameters.Features == null)
				return false;

			// Features are resolved through the project perspective, so outside a project
			// perspective the command is disabled.
			projectPerspective = documentContext.Perspective as ProjectPerspective;
			if (projectPerspective != null)
			{
				var selectedAlignments = parameters.Features.Select(f => f.GetObject(projectPerspective.Resolver)).OfType<IAlignment>();
				// An alignment without a horizontal part yields no tangency points, so at least
				// one selected alignment must have one.
				return selectedAlignments.Any(a => a.Horizontal != null);
			}

			return false;
		}

		/// <summary>
		/// Determines whether this instance can copy feature to alignment.
		/// </summary>
		/// <param name="containsShape">The contains shape.</param>
		/// <returns></returns>
		public static bool CanCopyFeatureToAlignment(IContainsShape containsShape)
		{
			// Only features can be copied; other shape holders are rejected.
			var feature = containsShape as IFeature;

			if (feature == null)
				return false;

			// Library objects and existing alignments are excluded, so the command never
			// re-imports library content or copies an alignment.
			if (feature.IsLibraryObject())
				return false;

			if (feature is Alignment)
				return false;

			// Circles and ellipses are accepted even if they are not curves, because
			// ConvertFeature explodes them into polylines.
			if (feature.Shape is Circle)
				return true;

			if (feature.Shape is Ellipse)
				return true;

			if (feature.Shape is ICurve)
				return true;

			return false;
		}
		/// <summary>
		/// Determines whether this instance can copy feature to road.
		/// </summary>
		/// <param name="containsShape">The contains shape.</param>
		/// <returns></returns>
		public static bool CanCopyFeatureToRoad(IContainsShape containsShape)
		{
			// Roads accept exactly the same inputs as alignments, since each road feature is made
			// by the same conversion.
			return CanCopyFeatureToAlignment(containsShape);
		}

		/// <summary>
		/// Copy valid values in feature list as alignments to library.
		/// </summary>
		/// <param name="documentContext">The document context.</param>
		/// <param name="originalFeatures">The original features.</param>
		/// <exception cref="System.ArgumentNullException">documentContext is null.</exception>
		public static void CopyFeaturesToAlignmentLibrary(IDocumentContext documentContext, IEnumerable<IContainsShape> originalFeatures)
		{
			if (documentContext == null)
				throw new ArgumentNullException("documentContext");

			// True makes full alignments rather than string lines; a fresh dictionary means each
			// call creates its own new layers.
			var newFeatures = CreateAlignments(documentContext, originalFeatures, true, new Dictionary<string, Layer>());

			// Features that come back as null from ConvertFeature are already dropped, so every
			// entity here is a converted alignment.
			CreateEntities(documentContext, newFeatures.Cast<IEntity>(), null);
		}

		/// <summary>
		/// Copy valid values in feature list as road components to road library.
		/// </summary>
		/// <param name="documentContext">The document context.</param>
		/// <param name="originalFeatures">The original features.</param>
		/// <exception cref="System.ArgumentNullException">1) documentContext is null.
		/// 2) originalFeatures is null.</exception>
		public static void CopyFeatureToRoadLibrary(IDocumentContext documentContext, IEnumerable<IContainsShape> originalFeatures)
		{
			if (documentContext == null)
				throw new ArgumentNullException("documentContext");

			if (originalFeatures == null)
				throw new ArgumentNullException("originalFeatures");

			// Materialised once because the list is filtered two ways below and also scanned for a
			// data source.
			var features = originalFeatures.ToList();

			// This cast throws unless the document has a project perspective.
			var settings = ((ProjectPerspective)documentContext.Perspective).CADConversionSettings.Current;

			var existingRoadNames = documentContext.QueryCache.Roads.Select(r => r.Name).ToHashSet();

			// Only non-alignment features are converted, and they become string lines (false);
			// existing alignments are added unchanged afterwards.
			var newFeatures = CreateAlignments(documentContext, features.Where(f => !(f is IAlignment)), false,
				new Dictionary<string, Layer>());
			newFeatures.AddRange(features.OfType<IAlignment>());

			// The road name comes from the first groupable feature's data source, or from the
			// template when none exists or the settings say to use it.
			var newRoad = new Road
			{
				Name = GenerateRoadId(
					settings,
					existingRoadNames,
					features.OfType<IGroupable>().FirstOrDefault()?.DataSource),
				DateTime = DateTime.Now,
				DataSource = DataSource.UserEntered
			};

			// Every alignment in the list becomes a string line of the road, including existing
			// alignments passed through unchanged.
			newRoad.StringLines.AddRange(
				newFeatures.OfType<IAlignment>());

			// One surface element holds one component per feature, so a selection of three
			// features gives a road with one element of three components.
			var surfaceElement = new RoadElement { Name = newRoad.Name };
			foreach (var newFeature in newFeatures)
			{
				surfaceElement.Components.Add(new RoadElementComponent
				{
					Feature = newFeature
				});
			}

			newRoad.RoadElements.Add(surfaceElement);

			// Only the road itself is created; its string lines and components are reached through
			// it.
			CreateEntities(documentContext, new[] { newRoad }, null);
		}

		/// <summary>
		/// Creates the given entities in the document.
		/// </summary>
		/// <param name="documentContext">The document context.</param>
		/// <param name="newEntities">The new entities.</param>
		/// <param name="succeeded">The success handler.</param>
		public static void CreateEntities(IDocumentContext documentContext, IEnumerable<IEntity> newEntities, Action<IEnumerable<IEntity>> succeeded)
		{
			// Entities that are not concrete Entity instances are skipped in the operation but are
			// still passed to the success handler.
			var op = Operation.Factory.NewSingleOrCompositeOperation(newEntities.OfType<Entity>().Select(Operation.Factory.NewCreateOperation));

			// The handler is passed as the History.Do callback and is optional; notifications are
			// switched off for this operation.
			documentContext.Catalog.History.Do(op, _ =>
			{
				succeeded?.Invoke(newEntities);
			}, OperationNotificationOptions.None);
		}

		/// <summary>
		/// Generates the track identifier.
		/// </summary>
		/// <param name="settings">The settings.</param>
		/// <param name="alignmentNames">The alignment names.</param>
		/// <param name="isAlignment">if set to <c>true</c> [is alignment].</param>
		/// <param name="layer"></param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">1) settings is null.  2) alignmentNames is null.</exception>
		public static string GenerateAlignmentId(ICADConversionSettings settings, ISet<string> alignmentNames, bool isAlignment, ILayer layer)
		{
			if (settings == null)
				throw new ArgumentNullException("settings");

			if (alignmentNames == null)
				throw new ArgumentNullException("alignmentNames");

			// The template is chosen by the kind of feature: AlignmentNameTemplate for alignments,
			// StringLineNameTemplate for string lines.
			var alignmentNameTemplate = isAlignment ? settings.AlignmentNameTemplate : settings.StringLineNameTemplate;

			// When the template switch is off and the source layer has a name, the layer name
			// replaces the template; with no layer or a blank name, the template stays.
			if (isAlignment && !settings.UseAlignmentNameTemplate)
			{
				if (!String.IsNullOrEmpty(layer?.Name))
					alignmentNameTemplate = layer.Name;
			}

			if (!isAlignment && !settings.UseStringLineNameTemplate)
			{
				if (!String.IsNullOrEmpty(layer?.Name))
					alignmentNameTemplate = layer.Name;
			}

			// For alignments the choice between prefix and suffix numbering follows
			// AlignmentNamingScheme, while for string lines it follows RoadNamingScheme.
			var aligmentName = (isAlignment ? settings.AlignmentNamingScheme == CADConversionSettings.ConversionNamingScheme.String : settings.RoadNamingScheme == CADConversionSettings.ConversionNamingScheme.String)
				? NumberedNameBuilder.GetSequentialNameWithPrefix(alignmentNameTemplate, alignmentNames)
				: NumberedNameBuilder.GetSequentialNameWithSuffix(alignmentNameTemplate, alignmentNames);

			// The chosen name is added to the caller's set, so the next call in the same batch
			// sees it as taken.
			alignmentNames.Add(aligmentName);
			return aligmentName;
		}

		private static bool CanCopyAllFromLayerToAlignmentLibrary(object arg)
		{
			// Guard for the copy-all-from-layer command; a wrong parameter type is treated as
			// disabled.
			var parameters = arg as CopyAllFromLayerToLibraryParameters;

			if (parameters?.DocumentContext == null)
				return false;

			// A reference layer enables the command straight away, without looking at the
			// features.
			if (parameters.Layer != null && parameters.Layer.LayerKind == LayerKind.Reference)
				return true;

			if (parameters.Features == null)
				return false;

			// Otherwise at least one feature must resolve and not be a library object; unresolved
			// providers give null and do not count.
			return parameters.Features
				.Select(f => AlignmentConverter.CreateFeature(parameters.DocumentContext, f))
				.Any(IsReferenceFeature);
		}

		private static bool CanCopyFeatureToAlignmentLibrary(object arg)
		{
			// The command is enabled when any selected feature resolves and passes
			// CanCopyFeatureToAlignment.
			var parameters = arg as CopyFeatureToAlignmentLibraryParameters;
			if (parameters == null)
				return false;

			var documentContext = parameters.DocumentContext;

			if (documentContext == null)
				return false;

			var selectedFeatures = parameters.Features
				.Select(f => AlignmentConverter.CreateFeature(parameters.DocumentContext, f));

			return selectedFeatures.OfType<IContainsShape>().Any(AlignmentConverter.CanCopyFeatureToAlignment);
		}

		private static bool CanCopyFeatureToRoadLibrary(object arg)
		{
			// Same rule as the alignment guard, but checked through CanCopyFeatureToRoad.
			var parameters = arg as CopyFeatureToRoadLibraryParameters;

			if (parameters == null)
			{
				return false;
			}

			var documentContext = parameters.DocumentContext;

			if (documentContext == null)
			{
				return false;
			}

			var selectedFeatures = parameters.Features
				.Select(f => AlignmentConverter.CreateFeature(parameters.DocumentContext, f));

			return selectedFeatures.OfType<IContainsShape>().Any(AlignmentConverter.CanCopyFeatureToRoad);
		}

		private static Alignment ConvertFeature(object containsShape, bool isAlignment)
		{
			// Works on a clone, so setting the dimension below never changes the source feature's
			// shape.
			var shape = ((IContainsShape)containsShape).Shape.Clone();
			if (shape == null)
				return null;

			// Start values that any real height replaces; only XY and XYZ vertices update them,
			// while Z-only vertices do not.
			var minimumHeight = double.MaxValue;
			var maximumHeight = double.MinValue;
			// Vertex counts by kind: index 0 for Z, 1 for XY, 2 for XYZ.
			var dimensionCounter = new[] { 0, 0, 0 };

			foreach (var vertex in shape.GetConstructionVertices())
			{
				switch (vertex.GetDimension())
				{
					case DimensionKind.Z:
						dimensionCounter[0]++;
						break;
					case DimensionKind.XY:
						dimensionCounter[1]++;
						minimumHeight = System.Math.Min(minimumHeight, vertex.GetZ());
						maximumHeight = System.Math.Max(maximumHeight, vertex.GetZ());
						break;
					case DimensionKind.XYZ:
						dimensionCounter[2]++;
						minimumHeight = System.Math.Min(minimumHeight, vertex.GetZ());
						maximumHeight = System.Math.Max(maximumHeight, vertex.GetZ());
						break;
				}
			}

			// Majority vote for the shape dimension. Counts 3,1,1 give Z because 3 > 2; 1,3,2 give
			// XY because 3 > 2; 0,1,1 give XYZ because 1 > 1 fails and 1 > 0 holds; a shape with
			// no vertices is rejected.
			if (dimensionCounter[0] > dimensionCounter[1] + dimensionCounter[2])
			{
				((Shape)shape).Dimension = DimensionKind.Z;
			}
			else if (dimensionCounter[1] > dimensionCounter[2])
			{
				((Shape)shape).Dimension = DimensionKind.XY;
			}
			else if (dimensionCounter[2] > 0)
			{
				((Shape)shape).Dimension = DimensionKind.XYZ;
			}
			else
			{
				return null;
			}

			// Curves are used as they are, circles and ellipses are exploded into polylines, and
			// any other shape cannot be converted.
			var curve = shape as ICurve;
			if (curve == null)
			{
				var circle = shape as Circle;
				if (circle != null)
				{
					curve = ExplodeGeometry(circle);
				}
				else
				{
					var ellipse = shape as Ellipse;
					if (ellipse == null)
						return null;

					curve = ExplodeEllipse(ellipse);
				}
			}

			if (curve == null)
				return null;

			var newFeature = new Alignment
			{
				DateTime = DateTime.Now,
				DataSource = DataSource.UserEntered
			};

			// String lines are alignments with the StringLine flag set on top of the default
			// flags.
			if (!isAlignment)
			{
				newFeature.AlignmentFlags = newFeature.AlignmentFlags | AlignmentFlags.StringLine;
			}

			// A curve that reports dimension Z gets only a horizontal part and no vertical one.
			if (curve.GetDimension() == DimensionKind.Z)
			{
				newFeature.Horizontal = CreateHorizontalAlignment(curve);
				newFeature.Horizontal.DateTime = newFeature.DateTime;
			}
			else if (MathPrecision.AlmostEqual(minimumHeight, maximumHeight))
			{
				newFeature.Horizontal = CreateHorizontalAlignment(curve);
				newFeature.Horizontal.DateTime = newFeature.DateTime;
				newFeature.Vertical = CreateVerticalAlignment(newFeature.Horizontal.Shape, minimumHeight);
				newFeature.Vertical.DateTime = newFeature.DateTime;
			}
			else
			{
				// Curves whose heights vary become a 3D alignment only, with no horizontal or
				// vertical part.
				newFeature.Alignment3D = new Alignment3D
				{
					Shape = CurveUtils.DistinctCollinear2D(curve, 0.001, ShapeBuilder.MaxCollinearityError, 5)
				};
			}

			return newFeature;
		}

		private static void CopyAllFromLayerToAlignmentLibrary(object arg)
		{
			var parameters = arg as CopyAllFromLayerToLibraryParameters;
			if (parameters?.DocumentContext == null)
				return;

			IDocumentContext documentContext = parameters.DocumentContext;
			// Layers are matched by name, so a set removes duplicates when several features share
			// a layer.
			var layerNames = new HashSet<string>();
			var layer = parameters.Layer;

			// An explicit layer wins; otherwise the layer names of the resolved features are
			// collected, skipping unresolved features and blank names.
			if (layer != null)
			{
				layerNames.Add(layer.Name);
			}
			else if (parameters.Features != null)
			{
				parameters.Features
					.Select(f => f.GetObject(documentContext.Resolver))
					.Where(f => !string.IsNullOrEmpty(f?.Layer?.Name))
					.ForEach(f => layerNames.Add(f.Layer.Name));
			}

			// Without any layer name nothing is selected, so the command ends with no history
			// entry.
			if (layerNames.Count == 0)
				return;

			// Takes every cached feature on the collected layers that CanCopyFeatureToAlignment
			// accepts, not only the selected ones.
			var features = ((IQueryCache)documentContext.QueryCache).Features
				.Where(f => CanCopyFeatureToAlignment(f) && layerNames.Contains(f.Layer?.Name))
				.OfType<IContainsShape>()
				.ToList();

			((IQueryCache)documentContext.QueryCache).IfcModels
				.Where(m => m.Project != null)
				.ForEach(m => m.Transform(
					o => layerNames.Contains(o.Layer?.Name),
					o => features.Add((IContainsShape)o)));

			// Everything is converted as full alignments, and new layers are shared across the
			// batch through one dictionary.
			var newFeatures = CreateAlignments(documentContext, features, true, new Dictionary<string, Layer>());

			// Only FeatureEntity results are recorded, all in one undoable operation.
			documentContext.Catalog.History.Do(
				Operation.Factory.NewSingleOrCompositeOperation(newFeatures.OfType<FeatureEntity>().Select(Operation.Factory.NewCreateOperation)));
		}

		private static void CopyFeatureToAlignmentLibrary(object arg)
		{
			var parameters = arg as CopyFeatureToAlignmentLibraryParameters;

			if (parameters == null)
				return;

			// Resolves the selection, keeps only shape holders the converter accepts, and hands
			// them to the public copy method.
			var features = parameters.Features
				.Select(f => f.GetObject(parameters.DocumentContext.Resolver))
				.OfType<IContainsShape>()
				.Where(CanCopyFeatureToAlignment)
				.ToList();

			CopyFeaturesToAlignmentLibrary(parameters.DocumentContext, features);
		}

		private static void CopyFeatureToRoadLibrary(object arg)
		{
			var parameters = arg as CopyFeatureToRoadLibraryParameters;

			if (parameters == null)
				return;

			// Same filtering as the alignment command, but using the road rule, then builds one
			// road from the result.
			var features = parameters.Features
				.Select(f => f.GetObject(parameters.DocumentContext.Resolver))
				.OfType<IContainsShape>()
				.Where(CanCopyFeatureToRoad)
				.ToList();

			CopyFeatureToRoadLibrary(parameters.DocumentContext, features);
		}

		private static List<IFeature> CreateAlignments(IDocumentContext documentContext,
			IEnumerable<IContainsShape> originalFeatures, bool createAlignments, IDictionary<string, Layer> newLayers)
		{
			// This cast throws when the perspective is not a project perspective; callers must
			// only use it inside a project.
			var settings = ((ProjectPerspective)documentContext.Perspective).CADConversionSettings.Current;

			var newFeatures = new List<IFeature>();
			// Alignment and string line IDs share one set, so a new string line never gets the ID
			// of an existing alignment.
			var existingAlignmentNames =
				documentContext.QueryCache.Alignments.Concat(documentContext.QueryCache.StringLines)
					.Select(a => a.FeatureId)
					.ToHashSet();
			// Inputs that are not FeatureEntity are dropped by CreateFeatures before conversion.
			foreach (var containsShape in CreateFeatures(originalFeatures))
			{
				var newFeature = ConvertFeature(containsShape, createAlignments);

				// Shapes that cannot be converted (no vertices, unsupported kind, degenerate
				// ellipse) are skipped silently.
				if (newFeature == null)
					continue;

				// The naming kind follows the converted feature, which depends on the
				// createAlignments flag passed to ConvertFeature.
				newFeature.FeatureId = GenerateAlignmentId(settings, existingAlignmentNames, newFeature.IsAlignment(), containsShape.Layer);

				SetCodeAndLayer(documentContext, containsShape, newFeature, newLayers);

				newFeatures.Add(newFeature);
			}
			return newFeatures;
		}

		private static FeatureEntity CreateFeature(object containsShape)
		{
			// A cast used as a selector; non-FeatureEntity inputs give null, which CreateFeatures
			// filters out.
			return containsShape as FeatureEntity;
		}

		private static IFeature CreateFeature(object documentContext, ObjectProvider<IFeature> featureProvider)
		{
			// A null provider gives null; the object-typed context is cast to IDocumentContext.
			return featureProvider?.GetObject(((IDocumentContext)documentContext).Resolver);
		}

		private static IEnumerable<FeatureEntity> CreateFeatures(IEnumerable<IContainsShape> containsShapes)
		{
			return containsShapes.Select(CreateFeature).WhereNotNull();
		}

		private static HorizontalAlignment CreateHorizontalAlignment(object curve)
		{
			// The shape is reduced with DistinctCollinear2D before segments are built from it.
			var horizontal = new HorizontalAlignment
			{
				Name = Resources.EntityLabel_HorizontalAlignment,
				Shape = CurveUtils.DistinctCollinear2D((ICurve)curve, 0.001, ShapeBuilder.MaxCollinearityError, 5)
			};

			var polyLine = horizontal.Shape as Polyline;
			// A result that is not a polyline becomes a single segment holding the whole shape.
			if (polyLine == null)
			{
				horizontal.Segments.Add(new HorizontalAlignmentSegment {Geometry = new HorizontalCurveSegment {Shape = horizontal.Shape}});
				return horizontal;
			}

			// For a polyline, each node becomes its own segment, so a polyline of a line and an
			// arc gives two segments.
			foreach (var polyLineNode in polyLine)
			{
				horizontal.Segments.Add(new HorizontalAlignmentSegment
				{
					Geometry = new HorizontalCurveSegment {Shape = polyLineNode}
				});
			}

			return horizontal;
		}

		private static IEnumerable<ITechnicalPoint> CreatePointsOfInterest(IDocumentContext documentContext, ObjectProvider<IFeature> feature, ISet<string> existingTechnicalPointIds)
		{
			var pointOfInterestList = new List<ITechnicalPoint>();

			// Each bad input gives an empty list instead of throwing, so one bad feature does not
			// stop the whole command.
			if (feature == null)
			{
				return pointOfInterestList;
			}

			if (documentContext == null)
			{
				return pointOfInterestList;
			}

			var projectPerspective = documentContext.Perspective as ProjectPerspective;
			if (projectPerspective == null)
			{
				return pointOfInterestList;
			}

			var alignment = feature.GetObject(projectPerspective.Resolver) as IAlignment;
			if (alignment == null)
			{
				return pointOfInterestList;
			}

			// Tangency points come from the horizontal and vertical parts, measured from the
			// alignment's start distance.
			var pointsOfInterest = ShapeBuilder.CreateTangencyPoints(alignment.Horizontal, alignment.Vertical, alignment.StartDistanceAlong);
			foreach (var pointOfInterest in pointsOfInterest)
			{
				// The name goes into the shared set at once, so two points with the same label in
				// one batch get different numbers.
				var pointName = GeneratePointOfInterestId(pointOfInterest.PointOfInterest, projectPerspective.InfrastructureSettings.Current, existingTechnicalPointIds);
				var newPointOfInterest = new TechnicalPoint
				{
					Position = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid), pointOfInterest.Position),
					PointRole = PointRole.AlignmentPointOfInterest,
					AbstractPoint = new AbstractPoint(pointName),
					DataSource = DataSource.UserEntered,
					DateTime = DateTime.Now,
				};

				pointOfInterestList.Add(newPointOfInterest);
			}
			return pointOfInterestList;
		}

		private static VerticalAlignment CreateVerticalAlignment(object horizontal, double height)
		{
			// Length of the horizontal curve, used as the distance range of the level profile.
			var length = ((ICurve)horizontal).GetLength();

			// Profile in distance and height, e.g. length 250 and height 12.5 give a segment from
			// (0, 12.5) to (250, 12.5).
			var heightAlignment = new LineSegment(
				new Point3(0, height),
				new Point3(length, height),
				DimensionKind.Z);

			var newVerticalAlignment = new VerticalAlignment
			{
				Name = Resources.EntityLabel_VerticalAlignment,
				Shape = heightAlignment,
				Segments =
				{
					new VerticalAlignmentSegment
					{
						// One segment with zero gradient over the whole length, matching the level
						// line above.
						Geometry = new VerticalLineSegment
						{
							StartHeight = height,
							StartGradient = 0,
							StartDistanceAlong = 0,
							HorizontalLength = length
						}
					}
				}
			};
			return newVerticalAlignment;
		}

		private static ICurve ExplodeGeometry(Circle circle)
		{
			// Explodes a circle into a polyline of two three-point arcs.
			if (circle == null)
			{
				return null;
			}

			var arcEvaluator = new CircularEvaluator(circle);

			var vertices = new List<IPoint3>();
			// Evaluates the circle at the parameters 0, π/2, π and 3π/2, giving four points.
			for (var i = 0; i < 4; i++)
			{
				var point = new Vector3D();
				arcEvaluator.Evaluate((System.Math.PI / 2) * i, out point);
				vertices.Add(new Point3(point, DimensionKind.XYZ));
			}

			var segments = new List<ICurve>();
			// Points 0,1,2 give the first half and points 2,3,0 the second, so the polyline closes
			// at its start point.
			segments.Add(new Arc(vertices[0], vertices[1], vertices[2], DimensionKind.XYZ));
			segments.Add(new Arc(vertices[2], vertices[3], vertices[0], DimensionKind.XYZ));
			// The arcs are built as XYZ, while the polyline takes the circle's own dimension.
			return new Polyline(segments, circle.Dimension);
		}

		private static ICurve ExplodeEllipse(object ellipse)
		{
			if (ellipse == null)
			{
				return null;
			}

			var ellipseShape = (Ellipse)ellipse;

			// A major radius of almost zero is degenerate and cannot be converted.
			if (MathPrecision.AlmostZero(ellipseShape.MajorRadius))
			{
				return null;
			}

			// Radii closer than 0.001 are treated as a circle: major 10.0005 and minor 10 give a
			// circle of radius 10.0005.
			if (System.Math.Abs(ellipseShape.MajorRadius - ellipseShape.MinorRadius) < 0.001)
			{
				return ExplodeGeometry(new Circle(
					((PlaneShape)ellipse).Normal,
					(IPoint3)ellipseShape.Center, ellipseShape.MajorRadius, ellipseShape.Dimension));
			}

			// Other ellipses become a polyline built from the face boundaries, always as XYZ.
			return new Polyline(((PlaneFace)ellipse).GetBoundaries(), DimensionKind.XYZ);
		}

		private static string GeneratePointOfInterestId(PointOfInterest pointOfInterest,
			object infrastructureSettings, ISet<string> existingTechnicalPointIds)
		{
			// The label built from the point of interest and the infrastructure settings is the
			// base for the sequential name.
			var pointOfInterestName = NumberedNameBuilder.GetSequentialNameWithPrefix(
				Conversion.ToHorizontalPointOfInterestLabelString(pointOfInterest, ((IInfrastructureSettings)infrastructureSettings)), existingTechnicalPointIds);
			existingTechnicalPointIds.Add(pointOfInterestName);
			return pointOfInterestName;
		}

		private static string GenerateRoadId(ICADConversionSettings settings, ISet<string> roadNames, Alrinor.Sprout.Dom.IDataSource dataSource)
		{
			// The template switch works as for alignments, but the fallback is the data source
			// name without its extension: a source named site.dxf gives site.
			var roadNameTemplate = settings.RoadNameTemplate;


			if (!settings.UseRoadNameTemplate)
			{
				if (!String.IsNullOrEmpty(dataSource?.Name))
					roadNameTemplate = Path.GetFileNameWithoutExtension(dataSource.Name);
			}


			// The naming scheme chooses between prefix and suffix numbering; the chosen name is
			// added to the set so later roads in the batch see it as taken.
			var roadName = (settings.RoadNamingScheme == CADConversionSettings.ConversionNamingScheme.String)
				? NumberedNameBuilder.GetSequentialNameWithPrefix(roadNameTemplate, roadNames)
				: NumberedNameBuilder.GetSequentialNameWithSuffix(roadNameTemplate, roadNames);

			roadNames.Add(roadName);
			return roadName;
		}

		private static ILayer GetOrCreateLayer(object project, IDictionary<string, Layer> newCreatedLayer, object sourceLayer)
		{
			var detailLayerProvider = ((ProjectPerspective)project).LayerProvider;

			var sourceLayer1 = (ILayer)sourceLayer;

			// A source without a layer maps to the default layer name.
			var layerFromProjectName = sourceLayer1?.Name ?? Properties.Resources.LibraryConverter_DefaultLayerName;

			// An existing thematical layer with the same name is reused, so no new layer is made.
			var layerFromProject = detailLayerProvider.ThematicalLayers.FirstOrDefault(l => string.Equals(l.Name, layerFromProjectName));
			if (layerFromProject != null)
			{
				return layerFromProject;
			}

			if (sourceLayer1 == null)
			{
				// Layers are created at most once per name per batch through the shared
				// dictionary; the default layer is drawn in gray.
				return newCreatedLayer.GetOrAdd(Properties.Resources.LibraryConverter_DefaultLayerName, (n) =>
				{
					return new Layer
					{
						DataSource = DataSource.UserEntered,
						Name = n,
						LayerKind = LayerKind.User,
						Style = new FeatureStyle
						{
							StrokeColor = Color.Gray,
						},
					};
				});
			}

			// A new layer for a named source copies a clone of the source style, so later edits to
			// either style stay apart.
			return newCreatedLayer.GetOrAdd(sourceLayer1.Name, n1 => new Layer
			{
				DataSource = DataSource.UserEntered,
				Name = n1,
				LayerKind = LayerKind.User,
				Style = sourceLayer1.Style.Clone(),
			});
		}

		private static bool IsReferenceFeature(object feature)
		{
			if (feature == null)
				return false;

			// Any resolved feature that is not a library object counts here.
			return !((IFeature)feature).IsLibraryObject();
		}

		private static void RegisterCommands()
		{
			// Each command is registered under its resource title with an action and a guard;
			// UnregisterCommands uses the same titles.
			ProjectCommandEnforcer.CreateAndRegister(
				Properties.Resources.CopyFeaturesToAlignmentLibraryCommand_Title,
				CopyFeatureToAlignmentLibrary,
				CanCopyFeatureToAlignmentLibrary);

			ProjectCommandEnforcer.CreateAndRegister(
				Properties.Resources.CopyAllFromLayerToLibraryCommand_Title,
				CopyAllFromLayerToAlignmentLibrary,
				CanCopyAllFromLayerToAlignmentLibrary);

			ProjectCommandEnforcer.CreateAndRegister(
				Properties.Resources.CopyFeaturesToRoadLibraryCommand_Title,
				CopyFeatureToRoadLibrary,
				CanCopyFeatureToRoadLibrary);

			ProjectCommandEnforcer.CreateAndRegister(
				Properties.Resources.AddPointsOfInterestFromAlignmentToLibraryCommand_Title,
				AddPointsOfInterestFromAlignmentToLibrary,
				CanAddPointsOfInterestFromAlignmentToLibrary);
		}

		private static void SetCodeAndLayer(object documentContext, object containsLayer, object newFeature,
			IDictionary<string, Layer> newCreatedLayer)
		{
			var containsLayer1 = (IContainsLayer)containsLayer;

			var projectPerspective = (ProjectPerspective)((IDocumentContext)documentContext).Perspective;

			var settings = projectPerspective.CADConversionSettings.Current;

			// The target layer comes from settings: AlignmentLayer for alignments, StringLineLayer
			// for string lines.
			var layerName = ((Alignment)newFeature).IsAlignment() ? settings.AlignmentLayer : settings.StringLineLayer;
			var defaultCode = settings.AlignmentCode;
			var defaultCodeAttributes = settings.AlignmentCodeAttributes;

			// Without a configured layer, the source layer's name is looked up among the project's
			// thematical layers, and only when none matches is one found or created.
			if (string.IsNullOrEmpty(layerName))
			{
				var projectLayer = (ILayer)null;
				if (containsLayer1.Layer != null)
				{
					projectLayer = projectPerspective.LayerProvider.ThematicalLayers.FirstOrDefault(l => l.Name == containsLayer1.Layer.Name);
				}

				((IFeature)newFeature).Layer = projectLayer ?? AlignmentConverter.GetOrCreateLayer(projectPerspective, newCreatedLayer, containsLayer1.Layer);
			}
			else
			{
				((IFeature)newFeature).Layer = projectPerspective.LayerProvider.ThematicalLayers.FirstOrDefault(l => l.Name == layerName);
			}

			// One default code applies to both kinds; no code, or a code the lookup table does not
			// know as a feature code, leaves the feature uncoded.
			if (string.IsNullOrEmpty(defaultCode))
			{
				return;
			}

			CodeInfo code;
			if (!projectPerspective.CodeLookupTable.TryGet(defaultCode, CodeKind.Feature, out code))
			{
				return;
			}

			// Reuses the feature's instance of this code if there is one, so applying again does
			// not add a duplicate.
			var codeInstance = ((IFeature)newFeature).GetOrAddCodeInstance(code.Code.Name, DataSource.UserEntered);

			if (defaultCodeAttributes != null && defaultCodeAttributes.Count > 0)
			{
				// Attributes are only applied when some are configured.
				ApplyCodeAttributes(code, codeInstance, defaultCodeAttributes);
			}
		}

		private static void UnregisterCommands()
		{
			CommandProvider.Instance.UnregisterCommand(Properties.Resources.CopyFeaturesToAlignmentLibraryCommand_Title);
			CommandProvider.Instance.UnregisterCommand(Properties.Resources.CopyAllFromLayerToLibraryCommand_Title);
			CommandProvider.Instance.UnregisterCommand(Properties.Resources.CopyFeaturesToRoadLibraryCommand_Title);
			CommandProvider.Instance.UnregisterCommand(Properties.Resources.AddPointsOfInterestFromAlignmentToLibraryCommand_Title);
		}

        private static void ApplyCodeAttributes(CodeInfo code, ICodeInstance ci, IDictionary<string, object> configuredCodeAttributes)
        {
            if (configuredCodeAttributes == null)
                return;

            // Only attributes that the code defines and the settings configure are set; configured
            // names the code does not define are ignored.
            foreach (var attribute in code.Code.Attributes)
            {
                var value = (object)null;
                if (!configuredCodeAttributes.TryGetValue(attribute.Name, out value))
                    continue;

                // The attribute dictionary is created only when the first value is written.
                if (ci.Attributes == null)
                    ci.Attributes = new Dictionary<string, object>();

                // A configured value overwrites any existing value for the same attribute name.
                ci.Attributes[attribute.Name] = value;
            }
        }
	}
}
