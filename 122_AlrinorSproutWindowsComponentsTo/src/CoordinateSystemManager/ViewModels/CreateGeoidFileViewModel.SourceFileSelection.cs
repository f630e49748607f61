using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;
// (namespace in no part) using Alrinor.Sprout.Caliburn;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.ComponentModel.Validation;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
	/// <summary>
	/// View model which creates a geoid file from a given input ASCII grid file
	/// </summary>
	public sealed partial class CreateGeoidFileViewModel : ValidatingScreen, IValidationRuleProvider, IColumnDefinitionProvider
	{
		public async void SelectSourceFileName()
		{
			// The current source path is passed in, so the dialog can start from it, and the
			// result replaces it even before the existence check.
#if OTHER_DOMAIN_VERSION
			SourceFileName = GetFileName(false, SourceFileName);
#endif
			if (!string.IsNullOrEmpty(SourceFileName) && File.Exists(SourceFileName))
			{
				// The column rebuild runs only after Read completes, so column definitions reflect
				// the newly loaded grid; it is skipped when no file was chosen or the file does
				// not exist.
#if OTHER_DOMAIN_VERSION
				await Read();
				await RebuildColumnDefinitions();
#endif
			}
		}

		/// <inheritdoc/>
		public IEnumerable<ValidationRuleContainer> GetValidationRules()
		{
#if OTHER_DOMAIN_VERSION
			yield return ValidationRuleContainer.Simple(this, () => TargetFileName, () => ValidateTargetFileName());
#endif
#if OTHER_DOMAIN_VERSION
			yield return ValidationRuleContainer.Simple(this, () => SourceFileName, () => ValidateSourceFileName());
#endif
#if OTHER_DOMAIN_VERSION
			yield return ValidationRuleContainer.Simple(this, () => SpacingNorthSouth, () => ValidateSpacingNorthSouth());
#endif
#if OTHER_DOMAIN_VERSION
			yield return ValidationRuleContainer.Simple(this, () => SpacingEastWest, () => ValidateSpacingEastWest());
#endif
			// Column selection is validated against DataView, so the rule is tied to the loaded
			// data rather than a single column property.
			yield return ValidationRuleContainer.Simple(this, () => DataView, ValidateColumnSelection);
			yield return ValidationRuleContainer.Simple(this, () => SelectedEllipsoid, ValidateSelectedEllipsoid);
		}

		private async Task RebuildColumnDefinitions()
		{
			// clean all columns.
			Values.Clear();
			// Column definitions are created on a worker thread after the old values are cleared.
#if OTHER_DOMAIN_VERSION
			await Task.Run(() => CreateColumnDefinitions());
#endif
		}
	}
}
