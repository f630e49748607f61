/*
 * Hosts three editors for one measurement's geometric ppm in a flyout where one tab is active at a
 * time. Each activation discards the previous editors and builds fresh ones from the measurement,
 * so edits do not survive a reopen. ApplyChanges forwards only to the active editor, and OnCancel
 * reverts every editor.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
	public sealed class EditGeometricPpmFlyoutViewModel : Conductor<IFlyoutItemViewModel>.Collection.OneActive, IFlyoutViewModel
	{
		#region Fields

		private readonly IDocumentContext documentContext;

		private readonly ITPSMeasurement measurement;

		#endregion

		#region Constructors

		public EditGeometricPpmFlyoutViewModel(IDocumentContext documentContext, ITPSMeasurement measurement)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException("documentContext");
			}

			if (measurement == null)
			{
				throw new ArgumentNullException("measurement");
			}

			this.documentContext = documentContext;
			this.measurement = measurement;
		}

		#endregion

		#region Public methods

		public void ApplyChanges()
		{
			// Only the selected editor applies, so values edited in the other tabs are not
			// written.
			if (ActiveItem != null)
			{ 
				ActiveItem.Apply();
			}
		}

		#endregion

		#region Implementation of IFlyoutViewModel

		public void OnCancel()
		{
			foreach (var flyoutItemViewModel in Items)
			{
				flyoutItemViewModel.OnCancel();
			}

			// Items[0] needs OnActivate to have filled the list first; after a cancel the flyout
			// returns to the first tab.
			ActiveItem = Items[0];
		}

		public void OnOk()
		{
		}

		#endregion

		#region Implementation of OneActive

		protected override void OnActivate()
		{
			base.OnActivate();

			Items.Clear();
			Items.Add(new ProjectionAndHeightViewModel(measurement));
			Items.Add(new CoordinateSystemViewModel(documentContext, measurement));
			Items.Add(new UserEnteredViewModel(measurement));

			ActiveItem = Items[0];
		}

		#endregion
	}
}
