// (namespace in no part) using Alrinor.Sprout.Caliburn;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Properties;
using Alrinor.Sprout.ComponentModel.Validation;
// (namespace in no part) using Alrinor.Sprout.Contracts.Extensions;
// (namespace in no part) using Alrinor.Sprout.Dom.Object;
// (namespace in no part) using Alrinor.Sprout.Dom.Persistence.DocumentOperations.Model;
// (namespace in no part) using Alrinor.Sprout.Dom.Persistence.DocumentOperations.Spatial;
// (namespace in no part) using Alrinor.Sprout.FileSystem;
// (namespace in no part) using Alrinor.Sprout.Geomatics.Contracts.Elements;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
// (namespace in no part) using Alrinor.Sprout.Geomatics.CoordinateSystems.Geoid.GenericList;
// (namespace in no part) using Alrinor.Sprout.Geomatics.CoordinateSystems.Geoid.Helmert;
// (namespace in no part) using Alrinor.Sprout.Geomatics.CoordinateSystems.Geoid.HybridGeoid;
// (namespace in no part) using Alrinor.Sprout.Geomatics.CoordinateSystems.Reader;
using Alrinor.Sprout.Utility;
// (namespace in no part) using Alrinor.Sprout.Utility.Pdf;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
	/// <summary>
	/// The CreateGeoidFileViewModel class.
	/// </summary>
	public sealed partial class CreateGeoidFileViewModel : ValidatingScreen, IValidationRuleProvider, IColumnDefinitionProvider
	{
		/// <summary>
		/// Выполняет обновление в фоновой задаче.
		/// </summary>
		/// <returns>Task.</returns>
		private async Task OnRefreshTask()
		{
			// RefreshUi runs on a thread-pool thread rather than the caller's thread, so a long
			// refresh does not block the interface. Anything in it that touches WPF elements needs
			// that thread's dispatcher.
			await Task.Run(() =>
			{
				// The wrapper is handed null for both property and message, so the refresh is not
				// tied to any single property.
#if OTHER_DOMAIN_VERSION
				ExceptionUtil.ExecuteWithExceptionDisplayed(this.RefreshUi, property: null, message: null);
#endif
			});
		}

		/// <summary>
		/// Ожидает завершения задачи обновления.
		/// </summary>
		/// <returns>Задача.</returns>
		private async Task RefreshAsync()
		{
			// Awaiting here makes this method finish only after the background refresh has ended.
			// Any exception that reaches the await goes on to the caller.
			try
			{
				await this.OnRefreshTask();
			} catch (Exception e)
			{
				throw e;
			}
		}
	}
}
