/*
 * Pairs a key string with a checked flag for binding in a view. Only the flag raises a change
 * notification, and only when the new value differs from the stored one.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
    using Caliburn.Micro;

    public sealed class AsciiExportCommandSet : PropertyChangedBase
    {
        private bool isChecked;

        private string key;

        public bool IsChecked
        {
            get => this.isChecked;

            set
            {
                if (this.isChecked == value)
                {
                    return;
                }

                this.isChecked = value;
                this.NotifyOfPropertyChange(nameof(this.IsChecked));
            }
        }

        public string Key
        {
            get => this.key;

            // Setting Key raises no notification, so a bound view will not refresh if the key
            // changes after binding.
            set => this.key = value;
        }

        public override string ToString()
        {
            return string.Format("{0} (Checked: {1})", this.Key, this.IsChecked);
        }
    }
}
