using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Members the shape manager's pieces call that none of them holds.
    /// </summary>
    public partial class ShapeManager
    {
        /// <summary>Key of the generic settings that keep the hidden entity ids.</summary>
        private const string SettingIdentifier = "ShapeManager";

        /// <summary>Property of those settings that holds the hidden entity ids.</summary>
        private const string HiddenEntityIdsSettingProperty = "HiddenEntityIds";

        /// <summary>Raised when the virtual overlay group is cleared.</summary>
        public event EventHandler VirtualOverlayGroupChanged;

        private LayerProvider GetLayerProvider()
        {
            return Context?.LayerProvider;
        }

        private PredefinedLayers GetPredefinedLayers()
        {
            return Context?.PredefinedLayers;
        }

        private IDocumentContext GetDocumentContext()
        {
            return Context?.DocumentContext;
        }

        /// <summary>
        /// A shape is highlighted unless its layer is hidden; shapes without a domain layer always
        /// are.
        /// </summary>
        private static bool AcceptShape(ILayer layer, LayeredStyledShape shape)
        {
            return layer == null || layer.IsVisible;
        }

        /// <summary>
        /// Maps the layer's data source to the dynamic layer that references it, as AddEntity does
        /// for the layers it meets.
        /// </summary>
        private void AddEntityDataSourceReferenceLayers(ILayer layer)
        {
            if (layer == null || layer.LayerKind != LayerKind.Dynamic)
            {
                return;
            }

            var dataSource = (layer as IGroupable)?.DataSource;
            if (dataSource != null && !dataSource.IsPredefined())
            {
                dataSourceReferenceLayers.GetOrAdd(dataSource.Id(), _ => new StringIdSet()).Add(layer.Id());
            }
        }

        /// <summary>
        /// Sets the bounds to those of every shape that extends them.
        /// </summary>
        private void SetMaximumBoundingBoxes()
        {
            var box = AxisAlignedBox.UndefinedBox;
            foreach (var shape in entityShapeMap.GetShapes())
            {
                if (shape.LayerId == null || !NonBoundingBoxExtendingLayerIds.Contains(shape.LayerId))
                {
                    shape.Shape?.ExtendBoundingBox(ref box);
                }
            }

            NormalizeBoundingBox(ref box);
            CreateDrawTransformation(box, out AxisAlignedBox viewBox);
            BoundingBox = box;
            ViewBoundingBox = viewBox;
        }

        /// <summary>
        /// Tells the views to move their cameras back to the whole model.
        /// </summary>
        private void ResetCamera()
        {
            ShapesLoaded?.Invoke(this, new ShapesLoadedEventArgs(true, DrawTransformation, DrawTransformation));
        }

        /// <summary>
        /// Brings the shapes up to date with a model change: a reload reads the whole model again;
        /// otherwise the new, modified and removed entities, and the predefined layers whose
        /// settings changed, are updated.
        /// </summary>
        public void UpdateModelChanged(ModelChangedEventArgs message)
        {
            if (Context == null || Context.IsEmpty)
            {
                return;
            }

            if (message.Reload)
            {
                ReloadAsync(Context.QueryCache, message.ResetCamera);
                return;
            }

            var modifiedLayers = GetModifiedLayers(message, true, true, true, out _);
            UpdateAsync(
                (message.NewEntities ?? Enumerable.Empty<IEntity>()).OfType<Identifyable>().ToList(),
                (message.ModifiedEntities ?? Enumerable.Empty<IEntity>()).OfType<Identifyable>().Concat(modifiedLayers.OfType<Identifyable>()).ToList(),
                (message.RemovedEntities ?? Enumerable.Empty<IEntity>()).OfType<Identifyable>().ToList());
        }

        /// <summary>
        /// The entity result of a shape hit: the hit shape's entity, or null when the shape
        /// belongs to none.
        /// </summary>
        private static IntersectionResult TranslateResult(IntersectionResult<StyledShape> result, Ray3 ray)
        {
            var shape = result.Parent as LayeredStyledShape;
            if (shape?.ObjectReference == null)
            {
                return null;
            }

            return new IntersectionResult(shape.ObjectReference, result.Item.Shape, result.Primitve, result.DistanceOnRay, result.DistanceToRay);
        }
    }

    /// <summary>
    /// Ids of data sources as the shape map keys them: a data-source reference's root id.
    /// </summary>
    internal static class DataSourceRef
    {
        public static string ToDataSourceId(IObjectReference reference)
        {
            return reference?.RootId;
        }
    }

    internal static class Constants
    {
        /// <summary>Suffix of a root id that stands for every entry of the root.</summary>
        public const string ObjectReferenceEntryKey = ":";
    }
}
