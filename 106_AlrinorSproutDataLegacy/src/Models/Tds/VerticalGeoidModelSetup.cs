namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Implement class for Vertical Geoid Model Setup
    /// </summary>
    sealed class VerticalGeoidModelSetup
    {
        #region Private Fields
        private string geoidModelIndex;
        #endregion

        #region Propertiies
        /// <summary>
        /// Geoid model index of the field
        /// </summary>
        public string GeoidModelIndex { get { return geoidModelIndex; } private set { geoidModelIndex = value; } }
        #endregion

        #region Public Methods

        // This method implements parsing for a Vertical Geoid Model Setup. This is to read its geoid model index.
        public static VerticalGeoidModelSetup Parse(string value)
        {
            // Null or empty text, or a failed field split, gives null. A successful split always
            // yields an object.
            if (string.IsNullOrEmpty(value)) return null;

            var items = Conversion.GetFieldHeaders(value);
            if (items == null) return null;

            var result = new VerticalGeoidModelSetup();

            // The index is kept as raw text with no numeric check, so any value present in the
            // field is stored unchanged, and it stays null when absent.
            if (items.TryGetValue(FieldHeader.GeoidModelIndex, out var s))
            {
                result.GeoidModelIndex = s;
            }
            return result;
        }
        #endregion
    }
}
