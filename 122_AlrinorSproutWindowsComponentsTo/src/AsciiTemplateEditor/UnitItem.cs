using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
    /// <summary>
    /// Implements a helper class to show a <see cref="LinearUnit"/> within a list.
    /// </summary>
    public class UnitItem
    {
        #region Fields

        /// <summary>
        /// Holds the related <see cref="LinearUnit"/>.
        /// </summary>
        private LinearUnit unit;

        #endregion

        /// <summary>
        /// Gets the name of the <see cref="Type"/>.
        /// </summary>
        public string Name
        {
            get
            {
                var t = Type;
                // The list shows the unit's own ToString text.
                return t.ToString();
            }
        }

        /// <summary>
        /// Gets the unit type.
        /// </summary>
        public LinearUnit Type
        {
            // The setter is private and no constructor sets it, so Type stays at the default
            // LinearUnit value.
            get { return unit; }
            private set
            {
                unit = value;
            }
        }
    }
}
