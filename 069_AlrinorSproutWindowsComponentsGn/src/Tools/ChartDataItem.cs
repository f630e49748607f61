namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using System;
    using System.Windows.Media;
    using Caliburn.Micro;

    /// <summary>
    /// This class represents an item that can be displayed in a chart.
    /// </summary>
    public class ChartDataItem<Tx, Ty> : PropertyChangedBase, IChartDataItem
    {
        /// <summary>
        /// Fields start at their defaults: Color is transparent black with all channels zero,
        /// strings and tag are null, flags are false, and Tx and Ty take default(Tx) and
        /// default(Ty).
        /// </summary>
        private Color color;

        private String imageKey;

        private Boolean isEvent;

        private Boolean isSelected;

        private String label;

        private Object tag;

        private String toolTip;

        private Tx xRawValue;

        private Tx xSecondaryValue;

        private Tx xValue;

        private Ty yRawValue;

        private Ty ySecondaryValue;

        private Ty yValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartDataItem&lt;Tx, Ty&gt;" /> class.
        /// </summary>
        public ChartDataItem()
        {
        }

        /// <summary>
        /// Gets or sets the <see cref="Color"/>.
        /// </summary>
        /// <value>The <see cref="Color"/>.</value>
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                // Equals boxes both Color structs and compares them by value, so reassigning an
                // equal colour is skipped; the skip is unobservable because no notification
                // follows.
                if (Equals(value, color))
                {
                    return;
                }

                color = value;
            }
        }

        /// <summary>
        /// Gets or sets the image key
        /// </summary>
        public String ImageKey
        {
            get
            {
                return imageKey;
            }

            set
            {
                // Equals on strings compares content, so an equal string from another source
                // leaves the stored reference unchanged.
                if (Equals(value, imageKey))
                {
                    return;
                }

                imageKey = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="ChartDataItem&lt;Tx, Ty&gt;" /> is an event.
        /// </summary>
        public Boolean IsEvent
        {
            get
            {
                return isEvent;
            }

            set
            {
                if (Equals(value, isEvent))
                {
                    return;
                }

                isEvent = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="ChartDataItem&lt;Tx, Ty&gt;"/> is selected.
        /// </summary>
        public Boolean IsSelected
        {
            get
            {
                return isSelected;
            }

            set
            {
                // Setting the current value again returns here, so no PropertyChanged is raised
                // for a no-op assignment.
                if (Equals(value, isSelected))
                {
                    return;
                }

                isSelected = value;
                // Only IsSelected raises PropertyChanged; a bound view sees selection changes but
                // not later changes to the other properties.
                NotifyOfPropertyChange(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Gets or sets the label of this <see cref="ChartDataItem&lt;Tx, Ty&gt;"/>.
        /// </summary>
        /// <value>The label.</value>
        public String Label {
            get
            {
                return label;
            }
            set
            {
                if (Equals(value, label))
                {
                    return;
                }

                label = value;
            }
        }

        /// <summary>
        /// Gets or sets the tag of this <see cref="ChartDataItem&lt;Tx, Ty&gt;"/>.
        /// </summary>
        /// <value>The tag.</value>
        public Object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                // Equals(Object, Object) uses the tag's own Equals override, so a different
                // instance that compares equal is not stored and the old reference is kept.
                if (Equals(value, tag))
                {
                    return;
                }

                tag = value;
            }
        }

        /// <summary>
        /// Gets or sets the tooltip of this <see cref="ChartDataItem&lt;Tx, Ty&gt;"/>.
        /// </summary>
        /// <value>The tool tip.</value>
        public String ToolTip
        {
            get
            {
                return toolTip;
            }
            set
            {
                if (Equals(value, toolTip))
                {
                    return;
                }

                toolTip = value;
            }
        }

        /// <summary>
        /// Gets the raw X value.
        /// </summary>
        public Tx XRawValue
        {
            get
            {
                return xRawValue;
            }

            set
            {
                // With a generic Tx this goes through Object.Equals, boxing value types; two nulls
                // compare equal, and a null against a value compares unequal.
                if (Equals(value, xRawValue))
                {
                    return;
                }

                xRawValue = value;
            }
        }

        /// <summary>
        /// Gets the secondary X value.
        /// </summary>
        public Tx XSecondaryValue
        {
            get
            {
                return xSecondaryValue;
            }

            set
            {
                if (Equals(value, xSecondaryValue))
                {
                    return;
                }

                xSecondaryValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the values in X-Axis.
        /// </summary>
        public Tx XValue
        {
            get
            {
                return xValue;
            }

            set
            {
                if (Equals(value, xValue))
                {
                    return;
                }

                xValue = value;
            }
        }

        /// <summary>
        /// Gets the raw Y value.
        /// </summary>
        public Ty YRawValue
        {
            get
            {
                return yRawValue;
            }

            set
            {
                // Unlike the other setters there is no equality check, so every assignment is
                // stored, equal or not.
                yRawValue = value;
            }
        }

        /// <summary>
        /// Gets the secondary Y value.
        /// </summary>
        public Ty YSecondaryValue
        {
            get
            {
                return ySecondaryValue;
            }

            set
            {
                if (Equals(value, ySecondaryValue))
                {
                    return;
                }

                ySecondaryValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the values in Y-Axis.
        /// </summary>
        public Ty YValue
        {
            get
            {
                return yValue;
            }

            set
            {
                // Also assigned without an equality check; since nothing is notified either way,
                // the result is the same as a checked setter.
                yValue = value;
            }
        }
    }
}
