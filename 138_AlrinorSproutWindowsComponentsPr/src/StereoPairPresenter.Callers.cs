namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using Telerik.Windows.Controls.Data.PropertyGrid;

    /// <summary>
    /// Helper of the stereo pair presenter that its pieces call.
    /// </summary>
    internal sealed partial class StereoPairPresenter
    {
        /// <summary>
        /// Sets the read-only flag of one property definition; a missing definition is ignored.
        /// </summary>
        private static void SetReadOnlyFlag(PropertyDefinition propertyDefinition, bool isReadOnly)
        {
            if (propertyDefinition != null)
            {
                propertyDefinition.IsReadOnly = isReadOnly;
            }
        }
    }
}
