using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.ComponentModel.ViewModels
{
    /// <summary>
    /// A <see cref="Color"/> view model.
    /// </summary>
    public class ColorViewModel : PropertyChangedBase
    {
        private Color colorValue;
        private bool isReadOnly;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorViewModel"/> class.
        /// </summary>
        /// <param name="value">The color value.</param>
        /// <param name="isReadOnly">A value indicating whether the color value is readonly.</param>
        public ColorViewModel(Color value, bool isReadOnly = true)
        {
            // IsReadOnly defaults to true, so callers must opt in explicitly to an editable
            // colour.
            this.colorValue = value;
            this.isReadOnly = isReadOnly;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the color value is readonly.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }

            set
            {
                if (this.isReadOnly == value)
                {
                    return;
                }

                this.isReadOnly = value;
                this.NotifyOfPropertyChange(() => this.IsReadOnly);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Color"/> value.
        /// </summary>
        public Color Value
        {
            get { return this.colorValue; }

            set
            {
                // Change notification fires only when the colour differs, so reassigning an equal
                // colour leaves bindings quiet.
                if (this.colorValue != value)
                {
                    this.colorValue = value;
                    this.NotifyOfPropertyChange(() => this.Value);
                }
            }
        }
    }
}
