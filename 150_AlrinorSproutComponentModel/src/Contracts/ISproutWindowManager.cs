/*
 * Extends Caliburn.Micro's IWindowManager with progress windows and RadWindow dialogs that take a
 * style, settings and a modality.
 */
using Caliburn.Micro;
using System.Collections.Generic;

namespace Alrinor.Sprout.ComponentModel.Contracts
{
    /// <summary>
    ///     Interface to manage all Windows in Sprout
    /// </summary>
    public interface ISproutWindowManager : IWindowManager
    {
        void ShowProgressWindow(object rootModel, object context = null);

        /// <summary>
        /// Modal unless isModal is false; the result is a nullable bool.
        /// </summary>
        bool? ShowRadWindow(object viewModel, DialogStyle style = DialogStyle.Default,
            IDictionary<string, object> settings = null, bool isModal = true);

        /// <summary>
        /// Overload that takes settings but no DialogStyle.
        /// </summary>
        bool? ShowRadWindow(object viewModel, IDictionary<string, object> settings, bool isModal = true);
    }
}
