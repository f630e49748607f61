using System.Collections.Generic;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Coding
{
    /// <summary>
    ///     ViewModel contract for the Code Manager.
    /// </summary>
    public interface ICodeManagerViewModel
    {
        /// <summary>
        ///     Gets the selected coding grid codes.
        /// </summary>
        /// <value>
        ///     The selected codes.
        /// </value>
        List<CodeGridViewModel> SelectedCodes { get; }

        /// <summary>
        ///     Gets the selected coding grid code groups.
        /// </summary>
        /// <value>
        ///     The selected code groups.
        /// </value>
        List<CodeGroupGridViewModel> SelectedCodeGroups { get; }
    }
}
