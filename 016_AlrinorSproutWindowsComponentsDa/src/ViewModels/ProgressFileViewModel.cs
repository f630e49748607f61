using System;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Data.Properties;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
	/// <summary>
	/// Represents a file being imported. Provides progress feedback for a single file.
	/// </summary>
    public class ProgressFileViewModel : PropertyChangedBase
	{
		#region Fields

		private string fileName;
		private bool isCompleted;
		private int? itemsImported;
		private string progressText;

		#endregion // Fields

		#region Constructors/Destructors

		/// <summary>
		/// Creates a new instance of ProgressFileViewModel.
		/// </summary>
		/// <param name="file">The file being imported.</param>
		public ProgressFileViewModel(FileViewModel file)
		{
			// The file argument must not be null; its Name is read directly.
			this.fileName = file.Name;
			// Import and export constructors differ only in their initial progress text; the third
			// constructor lets callers supply any text.
			this.progressText = Resources.ProgressView_Importing;
		}

		/// <summary>
		/// Creates a new instance of ProgressFileViewModel.
		/// </summary>
		/// <param name="exportFileName">The file being exported.</param>
		public ProgressFileViewModel(string exportFileName)
		{
			this.fileName = exportFileName;
			this.progressText = Resources.ProgressView_Exporting;
		}

		/// <summary>
		/// Creates a new instance of ProgressFileViewModel.
		/// </summary>
		/// <param name="fileName">The name of the file;</param>
		/// <param name="progressText">The progress indication string.</param>
		public ProgressFileViewModel(string fileName, string progressText)
		{
			this.fileName = fileName;
			this.progressText = progressText;
		}

		#endregion // Constructors/Destructors


		#region Properties
		/// <summary>
		/// The name of the file being imported.
		/// </summary>
		public string FileName
		{
			get { return this.fileName; }
			set
			{
				// string.Equals does an ordinal comparison, so a name differing only in case still
				// raises a change.
				if (string.Equals(this.fileName, value))
				{
					return;
				}
				this.fileName = value;
				NotifyOfPropertyChange("FileName");
			}
		}


		/// <summary>
		/// The state of importing a file onto a particular module.
		/// </summary>
		public string ImportState
		{
			get
			{
				// A null count is the failure signal, so a file that imported zero items still
				// reports success; only an unset count reports failure.
				if (!ItemsImported.HasValue)
				{
					return Resources.ProgressView_FailedToImport;
				}
				else
				{
					return Resources.ProgressView_ImportedNumItems;
				}
			}
		}

		/// <summary>
		/// Tracks whether the import of the file has completed or not.
		/// </summary>
		public bool IsCompleted
		{
			get
			{
				return this.isCompleted;
			}
			set
			{
				// The IsCompleted notification itself is never raised, only the dependent
				// ImportState and IsFailed, so bindings to IsCompleted will not refresh when it
				// changes.
				this.isCompleted = value;
				NotifyOfPropertyChange("ImportState");
				NotifyOfPropertyChange("IsFailed");
			}
		}

		/// <summary>
		/// Returns the number of items found in the file.
		/// </summary>
		public int? ItemsImported
		{
			get
			{
				return this.itemsImported;
			}
			set
			{
				// Unlike the other setters this one has no equality check, so it raises all three
				// notifications on every assignment, which keeps ImportState and IsFailed in step
				// with the count.
				itemsImported = value;
				NotifyOfPropertyChange("ItemsImported");
				NotifyOfPropertyChange("IsFailed");
				NotifyOfPropertyChange("ImportState");
			}
		}

		/// <summary>
		/// Returns text indicating import is pending, underway, or complete.
		/// </summary>
		public string ProgressText
		{
			get
			{
				return this.progressText;
			}
			set
			{
				if (progressText == value)
					return;

				progressText = value;
				NotifyOfPropertyChange("ProgressText");
			}
		}

		#endregion // Properties


		#region Methods
		/// <summary>
		/// Marks the import as being completed on this file.
		/// </summary>
		public void MarkCompleted()
		{
			// Completion never clears or sets ItemsImported, so a file completed without a count
			// shows as failed.
			this.IsCompleted = true;
		}

		#endregion // Methods
	}
}
