/*
 * Wraps the level staff correction flyout view model in a change screen. The constructor builds
 * the flyout model from the document context, the staff correction and the level line parameter,
 * adds it to Items and then activates it, so the screen holds that single child, exposed through
 * EditViewModel.
 */
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    internal sealed class EditLevelStaffCorrectionViewModel : ChangeScreen
    {
        private readonly EditLevelStaffCorrectionFlyoutViewModel _editLevelStaffCorrectionFlyoutViewModel;

        public EditLevelStaffCorrectionViewModel(IDocumentContext documentContext,
            ILevelStaffCorrection levelStaffCorrection, ILevelLineParameter levelLineParameter)
        {
            _editLevelStaffCorrectionFlyoutViewModel = new EditLevelStaffCorrectionFlyoutViewModel(documentContext,
                levelStaffCorrection, levelLineParameter);
            Items.Add(EditViewModel);
            ActivateItem(EditViewModel);
        }

        public EditLevelStaffCorrectionFlyoutViewModel EditViewModel => _editLevelStaffCorrectionFlyoutViewModel;
    }
}
