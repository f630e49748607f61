/*
 * Collects the options for importing GNSS antennas: whether to override the antenna calibration
 * agency and, if so, the agency name. Selecting a file fills Agency from the file's name. The
 * Agency rule rejects an empty name or one already used by a calibration, but only while the
 * override is on. GetImportOptions copies both values into a new options object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
	public class GNSSAntennaImportOptionsViewModel : ValidatingScreen, IValidationRuleProvider, IUserFeedbackResultProvider, ISelectionChangedEventReceiver
	{
		private readonly Lazy<HashSet<string>> gnssAntennaCalibrationSetNames;
		private readonly IPerspective perspective;
		private string agency;
		private bool overrideAntennaCalibrationAgency;

		public string Agency
		{
			get => agency;
			set
			{
				if (!string.Equals(agency, value))
				{
					agency = value;

					NotifyOfPropertyChange(nameof(Agency));
					// Errors for Agency are re-raised on each change so the validation message
					// follows the new text.
					RaiseErrorsChanged(nameof(Agency));
				}
			}
		}

		public bool OverrideAntennaCalibrationAgency
		{
			get => overrideAntennaCalibrationAgency;
			set
			{
				if (overrideAntennaCalibrationAgency != value)
				{
					overrideAntennaCalibrationAgency = value;

					NotifyOfPropertyChange(nameof(OverrideAntennaCalibrationAgency));
					// The Agency rule depends on the override flag, so toggling it re-raises
					// errors for Agency.
					RaiseErrorsChanged(nameof(Agency));

					if (overrideAntennaCalibrationAgency)
					{
						ValidationContext.EnableValidation();
					}
					else
					{
						ValidationContext.DisableValidation();
					}
				}
			}
		}

		public ValidationContext ValidationContext { get; }

		public void Cancel()
		{
			ValidationContext.DisableValidation();
		}

		public IGNSSAntennaImportOptions GetImportOptions()
		{
			return new GNSSAntennaImportOptions
			{
				OverrideAntennaCalibrationAgency = OverrideAntennaCalibrationAgency,
				Agency = Agency
			};
		}

		public UserFeedbackResult GetUserFeedbackResult(object parameters)
		{
			// Validation is turned on even when the override is off, where the Agency rule passes
			// and the method returns null.
			ValidationContext.EnableValidation();

			if (ValidationContext.HasAnyErrors)
			{
				return new UserFeedbackResult(UserFeedbackKind.Error, Properties.Resources.GNSSAntennaImportOptions_ErrorMessage);
			}

			return null;
		}

		public IEnumerable<ValidationRuleContainer> GetValidationRules()
		{
			yield return ValidationRuleContainer.Simple(this, "Agency", ValidateAgencyName);
		}

		public void OnSelectionChanged(IList<string> selectedFiles)
		{
			// Only the first selected file counts, so for "C:\data\antex1.atx" Agency becomes
			// "antex1". A null or empty list sets Agency to null.
			Agency = selectedFiles?.Select(Path.GetFileNameWithoutExtension).FirstOrDefault();
		}

		private string ValidateAgencyName()
		{
			if (OverrideAntennaCalibrationAgency && (string.IsNullOrEmpty(Agency) || gnssAntennaCalibrationSetNames.Value.Contains(Agency)))
			{
				return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
			}

			return string.Empty;
		}

		private HashSet<string> GetAllCalibrationSetNames()
		{
			// The invariant, case-insensitive comparer merges agency names that differ only in
			// case into one entry.
			var result = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

			foreach (var item in perspective.QueryCache.GNSSAntennas.SelectMany(gnssAntenna => gnssAntenna.Calibrations))
			{
				result.Add(item.Agency);
			}

			return result;
		}
	}
}
