using Caliburn.Micro;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Windows.Components.Tools;
using Alrinor.Sprout.Windows;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
	/// <summary>
	/// Implements a Control / ViewModel relationship where
	/// <see cref="AsciiFile"/> provides the set of Templates that
	/// are defined for the DataSource(-View).
	/// </summary>
	public abstract class AsciiOptionsViewModelBase : DataOptionViewModelBase
	{
		#region Fields

		readonly IAsciiTemplateEditor templateEditor;
		readonly Lazy<GlobalPerspective> templatePerspective;
		ICommand deleteTemplateCommand;
		ICommand editTemplateCommand;
		ICommand exportTemplateCommand;
		BindableCollection<AsciiTemplateViewModel> templates;
		readonly DataContext context; 
		#endregion // Fields

		#region Constructor

		/// <summary>
		/// Only the delete and export commands are created here; EditTemplateCommand stays null
		/// until a subclass sets it.
		/// </summary>
		protected AsciiOptionsViewModelBase(IAsciiTemplateEditor templateEditor, DataContext context)
		{
			this.templateEditor = templateEditor;
			this.context = context; ;
			this.DeleteTemplateCommand = new DelegateCommand(DeleteTemplate);
            this.ExportTemplateCommand = new DelegateCommand(ExportTemplate);
            // The template perspective is resolved on first use, not here, so the view-model can
            // be built before a session exists; the first access throws
            // ActiveSessionRequiredException if no session is active, and later accesses reuse the
            // same perspective.
            this.templatePerspective = new Lazy<GlobalPerspective>(() =>
            {
                SessionManager sessionManager = SessionManager.Instance;
                Session session = sessionManager.ActiveSession;

                if (session == null)
                    throw new ActiveSessionRequiredException();

                GlobalPerspective sessionTemplates = (GlobalPerspective)session["templates"];
                return sessionTemplates;
            });
			 
		}

		#endregion // Constructor

		#region Properties
		/// <summary>
		/// The URI of the File for which this control displays information.
		/// </summary>
		public virtual string AsciiFile
		{
			// The base returns null; subclasses override this to name the file whose templates are
			// shown.
			get { return null; }
		}

		/// <summary>
		/// Gets/sets a cammond to delete selected AsciiTemplateViewModel.
		/// </summary>
		public ICommand DeleteTemplateCommand
		{
			get { return this.deleteTemplateCommand; }
			private set { this.deleteTemplateCommand = value; }
		}

		/// <summary>
		/// Gets/sets a cammond to edit selected AsciiTemplateViewModel.
		/// </summary>
		public ICommand EditTemplateCommand
		{
			get { return this.editTemplateCommand; }
			protected set { this.editTemplateCommand = value; }
		}

		/// <summary>
		/// Gets/sets a cammond to export selected AsciiTemplateViewModel.
		/// </summary>
		public ICommand ExportTemplateCommand
		{
			get { return this.exportTemplateCommand; }
			set { this.exportTemplateCommand = value; }
		}

		/// <summary>
		/// Gets a source that provides the set of Templates that are
		/// available to generate ASCII.
		/// </summary>
		public BindableCollection<AsciiTemplateViewModel> Templates
		{
			get { return this.templates; }
			set { this.templates = value; }
		}

		/// <summary>
		/// Gets the data context the templates are applied to.
		/// </summary>
		protected DataContext Context
		{
			get { return this.context; }
		}

		/// <summary>
		/// Gets the template perspective of the active session.
		/// </summary>
		protected GlobalPerspective TemplatePerspective
		{
			get { return this.templatePerspective.Value; }
		}
		 

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Provides an interface to the caller that can be overriden to (re)populate
		/// Templates property.
		/// (Re)populate the list of Templates to be displayed per the File.
		/// </summary>
		protected abstract void InitializeTemplates(bool notifyPropertyChanged, string selectTemplateId);

		/// <summary>
		/// Import a template into the session's template perspective (without persisting).
		/// </summary>
		protected void ImportTemplate(Action<AsciiTemplateViewModel> setSelectedTemplate)
		{
			OpenFileLocationPicker openFilePicker = new OpenFileLocationPicker
			{
				DialogHeader = Resources.Header_ImportAsciiTemplate,
				FileSystemTreeCustomizer = new FileSystemTreeCustomizer("PersistFlags"),
				MultiSelection = false,
			};
			openFilePicker.ExtensionFilters.Add(new ExtensionFilter(Resources.FilteType_AsciiTemplate, this.templateEditor.TemplateFileSuffix));
            FeedbackProvider.AttachFeedback(openFilePicker);

			// ShowDialog returns a nullable bool, so false and null both mean the user cancelled.
			if (openFilePicker.ShowDialog(Application.Current.MainWindow) != true) return;
			// A returned path that no longer exists on disk is ignored without a message.
			if (string.IsNullOrEmpty(openFilePicker.SelectedFile) || !File.Exists(openFilePicker.SelectedFile)) return;

			string newTemplate;
			ImportTemplateResult result = templateEditor.ImportTemplateFromFile(
				openFilePicker.SelectedFile, AsciiFile, this.Context, TemplatePerspective, out newTemplate);
			// Any other result value falls through without a message.
			switch (result)
			{
				case ImportTemplateResult.Ok:
					InitializeTemplates(true, null);
					// Selection is matched by name against the repopulated list; if no template
					// carries the returned name, null is passed to the callback.
					setSelectedTemplate(this.Templates.FirstOrDefault(t => t.Name == newTemplate));
					break;
				case ImportTemplateResult.InvalidFileFormat:
					TaskDialog.ShowWarning(Application.Current.MainWindow, Resources.Message_CouldNotImportTemplate,
										   Resources.Message_FormatIsInvalid, string.Empty);
					break;
				case ImportTemplateResult.InvalidFileVersion:
					TaskDialog.ShowWarning(Application.Current.MainWindow, Resources.Message_CouldNotImportTemplate,
						Resources.Message_TemplateWasCreatedWithNewerInfinity, string.Empty);
					break;
			}
		}

		/// <summary>
		/// Delete ascii template.
		/// </summary>
		private void DeleteTemplate(object obj)
		{
			AsciiTemplateViewModel selectedAsciiTemplateViewModel = obj as AsciiTemplateViewModel;
			if (selectedAsciiTemplateViewModel == null)
				return;

			// The confirmation dialog is the only guard; nothing below asks again.
			TaskDialogResult result = TaskDialog.ShowWarning(Application.Current.MainWindow,
				string.Format(Resources.Message_DeleteTemplate, selectedAsciiTemplateViewModel.Name),
				Resources.Message_ThisActionCannotBeUndone + Environment.NewLine + Environment.NewLine
				+ Resources.Message_PressOKToContinue, null, null);
			// Any result other than OK, including closing the dialog, leaves the template in
			// place.
			if (result != TaskDialogResult.Ok) return;

			// The row is removed from the bound list before the delete is recorded, so the view
			// updates even though InitializeTemplates is not called again.
			this.Templates.Remove(selectedAsciiTemplateViewModel);

			// Deleting through the catalog history records the removal as an operation rather than
			// dropping the template directly.
			TemplatePerspective.Catalog.History.Do(Operation.Factory.NewDeleteOperation(selectedAsciiTemplateViewModel.Template));
		}

		/// <summary>
		/// Export ascii template.
		/// </summary>
		private void ExportTemplate(object obj)
		{
			AsciiTemplateViewModel selectedAsciiTemplateViewModel = obj as AsciiTemplateViewModel;
			if (selectedAsciiTemplateViewModel == null)
				return;

			SaveFileLocationPicker saveFilePicker = new SaveFileLocationPicker
			{
				DialogHeader = Resources.Header_ExportAsciiTemplate,
				FileSystemTreeCustomizer = new FileSystemTreeCustomizer("PersistFlags"),
			};
			saveFilePicker.ExtensionFilters.Add(new ExtensionFilter(Resources.FilteType_AsciiTemplate, this.templateEditor.TemplateFileSuffix));
            FeedbackProvider.AttachFeedback(saveFilePicker);

			// Substring(1) drops the first character of the suffix before it is appended to the
			// file name.
			saveFilePicker.SelectedFile = FileUtils.ReplaceInvalidFileNameChars(selectedAsciiTemplateViewModel.Name, '_') + this.templateEditor.TemplateFileSuffix.Substring(1);


			if (saveFilePicker.ShowDialog(Application.Current.MainWindow) != true) return;

			this.templateEditor.ExportTemplateToFile(selectedAsciiTemplateViewModel.Template, saveFilePicker.SelectedFile);
		}

		#endregion // Methods
	}
}
