namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
{
	using Caliburn.Micro;
	using Alrinor.Common;
	using Alrinor.Exchange.Services.ServiceInterface;
	using Alrinor.Sprout.ComponentModel;
	using Alrinor.Sprout.Core.Modularity;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Imaging;
	using Alrinor.Sprout.Interactivity;
	using Alrinor.Sprout.Media;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Operations;
	using Alrinor.Sprout.Operations.Contracts;
	using Alrinor.Sprout.Persistence.Contracts;
	using Alrinor.Sprout.Utility.Events;
	using Alrinor.Sprout.Windows;
	using Alrinor.Sprout.Windows.Components.Backstage.Properties;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
	using Alrinor.Sprout.Windows.Components.Tools.ImageManager;
	using Alrinor.Sprout.Windows.Components.Tools.ImageManager.ViewModels;
	using Alrinor.Sprout.Windows.Components.ViewModels;
	using Alrinor.Sprout.Windows.Controls.Telerik;
	using Alrinor.Sprout.Windows.UserControls.TaskDialog;
	using Alrinor.Sprout.Workspace;
	using Alrinor.Sprout.Workspace.Project;
	using Alrinor.Sprout.Workspace.Session;
	using System;
	using System.Collections.Specialized;
	using System.Globalization;
	using System.Linq;
	using System.Windows;
	using Application = System.Windows.Application;
	using System.Windows.Input;

	/// <summary>
	/// Provides the view model for the images tool.
	/// </summary>
	public class ImagesToolViewModel
		: ToolsItem, IHandle<GlobalCatalogChangedEventArgs>, IWeakEventListener<ProjectActivatingEventArgs>, IWeakEventListener<ProjectDeactivatedEventArgs>, IImageNameValidator
	{
		#region Fields

		/// <summary>
		/// Resolved lazily, so the export is looked up only on first use and is shared by all
		/// instances.
		/// </summary>
		private static readonly Lazy<IDocumentContextManager> DocumentContextManager
			= new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

		private readonly Session activeSession;
		private readonly IEventAggregator eventAggregator;

		private ICommand deleteCommand;
		private GlobalPerspective globalPerspective;

		private Lazy<BindableCollection<ImageGridViewModelBasic>> images;

		private ProjectPerspective projectPerspective;

		private ImageGridViewModelBasic selectedImage;
		private readonly BindableCollection<ImageGridViewModelBasic> selectedImages
			= new BindableCollection<ImageGridViewModelBasic>();

		#region DocumentContext Property

		private IDocumentContext documentContext;

		/// <summary>
		/// Gets the document context of the global imaging catalog.
		/// </summary>
		public IDocumentContext DocumentContext
		{
			get
			{
				return documentContext;
			}

			private set
			{
				documentContext = value;
			}
		}

		#endregion

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ImagesToolViewModel"/> class.
		/// </summary>
		public ImagesToolViewModel()
		{
			// The tool is bound to the session that is active at construction time and cannot work
			// without one.
			activeSession = SessionManager.Instance.ActiveSession;
			if (activeSession == null)
			{
				throw new ActiveSessionRequiredException();
			}

			DisplayName = Resources.ImageTool_GeoreferencedImages_Name;
			DisplayImageKey = LitImagesKeys.ImageTool;

			eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets a value indicating whether images can be assigned to the project.
		/// </summary>
		public bool CanAssignToProject
		{
			get
			{
				// Quick check whether project perspective is null or disposed (we can check here because the user can clean the recent documents
				// but the tool is still active.
				if (projectPerspective == null || projectPerspective.IsDisposed)
				{
					return false;
				}

				// Quick check whether there are no images selected
				var selectedImages = SelectedImages.Where(i => i.IsGeoreferenced).ToArray();
				if (selectedImages.Length == 0)
				{
					return false;
				}

				// Check whether at least one image is not yet assigned
				var selecteblImages = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(selectedImages.Select(vm => vm.Image));
				// Removes every image the project already holds from the selection set; as soon as
				// the set is empty all selected images are assigned and the scan stops. Example: 3
				// selected, 2 already in the project, leaves 1, so the result is true.
				using (var e = projectPerspective.QueryCache.Images.GetEnumerator())
				{
					while (e.MoveNext())
					{
						var image = e.Current;
						selecteblImages.Remove(image);
						if (selecteblImages.Count == 0)
						{
							return false;
						}
					}
				}

				return selecteblImages.Count > 0;
			}
		}

		/// <summary>
		/// Gets if the delete command can be executed.
		/// </summary>
		public bool CanDelete
		{
			get
			{
				var catalog = this.globalPerspective?.Catalog;
				if (catalog != null)
				{
					return SelectedImages.Count > 0;
				}

				return false;
			}
		}

		/// <summary>
		/// Gets if the export command can be executed.
		/// </summary>
		public bool CanExport
		{
			get
			{
				var catalog = this.globalPerspective?.Catalog;
				if (catalog != null)
				{
					if (DocumentContext != null)
					{
						return SelectedImages.Any(i => i.IsGeoreferenced);
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Gets if the import command can be executed.
		/// </summary>
		public bool CanImport
		{
			get
			{
				var catalog = this.globalPerspective?.Catalog;
				return catalog != null;
			}
		}

		/// <summary>
		/// Gets the delete command.
		/// </summary>
		public ICommand DeleteCommand
		{
			get
			{
				// The command is created once and cached; the delete button always asks for
				// confirmation.
				return deleteCommand ?? (deleteCommand = new DelegateCommand(obj => Delete(true), obj => CanDelete));
			}
		}

		/// <summary>
		/// Gets the list of all imported images.
		/// </summary>
		public BindableCollection<ImageGridViewModelBasic> Images
		{
			get
			{
				return images.Value;
			}
		}

		/// <summary>
		/// Gets or sets the currently selected image.
		/// </summary>
		public ImageGridViewModelBasic SelectedImage
		{
			get
			{
				return selectedImage;
			}

			set
			{
				if (ReferenceEquals(selectedImage, value))
				{
					return;
				}

				selectedImage = value;

				NotifyOfPropertyChange(() => SelectedImage);
				// The command availability depends on the selection, so the bound buttons are told
				// to re-query it.
				this.NotifyOfPropertyChange(() => CanDelete);
				this.NotifyOfPropertyChange(() => CanAssignToProject);
				this.NotifyOfPropertyChange(() => CanExport);
			}
		}

		/// <summary>
		/// Gets the list of selected images.
		/// </summary>
		public BindableCollection<ImageGridViewModelBasic> SelectedImages
		{
			get
			{
				return selectedImages;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Assigns an image to the current project.
		/// </summary>
		public void AssignToProject()
        {
			if (SelectedImages == null || SelectedImages.Count == 0)
			{
				return;
			}

			ImageManager.Copy(
				Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(SelectedImages.Select(vm => vm.Image)),
				globalPerspective as IPerspective,
				projectPerspective as IPerspective,
				OnAssingToProjectCompleted);
		}

		/// <summary>
		/// Deletes the selected image from the catalog.
		/// </summary>
		public void Delete()
		{
			Delete(true);
		}

		/// <summary>
		/// Imports images into the catalog.
		/// </summary>
		public void Import()
		{
			if (globalPerspective == null)
			{
				return;
			}

			ImageManager.ImportImages(globalPerspective.Catalog);
		}

		/// <summary>
		/// Opens the georeferencing wizard.
		/// </summary>
		/// <param name="o"></param>
		public void OpenGeoreferencingWizard(object o)
		{
			// Nothing to do, if the document context is not initialized.
			if (DocumentContext == null)
			{
				return;
			}

			// Get the selected image.
			var image = o is ImageGridViewModelBasic ? ((ImageGridViewModelBasic)o).Image : null;
			if (image == null)
			{
				return;
			}

			// Check image can be georefenced.
			if (!image.CanGeoreference())
			{
				return;
			}

			// Get the command and execute it...
			var command = ApplicationCommand.Create(KeyToBeDefined.OpenGeoreferencingWizard, false);
			if (command == null)
			{
				return;
			}
			// Opening the georeferencing wizard requires the document context and the selected image.
			command.Execute(new ImageParameters(DocumentContext, image));
		}

		/// <summary>
		/// Validates the image name.
		/// </summary>
		/// <param name="name">The image name.</param>
		/// <param name="imageVm">The view model.</param>
		/// <returns>An error string that will be shown to the user is in this case.</returns>
		string IImageNameValidator.ValidateImageName(string name, ImageGridViewModelBasic imageVm)
		{
			// An image may keep its own name: the view model being edited is skipped by reference.
			// The comparison is ordinal and case-sensitive.
			Func<ImageGridViewModelBasic, bool> isExistingImageName = i => !ReferenceEquals(i, imageVm) && string.Equals(i.Name, name);

			// Null and empty names are rejected with the same message as duplicates.
			if (string.IsNullOrEmpty(name) || this.images.Value.Any(isExistingImageName))
			{
				return Resources.Backstage_CodeManager_Error_ToolTip_NameExistsOrIsEmpty;
			}

			// An empty string signals that the name is valid.
			return string.Empty;
		}

		/// <summary>
		/// Handle the global catalog changed event.
		/// </summary>
		/// <param name="message">The global catalog changed event.</param>
		void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
		{
			// Only changes to the imaging global catalog matter here; other catalogs raise the
			// same event.
			if (message.GlobalCatalogId != "ImagingGlobal")
			{
				return;
			}

			// Check if the catalog was reloaded or images have been added or modified.
			if (message.Reload || message.AnyNewEntityOfType<Image>() || message.AnyModifiedEntityOfType<Image>())
			{
				// Fill images.
				this.images = new Lazy<BindableCollection<ImageGridViewModelBasic>>(LoadImages);
				this.NotifyOfPropertyChange(() => Images);
				// Old selection entries refer to view models that are no longer in the list, so
				// the selection is emptied. Dispatched to the UI thread because the event may
				// arrive on another thread.
				Execute.BeginOnUIThread(() => this.SelectedImages.Clear());
			}
			else
			{
				// Remove images and selected images.
				var removedImages = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(message.RemovedEntitiesOfType<Image>());
				// Runs on the UI thread because the bound collections may only be changed there.
				Execute.BeginOnUIThread(() =>
					{
						// Remove selected images, which are deleted in the plan.
						this.SelectedImages.Clear();
						// Unregister events for deleted images. They would be deleted from combo entities with RemoveRange and then not accessible.
						this.images.Value.Where(vm => removedImages.Contains(vm.Image)).ToList().ForEach(this.UnregisterEditEvents);
						// Remove images from view model list
						this.images.Value.RemoveRange(this.images.Value.Where(e => removedImages.Contains(e.Image)).ToList());
					});
			}

			this.NotifyOfPropertyChange("CanImport");
		}

		/// <summary>
		/// Called when a project is activating.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="message">The message.</param>
		void IWeakEventListener<ProjectActivatingEventArgs>.Listen(
			object sender,
			ProjectActivatingEventArgs message)
		{
			projectPerspective = (ProjectPerspective)message.Project;
			this.NotifyOfPropertyChange("CanAssignToProject");
		}

		/// <summary>
		/// Called when a project is deactivated.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="message">The message.</param>
		void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(
			object sender,
			ProjectDeactivatedEventArgs message)
		{
			// Clearing the perspective makes CanAssignToProject return false, and the change is
			// raised so the UI updates immediately.
			projectPerspective = null;
			this.NotifyOfPropertyChange("CanAssignToProject");
		}

		/// <summary>
		/// Called by the framework when the screen is activated.
		/// </summary>
		protected override void OnActivate()
		{
			base.OnActivate();
			// The active project is read here because the activating event may have fired while
			// this tool was inactive and unsubscribed.
			projectPerspective = (ProjectPerspective)activeSession.ProjectManager.ActiveProject;
			// Images are reloaded on every activation, since catalog change events are only
			// received while the tool is active.
			images = new Lazy<BindableCollection<ImageGridViewModelBasic>>(LoadImages);
			this.NotifyOfPropertyChange("CanImport");
			// Subscribing after the fields are set ensures handlers never see a null image
			// collection.
			eventAggregator.Subscribe(this);
			activeSession.ProjectManager.EventAggregator.Subscribe(this);
			SelectedImages.CollectionChanged += OnSelectedImagesChaged;
		}

		/// <summary>
		/// Called when the screen is deactivated.
		/// </summary>
		/// <param name="close">If true deactivate the screen.</param>
		protected override void OnDeactivate(bool close)
		{
			// Unsubscribes in reverse order of OnActivate. The session's project aggregator is
			// only touched while the session is still alive.
			SelectedImages.CollectionChanged -= OnSelectedImagesChaged;
			if (activeSession.IsDisposed == false)
			{
				activeSession.ProjectManager.EventAggregator.Unsubscribe(this);
			}

			eventAggregator.Unsubscribe(this);

			base.OnDeactivate(close);
		}

		/// <summary>
		/// Called when the screen is initialized.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			// The imaging global perspective and document context are resolved once per screen
			// lifetime, not on every activation.
			globalPerspective = (GlobalPerspective)activeSession["ImagingGlobal"];
			DocumentContext = DocumentContextManager.Value.GetGlobalImagingDocumentContext();
		}

		/// <summary>
		/// Deletes the selected images from the catalog.
		/// </summary>
		/// <param name="askForSure">A value indicating whether the delete operation has to be confirmed.</param>
		private void Delete(bool askForSure)
		{
			string message;

			if (askForSure)
			{
				// Nothing is selected, so no dialog is shown.
				if (SelectedImages.Count == 0)
				{
					return;
				}

				// One image is named in the message; several images are reported by count.
				if (SelectedImages.Count == 1)
				{
					message = string.Format(CultureInfo.CurrentCulture, Resources.Image_XXX_Will_Be_Deleted, SelectedImages.Single().Name);
				}
				else
				{
					message = string.Format(CultureInfo.CurrentCulture, Resources.i_Images_Will_Be_Deleted, SelectedImages.Count);
				}

				string content = Resources.This_action_cannot_be_undone + Environment.NewLine + Environment.NewLine + Resources.Press_OK_to_continue;

				var result = TaskDialog.ShowWarning(
					Application.Current.MainWindow, message, content, null, null);

				// Any result other than OK, including closing the dialog, cancels the delete.
				if (result != TaskDialogResult.Ok)
				{
					return;
				}
			}

			if (globalPerspective == null)
			{
				return;
			}

			// The images are removed from the list later, through the catalog changed event, not
			// here.
			ImageManager.DeleteImages(globalPerspective, SelectedImages.Select(vm => vm.Image), true);
		}

		/// <summary>
		/// Fills the images.
		/// </summary>
		/// <returns>Returns the list of view models.</returns>
		private BindableCollection<ImageGridViewModelBasic> LoadImages()
		{
			var images = new BindableCollection<ImageGridViewModelBasic>();

			// Items are added through an appender, presumably so the collection raises its change
			// notification once when the appender is disposed.
			using (var appender = new ComponentModel.BindableCollectionAppender<ImageGridViewModelBasic>(images))
			{
				foreach (var image in globalPerspective.QueryCache.Images)
				{
					var imageVm = new ImageGridViewModelBasic(image, this);
					// Each view model is subscribed so that grid edits are written back to the
					// catalog.
					RegisterEditEvents(imageVm);
					appender.Add(imageVm);
				}
			}

			return images;
		}

		/// <summary>
		/// Processes a completed assignment to the project.
		/// </summary>
		/// <param name="obj">The completed event sender.</param>
		private void OnAssingToProjectCompleted(IOperation obj)
		{
			// Refreshes every binding, so the assign state is re-evaluated once the copy has
			// finished.
			this.Refresh();
		}

		/// <summary>
		/// Called when an image view model has changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnImageViewModelChanged(object sender, EventArgs e)
		{
			var imagevViewModel = sender as ImageGridViewModelBasic;
			if (imagevViewModel == null)
			{
				return;
			}

			// Edits that fail validation are neither committed nor recorded, so the catalog never
			// holds an invalid name.
			if (imagevViewModel.HasErrors)
			{
				return;
			}

			// The edit has to be committed before the modify operation is created, so the
			// operation captures the new values.
			imagevViewModel.Commit();

			var catalog = globalPerspective.Catalog;
			// The modification is recorded through the catalog history inside a read unit, which
			// makes the edit undoable.
			using (var unit = catalog.BeginRead())
			{
				catalog.History.Do(Operation.Factory.NewModifyOperation(unit, imagevViewModel.Image));
			}
		}

		/// <summary>
		/// Called when the image selection is changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Event arguments.</param>
		private void OnSelectedImagesChaged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Raises a notification for a property this class does not define; bindings to that
			// name are refreshed anyway.
			NotifyOfPropertyChange("HasSelectedImages");
			this.NotifyOfPropertyChange(() => CanAssignToProject);
			this.NotifyOfPropertyChange(() => CanExport);
			this.NotifyOfPropertyChange(() => CanDelete);
		}

		/// <summary>
		/// Registers an image view model edit event.
		/// </summary>
		/// <param name="imageVm">The image view model.</param>
		private void RegisterEditEvents(ImageGridViewModelBasic imageVm)
		{
			imageVm.Changed += OnImageViewModelChanged;
		}

		/// <summary>
		/// Unregisters an image view model edit event.
		/// </summary>
		/// <param name="imageVm">The image view model.</param>
		private void UnregisterEditEvents(ImageGridViewModelBasic imageVm)
		{
			imageVm.Changed -= OnImageViewModelChanged;
		}

		#endregion
    }
}
