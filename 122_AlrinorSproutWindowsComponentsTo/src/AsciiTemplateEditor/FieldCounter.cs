namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
    /// <summary>
    /// Implements a helper class to store information about the number of fields counted from
    /// first to last selected row.
    /// </summary>
    public class FieldCounter
    {
        #region Fields

        /// <summary>
        /// Holds the number of fields counted.
        /// </summary>
        private int rowCount;

        /// <summary>
        /// Holds the first selected row number.
        /// </summary>
        private int start;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets and sets a value representing the number of fields counted from first to last
        /// selected row.
        /// </summary>
        public int RowCount
        {
            get { return rowCount; }
            set
            {
                // Setting the same count again returns early; no change notification is raised
                // either way, so bindings do not see updates.
                if (rowCount == value)
                {
                    return;
                }

                rowCount = value;
            }
        }

        /// <summary>
        /// Gets and sets a value representing the row number of the first selected row.
        /// </summary>
        public int StartRow
        {
            get { return start; }
            set
            {
                // Like RowCount, this only stores the value; nothing checks that the start row is
                // within the row range or not negative.
                if (start == value)
                {
                    return;
                }

                start = value;
            }
        }

        #endregion
    }
}
