/*
 * Wraps an EditGeometricPpmFlyoutViewModel in a ChangeScreen so the flyout editor for a
 * measurement runs as a dialog. The editor is the conductor's only child and its active item.
 * Accepting applies the editor's changes, while cancelling leaves them unapplied.
 */
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using System;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    internal sealed class ChangeGeometricPpmViewModel : ChangeScreen
    {
        #region Private fields
        private readonly EditGeometricPpmFlyoutViewModel editViewModel;
        #endregion Private fields

        #region Constructors
        public ChangeGeometricPpmViewModel(IDocumentContext documentContext, ITPSMeasurement tpsMeasurement)
        {
            if (documentContext == null)
                throw new ArgumentNullException(nameof(documentContext));

            editViewModel = new EditGeometricPpmFlyoutViewModel(documentContext, tpsMeasurement);
            Items.Add(EditViewModel);
            ActivateItem(EditViewModel);
        }
        #endregion Constructors

        #region Properties
        public EditGeometricPpmFlyoutViewModel EditViewModel
        {
            get { return editViewModel; }
        }
        #endregion Properties
        protected override void OnBeforeClose(bool dialogResult)
        {
            // Accept calls this before validation runs, so the changes are applied even when
            // validation errors then keep the screen open.
            if (dialogResult)
                EditViewModel.ApplyChanges();
            base.OnBeforeClose(dialogResult);
        }
    }
}
