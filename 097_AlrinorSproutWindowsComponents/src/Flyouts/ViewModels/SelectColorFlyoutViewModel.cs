using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities;
using System.Collections.Generic;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// ViewModel class to select a color in the Flyout.
    /// </summary>
    public sealed class SelectColorFlyoutViewModel : Screen, IFlyoutViewModel
    {
        #region Fields

        private readonly IList<Color> headerPaletteColors;
        private readonly IList<Color> mainPaletteColors;
        private readonly IList<Color> standardPaletteColors;

        private bool isExpanded;
        private Palette palette;

        private Alrinor.Sprout.Media.Color selectedColor;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectColorFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="color">The selected color.</param>
        public SelectColorFlyoutViewModel(Alrinor.Sprout.Media.Color color)
        {
            // The three palette lists are taken once at construction and handed out as the same
            // instances by their getters for the life of this view model.
            this.headerPaletteColors = Alrinor.Sprout.Windows.Assets.Colors.Colors.BasicColors;
            this.mainPaletteColors = Alrinor.Sprout.Windows.Assets.Colors.Colors.MainColors;
            this.standardPaletteColors = Alrinor.Sprout.Windows.Assets.Colors.Colors.StandardColors;

            // Going through the property setter raises "SelectedColor" during construction.
            this.SelectedColor = color;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the selected color.
        /// </summary>
        /// <value>The selected color.</value>
        public System.Windows.Media.Color Color
        {
            get
            {
                // The stored value is a Alrinor.Sprout.Media.Color; this property rebuilds a WPF
                // color from its four channels on each read, so binding here and to SelectedColor
                // shows the same value.
                return Color.FromArgb(this.selectedColor.A, this.selectedColor.R, this.selectedColor.G, this.selectedColor.B);
            }

            set
            {
                // Incoming WPF colors are converted channel by channel, keeping alpha, so a fully
                // transparent pick stays transparent.
                Alrinor.Sprout.Media.Color newColor = Alrinor.Sprout.Media.Color.FromArgb(value.A, value.R, value.G, value.B);

                // Setting an equal color is ignored so bindings on both color properties do not
                // loop through repeated change notifications.
                if (this.selectedColor == newColor)
                {
                    return;
                }

                this.selectedColor = newColor;

                // Only "SelectedColor" is raised here, so a view bound to Color itself is not told
                // of the change by this setter.
                this.NotifyOfPropertyChange("SelectedColor");
            }
        }

        /// <summary>
        /// Gets the expander header.
        /// </summary>
        public string ExpanderHeader
        {
            get
            {
                if (this.isExpanded)
                {
                    return Properties.Resources.SelectColorFlyout_HideCustomColor;
                }

                return Properties.Resources.SelectColorFlyout_ShowCustomColor;
            }
        }

        /// <summary>
        /// Gets the header palette colors.
        /// </summary>
        public IList<Color> HeaderPaletteColors
        {
            get
            {
                return this.headerPaletteColors;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                // Unlike the other setters there is no equality check, so setting the same value
                // still raises both notifications.
                this.isExpanded = value;

                this.NotifyOfPropertyChange(() => this.IsExpanded);
                // ExpanderHeader is derived from isExpanded, so it must be re-announced whenever
                // the flag changes or the header text goes stale.
                this.NotifyOfPropertyChange(() => this.ExpanderHeader);
            }
        }

        /// <summary>
        /// Gets the main palette colors.
        /// </summary>
        public IList<Color> MainPaletteColors
        {
            get
            {
                return this.mainPaletteColors;
            }
        }

        /// <summary>
        /// Gets or sets the palette.
        /// </summary>
        public Palette Palette
        {
            get
            {
                return this.palette;
            }

            set
            {
                // Assigning the palette already held does not raise a change notification.
                if (this.palette == value)
                {
                    return;
                }

                this.palette = value;

                this.NotifyOfPropertyChange("Palette");
            }
        }

        /// <summary>
        /// Gets or sets the selected color.
        /// </summary>
        /// <value>The selected color.</value>
        public Alrinor.Sprout.Media.Color SelectedColor
        {
            get
            {
                return this.selectedColor;
            }

            set
            {
                if (this.selectedColor == value)
                {
                    return;
                }

                this.selectedColor = value;

                this.NotifyOfPropertyChange("SelectedColor");
            }
        }

        /// <summary>
        /// Gets the standard palette colors.
        /// </summary>
        public IList<Color> StandardPaletteColors
        {
            get
            {
                return this.standardPaletteColors;
            }
        }

        #endregion Properties

        #region Interface Implementations

        /// <summary>
        /// Called when the cancel button is selected.
        /// </summary>
        public void OnCancel()
        {
        }

        /// <summary>
        /// Called when the ok button is selected.
        /// </summary>
        public void OnOk()
        {
        }

        #endregion Interface Implementations
    }
}
