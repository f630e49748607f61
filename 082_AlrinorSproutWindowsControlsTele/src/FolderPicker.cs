using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System.Windows.Automation;

    /// <summary>
    /// Dialog to select directories.
    /// </summary>
    public class FolderPicker
    {     

        /// <summary>
        /// Gets or sets a value indicating whether to allow the specification of UNC paths.
        /// </summary>
        public bool AllowUncPaths { get; set; }

        /// <summary>
        /// Gets or sets the path selected by the user.
        /// </summary>
        /// <value>
        /// The selected path.
        /// </value>
        public string SelectedPath { get; set; }   

        /// <summary>
        /// Gets or sets a value indicating whether the library part of the tree should be shown.
        /// </summary>
        /// <value>
        ///   <c>true</c> if library part of the tree should be shown; otherwise, <c>false</c>.
        /// </value>
        public bool ShowLibraryGroup { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show hidden folders within the tree picker.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the picker should show hidden folders; otherwise, <c>false</c>.
        /// </value>
        public bool ShowHiddenFolders { get; set; }

        /// <summary>
        /// Gets or sets the special area control property.
        /// </summary>
        public Control SpecialAreaControlProperty { get; set; }

        /// <summary>
        /// Execute the picker dialog and wait for the user to select a directory.
        /// </summary>
        /// <param name="owner">The owner of the folder picker.</param>
        /// <returns>True if the dialog was evoked by the user pressing OK; False if the user aborted the dialog; null if something went wrong.</returns>
        public bool? ShowDialog(Window owner)
        {          
            // A new window and control are built on every call, so no state survives between
            // dialogs except SelectedPath.
            var picker = new RadWindow();
            AutomationProperties.SetAutomationId(picker, "AID_Window_FolderPicker");
            // The picker's ShowLibraryGroup is inverted into the control's hideLibraryGroup flag.
            var control = new FolderPickerControl(SelectedPath, !ShowLibraryGroup, ShowHiddenFolders, AllowUncPaths) { SpecialAreaControl = SpecialAreaControlProperty };
            // OK is the only path that sets DialogResult to true; closing the window any other way
            // leaves it false or null.
            control.OkButtonClicked += (e, a) =>
                {
                    picker.DialogResult = true;
                    picker.Close();
                };

            picker.Content = control;
            // Fixed 400x550 size; resizing and maximizing are disabled below.
            picker.Height = 550;
            picker.Width = 400;
            picker.Owner = owner;
            picker.Header = DialogHeader;
            picker.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            picker.ResizeMode = ResizeMode.NoResize;
            picker.HideMaximizeButton = true;

            // Blocks until the window closes.
            picker.ShowDialog();            

            // SelectedPath is overwritten only on OK, so a cancelled dialog keeps the caller's
            // starting path.
            if (picker.DialogResult == true)
            {
                SelectedPath = control.SelectedPath;
            }

            // The RadWindow result is passed through unchanged, so the caller sees true only after
            // OK.
            return picker.DialogResult;
        }

        public string DialogHeader { get; set; } = Properties.Resources.FolderPicker_DialogHeader;
    }
}
