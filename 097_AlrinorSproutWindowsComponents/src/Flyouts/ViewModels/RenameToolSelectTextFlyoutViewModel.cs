/*
 * Holds a source text and the start and end indices of a selection in it for a rename tool flyout.
 * Each setter stores its value and raises a change notice under the property's name, so a two-way
 * bound view and this model stay in step. Neither index is checked against the text or against the
 * other, both start at zero, and OnOk and OnCancel do nothing.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Windows.Components.Contracts;

    public sealed class RenameToolSelectTextFlyoutViewModel : Screen, IFlyoutViewModel
    {
        private int endIndex;
        private string sourceText;
        private int startIndex;

        public RenameToolSelectTextFlyoutViewModel(string sourceText)
        {
            SourceText = sourceText;
        }

        public int SelectedTextEndIndex
        {
            get { return endIndex; }
            set
            {
                endIndex = value;
                NotifyOfPropertyChange("SelectedTextEndIndex");
            }
        }

        public int SelectedTextStartIndex
        {
            get { return startIndex; }
            set
            {
                startIndex = value;
                NotifyOfPropertyChange("SelectedTextStartIndex");
            }
        }

        public string SourceText
        {
            get { return sourceText; }
            set
            {
                sourceText = value;
                NotifyOfPropertyChange("SourceText");
            }
        }

        public void OnCancel()
        {
        }

        public void OnOk()
        {
        }
    }
}
