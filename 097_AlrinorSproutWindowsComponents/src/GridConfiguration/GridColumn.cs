/*
 * Holds one grid column's key, header, display position and visibility as plain mutable values.
 * AdvancedGridConfiguration reads these values to fill the configuration dialog and writes the
 * position and visibility back after the user confirms.
 */
namespace Alrinor.Sprout.Windows.Components.GridConfiguration
{
    /// <summary>
    /// GridColumn class
    /// </summary>
    public class GridColumn
    {
        #region Fields

        private string header;

        /// <summary>
        /// The index is the column's display position, and AdvancedGridConfiguration copies the
        /// dialog's Position into it.
        /// </summary>
        private int index;

        private bool isVisible;

        private string name;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets Header.
        /// </summary>
        public string Header
        {
            get
            {
                return this.header;
            }

            set
            {
                // Each setter compares the new value with the stored one before assigning. No
                // change notification is raised, so the check does no more than skip an assignment
                // of the same value.
                if (this.header != value)
                {
                    this.header = value;

                }
            }
        }

        /// <summary>
        /// Gets or sets Index.
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }

            set
            {
                if (this.index != value)
                {
                    this.index = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets IsVisible.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                // The early return for an equal value matches the comparison used by the other
                // setters.
                if (this.isVisible == value)
                {
                    return;
                }

                this.isVisible = value;

            }
        }

        /// <summary>
        /// Gets or sets Key.
        /// </summary>
        public string Key
        {
            get
            {
                // Key is stored in the name field, and no separate name property is exposed.
                return this.name;
            }

            set
            {
                if (this.name != value)
                {
                    this.name = value;

                }
            }
        }

        #endregion
    }
}
