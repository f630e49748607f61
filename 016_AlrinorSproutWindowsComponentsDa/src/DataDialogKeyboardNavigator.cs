/*
 * Adds keyboard drilling to a grid inside a data dialog. Return and Back on the grid call the view
 * model's DrillDown and DrillUp. After a handled drill, the next key pressed while the grid itself
 * holds focus selects its first row if no row is selected. The constructor subscribes both
 * handlers and Dispose removes them, so Dispose is needed to detach from the window and grid.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Data
{
    internal sealed class DataDialogKeyboardNavigator
    {
        private readonly GridViewDataControl dataControl;
        private readonly UserControl window;
        /// <summary>
        /// Set by the grid handler and read by the window handler on a later keystroke.
        /// </summary>
        private bool lastKeyWasDrill;

        public DataDialogKeyboardNavigator(UserControl window, GridViewDataControl dataControl)
        {
            if (window == null)
            {
                throw new ArgumentNullException("window");
            }

            if (dataControl == null)
            {
                throw new ArgumentNullException("dataControl");
            }

            this.window = window;
            this.dataControl = dataControl;

            dataControl.PreviewKeyDown += OnGridPreviewKeyDown;
            window.PreviewKeyDown += OnWindowsPreviewKeyDown;
        }

        public void Dispose()
        {
            dataControl.PreviewKeyDown -= OnGridPreviewKeyDown;
            window.PreviewKeyDown -= OnWindowsPreviewKeyDown;
        }

        private void OnGridPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // DataContext must be an ImportExportBaseViewModel when Return or Back arrives, since
            // the cast yields null otherwise.
            var viewModel = (window.DataContext as ImportExportBaseViewModel);

            switch (e.Key)
            {
                case Key.Return:
                    e.Handled = viewModel.DrillDown();

                    break;
                case Key.Back:
                    e.Handled = viewModel.DrillUp();
                    break;
            }

            // Any other key records whatever Handled already holds.
            lastKeyWasDrill = e.Handled;
        }

        /// <summary>
        /// PreviewKeyDown tunnels from the window down to the grid, so this runs before
        /// OnGridPreviewKeyDown and sees the flag left by the previous key.
        /// </summary>
        private void OnWindowsPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!dataControl.IsKeyboardFocused)
            {
                return;
            }

            if (!lastKeyWasDrill)
            {
                return;
            }

            if (dataControl.SelectedItem != null)
            {
                return;
            }

            // An empty grid is left with no selection.
            if (dataControl.Items.Count > 0)
            {
                dataControl.SelectedItem = dataControl.Items[0];
            }
        }
    }
}
