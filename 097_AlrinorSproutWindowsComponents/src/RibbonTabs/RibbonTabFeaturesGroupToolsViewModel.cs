/*
 * Backs the tools group of a ribbon tab by showing and hiding the dock pane keyed by
 * StyleResourceKeys.IconNameForRenameTool. Visibility is not stored here: IsRenameToolVisible
 * reads and writes it through DockPaneManagerProvider.Instance, and the command flips that
 * property. When the pane manager reports a change for that key, property notifications make
 * bindings re-read the state.
 */
using System;
using System.Windows.Input;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Windows.Styles;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// ViewModel for tools group in features ribbon tab
    /// </summary>
    public sealed class RibbonTabFeaturesGroupToolsViewModel : RibbonGroupWithDocumentContextViewModel
    {
        #region Fields

        /// <summary>
        /// Toggle command whose CanExecute defers to a newly created ApplicationCommand for the
        /// same pane key.
        /// </summary>
        private readonly ICommand renameToolCommand;

        #endregion

        #region c'tor

        /// <summary>
        /// c'tor
        /// </summary>
        public RibbonTabFeaturesGroupToolsViewModel()
        {
            this.Text = Properties.Resources.RibbonTab_Features_Group_Tools;

            this.ImageKey = StyleResourceKeys.IconNameForNewMessageGroup;

            // Keeps the button state in step with pane visibility changes from any source, not
            // only this command.
            DockPaneManagerProvider.Instance.PaneStateChanged += this.OnPaneStateChanged;

            this.renameToolCommand =
                new DelegateCommand(
                    _ => this.IsRenameToolVisible = !this.IsRenameToolVisible,
                    _ => ApplicationCommand.Create(StyleResourceKeys.IconNameForRenameTool, true)
                        .CanExecute(_));

            this.Bind();
        }
        
        #endregion

        public bool IsRenameToolVisible
        {
            get
            {
                // A null result, meaning the state is unknown, is reported as hidden.
                bool? isVisible = DockPaneManagerProvider.Instance.IsVisible(StyleResourceKeys.IconNameForRenameTool);
                if (isVisible.HasValue)
                {
                    return isVisible.Value;
                }

                return false;
            }
            set
            {
                bool? isVisible = DockPaneManagerProvider.Instance.IsVisible(StyleResourceKeys.IconNameForRenameTool);

                var visible = value;

                // Comparing bool? with bool: null equals neither value, so with an unknown state
                // and value false, SetPaneVisibility is still called.
                if (isVisible == visible)
                {
                    return;
                }

                DockPaneManagerProvider.Instance.SetPaneVisibility(StyleResourceKeys.IconNameForRenameTool, visible, true);
            }
        }

        public ICommand RenameToolCommand
        {
            get
            {
                return this.renameToolCommand;
            }
        }

        #region Overrides

        protected override void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
        {
            base.OnDocumentContextChanged(newContext, oldContext);

            // Runs after the base handler so bindings re-read with the new context in place.
            this.Refresh();
        }

        #endregion

        #region Private

        private void OnPaneStateChanged(object sender, PaneStateChangedEventArgs e)
        {
            // Events for other panes are ignored.
            if (string.Equals(e.PaneKey, StyleResourceKeys.IconNameForRenameTool))
            {
                this.NotifyOfPropertyChange("ImageKey");
                this.NotifyOfPropertyChange("IsRenameToolVisible");
            }
        }

        #endregion
    }
}
