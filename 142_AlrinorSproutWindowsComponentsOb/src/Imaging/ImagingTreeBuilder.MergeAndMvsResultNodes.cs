/*
 * After a tree merge, recomputes whether each imaging category node has items by querying the
 * context's cache, with each node group guarded by its own lock object. Stereo pair nodes are then
 * refreshed on the UI thread, and image view models for modified images are told to raise change
 * notifications. Static helpers refill a category's children through an appender and build MVS
 * result, dense point cloud and digital surface nodes. The node fields, their lock objects and the
 * Id-keyed image view model dictionary are state shared with the rest of the builder.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Scanning;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

#nullable disable
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
  internal sealed partial class ImagingTreeBuilder : TreeBuilderBase
  {
    protected override void OnFinishTreeMerge(
      DomainItemViewModelContext context,
      CancellationToken cancellationToken,
      EventArgs eventArgs,
      TreeBuilderBase secondBuilder)
    {
      // The base merge runs first, so the flags set below are computed after it has finished.
      base.OnFinishTreeMerge(context, cancellationToken, eventArgs, secondBuilder);
      // Only non-panorama images count here, because panoramas are counted separately for the
      // panoramas node further down.
      lock (this.allImagesRootSync)
        this.allImagesNodeViewModel.OverrideHasItems = new bool?(context.QueryCache.Images.Any<Image>((Func<Image, bool>) (x => !x.Panorama)));
      lock (this.imageGroupsRootSync)
      {
        this.imageGroupsNodeViewModel.OverrideHasItems = new bool?(context.QueryCache.ImageGroups.Any<ImageGroup>());
        // A group node counts as having items if it has at least one image station or an MVS
        // application. For example, a group with zero stations but an MVS application is still
        // flagged true.
        foreach (NodeViewModel<ImageGroupGridViewModel> descendant in this.imageGroupsNodeViewModel.Children.OfType<NodeViewModel<ImageGroupGridViewModel>>())
        {
          ImageGroupGridViewModel igvm = descendant.Value;
          IImageGroup imageGroup = igvm != null ? igvm.ImageGroup : (IImageGroup) null;
          // Children whose view model or image group is null keep their current flag.
          if (imageGroup != null)
            descendant.OverrideHasItems = new bool?(imageGroup.ImageStations.Count > 0 || imageGroup.MvsApplication != null);
        }
      }
      List<NodeViewModel> stereoPairNodes;
      lock (this.mvsProcessingResultsRootSync)
      {
        this.mvsProcessingNodeViewModel.OverrideHasItems = new bool?(context.QueryCache.MvsProcessingResults.Any<MvsProcessingResult>());
        // The matching nodes are copied into a list while the lock is held, so the UI-thread
        // updates below work from that copy after the lock is released.
        stereoPairNodes = this.mvsProcessingNodeViewModel.Descendants().Where<NodeViewModel>((Func<NodeViewModel, bool>) (x => x is StereoPairGridViewModel)).ToList<NodeViewModel>();
      }
      lock (this.linkedUnlinkedRootSync)
      {
        this.linkedUnlinkedCategory.OverrideHasItems = new bool?(context.QueryCache.Images.Any<Image>((Func<Image, bool>) (x => x.InvolvedInAdjustment)));
        this.notAssignedImagesNodeViewModel.OverrideHasItems = new bool?(context.QueryCache.Images.Any<Image>((Func<Image, bool>) (x => x.ImageGroup == null)));
      }
      lock (this.panoramasRootSync)
        this.panoramasImagesNodeViewModel.OverrideHasItems = new bool?(context.QueryCache.Images.Any<Image>((Func<Image, bool>) (x => x.Panorama)));
      foreach (NodeViewModel nodeViewModel in stereoPairNodes)
      {
        // Each iteration copies the node into its own locals, so every queued lambda updates its
        // own stereo pair.
        NodeViewModel node = nodeViewModel;
        StereoPairGridViewModel spvm = (StereoPairGridViewModel) nodeViewModel;
        Execute.OnUIThread((System.Action) (() => ImagingTreeBuilder.UpdateStereoPairNode(node, spvm)));
      }
      // Only ModelChangedEventArgs carry modified entities. For any other event args the method
      // ends after the has-items updates.
      if (!(eventArgs is ModelChangedEventArgs args))
        return;
      foreach (Image image in args.ModifiedEntitiesOfType<Image>())
      {
        // Modified images with no entry in the dictionary are skipped.
        if (this.imageViewModels.TryGetValue(((IMetadataProvider) image).Id(), out ImageGridViewModel imageGridViewModel))
          imageGridViewModel.RaiseAllChanged();
      }
    }

    private static void AddItems(
      CancellationToken cancellationToken,
      object categoryNode,
      IEnumerable<NodeViewModel> items)
    {
      using (NodeViewModelListAppender appender = new NodeViewModelListAppender(((NodeViewModel) categoryNode).Children))
      {
        // The category's children are cleared first, so the items replace the existing list
        // instead of being appended to it.
        appender.Clear();
        foreach (NodeViewModel node in items)
        {
          appender.Add(node);
          // Cancellation is checked after each add. A cancel therefore leaves only the nodes added
          // so far, and the using block still disposes the appender.
          cancellationToken.ThrowIfCancellationRequested();
        }
      }
    }

    private static MvsProcessingResultNodeViewModel CreateAndAddMvsProcessingResultNodeViewModel(
      object context,
      object mvsProcessingResult,
      object appender,
      ICollection<NodeViewModel> nestedChildrenView)
    {
      MvsProcessingResultNodeViewModel processingResultNodeViewModel = new MvsProcessingResultNodeViewModel((DomainItemViewModelContext) context, ((IMetadataProvider) mvsProcessingResult).Id(), new MvsProcessingResultGridViewModel((DomainItemViewModelContext) context, (IMvsProcessingResult) mvsProcessingResult), new string[1]
      {
        "DefaultTreeViewItemStyle"
      });
      ((NodeViewModelListAppender) appender).Add((NodeViewModel) processingResultNodeViewModel);
      // The same node goes both to the appender and to the nested children collection, so both
      // lists hold it.
      nestedChildrenView.Add((NodeViewModel) processingResultNodeViewModel);
      return processingResultNodeViewModel;
    }

    private static CategoryNodeViewModel CreateDensePointCloudNodeViewModel(
      object context,
      object imageGroup)
    {
      // Returns null when the group is null or its MVS application is not a Scan, so callers must
      // handle a missing node.
      Scan scan = imageGroup == null ? (Scan) null : ((IImageGroup) imageGroup).MvsApplication as Scan;
      if (scan == null)
        return (CategoryNodeViewModel) null;
      // A new random Guid is used on each call, so the category node's id differs every time it is
      // built.
      Guid guid = Guid.NewGuid();
      CategoryNodeViewModel nodeViewModelOfType = new CategoryNodeViewModel(guid.ToString(), TranslatableStrings.DensePointCloud, true, "CategoryNodeViewModelStyle");
      nodeViewModelOfType.Children.Add((NodeViewModel) new NodeViewModel<ScanGridViewModel>(((IMetadataProvider) scan).Id(), new ScanGridViewModel((DomainItemViewModelContext) context, scan)));
      return nodeViewModelOfType;
    }

    private static CategoryNodeViewModel CreateDigitalSurfaceNodeViewModel(
      object context,
      object imageGroup)
    {
      // The surface comes from the DigitalSurface of an image-matching MVS application. A null
      // group, a different application type or a non-Surface value all yield null.
      Surface surface = imageGroup == null ? (Surface) null : (((IImageGroup) imageGroup).MvsApplication as IImageMatchingApplication)?.DigitalSurface as Surface;
      if (surface == null)
        return (CategoryNodeViewModel) null;
      Guid guid = Guid.NewGuid();
      CategoryNodeViewModel nodeViewModelOfType = new CategoryNodeViewModel(guid.ToString(), TranslatableStrings.DigitalSurface, true, "CategoryNodeViewModelStyle");
      nodeViewModelOfType.Children.Add((NodeViewModel) new NodeViewModel<SurfaceGridViewModel>(surface.Id, new SurfaceGridViewModel((DomainItemViewModelContext) context, surface)));
      return nodeViewModelOfType;
    }
  }
}
