/*
 * Backs a ribbon group for linking images to measured elements. A selection handler works out an
 * image reference (imageId) and a list of owner references (ownerIds). OnLinkFeature, OnLinkPoints
 * and OnUnlinkImage turn that state into session commands, run them, then publish a
 * ModelChangedEventArgs. A cached list of the active project's non-null images is rebuilt on
 * project activation, cleared on deactivation and rebuilt again when a link operation is reported.
 * The same file declares a bare Surfaces "Volumes" ribbon group, both its view and its view model.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Events;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Events;
using Alrinor.Sprout.Persistence.Operations;
using Alrinor.Sprout.UserControls;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Telerik.Windows.Controls.RibbonView;
using System.ComponentModel.Composition;
using Telerik.Windows.Controls.GridView;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
  [SproutExport(typeof(RibbonGroupViewModel))]
  [RibbonGroupPosition(TabName = "Imaging", GroupPosition = 10)]
  public sealed class RibbonTabImagingGroupImagesViewModel : RibbonGroupViewModel, IDisposable, IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener<ProjectDeactivatedEventArgs>, IHandle<ModelChangedEventArgs>
  {
    #region Constants

    internal const string Identifier = "Images";

    #endregion

    #region Private Fields

    /// <summary>
    /// Resolved from the shell in the constructor and disposed in Dispose. It creates, queues and
    /// runs every link and unlink command.
    /// </summary>
    private readonly Session session;

    private readonly IEventAggregator eventAggregator;

    private readonly ISproutWindowManager windowManager;

    /// <summary>
    /// Set only on post-activation. It is read only to check IsNew.
    /// </summary>
    private ProjectPerspective project;

    /// <summary>
    /// True while ActiveProject was non-null at the last check, and false after deactivation. It
    /// gates IsEnabled and selection handling.
    /// </summary>
    private bool isProjectActive;

    private bool isUpdating;

    /// <summary>
    /// Updated by RefreshImages when an entry's Id equals imageId, and by the single-owner branch
    /// of OnSelectionChanged.
    /// </summary>
    private IImage selectedImage;

    /// <summary>
    /// The image the commands act on. The selection handler resets it to null before recomputing
    /// it.
    /// </summary>
    private IDomainObjectReference imageId;

    /// <summary>
    /// Null means no usable selection. An empty list means the selection held no IElementWithId
    /// entities. HasOwners returns false for both.
    /// </summary>
    private List<IDomainObjectReference> ownerIds;

    /// <summary>
    /// Non-null images of the active project's image collection. RefreshImages clears it in place;
    /// the event handlers swap in a new list.
    /// </summary>
    private List<IImage> images;

    /// <summary>
    /// Lazy, so the licensing service is queried only on the first Value read. Each event handler
    /// recreates it so the next read checks the license again.
    /// </summary>
    private Lazy<bool> isFeatureLicensed;
    private bool isLoaded;

    #endregion

    #region Constructors

    /// <summary>
    /// The list must exist before RefreshImages runs, because RefreshImages clears and fills it. A
    /// project that is active but not yet Opened leaves the list empty until the activation event.
    /// </summary>
    [ImportingConstructor]
    public RibbonTabImagingGroupImagesViewModel(IEventAggregator eventAggregator)
    {
      this.eventAggregator = eventAggregator;
      this.session = SproutShell.GetInstance<Session>();
      this.windowManager = SproutShell.GetInstance<ISproutWindowManager>();
      this.images = new List<IImage>();
      this.isProjectActive = ProjectManager.Instance.ActiveProject != null;
      this.eventAggregator.Subscribe(this);
      if (this.isProjectActive && ProjectManager.Instance.ActiveProject.Status == ProjectStatus.Opened)
        this.RefreshImages();
      // A missing licensing service instance yields false instead of throwing.
      this.isFeatureLicensed = new Lazy<bool>((Func<bool>) (() =>
      {
        PreciseLicensingService instance = PreciseLicensingService.Instance;
        return instance != null && instance.IsFeatureAvailable("da6b0b2f-1510-4e59-ba85-5ab03ebc23db");
      }));
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Constant true: no state gates attaching a line or area.
    /// </summary>
    public bool CanAttachLineArea
    {
      get
      {
        return true;
      }
    }

    public bool CanAttachPoint
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has owners.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance has owners; otherwise, <c>false</c>.
    /// </value>
    public bool HasOwners
    {
      // Null and empty owner lists both count as no owners.
      get
      {
        if (this.ownerIds != null)
          return this.ownerIds.Count > 0;
        else
          return false;
      }
    }

    /// <summary>
    /// The first owner reference that resolves to an IImage wins over imageId. When an image is
    /// selected, ownerIds holds every cached image id, so the first such image in collection order
    /// is returned.
    /// </summary>
    public IImage Image
    {
      get
      {
        IEntity entity = (IEntity) null;
        if (this.ownerIds != null)
          entity = ProjectManager.Instance.ActiveProject.MeasureDocument.GetReferencedObjects(this.ownerIds).FirstOrDefault<IEntity>((Predicate<IEntity>) (e => e is IImage));
        if (entity == null && this.imageId != null)
          return ProjectManager.Instance.ActiveProject.MeasureDocument.GetReference<IImage>(this.imageId);
        else
          return (IImage) entity;
      }
    }

    public bool IsEnabled
    {
      // Builds a throwaway unlink command, configured like OnUnlinkImage but with null guards, and
      // asks it whether it can run. The command is never queued.
      get
      {
        if (ProjectManager.Instance.ActiveProject == null)
          return false;
        IUnlinkImageCommand unlinkImageCommand = this.session.CreateCommand(CommandType.UnlinkImage) as IUnlinkImageCommand;
        if (unlinkImageCommand != null)
        {
          unlinkImageCommand.AssetId = ProjectManager.Instance.ActiveProject.PhotogrammetryDocument.ImageCollectionId;
          if (this.ownerIds != null)
            unlinkImageCommand.Owners = ProjectManager.Instance.ActiveProject.MeasureDocument.GetReferencedObjects(this.ownerIds);
          if (this.imageId != null && this.imageId is IDomainObjectReference)
            unlinkImageCommand.ImageId = this.imageId;
          // The first owner becomes the vertex, as in OnUnlinkImage.
          if (this.ownerIds != null && this.ownerIds.Count > 0)
            unlinkImageCommand.VertexId = this.ownerIds[0];
          // The command's own verdict counts only while a project is marked active.
          if (this.isProjectActive)
            return unlinkImageCommand.IsEnabled;
        }
        return false;
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Unsubscribes first, so no further model-change messages reach a disposed session.
    /// </summary>
    public void Dispose()
    {
      if (this.eventAggregator != null)
        this.eventAggregator.Unsubscribe(this);
      if (this.session != null)
        this.session.Dispose();
      GC.SuppressFinalize((object) this);
    }

    /// <summary>
    /// Links the image to the first owner only. EquationChanged is published even when the session
    /// returns no command.
    /// </summary>
    public void OnLinkFeature()
    {
      ILinkFeatureCommand linkFeatureCommand = this.session.CreateCommand(CommandType.LinkImageFeature) as ILinkFeatureCommand;
      if (linkFeatureCommand != null)
      {
        linkFeatureCommand.AssetId = ProjectManager.Instance.ActiveProject.PhotogrammetryDocument.ImageCollectionId;
        linkFeatureCommand.ImageId = this.imageId;
        // Requires at least one owner; a null or empty ownerIds throws here.
        linkFeatureCommand.OwnerId = this.ownerIds[0];
        this.session.EnqueueCommand((ISessionCommand) linkFeatureCommand);
        this.session.ExecuteQueuedCommands();
      }
      this.eventAggregator.Publish<ModelChangedEventArgs>(new ModelChangedEventArgs(ModelChangeType.EquationChanged));
    }

    /// <summary>
    /// Unlike OnLinkFeature, this hands over the whole owner list. ExecuteQueuedCommands runs even
    /// if no command was created.
    /// </summary>
    public void OnLinkPoints()
    {
      ILinkImageElementCommand imageElementCommand = this.session.CreateCommand(CommandType.LinkImageLine) as ILinkImageElementCommand;
      if (imageElementCommand != null)
      {
        imageElementCommand.AssetId = ProjectManager.Instance.ActiveProject.PhotogrammetryDocument.ImageCollectionId;
        imageElementCommand.ImageId = this.imageId;
        imageElementCommand.OwnerIds = this.ownerIds;
        this.session.EnqueueCommand((ISessionCommand) imageElementCommand);
      }
      this.session.ExecuteQueuedCommands();
      this.eventAggregator.Publish<ModelChangedEventArgs>(new ModelChangedEventArgs(ModelChangeType.EquationChanged));
    }


    /// <summary>
    /// Same configuration as in IsEnabled but without null checks, so ownerIds must be non-empty.
    /// </summary>
    public void OnUnlinkImage()
    {
      IUnlinkImageCommand unlinkImageCommand = this.session.CreateCommand(CommandType.UnlinkImage) as IUnlinkImageCommand;
      if (unlinkImageCommand != null)
      {
        unlinkImageCommand.AssetId = ProjectManager.Instance.ActiveProject.PhotogrammetryDocument.ImageCollectionId;
        unlinkImageCommand.Owners = ProjectManager.Instance.ActiveProject.MeasureDocument.GetReferencedObjects(this.ownerIds);
        unlinkImageCommand.ImageId = this.imageId;
        unlinkImageCommand.VertexId = this.ownerIds[0];
        this.session.EnqueueCommand((ISessionCommand) unlinkImageCommand);
      }
      this.session.ExecuteQueuedCommands();
      this.eventAggregator.Publish<ModelChangedEventArgs>(new ModelChangedEventArgs(ModelChangeType.EquationChanged));
    }

    #endregion

    #region IHandle<ModelChangedEventArgs> Members

    /// <summary>
    /// Skips messages with no operation, then peels IWrapper layers to reach the innermost
    /// operation. For example, a wrapper around a wrapper around a LinkFeatureOperation is
    /// unwrapped twice and then accepted. Any other operation type returns without touching state.
    /// </summary>
    void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
    {
      if (message.Operation == null)
        return;
      IOperation operation = message.Operation;
      while (operation is IWrapper)
        operation = ((IWrapper) operation).Wrapped;
      if (!(operation is LinkCommandOperation) && !(operation is LinkFeatureOperation))
        return;
      this.isFeatureLicensed = new Lazy<bool>((Func<bool>) (() =>
      {
        PreciseLicensingService instance = PreciseLicensingService.Instance;
        return instance != null && instance.IsFeatureAvailable("da6b0b2f-1510-4e59-ba85-5ab03ebc23db");
      }));
      // The list is rebuilt from the collection entries, skipping entries whose image is null,
      // as RefreshImages does.
      this.images = ProjectManager.Instance.ActiveProject.PhotogrammetryDocument.ImageCollection.Entries.Select<ImageCollectionEntry, IImage>((Func<ImageCollectionEntry, IImage>)(e => ((ImageCollectionEntry)e).Image)).Where<IImage>((Func<IImage, bool>)(i => i != null)).ToList<IImage>();
    }

    #endregion

    #region IWeakEventListener<ProjectPostActivatedEventArgs> Members

    /// <summary>
    /// Three outcomes. If the project is Opened, the list is refreshed and then rebuilt. If it is
    /// not Opened and not new, the method returns. If it is new but not Opened, the refresh is
    /// skipped but the licence and list are still reset.
    /// </summary>
    void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
    {
      this.isProjectActive = ProjectManager.Instance.ActiveProject != null;
      this.project = message.NewProject;
      if (this.isProjectActive && ProjectManager.Instance.ActiveProject.Status == ProjectStatus.Opened)
        this.RefreshImages();
      else if (!this.project.IsNew)
        return;
      this.isFeatureLicensed = new Lazy<bool>((Func<bool>) (() =>
      {
        PreciseLicensingService instance = PreciseLicensingService.Instance;
        return instance != null && instance.IsFeatureAvailable("da6b0b2f-1510-4e59-ba85-5ab03ebc23db");
      }));
      this.images = ProjectManager.Instance.ActiveProject.PhotogrammetryDocument.ImageCollection.Entries.Select<ImageCollectionEntry, IImage>((Func<ImageCollectionEntry, IImage>)(e => ((ImageCollectionEntry)e).Image)).Where<IImage>((Func<IImage, bool>)(i => i != null)).ToList<IImage>();
    }

    #endregion

    #region IWeakEventListener<ProjectDeactivatedEventArgs> Members

    /// <summary>
    /// Replaces the image list with a new empty one instead of clearing the old one.
    /// </summary>
    void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
    {
      this.isProjectActive = false;
      this.IsSelected = false;
      this.isFeatureLicensed = new Lazy<bool>((Func<bool>) (() =>
      {
        PreciseLicensingService instance = PreciseLicensingService.Instance;
        return instance != null && instance.IsFeatureAvailable("da6b0b2f-1510-4e59-ba85-5ab03ebc23db");
      }));
      this.images = new List<IImage>();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Keeps the current list when the project has no photogrammetry document or image collection.
    /// Otherwise it empties the list from the end and refills it with the entries' non-null images.
    /// </summary>
    private void RefreshImages()
    {
      if (ProjectManager.Instance.ActiveProject.PhotogrammetryDocument == null || ProjectManager.Instance.ActiveProject.PhotogrammetryDocument.ImageCollection == null)
        return;
      while (this.images.Count > 0)
        this.images.RemoveAt(this.images.Count - 1);
      foreach (ImageCollectionEntry entry in (FreezableObservableCollection<ImageCollectionEntry>)ProjectManager.Instance.ActiveProject.PhotogrammetryDocument.ImageCollection.Entries)
      {
        IImage image = entry.Image;
        if (image != null)
        {
          this.images.Add(image);
          if (image.Id == this.imageId)
            this.selectedImage = image;
        }
      }
    }

    /// <summary>
    /// Maps the operation's log name to a label. "Measurement" gives "Edit Measure" and "Behaviour"
    /// gives "Edit Behaviour"; any other name publishes nothing. The base call receives the
    /// operation id as a string and the Toolbox window identifier.
    /// </summary>
    private void PublishModelChanged(IOperation operation)
    {
      string str = string.Empty;
      if (operation.LogName == "Measurement")
        str = "Edit Measure";
      else if (operation.LogName == "Behaviour")
        str = "Edit Behaviour";
      if (!(str != string.Empty))
        return;
      base.OnPublishModelChanged(operation.Id.ToString(), str, ToolWindowIdentifiers.Toolbox);
    }

    /// <summary>
    /// Ignored while no project is active. A selection containing any photogrammetry element, line
    /// feature, area feature or Image selects the group and recomputes imageId and ownerIds. Any
    /// other selection deselects the group and clears both.
    /// </summary>
    private void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
    {
      if (!this.isProjectActive)
        return;
      if (ProjectManager.Instance.ActiveProject.SelectionSet.Entities.ContainsAny<IEntity>((Func<IEntity, bool>) (entity => entity is IPhotogrammetryElement || entity is LineFeature || (entity is AreaFeature || entity is Alrinor.Sprout.Dom.Imaging.Image))))
      {
        this.IsSelected = true;
        this.imageId = (IDomainObjectReference) null;
        this.ownerIds = (List<IDomainObjectReference>) null;
        if (ProjectManager.Instance.ActiveProject.SelectionSet.Entities.Count<IEntity>() > 0)
        {
          // Only the first selected entity decides this branch. If it is an Image, that image
          // becomes the target and every cached image id becomes an owner.
          if (ProjectManager.Instance.ActiveProject.SelectionSet.Entities.First<IEntity>() is Alrinor.Sprout.Dom.Imaging.Image)
          {
            Alrinor.Sprout.Dom.Imaging.Image image = ProjectManager.Instance.ActiveProject.SelectionSet.Entities.First<IEntity>() as Alrinor.Sprout.Dom.Imaging.Image;
            this.imageId = image.Id;
            this.ownerIds = this.images.Select<IImage, IDomainObjectReference>((Func<IImage, IDomainObjectReference>) (i => i.Id)).ToList<IDomainObjectReference>();
          }
          else
          {
            // Collects the ids of the selected IElementWithId entities, in selection order.
            this.ownerIds = new List<IDomainObjectReference>();
            foreach (IEntity entity in (FreezableObservableCollection<IEntity>) ProjectManager.Instance.ActiveProject.SelectionSet.Entities)
            {
              if (entity is IElementWithId)
                this.ownerIds.Add((entity as IElementWithId).Id);
            }
            IEnumerable<IImage> enumerable = (IEnumerable<IImage>) null;
            // An image is looked up only for exactly one owner. The first cached image whose
            // identified elements include that owner is chosen. With zero or two or more owners,
            // imageId stays null.
            if (this.ownerIds.Count == 1)
              enumerable = this.images.Where<IImage>((Func<IImage, bool>) (i => i.IdentifiedElements.Select<IElementReference, IDomainObjectReference>((Func<IElementReference, IDomainObjectReference>) (e => e.Id)).Contains<IDomainObjectReference>(this.ownerIds[0])));
            if (enumerable != null && enumerable.Count<IImage>() > 0)
            {
              this.selectedImage = enumerable.ElementAt<IImage>(0);
              this.imageId = this.selectedImage.Id;
            }
          }
        }
      }
      else
      {
        this.IsSelected = false;
        this.imageId = (IDomainObjectReference) null;
        this.ownerIds = (List<IDomainObjectReference>) null;
      }
    }
    #endregion

  }

  public partial class RibbonTabSurfacesGroupVolumesView : System.Windows.Controls.UserControl
  {
    #region Constructors
    /// <summary>
    /// InitializeComponent is generated from the matching XAML and loads this view's markup.
    /// </summary>
    public RibbonTabSurfacesGroupVolumesView()
    {
      this.InitializeComponent();
    }
    #endregion
  }

  /// <summary>
  /// Exported as a ribbon group in the "Surfaces" tab at position 30. It holds no state of its own.
  /// </summary>
  [SproutExport(typeof(RibbonGroupViewModel))]
  [RibbonGroupPosition(TabName = "Surfaces", GroupPosition = 30)]
  public class RibbonTabSurfacesGroupVolumesViewModel : RibbonGroupViewModel
  {
    #region Constructors

    /// <summary>
    /// Parameterless importing constructor, so the container can create it with no dependencies.
    /// </summary>
    [ImportingConstructor]
    public RibbonTabSurfacesGroupVolumesViewModel()
    {
    }

    #endregion

    #region Constants

    internal const string Identifier = "Volumes";

    #endregion


  }
}
