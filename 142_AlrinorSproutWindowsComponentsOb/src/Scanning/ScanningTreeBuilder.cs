using System.Linq;
using System.Collections.Generic;
using System.Threading;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Scanning
{
	// The scanning tree builder is the tree builder of all scan based features.
	internal sealed class ScanningTreeBuilder : TreeBuilderBase
	{
		private readonly CategoryNodeViewModel scanGroupsNode;
		private readonly object scanGroupsRootSync = new object();
		private readonly CategoryNodeViewModel scanNodes;
		private readonly object scanRootSync = new object();

		public ScanningTreeBuilder(
			CategoryNodeViewModel scanNodes,
			CategoryNodeViewModel scanGroupsNode)
		{
			this.scanNodes = scanNodes;
			this.scanGroupsNode = scanGroupsNode;
		}

		protected override void OnClear()
		{
			// Taking each branch's lock makes the clear wait until that branch's reload has
			// finished or been cancelled.
			lock (this.scanGroupsRootSync)
			{
				this.scanGroupsNode.Children.Clear(true, true);
			}

			lock (this.scanRootSync)
			{
				this.scanNodes.Children.Clear(true, true);
			}
		}

		protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
		{
			// Throws before any task starts, so a request already cancelled leaves both branches
			// untouched.
			cancellationToken.ThrowIfCancellationRequested();

			TreeBuilderTaskManager.RunTasks(cancellationToken,
				() =>
				{
					lock (this.scanGroupsRootSync)
					{
						this.ReloadScanGroups(vmContext, cancellationToken);
					}
				},
				() =>
				{
					// Each branch has its own lock, so both reloads run in parallel while OnClear
					// still waits for a running reload of the same branch.
					lock (this.scanRootSync)
					{
						this.ReloadScans(vmContext, cancellationToken);
					}
				});
		}

		private NodeViewModel CreateScanGroupNode(DomainItemViewModelContext context, ScanGroup scanGroup)
		{
			var scanGroupGridViewModel = new ScanGroupGridViewModel(context, scanGroup);
			var scanGroupNode = new NodeViewModel<ScanGroupGridViewModel>(scanGroup.Id, scanGroupGridViewModel, Strings.Scans);

			// OfType skips any group entry that is not a Scan, so such entries get no child node.
			scanGroupNode.Children.AddRange(scanGroup.Scans.OfType<Scan>().Select(scan => new NodeViewModel<ScanGridViewModel>(scan.Id, new ScanGridViewModel(context, scan))));

			return scanGroupNode;
		}

		private void ReloadScanGroups(DomainItemViewModelContext context, CancellationToken cancellationToken)
		{
			// Store the collection here to protect against concurrent Add() operations
			var scanGroups = context.QueryCache.ScanGroups;

			this.scanGroupsNode.Children.Clear(true, false);

			foreach (var scanGroup in scanGroups)
			{
				// The cancellation check comes after the add, so the group just built stays
				// visible and the user can browse the partial list.
				this.scanGroupsNode.Children.Add(
					this.CreateScanGroupNode(context, scanGroup));

				// Check for cancel after adding each scan node to allow the user to navigate in the start
				// while the tree is still building
				cancellationToken.ThrowIfCancellationRequested();
			}
		}

		private void ReloadScans(DomainItemViewModelContext context, CancellationToken cancellationToken)
		{
			// Store the collection here to protect against concurrent Add() operations
			var scans = context.QueryCache.Scans;

			this.scanNodes.Children.Clear(true, false);
			var nodes = new List<NodeViewModel<ScanGridViewModel>>();

			foreach (var scan in scans)
			{
				nodes.Add(new NodeViewModel<ScanGridViewModel>(scan.Id, new ScanGridViewModel(context, scan)));

				// Check for cancel after adding each scan node to allow the user to navigate in the start
				// while the tree is still building
				cancellationToken.ThrowIfCancellationRequested();
			}
			// Nodes are collected locally and added in one call, so a cancellation during the loop
			// leaves this branch empty: the clear above has already run and nothing is added.
			this.scanNodes.Children.AddRange(nodes);
		}
	}
}
