using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Mvs;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Imaging.Tools;
using Alrinor.Sprout.Workspace;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Imaging
{
  public abstract partial class Assembly
  {
    /// <summary>
    /// Clears each MVS processing result named in the parameters; does nothing without a
    /// perspective or result list.
    /// </summary>
    private static void ClearMvsProcessingResult(object obj)
    {
      MvsProcessingResultParameters mvsProcessingResultParameters = obj as MvsProcessingResultParameters;
      if (mvsProcessingResultParameters == null)
        return;
      IDocumentContext documentContext = mvsProcessingResultParameters.DocumentContext;
      IPerspective perspective = documentContext != null ? documentContext.Perspective : (IPerspective) null;
      if (perspective == null)
        return;
      if (mvsProcessingResultParameters.MvsProcessingResults == null)
        return;
      IDocumentContext docCtx = mvsProcessingResultParameters.DocumentContext;
      List<Operation> operationList = new List<Operation>();
      foreach (ObjectProvider<IMvsProcessingResult> provider in mvsProcessingResultParameters.MvsProcessingResults)
      {
        // Providers that are null or do not resolve to an MvsProcessingResult are skipped
        // silently.
        MvsProcessingResult mvsProcessingResult = provider?.GetObject((IObjectReferenceResolver) docCtx.Resolver) as MvsProcessingResult;
        if (mvsProcessingResult != null)
          operationList.Add((Operation) new ClearMvsProcessingResultOperation(mvsProcessingResult));
      }
      // All clears go through one history entry, so a single undo restores every result; an empty
      // list is still passed to the factory.
      docCtx.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation((IEnumerable<Operation>) operationList));
    }

    /// <summary>
    /// Builds a new image group from the selected images, needing an imaging license and a writable
    /// perspective.
    /// </summary>
    private static void CreateNewImageGroup(object arg)
    {
      var instance = LicenseManager.Instance;
      if (!instance.TryCheckOut(Product.Features.Imaging))
        return;
      IDocumentContext documentContext1 = arg as IDocumentContext;
      IPerspective perspective = documentContext1 != null ? documentContext1.Perspective : (IPerspective) null;
      if (perspective == null)
        return;
#if OTHER_DOMAIN_VERSION
      if (documentContext1.Perspective.IsReadOnly)
        return;
#endif
      // The rotation is the minimal one used across all selected images, taken before any pose
      // image is filtered out below.
      ImageGroup imageGroup = new ImageGroup()
      {
#if OTHER_DOMAIN_VERSION
        ImageRotation = (ImageRotation) ImageGroup.GetMinimalUsedImageRotation((IEnumerable<Image>) GetSelectedImages(documentContext1)),
        CreationTime = DateTime.Now,
#else
        DateTime = DateTime.Now,
#endif
        DataSource = DataSource.UserEntered
      };
      IEnumerable<Image> selectedImages = documentContext1.GetSelectedImages();
      Dictionary<ISetup, ImageStation> map = new Dictionary<ISetup, ImageStation>();
      foreach (Image image in selectedImages)
      {
        // Camera-pose images already in an image group are skipped, so one pose image is not added
        // to a second group by this command.
        if (image.InstrumentSetup is ICameraPose && documentContext1.QueryCache.ImageToImageGroup[(IImage) image].Count > 0)
          continue;
        ImageStation imageStation;
        // Images are grouped into one station per instrument setup; the dictionary keys on the
        // setup, so three images from two setups give two stations.
        if (!map.TryGetValue(image.InstrumentSetup, out imageStation))
        {
          imageStation = new ImageStation();
          imageStation.Setup = image.InstrumentSetup;
          map.Add((ISetup) image.InstrumentSetup, imageStation);
        }
        imageStation.Images.Add((IImage) image);
      }
      // An empty selection, or one made only of grouped pose images, still creates an image group,
      // just with no stations.
      if (map.Values.Any<ImageStation>())
        imageGroup.ImageStations.AddRange((IEnumerable<IImageStation>) map.Values);
      Operation operation = Operation.Factory.NewCreateOperation((IEntity) imageGroup);
      // The callback replaces the local reference with the instance the operation actually added
      // to the project.
#if OTHER_DOMAIN_VERSION
      documentContext1.Catalog.History.Do(operation, (Action<IOperation>) (op =>
      {
        imageGroup = op.Instances.First<IObject>() as ImageGroup;
      }), OperationNotificationOptions.Dispatch);
#else
      documentContext1.Catalog.History.Do(operation);
#endif
    }

    /// <summary>
    /// Forwards to application command 98 with the group currently selected in the image group
    /// viewer; skipped when that command cannot run.
    /// </summary>
    private static void CreateStereoPair(object obj)
    {
      System.Windows.Input.ICommand command = Alrinor.Sprout.Windows.ApplicationCommand.Create("CreateNewStereoPair");
      ImageGroupViewerParameters groupViewerParameters = new ImageGroupViewerParameters(ImageGroupViewerViewModel.Instance.DocumentContext, ObjectProvider<IImageGroup>.TryCreate(ImageGroupViewerViewModel.Instance.ActiveImageGroup), true);
      if (command.CanExecute((object) groupViewerParameters))
        command.Execute((object) groupViewerParameters);
    }

    /// <summary>
    /// The type selects whether the link dialog targets points or features.
    /// </summary>
    private static void LinkImage(object obj, Type type)
    {
      if (!LicenseManager.Instance.TryCheckOut(Product.Features.Base))
        return;
      ImageParameters imageParameters = obj as ImageParameters;
      if (imageParameters == null)
        return;
      // Falls back to the project document context when the parameters carry none.
      IDocumentContext documentContext = imageParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
      if (documentContext == null)
        return;
      Image image = imageParameters.Image.GetObject((IObjectReferenceResolver) documentContext.Resolver);
      if (image == null)
        return;
      ServiceProvider.Current.GetExport<ISproutWindowManager>().Value.ShowRadWindow((object) new ImageLinkViewModel(documentContext, image, type));
    }

    private static void LinkImageToPoints(object obj)
    {
      LinkImage(obj, typeof (Alrinor.Sprout.Dom.TechnicalPoint));
    }

    private static void LinkImageToFeatures(object obj)
    {
      LinkImage(obj, typeof (Alrinor.Sprout.Dom.Features.FeatureEntity));
    }

    private static void MergeImageGroups(object obj)
    {
      if (!LicenseManager.Instance.TryCheckOut(Product.Features.Imaging))
        return;
      MergeImageGroupsParameters groupsParameters = obj as MergeImageGroupsParameters;
      if (groupsParameters == null)
        return;
      IDocumentContext docCtx = (IDocumentContext) groupsParameters.DocumentContext;
      if (docCtx == null || groupsParameters.TargetImageGroup == null || groupsParameters.ImageGroups == null)
        return;
      List<IImageGroup> imageGroupList = new List<IImageGroup>();
      imageGroupList.AddIfNotNull<IImageGroup>(groupsParameters.TargetImageGroup.GetObject((IObjectReferenceResolver) docCtx.Resolver));
      // The target must resolve; without it nothing is merged. It stays first in the list handed
      // to the merge operation.
      if (imageGroupList.Count == 0)
        return;
      // Source groups that no longer resolve are dropped rather than aborting the merge.
      imageGroupList.AddRange(((IEnumerable<ObjectProvider<IImageGroup>>) groupsParameters.ImageGroups).Select<ObjectProvider<IImageGroup>, IImageGroup>((Func<ObjectProvider<IImageGroup>, IImageGroup>) (grp => grp.GetObject((IObjectReferenceResolver) docCtx.Resolver))).WhereNotNull<IImageGroup>());
      // A count of one means no source group resolved, so there is nothing to merge into the
      // target.
      if (imageGroupList.Count == 1)
        return;
      docCtx.Catalog.History.Do((Operation) new MergeImageGroupOperation((IEnumerable<IImageGroup>) imageGroupList));
    }
  }
}
