/*
 * Keeps a category node filled with one child node per cut/fill map from the query cache.
 * HasChanges decides whether an incoming model event needs a rebuild, adding a DatumTransformation
 * rule on project settings to the base rule. Clear and rebuild share one lock. A rebuild clears
 * the children, then adds a node per map, checking cancellation before, after each node and after
 * the lock is released.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.CutFillMaps
{
	internal sealed class CutFillMapsTreeBuilder : TreeBuilderBase
	{
		private readonly CategoryContainerNodeViewModel allCutFillMapsNode;
		/// <summary>
		/// Guards every change to the children of allCutFillMapsNode made by this builder.
		/// </summary>
		private readonly object cutFillMapsRootSync = new object();

		public CutFillMapsTreeBuilder(CategoryContainerNodeViewModel allCutFillMapsNode)
		{
			this.allCutFillMapsNode = allCutFillMapsNode;
		}

		internal override bool HasChanges(ModelChangedEventArgs model)
		{
			// Only a PersistenceCatalogEventArgs carries modified settings; any other event type
			// falls through to the base class rule.
			if (model is Alrinor.Sprout.Interactivity.PersistenceCatalogEventArgs catalogArgs && catalogArgs.ModifiedSettings != null && catalogArgs.ModifiedSettings.TryGetValue("ProjectSettings", out var value))
			{
				// For example, a ProjectSettings entry whose differences include a
				// DatumTransformation change on a ProjectSettings instance returns true. Changes
				// to other properties fall through to the base rule.
				if (value.Any((DomainObjectDifference d) => d.NewInstance is Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings && d.ModifiedProperty.Property.Name == "DatumTransformation"))
				{
					return true;
				}
			}
			return base.HasChanges(model);
		}

		protected override void OnClear()
		{
			lock (cutFillMapsRootSync)
			{
				((Alrinor.Sprout.Windows.ViewModels.NodeViewModelList)allCutFillMapsNode.Children).Clear(true, true);
			}
		}

		/// <summary>
		/// Cancellation is checked outside the lock both before and after, so a cancelled rebuild
		/// neither starts nor reports success.
		/// </summary>
		protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			lock (cutFillMapsRootSync)
			{
				CreateTree(vmContext, cancellationToken);
			}
			cancellationToken.ThrowIfCancellationRequested();
		}

		/// <summary>
		/// Both parameters are typed object and cast here; arguments of other types throw
		/// InvalidCastException.
		/// </summary>
		private static NodeViewModel<CutFillMapGridViewModel> CreateCutFillMapNode(object context, object cutFillMap)
		{
			return new NodeViewModel<CutFillMapGridViewModel>(new CutFillMapGridViewModel((DomainItemViewModelContext)context, (CutFillMap)cutFillMap), "CutFillMap");
		}

		/// <summary>
		/// Runs only under cutFillMapsRootSync from OnCreateTrees.
		/// </summary>
		private void CreateTree(DomainItemViewModelContext context, CancellationToken cancellationToken)
		{
			((Alrinor.Sprout.Windows.ViewModels.NodeViewModelList)allCutFillMapsNode.Children).Clear(true, false);
			foreach (CutFillMap cutFillMap in (IEnumerable<CutFillMap>)((IQueryCache)context.QueryCache).CutFillMaps)
			{
				((Alrinor.Sprout.Windows.ViewModels.NodeViewModelList)allCutFillMapsNode.Children).Add(CreateCutFillMapNode(context, cutFillMap));
				// A cancel after some adds leaves those nodes in the list.
				cancellationToken.ThrowIfCancellationRequested();
			}
		}
	}
}
