using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Interactivity
{
	/// <summary>
	/// Class to host and manage shapes.
	/// </summary>
    public partial class ShapeManager : IDisposable
							  , IShapeManager
							  , IIntersectionProvider
    {
		/// <summary>
		/// Updates shapes that has been added or removed based on the list given.
		/// </summary>
		/// <param name="factory">
		///   A <see cref="IStyledShapeFactory"/> that provides shapes with custom styles for different entities,
		///   <c>null</c> for default shapes.
		/// </param>
		/// <param name="newObjects">Added objects in.</param>
		/// <param name="removedObjects">Removed objects in.</param>
		/// <param name="modifiedObjects">Updated objects in.</param>
		public void UpdateShapes(
			IStyledShapeFactory factory,
			IEnumerable<Identifyable> newObjects,
			IEnumerable<Identifyable> modifiedObjects,
			IEnumerable<Identifyable> removedObjects)
		{
			ThrowIfDisposed();

			var hasAnyChanges = false;
			var removedShapes = new List<LayeredStyledShape>();
			var updatedShapes = new List<LayeredStyledShape>();
			var newerShapes = new List<LayeredStyledShape>();

			// First process removed entities.
			if (removedObjects != null)
			{
				foreach (var entity in removedObjects)
				{
					// If an entity is transient, we treat it as non-existant.
					if (!entity.IsTransient())
					{
						IList<LayeredStyledShape> styledShapes;
						// The map's returned shapes may be null even after a removal; only
						// entities that really had shapes count as a change.
						entityShapeMap.Remove(entity, out styledShapes);
						if (styledShapes != null)
						{
							removedShapes.AddRange(styledShapes);
							hasAnyChanges = true;
						}
					}
				}
			}

			// Process modified entities.
			if (modifiedObjects != null)
			{
				foreach (var entity in modifiedObjects)
				{
					// Ignore transient entities.
					if (!entity.IsTransient())
					{
						// Remove the entity from entity shape map.
						IList<LayeredStyledShape> styledShapes;
						// A modified entity may not be mapped yet; its shapes are then simply
						// created as if new.
						if (entityShapeMap.Remove(entity, out styledShapes))
						{
							if (styledShapes != null)
							{
								removedShapes.AddRange(styledShapes);
							}
						}

						// Add the updated entity back to entity shape map.
						IList<LayeredStyledShape> newShapes = null;
						if (factory != null)
						{
							newShapes = factory.GetLayeredStyledShapes(entity);
						}
						// A custom factory may decline an entity by returning null, in which case
						// the default factory supplies the shapes.
						if (newShapes == null)
						{
							newShapes = StyledShapeFactory.Value.GetLayeredStyledShapes(entity);
						}
						// Each entity gets its own bounding box; the accumulated value is not used
						// here.
						AxisAlignedBox boundingBox = AxisAlignedBox.UndefinedBox;
						AddEntity(entity, updatedShapes, ref boundingBox, newShapes);
						hasAnyChanges = true;
					}
				}
			}

			// Process added entities.
			if (newObjects != null)
			{
				foreach (var entity in newObjects)
				{
					// Ignore transient entities.
					if (!entity.IsTransient())
					{
						IList<LayeredStyledShape> newShapes = null;
						if (factory != null)
						{
							newShapes = factory.GetLayeredStyledShapes(entity);
						}
						if (newShapes == null)
						{
							newShapes = StyledShapeFactory.Value.GetLayeredStyledShapes(entity);
						}
						AxisAlignedBox boundingBox = AxisAlignedBox.UndefinedBox;
						AddEntity(entity, newerShapes, ref boundingBox, newShapes);
						hasAnyChanges = true;
					}
				}
			}

			// Update the graphics view model.
			graphicsViewModel.UpdateShapes(newerShapes, updatedShapes, removedShapes);

			if (hasAnyChanges)
			{
				FireShapesRefreshed(new ShapesRefreshedEventArgs(newerShapes, updatedShapes, removedShapes));
			}
		}

		/// <summary>
		/// Updates shapes visibility.
		/// </summary>
		/// <param name="shownEntityReferences">Shown entities.</param>
		/// <param name="hiddenEntityReferences">Hidden entities.</param>
		public void UpdateVisibility(
			ICollection<IObjectReference> shownEntityReferences,
			ICollection<IObjectReference> hiddenEntityReferences)
		{
			// Visibility requests after disposal are ignored rather than thrown, unlike shape
			// updates, since either side may already be torn down.
			if (disposed || graphicsViewModel.IsDisposed)
			{
				return;
			}

			StringIdSet newHiddenEntityIds;
			StringIdSet layersToHide;
			HashSet<LayeredStyledShape> shapesToHide;
			// Composite references are flattened so each nested reference is queried individually;
			// a null collection yields empty results.
			QueryLayersAndShapes(
				hiddenEntityReferences is null ? null : hiddenEntityReferences.SelectMany(CompositeObjectReference.Flatten),
				out newHiddenEntityIds,
				out layersToHide,
				out shapesToHide);

			StringIdSet newShownEntityIds;
			StringIdSet layersToShow;
			HashSet<LayeredStyledShape> shapesToShow;
			QueryLayersAndShapes(
				shownEntityReferences?.SelectMany(CompositeObjectReference.Flatten),
				out newShownEntityIds,
				out layersToShow,
				out shapesToShow);

			// Section for reading/writing internal hash set.
			lock (hiddenEntities)
			{
				var queryCache = Context.QueryCache;
				hiddenEntities.RemoveRange(newShownEntityIds);
				// Besides the queried ids, the leaf id of each shown reference is removed, so
				// references stored by leaf id in settings are also un-hidden.
				hiddenEntities.RemoveRange((shownEntityReferences ?? Enumerable.Empty<IObjectReference>()).Select(_ => GetVisibilityLeafId(_, null, queryCache)).WhereNotNull());

				var dataSourceShownIds = new StringIdSet();
				foreach (var entity in shownEntityReferences ?? Enumerable.Empty<IObjectReference>())
				{
					string dataSourceId;
					// Entities without a data source, or with an empty id, are skipped.
					if (entityShapeMap.TryGetDataSourceId(entity, out dataSourceId) && !string.IsNullOrEmpty(dataSourceId))
					{
						dataSourceShownIds.Add(dataSourceId);
					}
				}

				foreach (var dataSourceId in dataSourceShownIds)
				{
					HashSet<LayeredStyledShape> set;
					if (entityShapeMap.TryGetDataSourceShapes(dataSourceId, out set))
					{
						if (hiddenEntities.Remove(dataSourceId))
						{
							// When the data source was itself hidden, un-hiding it hides its fully
							// opaque shapes rather than showing them; only when it was not hidden
							// but was named directly are all its shapes shown.
							shapesToHide.UnionWith(set.Where(_ => _.ShapeStyle.StrokeColor.A == 0xFF));
						}
						else if (newShownEntityIds.Contains(dataSourceId))
						{
							shapesToShow.UnionWith(set);
						}

						StringIdSet newLayerIds;
						if (dataSourceReferenceLayers.TryGetValue(dataSourceId, out newLayerIds))
						{
							// Reference layers tied to a shown data source become visible together
							// with it.
							layersToShow.AddRange(newLayerIds);
						}
					}
				}

				// Because the entities could have been in the hidden list from startup, we always add them later.
				hiddenEntities.AddRange(newHiddenEntityIds);
				// Hidden ids are added after the shown ids are removed, so an entity listed both
				// as shown and hidden ends up hidden, including ids restored from settings at
				// startup.
				hiddenEntities.AddRange((hiddenEntityReferences ?? Enumerable.Empty<IObjectReference>()).Select(_ => GetVisibilityLeafId(_, null, queryCache)).WhereNotNull());
			}

			var anyChange = false;
			if (layersToHide.Count > 0 || layersToShow.Count > 0)
			{
				var message = string.Format(CultureInfo.InvariantCulture, "Changing {0} layer(s) and {1} layer(s) to visible and invisible.", layersToShow.Count, layersToHide.Count);
				Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() => graphicsViewModel.UpdateLayerVisibility(layersToShow, layersToHide), message, Logger, LogLevel.Info);
				anyChange = true;
			}

			if (shapesToShow.Count > 0 || shapesToHide.Count > 0)
			{
				var message = string.Format(CultureInfo.InvariantCulture, "Changing {0} shape(s) and {1} shape(s) to visible and invisible.", shapesToShow.Count, shapesToHide.Count);
				Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() => graphicsViewModel.UpdateShapeVisibility(shapesToShow, shapesToHide), message, Logger, LogLevel.Info);
				anyChange = true;
			}

			if (anyChange)
			{
				FireShapesRefreshed(new ShapesRefreshedEventArgs(shapesToShow, shapesToHide));
			}

			// Check whether the selection manager is bound, i.e. running in VisualCAD.
			if (selectionManger != null)
			{
				// Also, highlight selected entities if any of their visibility has been changed.
				if (layersToHide.Count > 0 || layersToShow.Count > 0 || shapesToShow.Count > 0 || shapesToHide.Count > 0)
				{
					HighlightEntities(selectionManger.SelectedItems, null);
				}
			}
		}

		/// <summary>
		/// Removes background images.
		/// </summary>
		internal void ClearBackgroundImages()
		{
			graphicsViewModel.ClearBackgroundImages();
		}

		/// <summary>
		/// Removes grid lines.
		/// </summary>
		internal void ClearGridLines()
		{
			graphicsViewModel.ClearGridLines();
		}

		/// <summary>
		/// Updates the 2D grid of ImageTileStyledShape list. Removing shapes first and then adding those new ones.
		/// </summary>
		/// <param name="newShapes">The new shapes.</param>
		/// <param name="removedShapes">The removed shapes.</param>
		internal void UpdateBackgroundImages(IEnumerable<ImageTileStyledShape> newShapes, IEnumerable<ImageTileStyledShape> removedShapes)
		{
			graphicsViewModel.UpdateBackgroundImages(newShapes, removedShapes);
		}

		/// <summary>
		/// Updates the grid lines with provided <paramref name="newShapes"/> and <paramref name="removedShapes"/>.
		/// </summary>
		/// <param name="newShapes">The grid line shapes to add.</param>
		/// <param name="removedShapes">The grid line shapes to remove.</param>
		internal void UpdateGridLines(IEnumerable<LayeredStyledShape> newShapes, IEnumerable<LayeredStyledShape> removedShapes)
		{
			graphicsViewModel.UpdateGridLines(newShapes, removedShapes);
		}

		/// <summary>
		/// Resets all shape bookkeeping and the view model; the hidden-entity set is kept and only
		/// cleared through ClearHiddenEntities.
		/// </summary>
		protected void Clear()
		{
			ThrowIfDisposed();

			// Clear the added and to remove entity shape lists.
			ClearVirtualOverlayShapes();

			// Clear cross-thread map.
			temporaryShapes.Clear();

			// Clear the mapping between data source and its reference layers.
			dataSourceReferenceLayers.Clear();

			// Clear the mapping between entity and shapes.
			entityShapeMap.Clear();

			// Clear the graphics view model.
			var model = graphicsViewModel;
			model?.Clear();

			// Marks the model unloaded so it gets loaded again after the reset.
			modelLoaded = false;
		}

		protected void ClearHiddenEntities()
		{
			lock (hiddenEntities)
			{
				hiddenEntities.Clear();
			}
		}

		protected void FireShapesCleared()
		{
			// Do an extra clear just in case.
			Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() => Clear(), "Shapes cleared", Logger, LogLevel.Info);
		}

		protected void LoadSettings()
		{
			if (Context == null)
			{
				return;
			}

			using (var operationUnit = Context.Catalog.BeginRead())
			{
				var settings = operationUnit.Get<GenericSettings, string>(SettingIdentifier);
				// Missing settings, properties, or hidden-id entry leave the current hidden set
				// untouched.
				if (settings?.Properties is null)
				{
					return;
				}

				if (!settings.Properties.ContainsKey(HiddenEntityIdsSettingProperty))
				{
					return;
				}

				// Only a string sequence is accepted; a value of any other type is ignored.
				if (settings.Properties[HiddenEntityIdsSettingProperty] is IEnumerable<string> hiddenIds)
				{
					lock (hiddenEntities)
					{
						// Ids are merged into, not replacing, the existing hidden set.
						hiddenEntities.AddRange(hiddenIds);
					}
				}
			}
		}

		protected virtual void OnSelectionChanged(object sender, SelectionChangedEventArgs eventArgs)
		{
			HighlightEntitiesAsync(eventArgs.SelectedItems);
		}

		protected void SaveSettings()
		{
			if (Context?.Catalog == null)
			{
				return;
			}

			var settings = new GenericSettings(SettingIdentifier)
			{
				Properties = new Dictionary<string, object>(),
			};
			lock (hiddenEntities)
			{
				// A copy of the set is taken under the lock so the write below runs without
				// holding it.
				settings.Properties[HiddenEntityIdsSettingProperty] = hiddenEntities.ToList();
			}

			try
			{
				using (var operationUnit = Context.Catalog.BeginReadWrite())
				{
					operationUnit.Put(settings, true);
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex);

				// Only the listed message is rethrown; any other failure to store settings is
				// logged and swallowed, so saving never interrupts the caller for those.
				if (new[]
					{
						"No setting object with designated id",
					}.Contains(ex.Message))
				{
					throw;
				}
			}
		}

		private static string GetVisibilityLeafId(IObjectReference reference, Identifyable root, IObjectReferenceResolver queryCache)
		{
			if (reference == null || reference.IsTrivial)
			{
				return null;
			}

			if (typeof(Alrinor.Sprout.Dom.IDataSource).IsAssignableFrom(reference.LeafType))
			{
				if (reference.LeafId != null)
				{
					// Data-source leaves are keyed as "root:dataSource"; without a data source id
					// the key is the root id followed by the entry-key constant, so each form
					// identifies the whole data source.
					return $"{reference.RootId}:{reference.LeafId}";
				}

				return reference.RootId + Constants.ObjectReferenceEntryKey;
			}

			// The leaf id is taken from the target first, then resolved against the given root,
			// then against the query cache; with none of them, or when resolution yields nothing,
			// no id is produced and the reference is left out of the hidden set.
			string result = null;
			if (reference.Tag != null)
			{
				result = reference.Tag.ToString();
			}
			else if (root != null)
			{
				reference.TryGetLeafId(root, out result);
			}
			else if (queryCache != null)
			{
				reference.TryGetLeafId(queryCache, out result);
			}
			else
			{
				return null;
			}

			if (result == null)
			{
				return null;
			}

			return $"{reference.RootId}:{result}";
		}

		/// <summary>
		/// True only for a non-root reference whose leaf type is a query data source; null and root
		/// references are never sub-groups.
		/// </summary>
		private static bool IsVisibilitySubGroup(IObjectReference reference)
		{
			bool above;
			if (reference is null || reference.IsTrivial)
			{
				above = false;
			}
			else
			{
				above = typeof(Alrinor.Sprout.Dom.IDataSource).IsAssignableFrom(reference.LeafType);
			}

			return above;
		}
	}
}
