using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Data;
// using Alrinor.Sprout.Platform;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
	/// <summary>
	/// Represents the options based on a specified <see cref="DbxImportOptions"/> object.
	/// </summary>
	public sealed class DbxImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DbxImportOptionsViewModel"/> class.
		/// </summary>
		public DbxImportOptionsViewModel()
		{
			// Options load on a worker thread, so the kinds list and the selected kind stay null
			// until OnLoaded has run, and Refresh then tells bindings to read them again.
			Task.Factory.StartNew(OnLoaded);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets a value indicating whether general import options can be shown.
		/// </summary>
		/// <value>
		///   <c>true</c> if general import options can be shown; otherwise, <c>false</c>.
		/// </value>
		public bool CanShowGeneralImportOptions
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the data content kinds.
		/// </summary>
		/// <value>
		/// The data content kinds.
		/// </value>
		public List<EnumValue> DataContentKinds
		{
			get { return _dataContentKinds; }
			private set { _dataContentKinds = value; }
		}

		/// <summary>
		/// End date for data filter
		/// </summary>
		public DateTime EndTime
		{
			get { return endTime; }
			set
			{
				if (Equals(endTime, value))
				{
					return;
				}
				endTime = value;
				NotifyOfPropertyChange(() => EndTime);
				CheckErrors();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to filter by date time.
		/// </summary>
		/// <value>
		///   <c>true</c> if filter by date time; otherwise, <c>false</c>.
		/// </value>
		public bool FilterByDateTime
		{
			get { return (dataFilterKind & DataFilterKind.DateTime) == DataFilterKind.DateTime; }
			set
			{
				// ReSharper disable once ConvertIfStatementToConditional
				if (value)
				{
					// ReSharper disable once BitwiseOperatorOnEnumWithoutFlags
					dataFilterKind |= DataFilterKind.DateTime;
				}
				else
				{
					dataFilterKind &= ~DataFilterKind.DateTime;
				}
				NotifyOfPropertyChange(() => FilterByDateTime);
				CheckErrors();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to import deleted points.
		/// </summary>
		/// <value>
		/// <c>true</c> if deleted points are to be imported; otherwise, <c>false</c>.
		/// </value>
		public bool ImportDeletedPoints
		{
			get { return importDeletedPoints; }
			set
			{
				if (Equals(importDeletedPoints, value))
				{
					return;
				}
				importDeletedPoints = value;
				NotifyOfPropertyChange(() => ImportDeletedPoints);
			}
		}

		/// <summary>
		/// Gets or sets the selected data content kind.
		/// </summary>
		/// <value>The selected data content kind.</value>
		public EnumValue SelectedDataContentKind
		{
			get { return selectedDataContentKind; }
			set
			{
				if (selectedDataContentKind == value)
				{
					return;
				}
				selectedDataContentKind = value;
				// The setter reads Value from the new selection, so setting this property to null
				// throws.
				dataContentKind = (DataContentKind)SelectedDataContentKind.Value;
				NotifyOfPropertyChange("SelectedDataContentKind");
			}
		}

		/// <summary>
		/// Start date for data filter
		/// </summary>
		public DateTime StartTime
		{
			get { return startTime; }
			set
			{
				if (Equals(startTime, value))
				{
					return;
				}
				startTime = value;
				NotifyOfPropertyChange("StartTime");
				CheckErrors();
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Creates data options.
		/// </summary>
		/// <returns>The <see cref="IDataImportOptions"/> object.</returns>
		public override IDataOptions CreateOptions()
		{
			DbxImportOptions options = new DbxImportOptions();
			options.ImportDeletedPoints = importDeletedPoints;
			options.DataContentKind = dataContentKind;
			// The settings are saved before the filter kind and times are set, so the date window
			// is never saved and is not restored by LoadOptions.
			this.SaveSetting(options, "DbxImportOptions");
			options.DataFilterKind = dataFilterKind;
			// The times are copied only when the DateTime flag is set; otherwise the options keep
			// their default start and end.
			if ((options.DataFilterKind & DataFilterKind.DateTime) == DataFilterKind.DateTime)
			{
				options.StartDateTime = StartTime;
				options.EndDateTime = EndTime;
			}

			return options;
		}

		/// <summary>
		/// Sets the selection.
		/// </summary>
		/// <param name="selectedFileSystemItems">The selected file system items.</param>
		public override void SetSelection(IList<FileSystemItemViewModel> selectedFileSystemItems)
		{
			base.SetSelection(selectedFileSystemItems);
			// The minimum starts at MaxValue and the maximum at MinValue, so the first parsed date
			// replaces each of them.
			DateTime minTime = DateTime.MaxValue;
			DateTime maxTime = DateTime.MinValue;

			foreach (FileViewModel item in selectedFileSystemItems.OfType<FileViewModel>().Where(f => f.FileDetails != null))
			{
#if OTHER_DOMAIN_VERSION
				FileDetail firstDataDetail = item.FileDetails.FirstOrDefault(fileDetail => string.Equals(fileDetail.OriginalKey, Keys.FirstDataDateKey));
				if (firstDataDetail != null)
				{
					if (DateTime.TryParse(firstDataDetail.OriginalValue, out DateTime dt))
					{
						// For example, first dates of 3 May and 1 May across two files give a
						// start of 1 May.
						minTime = new DateTime(System.Math.Min(minTime.Ticks, dt.Ticks));
					}
				}
				FileDetail lastDataDetail = item.FileDetails.FirstOrDefault(fileDetail => string.Equals(fileDetail.OriginalKey, Keys.LastDataDateKey));
				if (lastDataDetail != null)
				{
					if (DateTime.TryParse(lastDataDetail.OriginalValue, out DateTime dt))
					{
						maxTime = new DateTime(System.Math.Max(maxTime.Ticks, dt.Ticks));
					}
				}
#endif
			}
			// If no file has a first date that can be parsed, the minimum is still MaxValue and
			// the current StartTime is kept.
			if (minTime < DateTime.MaxValue)
			{
				// Because this goes through the setter, CheckErrors runs, and it reports an
				// interval error when the new start is later than an end time that has not
				// changed.
				StartTime = minTime;
			}
			if (maxTime > DateTime.MinValue)
			{
				EndTime = maxTime;
			}
		}
		/// <summary>
		/// Check errors for the input data
		/// </summary>
		private void CheckErrors()
		{
			string errorMessage = string.Empty;
			if (FilterByDateTime)
			{
				// Equal start and end times are allowed; only a start later than the end counts as
				// an error.
				if (startTime > endTime)
				{
					errorMessage = Resources.ImportOptions_ErrorMessage_InvalidTimeInterval;
				}
			}
			ErrorMessage = errorMessage;
		}
		/// <summary>
		/// Loads the options from XML and configures them so they can be edited in the UI
		/// </summary>
		private void LoadOptions()
		{
			// If no settings have been saved, a default options object is used instead.
			DbxImportOptions options = this.LoadSettings<DbxImportOptions>("DbxImportOptions") ?? new DbxImportOptions();
			ImportDeletedPoints = options.ImportDeletedPoints;
			// The content kind always resets to All, whatever was saved, to match the first list
			// entry selected below.
			dataContentKind = DataContentKind.All;
			DataContentKinds = new List<EnumValue>()
			{
				new EnumValue(
				DataContentKind.All,
				Resources.DbxImportOptions_DataContent_Automatically,
				Resources.DbxImportOptions_DataContent_Automatically_ToolTip),
				new EnumValue(
					DataContentKind.ExcludeReferencedGnssFiles,
					Resources.DbxImportOptions_DataContent_ExcludeReferencedGnssFiles,
					Resources.DbxImportOptions_DataContent_ExcludeReferencedGnssFiles_ToolTip),
				new EnumValue(
					DataContentKind.OnlyReferencedGnssFiles,
					Resources.DbxImportOptions_DataContent_OnlyReferencedGnssFiles,
					Resources.DbxImportOptions_DataContent_OnlyReferencedGnssFiles_ToolTip),
			};
			// The field is set directly, which skips the setter's change notice; the Refresh call
			// in OnLoaded covers it.
			selectedDataContentKind = DataContentKinds[0];
		}

		/// <summary>
		/// Executes tasks when OnLoaded.
		/// </summary>
		private void OnLoaded()
		{
			LoadOptions();
			base.Refresh();
		}

		#endregion

		#region Fields

		private DataContentKind dataContentKind;
		private DataFilterKind dataFilterKind;
		private DateTime endTime;
		private bool importDeletedPoints;
		private EnumValue selectedDataContentKind;
		private DateTime startTime;
		private List<EnumValue> _dataContentKinds;
		#endregion
	}
}
