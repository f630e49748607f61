using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
    /// <summary>
    /// Implements a helper class to show a <see cref="CoordinateSystemKind"/> within a list.
    /// </summary>
    public class CoordinateSystemKindItem
    {
        #region Fields

        /// <summary>
        /// Holds the related <see cref="CoordinateSystemKind"/>.
        /// </summary>
        private CoordinateSystemKind coordinateSystemKind;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSystemKindItem"/> class.
        /// </summary>
        /// <param name="coordinateSystemKind">The coordinate system kind.</param>
        public CoordinateSystemKindItem(CoordinateSystemKind coordinateSystemKind)
        {
            // The kind is fixed here and never changes afterwards, since the setter of Type is
            // private.
            Type = coordinateSystemKind;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the name of the <see cref="Type"/>.
        /// </summary>
        public string Name
        {
            get
            {
                var t = Type;
                // The list shows the enum member name as written in code, not a localized text.
                return t.ToString();
            }
        }

        /// <summary>
        /// Gets the unit type.
        /// </summary>
        public CoordinateSystemKind Type
        {
            get { return coordinateSystemKind; }
            private set { coordinateSystemKind = value; }
        }

        #endregion Properties
    }
}
