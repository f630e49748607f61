using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Interactivity.Properties;

namespace Alrinor.Sprout.Interactivity
{
	/// <summary>
	/// Class used for converting graphic libraries into a SPROUT project.
	/// </summary>
	public abstract partial class LibraryConverter
	{
		#region ConvertFeature

		private static FeatureEntity ConvertFeature(
			Dom.Persistence.Settings.CADConversionSettings settings,
			NameProvider nameProvider, object feature, IContainsShape containsShape, double excludeHeightMaximumError,
			out ICollection<TechnicalPoint> newTechnicalPoints)
		{
#if OTHER_DOMAIN_VERSION
			bool is3D = IsFeatureForced3D(feature);
#else
			bool is3D = false;
#endif

			var visitor = new PointConvertingVisitor(nameProvider, settings, is3D,
				GetCoordinateReferenceSystem(settings, containsShape), excludeHeightMaximumError);

			var shape = (IShape)visitor.Visit(((IContainsShape)feature).Shape);

			// The dimension is only recomputed for features forced to 3D, and only when heights
			// are imported or dimension detection is on. Otherwise the visitor's result is used
			// unchanged.
			if (shape != null && is3D && (settings.ImportHeights || settings.DetectDimension))
			{
				int count1D = 0, count2D = 0, count3D = 0;

				foreach (var dimension in shape.GetConstructionVertices().Select(p => p.GetDimension()))
				{
					switch (dimension)
					{
						case DimensionKind.Z:
							++count1D;
							break;

						case DimensionKind.XY:
							++count2D;
							break;

						case DimensionKind.XYZ:
							++count3D;
							break;
					}
				}

				// Use the dimension that most of the vertices have
				if (count1D > count2D + count3D)
				{
					((Shape)shape).Dimension = DimensionKind.Z;
				}
				else if (count2D > count3D)
				{
					((Shape)shape).Dimension = DimensionKind.XY;
				}
				else if (count3D > 0)
				{
					((Shape)shape).Dimension = DimensionKind.XYZ;
				}
			}

			FeatureEntity importedFeature;

			// A closed curve becomes an Area. Only a partial copy of the source feature is taken,
			// because the source may be a Line. The polygon keeps the dimension decided above.
			if (settings.ConvertClosedLineToArea && shape is ICurve curve && curve.IsClosed)
			{
				importedFeature = new Area();
				CloneFactory.Default.PartialCopyFrom(importedFeature, (FeatureEntity)feature);
				shape = new Polygon(new[] { curve }, shape.GetDimension());
			}
			else
			{
				importedFeature = ((FeatureEntity)feature).Clone();
			}

			// The clone must not keep the source's code instances. Codes are assigned later from
			// the settings or from the source data.
			importedFeature.ClearCodeInstances();

			var surface = importedFeature as Surface;
			if (surface != null)
			{
				// Surface references are cleared before the new shape is set, and refreshed
				// afterwards against it.
				surface.ClearReferences();
			}

			// Made transient, so it gets a new id and the imported feature distinct from the source it was cloned from.
			importedFeature.MakeTransient();
			importedFeature.DataSource = DataSource.UserEntered;
			importedFeature.Shape = shape;

			if (is3D)
			{
				// Features forced to 3D always get the local CRS, whatever reference system the
				// visitor was given.
				importedFeature.CRS = (ICoordinateReferenceSystem)CoordinateReferenceSystem.LocalGrid;
			}

			if (surface != null)
			{
				((ISurface)surface).UpdateReferencesIfRequired();
			}

			// These points must receive layers and codes through one of the SetCodeAndLayer
			// overloads.
			newTechnicalPoints = visitor.NewTechnicalPoints;
			return importedFeature;
		}

		private static bool CanCopyCurve(object curve)
		{
			if (!(curve is Polyline))
			{
				return true;
			}

			// A polyline is copyable only if every part is. Any object that is not a Polyline
			// counts as copyable.
			return ((Polyline)curve).All(CanCopyCurve);
		}

		private static bool ShouldReplacePoints(object feature)
		{
			return !(feature is ISurface);
		}

		private static FeatureEntity CreateFeature(IContainsShape containsShape)
		{
			var importedFeature = containsShape as FeatureEntity;

			// Figures and IFC objects are turned into a 3D Line built from their line segments. A
			// shape without line segments yields null, so callers of CreateFeatures must expect
			// null entries.
			if (containsShape is IFigure || containsShape is IfcObject)
			{
				var me = containsShape.Shape as IContainsLineSegments;
				if (me == null)
				{
					return null;
				}

				var line = new Line();
				((CloneFactory)CloneFactory.Default).PartialCopyFrom<FeatureEntity>(line, importedFeature);

				line.Shape = new Polyline(me.GetLineSegments(), DimensionKind.XYZ);
				return line;
			}

			if (importedFeature != null)
			{
				return importedFeature;
			}

			return null;
		}

		private static IEnumerable<FeatureEntity> CreateFeatures(IEnumerable<IContainsShape> containsShapes)
		{
			// This is lazy: each shape is converted only while the result is enumerated.
			return containsShapes.Select(CreateFeature);
		}

		private static void SetCodeAndLayer(IDocumentContext documentContext, ICollection<TechnicalPoint> newTechnicalPoints, object sourceLayer, IDictionary<string, Alrinor.Sprout.Dom.Features.Layer> newCreatedLayer)
		{
			var project = (ProjectPerspective)documentContext.Perspective;
			var currentCadConversionSettings = project.CADConversionSettings.Current;
			var pointLayer = currentCadConversionSettings.PointLayer;
			var pointCode = currentCadConversionSettings.PointCode;
			var attributes = currentCadConversionSettings.PointCodeAttributes;

			var note = currentCadConversionSettings.PointCodeInformation;
			var ann1 = currentCadConversionSettings.PointCodeAnnotation1;
			var ann2 = currentCadConversionSettings.PointCodeAnnotation2;
			var ann3 = currentCadConversionSettings.PointCodeAnnotation3;
			var ann4 = currentCadConversionSettings.PointCodeAnnotation4;

			// The note block is written only if at least one text is set. All five fields are then
			// overwritten, including with empty values.
			var setNote = !string.IsNullOrEmpty(note) || !string.IsNullOrEmpty(ann1) || !string.IsNullOrEmpty(ann2) ||
				!string.IsNullOrEmpty(ann3) || !string.IsNullOrEmpty(ann4);

			// A configured point layer that does not exist in the project leaves the points'
			// layers untouched. It does not fall back to the source layer.
			if (!string.IsNullOrEmpty(pointLayer))
			{
				var layerByConfigName =
					project.LayerProvider.ThematicalLayers.FirstOrDefault(l => l.Name == pointLayer);

				if (layerByConfigName != null)
				{
					foreach (var t in newTechnicalPoints)
					{
						t.AbstractPoint.Layer = layerByConfigName;
					}
				}
			}
			else
			{
				var l = GetOrCreateLayer(project, newCreatedLayer, sourceLayer);
				foreach (var t in newTechnicalPoints)
				{
					t.AbstractPoint.Layer = l;
				}
			}

			// An unknown configured point code is skipped without any report.
			if (!string.IsNullOrEmpty(pointCode))
			{
				var codeByConfigName = project.CodeLookupTable.Codes.FirstOrDefault(c => c.Code.Name == pointCode);

				if (codeByConfigName != null)
				{
					foreach (var t in newTechnicalPoints)
					{
						var codeInstance = t.AbstractPoint.GetOrAddCodeInstance(codeByConfigName.Code.Name, DataSource.UserEntered);
						ApplyCodeAttributes(codeByConfigName, codeInstance, attributes);
					}
				}
			}

			if (setNote)
			{
				foreach (var t in newTechnicalPoints)
				{
					if (t.Info == null)
					{
						t.Info = new PointInfo();
					}
					t.Info.Note = note;
					t.Info.Annotation1 = ann1;
					t.Info.Annotation2 = ann2;
					t.Info.Annotation3 = ann3;
					t.Info.Annotation4 = ann4;
				}
			}
		}

		private static void SetCodeAndLayerFromSource(IDocumentContext documentContext,
			ICollection<TechnicalPoint> newTechnicalPoints, object sourceLayer, IDictionary<string, Alrinor.Sprout.Dom.Features.Layer> newCreatedLayer,
			object sourceCodeId, IDictionary<string, object> sourceCodeAttributes)
		{
			SetLayerFromSource(documentContext, newTechnicalPoints, sourceLayer, newCreatedLayer);

			var project = documentContext.Perspective as ProjectPerspective;
			Dom.Coding.CodeInfo codeInfo;
			// The source code id is looked up only as a point code. Ids that match no point code
			// leave the points uncoded.
			if (!string.IsNullOrEmpty((string)sourceCodeId) && project.CodeLookupTable.TryGet((string)sourceCodeId, CodeKind.Point, out codeInfo))
			{
				foreach (var t in newTechnicalPoints)
				{
					var codeInstance = t.AbstractPoint.GetOrAddCodeInstance(codeInfo.Code.Name, DataSource.UserEntered);
					ApplyCodeAttributes(codeInfo, codeInstance, sourceCodeAttributes);
				}
			}
		}

		private static void SetLayerFromSource(IDocumentContext documentContext, ICollection<TechnicalPoint> newTechnicalPoints, object sourceLayer, IDictionary<string, Alrinor.Sprout.Dom.Features.Layer> newCreatedLayer)
		{
			var project = (ProjectPerspective)documentContext.Perspective;

			var layer = GetOrCreateLayer(project, newCreatedLayer, sourceLayer);
			foreach (var t in newTechnicalPoints)
			{
				t.AbstractPoint.Layer = layer;
			}
		}

		private static void ApplyCodeAttributes(Dom.Coding.CodeInfo code, Dom.Coding.ICodeInstance ci, IDictionary<string, object> configuredCodeAttributes)
		{
			// A null attribute map means nothing to apply. Only attributes that the code defines
			// are copied. Values with names the code does not define are ignored.
			if (configuredCodeAttributes == null)
			{
				return;
			}

			foreach (var attr in code.Code.Attributes)
			{
				if (configuredCodeAttributes.TryGetValue(attr.Name, out var val))
				{
					// The attribute dictionary is created lazily, so a code with no matching
					// attributes keeps a null dictionary.
					if (ci.Attributes == null)
					{
						ci.Attributes = new Dictionary<string, object>();
					}

					ci.Attributes[attr.Name] = val;
				}
			}
		}

		private static void SetCodeAndLayer(
			IDocumentContext documentContext,
			IContainsLayer containsLayer,
			FeatureEntity newFeature,
			IDictionary<string, Alrinor.Sprout.Dom.Features.Layer> newCreatedLayer)
		{
			var project = (ProjectPerspective)documentContext.Perspective;
			var currentCadConversionSettings = project.CADConversionSettings.Current;

			string layerName = null;
			string configuredCodeName = null;
			IDictionary<string, object> configuredCodeAttributes = null;
			CodeKind codeKind = default;

			if (newFeature is Line)
			{
				layerName = currentCadConversionSettings.LineLayer;
				configuredCodeName = currentCadConversionSettings.LineCode;
				configuredCodeAttributes = currentCadConversionSettings.LineCodeAttributes;
				codeKind = CodeKind.Line;
			}
			else if (newFeature is Area)
			{
				layerName = currentCadConversionSettings.AreaLayer;
				configuredCodeName = currentCadConversionSettings.AreaCode;
				configuredCodeAttributes = currentCadConversionSettings.AreaCodeAttributes;
				codeKind = CodeKind.Area;
			}
			else if (newFeature is Surface)
			{
				//Surfaces get a layer but no code
				layerName = currentCadConversionSettings.SurfaceLayer;
			}
			else
			{
				// Features that are not lines, areas or surfaces keep their cloned layer and get
				// no code.
				return;
			}

			if (string.IsNullOrEmpty(layerName))
			{
				if (containsLayer.Layer != null)
				{
					//Apply layer of imported feature
					newFeature.Layer = project.LayerProvider.ThematicalLayers.FirstOrDefault(l => l.Name == containsLayer.Layer.Name) ??
									   GetOrCreateLayer(project, newCreatedLayer, containsLayer.Layer);
				}
				else
				{
					//Apply default layer
					newFeature.Layer = GetOrCreateLayer(project, newCreatedLayer, containsLayer.Layer);
				}
			}
			else
			{
				//Assign layer from configuration
				var layerByConfigName = project.LayerProvider.ThematicalLayers.FirstOrDefault(l => l.Name == layerName);
				if (layerByConfigName != null)
				{
					newFeature.Layer = layerByConfigName;
				}
			}

			if (string.IsNullOrEmpty(configuredCodeName))
			{
				return;
			}

			if (!project.CodeLookupTable.TryGet(configuredCodeName, codeKind, out var codeInfoByConfigName))
			{
				return;
			}

			var codeInstance = newFeature.GetOrAddCodeInstance(codeInfoByConfigName.Code.Name, DataSource.UserEntered);

			// An empty attribute map only skips the copy. The code instance has already been
			// added.
			if (configuredCodeAttributes == null || configuredCodeAttributes.Count <= 0)
			{
				return;
			}

			ApplyCodeAttributes(codeInfoByConfigName, codeInstance, configuredCodeAttributes);
		}

		private static void SetLayerFromSource(IDocumentContext documentContext,
			IContainsLayer containsLayer,
			object newFeature, IDictionary<string, Alrinor.Sprout.Dom.Features.Layer> newCreatedLayer)
		{
			var project = documentContext.Perspective as ProjectPerspective;

			if (newFeature is Line || newFeature is Area || newFeature is Surface)
			{
				if (containsLayer.Layer != null)
				{
					//Apply layer of imported feature
					((IFeature)newFeature).Layer = project.LayerProvider.ThematicalLayers.FirstOrDefault(l => l.Name == containsLayer.Layer.Name) ??
												   GetOrCreateLayer(project, newCreatedLayer, containsLayer.Layer);
				}
				else
				{
					//Apply default layer
					((IFeature)newFeature).Layer = GetOrCreateLayer(project, newCreatedLayer, containsLayer.Layer);
				}
			}
		}

		private static Alrinor.Sprout.Dom.Features.ILayer GetOrCreateLayer(object project, IDictionary<string, Alrinor.Sprout.Dom.Features.Layer> newCreatedLayer, object sourceLayer)
		{
			// A source without a layer maps to the default layer name. Both lookups go by name
			// only.
			var layerFromProjectName = ((Dom.Features.ILayer)sourceLayer)?.Name ?? Resources.LibraryConverter_DefaultLayerName;

			var layerFromProject =
				((ProjectPerspective)project).LayerProvider.ThematicalLayers.FirstOrDefault(layer =>
					layer.Name == layerFromProjectName);

			if (layerFromProject != null)
			{
				return layerFromProject;
			}

			// newCreatedLayer collects layers that are not yet in the project. GetOrAdd keeps one
			// instance per name across calls, so features that share a source layer end up on the
			// same new layer.
			if (((Dom.Features.ILayer)sourceLayer) == null)
			{
				return newCreatedLayer.GetOrAdd(Resources.LibraryConverter_DefaultLayerName,
					name => new Alrinor.Sprout.Dom.Features.Layer { Name = name });
			}

			return newCreatedLayer.GetOrAdd(((Dom.Features.ILayer)sourceLayer).Name,
				name => new Alrinor.Sprout.Dom.Features.Layer { Name = name });
		}

		#endregion ConvertFeature
	}
}
