namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Implement class for Vertical Ellipsoid height setup
    /// </summary>
    sealed class VerticalEllipsoidHeightSetup
    {
        #region Private Fields
        private string description;
        #endregion

        #region Propertiies
        /// <summary>
        /// Description for the field
        /// </summary>
        public string Description { get { return description; } private set { description = value; } }
        #endregion

        #region Public Methods

        // This method implements parsing for a Vertical Ellipsoid Height Setup. This is to verify if it contains a description.
        public static VerticalEllipsoidHeightSetup Parse(string value)
        {
            // Null or empty text gives null. Otherwise an object is always returned, even when no
            // description is present.
            if (string.IsNullOrEmpty(value)) return null;

            var items = Conversion.GetFieldHeaders(value);
            if (items == null) return null;

            var result = new VerticalEllipsoidHeightSetup();

            // Description stays null when the field is absent.
            if (items.TryGetValue(FieldHeader.Description, out var s))
            {
                result.Description = s;
            }
            return result;
        }
        #endregion
    }
}
