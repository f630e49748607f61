/*
 * Fills the image tree's top-level roots for an object inspector. Roots lists seven root
 * containers in display order, and CreateChildren builds the content of each root on its own
 * thread-pool task. Each task holds a lock object specific to its root, so a root's content is
 * built one caller at a time. The calling thread blocks until every task ends or the token is
 * cancelled.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

#endregion

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
	internal sealed partial class ImagingTreeBuilder : TreeBuilderBase
	{
		/// <summary>
		/// The iterator reads each root property only when enumerated, and its order is independent
		/// of the order in which CreateChildren builds the roots.
		/// </summary>
		public IEnumerable<RootContainerViewModel> Roots
		{
			get
			{
				yield return AllImagesRoot;
				yield return ImageGroupsRoot;
				yield return LinkedAndUnlinkedImagesRoot;
				yield return TPSSetupsImagesRoot;
				yield return GeoreferencedImagesRoot;
				yield return PanoramasRoot;
				yield return MvsProcessingResultsRoot;
			}
		}

		internal override void CreateChildren(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
		{
			// Separate lock objects let the roots build concurrently while still excluding other
			// code that locks the same root.
			var tasks = new[]
			            {
					            Task.Run(() =>
					            {
						            lock ( allImagesRootSync )
							            CreateAllImages(vmContext, cancellationToken);
					            }, cancellationToken),
					            Task.Run(() =>
					            {
						            lock ( imageGroupsRootSync )
							            CreateImageGroups(vmContext, cancellationToken);
					            }, cancellationToken),
					            Task.Run(() =>
					            {
						            lock ( linkedUnlinkedRootSync )
							            CreateLinkedAndUnlinkedImages(vmContext, cancellationToken);
					            }, cancellationToken),
					            Task.Run(() =>
					            {
						            lock ( panoramasRootSync )
							            CreatePanoramaImages(vmContext, cancellationToken);
					            }, cancellationToken),
					            Task.Run(() =>
					            {
						            lock ( georeferencedRootSync )
							            CreateGeoreferencedImages(vmContext, cancellationToken);
					            }, cancellationToken),
					            Task.Run(() =>
					            {
						            lock ( tpsSetupImagesRootSync )
							            CreateTPSSetupImages(vmContext, cancellationToken);
					            }, cancellationToken),
					            Task.Run(() =>
					            {
						            lock ( mvsProcessingResultsRootSync )
						            {
							            // The MVS node reports having items only when the query
							            // cache holds at least one result that succeeded or ended
							            // with a warning.
							            CreateMvsProcessingResults(vmContext, cancellationToken);
							            ((NodeViewModel)mvsProcessingNodeViewModel).OverrideHasItems =
									            vmContext.QueryCache.MvsProcessingResults.Any(r =>
											            r.State == JobResultState.Succeeded ||
											            r.State == JobResultState.Warning);
						            }
					            }, cancellationToken),
			            };

			// Cancelling the token makes WaitAll throw OperationCanceledException, and a failed
			// task surfaces as an AggregateException.
			Task.WaitAll(tasks, cancellationToken);
		}
	}
}
