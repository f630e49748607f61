using System.Collections.Generic;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// The Sprout window manager
    /// </summary>
    public interface ISproutWindowManager : IWindowManager
    {
        /// <summary>
        /// Determines whether the window is in fact ShowDialog.
        /// </summary>
        /// <param name="rootModel">The root model.</param>
        /// <param name="context">The context.</param>
        /// <param name="style">The style.</param>
        /// <returns>The DialogResult value of the window.</returns>
        bool? ShowDialog(object rootModel, object context = null, DialogStyle style = DialogStyle.Default);

        /// <summary>
        /// Shows the progress window.
        /// </summary>
        /// <param name="rootModel">The root model.</param>
        /// <param name="context">The context.</param>
        void ShowProgressWindow(object rootModel, object context = null);

        /// <summary>
        /// Shows the radwindow.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="style">The style.</param>
        /// <returns>
        /// The DialogResult value of the radwindow.
        /// </returns>
        bool? ShowRadWindow(object viewModel, DialogStyle style = DialogStyle.Default);

        /// <summary>
        /// Shows the radwindow.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="settings">The settings.</param>
        /// <returns>
        /// The DialogResult value of the radwindow.
        /// </returns>
        bool? ShowRadWindow(object viewModel, IDictionary<string, object> settings);
    }
}
