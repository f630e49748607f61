/*
 * Shows a resizable save-location dialog by hosting a FilePickerControl, in save mode with single
 * selection, in a RadWindow owned by the caller. Its OK handler can consult a feedback provider
 * and keep the window open. Afterwards SelectedFile is taken from the control on acceptance and
 * cleared otherwise. On acceptance the chosen directory also joins the customizer's recent
 * entries, and the customizer is saved either way.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree;

using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System.Windows.Automation;

    public class SaveFileLocationPicker : FilePicker
    {
        public SaveFileLocationPicker()
        {
            // Sets the save caption as the default; a later assignment still wins because the
            // value is read when the dialog is shown.
            ActionButtonText = Properties.Resources.FilePickerButton_Save;
        }

        public Dictionary<ExtensionFilter, string> FixedFileNames { get; } = new Dictionary<ExtensionFilter, string>();

        public string DefaultExtension { get; set; }


        public override bool? ShowDialog(Window owner, IUserFeedbackResultProvider userFeedbackResultProvider)
        {
            var picker = new RadWindow();
            AutomationProperties.SetAutomationId(picker, "AID_Window_SaveFileLocationPicker");
            Window = picker;
            var control = new FilePickerControl(RaiseUserFeedback, FileSystemTreeCustomizer, Icons, ShowHiddenFolders);

            control.OkButtonClicked += (e, a) =>
                {
                    // With no provider or a null result the dialog is accepted; a result whose
                    // Result is true is reported and keeps the dialog open for another choice.
                    var result = userFeedbackResultProvider?.GetUserFeedbackResult(null);
                    if (result != null)
                    {
                        RaiseUserFeedback(result);
                        if (result.Result == true)
                        {
                            return;
                        }
                    }

                    picker.DialogResult = true;
                    picker.Close();
                };

            control.SelectedFile = SelectedFile;
            control.ExtensionFilters = ExtensionFilters;
            control.MultiSelection = false;
            control.IsSaveFileLocationPickerControl = true;
            control.DefaultExtension = DefaultExtension;
            control.ActionButtonText = ActionButtonText;
            control.FixedFileNames = FixedFileNames;

            picker.Content = control;
            picker.Height = 450;
            picker.Width = 750;
            picker.MinHeight = 350;
            picker.MinWidth = 500;
            picker.Owner = owner;
            picker.Header = DialogHeader;
            picker.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            picker.ResizeMode = ResizeMode.CanResizeWithGrip;

            picker.ShowDialog();

            if (picker.DialogResult == true)
            {
                SelectedFile = control.SelectedFile;
                if (FileSystemTreeCustomizer != null)
                {
                    // Only the directory part is recorded, so C:\docs\a.txt adds C:\docs.
                    FileSystemTreeCustomizer.AddRecentEntry(Path.GetDirectoryName(SelectedFile));
                }
            }
            else
            {
                // Any outcome other than true clears SelectedFile.
                SelectedFile = null;
            }

            FileSystemTreeCustomizer?.Save();

            owner?.Activate();

            return Window.DialogResult;
        }

        public override bool? ShowDialog(Window owner)
        {
            // Without a provider, the OK handler never holds the dialog open.
            return ShowDialog(owner, null);
        }
    }
}
