/*
 * Fills a category node with one child node per transformation set from the query cache. OnClear
 * and OnCreateTrees take the same lock, so a clear cannot interleave with a rebuild of the
 * children list. A rebuild clears the list, then adds nodes one at a time. Cancellation is checked
 * before starting and after each node, so a cancelled rebuild leaves the nodes added so far.
 */
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

using System.Collections.Generic;
using System.Threading;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.CoordinateSystems
{
	internal sealed class CoordinateSystemsTreeBuilder : TreeBuilderBase
	{
		private readonly CategoryContainerNodeViewModel coordinateSystemsNode;
		/// <summary>
		/// Guards every change to the children of coordinateSystemsNode made by this builder.
		/// </summary>
		private readonly object coordinateSystemsRootSync = new object();

		internal CoordinateSystemsTreeBuilder(CategoryContainerNodeViewModel coordinateSystemsNode)
		{
			this.coordinateSystemsNode = coordinateSystemsNode;
		}

		protected override void OnClear()
		{
			// Differs from the rebuild's clear only in the second Clear argument.
			lock (coordinateSystemsRootSync)
			{
				((Alrinor.Sprout.Windows.ViewModels.NodeViewModelList)coordinateSystemsNode.Children).Clear(true, true);
			}
		}

		protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
		{
			// Checked before the cast and the lock, so a cancelled request never takes the lock.
			cancellationToken.ThrowIfCancellationRequested();
			IQueryCache queryCache = (IQueryCache)vmContext.QueryCache;
			lock (coordinateSystemsRootSync)
			{
				((Alrinor.Sprout.Windows.ViewModels.NodeViewModelList)coordinateSystemsNode.Children).Clear(true, false);
				foreach (TransformationSet transformationSet in (IEnumerable<TransformationSet>)queryCache.TransformationSets)
				{
					((Alrinor.Sprout.Windows.ViewModels.NodeViewModelList)coordinateSystemsNode.Children).Add(CreateCoordinateSystemNode(vmContext, transformationSet));
					// Throwing here exits through the lock and leaves a partial list.
					cancellationToken.ThrowIfCancellationRequested();
				}
			}
		}

		/// <summary>
		/// Each node wraps a new view model, whose constructor throws on a null set.
		/// </summary>
		private NodeViewModel<CoordinateSystemViewModel> CreateCoordinateSystemNode(DomainItemViewModelContext context, TransformationSet transformationSet)
		{
			return new NodeViewModel<CoordinateSystemViewModel>(new CoordinateSystemViewModel(context, transformationSet));
		}
	}
}
