/*
 * Lets the user keep a list of template files, pick one, and turn that pick into export options.
 * The list is read from the "Templates" setting on a background task when the view model is built.
 * The browse command adds to the list and the delete command removes from it, and each change to
 * the list writes the file names back to that setting on another background task. Every change of
 * selection re-runs CheckError, so ErrorMessage holds the no-template message exactly while
 * nothing is selected.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{

	using Alrinor.Sprout.Dom.Data;
	using Alrinor.Sprout.Interactivity;
	using Alrinor.Sprout.Persistence;
	using Alrinor.Sprout.Windows;
	using Alrinor.Sprout.Windows.Components.Data.Properties;
	using Alrinor.Sprout.Windows.Controls.Telerik;
	// using Alrinor.Sprout.Windows.Controls.Telerik.Extensions;
	using Alrinor.Sprout.Windows.UserControls.TaskDialog;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows;
	using System.Windows.Input;

	internal sealed class TemplateExportOptionsViewModel : DataOptionViewModelBase
	{
		#region fields

		private TemplateExportViewModel selectedTemplate;

		#endregion

		#region constructors

		public TemplateExportOptionsViewModel( )
		{
			this.Templates = new global::Caliburn.Micro.BindableCollection<TemplateExportViewModel>();
			this.BrowseForTemplateCommand = new DelegateCommand(this.BrowseForTemplate);
			this.DeleteTemplateCommand = new DelegateCommand(this.DeleteTemplate);

			// Runs before the background load, so the no-template message shows until the first
			// loaded template, if any, becomes selected.
			this.CheckError();

			Task.Factory.StartNew(() =>
			{
				this.LoadTemplates();
				this.SelectedTemplate = this.Templates.FirstOrDefault();
			});
		}

		#endregion

		#region properties

		public DelegateCommand BrowseForTemplateCommand { get; private set; }

		public ICommand DeleteTemplateCommand { get; private set; }

		public TemplateExportViewModel SelectedTemplate
		{
			get { return this.selectedTemplate; }

			set
			{
				if (Equals(this.selectedTemplate, value))
				{
					return;
				}

				this.selectedTemplate = value;
				this.NotifyOfPropertyChange("SelectedTemplate");
				this.CheckError();
			}
		}

		public global::Caliburn.Micro.BindableCollection<TemplateExportViewModel> Templates { get; private set; }

		#endregion

		#region methods

		/// <summary>
		/// Returns null while nothing is selected, matching the error that CheckError reports;
		/// otherwise the options carry only the selected file path.
		/// </summary>
		public override IDataOptions CreateOptions()
		{
			if (this.selectedTemplate == null)
			{
				return null;
			}

			return new TemplateExportOptions
			{
				TemplateFile = this.SelectedTemplate.FileName
			};
		}

		/// <summary>
		/// Opens a file picker over the main window; a chosen path that no longer exists is
		/// ignored.
		/// </summary>
		private void BrowseForTemplate(object obj)
		{
			var picker = new OpenFileLocationPicker
			{
				DialogHeader = Resources.TemplateExportOptionsViewModel_BrowseForTemplate_DialogHeader,
				FileSystemTreeCustomizer = new FileSystemTreeCustomizer(Resources.TemplatePickerViewModel_BrowseFor_DocumentsLibrary)
			};

			picker.ExtensionFilters.Add(new ExtensionFilter(Resources.XsltStylesheetExportOptionsViewModel_BrowseForStylesheet_Filter_DisplayName_AllFiles));
			FeedbackProvider.AttachFeedback(picker);
			var dlgResult = picker.ShowDialog(System.Windows.Application.Current.MainWindow);
			if (dlgResult == true)
			{
				var selectedFile = picker.SelectedFile;
				if (!System.IO.File.Exists(selectedFile))
				{
					return;
				}

				var template = new TemplateExportViewModel(selectedFile, this);
				// Contains and First use the file-name equality, so a path already in the list is
				// just selected again and nothing is saved.
				if (this.Templates.Contains(template))
				{
					this.SelectedTemplate = this.Templates.First(template.Equals);
					return;
				}

				// Rebuilds the whole collection in display-name order instead of inserting: adding
				// b to [a, c] gives [a, b, c].
				var fieldPickers = this.Templates.ToList();
				fieldPickers.Add(template);

				this.Templates.Clear();
				this.Templates.AddRange(fieldPickers.OrderBy(s => s.DisplayName));

				this.SelectedTemplate = template;

				// The save runs on a background task and is not awaited.
				Task.Factory.StartNew(this.SaveTemplates);
			}
		}

		private void CheckError()
		{
			this.ErrorMessage = this.selectedTemplate == null ? Resources.TemplateExportOptionsViewModel_CheckError_NoTemplateSpecified : string.Empty;
		}

		private void DeleteTemplate(object obj)
		{
			// Any parameter that is not a template, including null, does nothing.
			var template = obj as TemplateExportViewModel;
			if (template == null)
			{
				return;
			}

			// The selection is captured before removal, so a removed selected item is replaced by
			// the first remaining template, or by null once the list is empty.
			var currentSelected = this.SelectedTemplate;
			if (this.Templates.Remove(template))
			{
				Task.Factory.StartNew(this.SaveTemplates);
			}
			if (currentSelected == template)
			{
				this.SelectedTemplate = this.Templates.FirstOrDefault();
			}
		}

		/// <summary>
		/// A missing setting leaves the list empty; stored paths are wrapped without checking that
		/// the files exist.
		/// </summary>
		private void LoadTemplates()
		{
			var paths = this.LoadSettings<List<string>>("Templates");
			if (paths == null)
			{
				return;
			}

			this.Templates.AddRange(paths.Select(f => new TemplateExportViewModel(f, this)).OrderBy(s => s.DisplayName));
		}
		
		/// <summary>
		/// Stores full paths in the current list order, under the same key that LoadTemplates
		/// reads.
		/// </summary>
		private void SaveTemplates()
		{
			var fieldPickers = this.Templates.Select(t => t.FileName).ToList();
			this.SaveSetting(fieldPickers, "Templates");
		}

		#endregion
	}
}
