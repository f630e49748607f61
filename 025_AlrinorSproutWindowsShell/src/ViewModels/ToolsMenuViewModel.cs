using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{    
    using Utility.Events;

    /// <summary>
    /// Represents the view model to host the shell's "Tools" menu.
    /// </summary>
    public class ToolsMenuViewModel : Conductor<ToolsItem>.Collection.OneActive
    {          
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolsMenuViewModel" /> class.
        /// </summary>
        public ToolsMenuViewModel()
        {
        }

        #region [  Overrides  ]

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
        }

        #endregion
    }
}
