namespace Alrinor.Sprout.Windows.UserControls.TaskDialog.ViewModels
{
    public partial class TaskDialogViewModel
    {
        /// <summary>
        /// Shows the dialog that the parameters describe: title, image and buttons follow its kind.
        /// </summary>
        public TaskDialogViewModel(TaskDialogParameters parameters)
        {
            this.parameters = parameters;
            DisplayName = GetDisplayName(parameters.Kind);
            ImageKey = GetImageKey(parameters.Kind);
            SetDialogActiveButtons(parameters.Kind);
            isExpanded = parameters.ExpandedByDefault;
        }
    }
}
