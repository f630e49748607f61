namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Windows;
    using Telerik.Windows.Controls;

#pragma warning disable StyleCop.SA1649
    /// <summary>
    ///  tool class for Rad Grid View
    /// </summary>
    public class RadGridViewTool
#pragma warning restore StyleCop.SA1649
    {
        /// <summary>
        /// stop the Edit of all TextBoxColumn and CombBoxColumn
        /// </summary>
        /// <param name="element">
        /// The element.
        /// </param>
        public static void EndEditMode(FrameworkElement element)
        {
            try
            {
                // Looks for a RadGridView under the given element; when none is found nothing is
                // committed.
                RadGridView view = Utility.GetChildOfType<RadGridView>(element);
                if (view != null)
                {
                    view.CommitEdit();
                }
            }
            catch (Exception exception)
            {
                // Failures while finding the grid or committing are logged and swallowed, so a
                // caller that ends editing never gets an exception.
                Log.NLogger.ErrorException(Log.ExceptionFormat, exception);
            }
        }
    }
}
