/*
 * Shows a modal Telerik window hosting a FilePickerControl for choosing existing files. The
 * settings held by this object are copied into the control before the window opens, and the chosen
 * paths are copied back after it closes. The OK handler can pass the chosen paths to a feedback
 * provider and raise PreviewFeedback with its result, and it keeps the window open when that
 * result says to reject. When a customizer is set, a successful pick records the file's folder as
 * a recent entry, and the customizer is saved on both outcomes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Telerik.Properties;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik {
    using FileSystemTree;

    public class OpenFileLocationPicker : FilePicker {

        #region Fields
        /// <summary>
        /// Filled only by ShowDialog, so SelectedFiles returns null until the first call and an
        /// empty list after a cancelled one.
        /// </summary>
        private List<string> selectedFiles;
        #endregion

        public OpenFileLocationPicker() {
            // The base class leaves the button caption unset, so each picker type supplies its own
            // default.
            ActionButtonText = Resources.FilePickerButton_Open;
        }

        #region Properties
        public bool MultiSelection {
            get; set;
        }

        public IEnumerable<string> SelectedFiles {
            get {
                return selectedFiles;
            }
        }

        public bool ShowPreview {
            get; set;
        }

        /// <summary>
        /// Set a control to be hosted next to the tree to select a location
        /// </summary>
        public Control SpecialAreaControl {
            get; set;
        }
        #endregion

        #region Member Functions
        public override bool? ShowDialog(Window owner, IUserFeedbackResultProvider userFeedbackResultProvider) {
            var window = new RadWindow();

            AutomationProperties.SetAutomationId(window, "AID_Window_OpenFileLocationPicker");
            Window = window;

            var picker = new FilePickerControl(RaiseUserFeedback, FileSystemTreeCustomizer, Icons, ShowHiddenFolders);

            // A feedback result whose Result is true makes the handler return without closing, so
            // the user can choose again.
            picker.OkButtonClicked += (sender, args) => {
                object selectedFiles = null;
                if (userFeedbackResultProvider != null) {
                    var pickerSelectedFiles = sender as FilePickerControl;
                    if (pickerSelectedFiles != null) {
                        // This local shadows the field. With more than one selection every path is
                        // passed; otherwise the result is a one-element array holding
                        // SelectedFile. It stays null when no provider is given.
                        selectedFiles = (pickerSelectedFiles.SelectedFiles?.Count() > 1) ? pickerSelectedFiles.SelectedFiles.ToArray() : new string[] { pickerSelectedFiles.SelectedFile };
                    }
                }
                var userFeedbackResult = userFeedbackResultProvider?.GetUserFeedbackResult(selectedFiles);

                if (userFeedbackResult != null) {
                    RaiseUserFeedback(userFeedbackResult);
                    if (userFeedbackResult.Result == true) {
                        return; // File selection rejected by preview feedback handler
                    }
                }

                window.DialogResult = true;
                window.Close();
            };


            picker.SelectedFile = SelectedFile;
            picker.ExtensionFilters = ExtensionFilters;
            // The control's own default filter is replaced only when a filter has been chosen.
            if (SelectedExtensionFilter != null) {
                picker.SelectedExtensionFilter = SelectedExtensionFilter;
            }
            picker.MultiSelection = MultiSelection;
            picker.ActionButtonText = ActionButtonText;
            picker.ShowPreview = ShowPreview;
            picker.SpecialAreaControl = this.SpecialAreaControl;

            window.Content = picker;
            window.Height = 450;
            if (ShowPreview || picker.SpecialAreaControl != null) {
                // A preview or special area needs extra width: a primary screen 1280 pixels wide
                // gives 1100, and one 1024 wide gives 950.
                window.Width = SystemParameters.PrimaryScreenWidth > 1279 ? 1100 : 950;
            } else {
                window.Width = 750;
            }
            window.MinHeight = 350;
            window.MinWidth = 500;
            window.Owner = owner;
            window.Header = DialogHeader;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.ResizeMode = ResizeMode.CanResizeWithGrip;

            window.ShowDialog();
            // Only the OK handler sets DialogResult to true, so closing the window any other way
            // clears the selection.
            if (window.DialogResult == true) {
                SelectedFile = picker.SelectedFile;
                selectedFiles = picker.SelectedFiles.ToList();
                if (FileSystemTreeCustomizer != null) {
                    FileSystemTreeCustomizer.AddRecentEntry(Path.GetDirectoryName(SelectedFile));
                }
            } else {
                SelectedFile = null;
                selectedFiles = new List<string>();
            }
            // The filter is copied back on both outcomes, so the next call starts with the last
            // filter used.
            SelectedExtensionFilter = picker.SelectedExtensionFilter;
            if (FileSystemTreeCustomizer != null) {
                FileSystemTreeCustomizer.Save();
            }
            owner?.Activate();
            // Window was assigned this call's window, so this returns the same result that was
            // checked above.
            return Window.DialogResult;
        }

        /// <summary>
        /// Overridden, used IUserFeedbackResultProvider = null
        /// </summary>
        public override bool? ShowDialog(Window owner) {
            return ShowDialog(owner, null);
        }
        #endregion Member Functions
    
    }
}
