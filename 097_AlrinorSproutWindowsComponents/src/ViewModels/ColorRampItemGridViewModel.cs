namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Caliburn.Micro;

    using ComponentModel.ViewModels;

    using Math;

    using Media;

    /// <summary>
    ///   Grid row view model for a <see cref="ColorRampItem" />.
    /// </summary>
    public sealed class ColorRampItemGridViewModel : BaseViewModel
    {
        /// <summary>
        /// The row keeps no copy of the colour or position. Those properties read from and write to
        /// this item directly, while the description lives only on the row.
        /// </summary>
        private ColorRampItem colorRampItem;
        private string description;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ColorRampItemGridViewModel" /> class.
        /// </summary>
        /// <param name="colorRampItem">The color ramp item.</param>
        /// <param name="description">The description.</param>
        public ColorRampItemGridViewModel(ColorRampItem colorRampItem, string description)
        {
            // Values passed in here raise no change notifications. Only the property setters below
            // notify.
            this.colorRampItem = colorRampItem;
            this.description = description;
        }

        /// <summary>
        ///   Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        public Color Color
        {
            get
            {
                return this.colorRampItem.Color;
            }

            set
            {
                // A notification is raised only when the colour actually differs. Setting the same
                // colour again leaves bound views alone.
                if (!Equals(this.colorRampItem.Color, value))
                {
                    this.colorRampItem.Color = value;
                    this.NotifyOfPropertyChange(() => this.Color);
                }
            }
        }

        /// <summary>
        ///   Gets the color ramp item.
        /// </summary>
        /// <value>The color ramp item.</value>
        public ColorRampItem ColorRampItem
        {
            get
            {
                return this.colorRampItem;
            }
        }

        /// <summary>
        ///   Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                // This comparison is ordinal and null-aware. Two nulls count as equal, but null
                // and an empty string count as different and will notify.
                if (string.Equals(this.description, value))
                {
                    return;
                }

                this.description = value;
                this.NotifyOfPropertyChange(() => this.Description);
            }
        }

        /// <summary>
        ///   Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public double Position
        {
            get
            {
                return this.colorRampItem.Position;
            }

            set
            {
                // Values that are almost equal count as unchanged. In that case the new value is
                // dropped entirely, not stored quietly, so a tiny edit leaves the old position on
                // the item.
                if (MathPrecision.AlmostEqual(this.colorRampItem.Position, value))
                {
                    return;
                }

                this.colorRampItem.Position = value;
                this.NotifyOfPropertyChange(() => this.Position);
            }
        }
    }
}
