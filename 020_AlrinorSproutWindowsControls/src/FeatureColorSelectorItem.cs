/*
 * Holds one entry of a feature color picker: a color with an optional label and flags that mark
 * custom or predefined entries, bindable through Caliburn.Micro's PropertyChangedBase. Only Color
 * raises change notification; the other setters assign silently.
 */
namespace Alrinor.Sprout.Windows.Controls
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Media;

    public class FeatureColorSelectorItem : PropertyChangedBase
    {
        private Color color;
        private string text;
        private bool isCustom;
        private bool isPredefined;

        public Color Color
        {
            get
            {
                return this.color;
            }

            set
            {
                // Notifies only on an actual change, so assigning an equal color raises no event.
                if (!Equals(this.color, value))
                {
                    this.color = value;
                    this.NotifyOfPropertyChange(() => this.Color);
                }
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                this.text = value;
            }
        }

        public bool IsCustom
        {
            get
            {
                return this.isCustom;
            }

            set
            {
                this.isCustom = value;
            }
        }

        public bool IsPredefined
        {
            get
            {
                return this.isPredefined;
            }

            set
            {
                this.isPredefined = value;
            }
        }

        /// <summary>
        /// Derived from Text, treating null and empty alike as no text; no change notification is
        /// raised for it.
        /// </summary>
        public bool HasText
        {
            get
            {
                return !string.IsNullOrEmpty(this.Text);
            }
        }
    }
}
