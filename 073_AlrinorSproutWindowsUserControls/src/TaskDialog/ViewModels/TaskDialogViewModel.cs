/*
 * Runs a message dialog as a Caliburn.Micro screen. Its text properties read and write straight
 * through the parameters object, and each setter raises change notifications for its own name plus
 * any derived flag that depends on it. Each button handler stores a TaskDialogResult and then
 * calls TryClose; when the screen deactivates, the stored result is passed to the parameters'
 * Closed event. Activation plays a system sound chosen by the dialog kind, and static helpers map
 * the same kind to a caption string, an image key and a set of visible buttons.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Windows.UserControls.Properties;

namespace Alrinor.Sprout.Windows.UserControls.TaskDialog.ViewModels
{
    public partial class TaskDialogViewModel : Screen
    {
        /// <summary>
        /// Backing store for Title, Message, Details, Reminder, Kind, MessageId and the Closed
        /// event; those properties keep no copy, so a write through them changes this object
        /// directly.
        /// </summary>
        private readonly TaskDialogParameters parameters;
        private string imageKey;
        private bool isExpanded;
        /// <summary>
        /// Stays at the enum default until a button handler sets it, and that default is what
        /// Closed receives if the screen deactivates without a click.
        /// </summary>
        private TaskDialogResult result;

        public string ImageKey
        {
            get
            {
                return imageKey;
            }
            set
            {
                imageKey = value;
                NotifyOfPropertyChange("ImageKey");
            }
        }

        public string Title
        {
            get
            {
                return parameters.Title;
            }
            set
            {
                parameters.Title = value;
                NotifyOfPropertyChange("Title");
                // HasTitle is computed from Title, so it is announced again here; otherwise
                // bindings on HasTitle would keep the old value.
                NotifyOfPropertyChange("HasTitle");
            }
        }

        public string Message
        {
            get
            {
                return parameters.Message;
            }
            set
            {
                parameters.Message = value;
                NotifyOfPropertyChange("Message");
            }
        }

        public string Details
        {
            get
            {
                return parameters.Details;
            }
            set
            {
                parameters.Details = value;
                NotifyOfPropertyChange("Details");
                // HasDetails is derived from Details, the same way HasTitle is derived from Title.
                NotifyOfPropertyChange("HasDetails");
            }
        }

        public bool Reminder
        {
            get
            {
                return parameters.Reminder;
            }
            set
            {
                parameters.Reminder = value;
                NotifyOfPropertyChange("Reminder");
            }
        }

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
                NotifyOfPropertyChange("IsExpanded");
                // ExpanderHeader reads isExpanded, so it must be re-announced whenever the
                // expansion state flips.
                NotifyOfPropertyChange("ExpanderHeader");
            }
        }

        public string ExpanderHeader
        {
            get
            {
                // For example, once IsExpanded is set to true, the header shows the hide-details
                // text; setting it back to false restores the show-details text.
                if (isExpanded)
                {
                    return Resources.TaskDialog_HideDetails;
                }

                return Resources.TaskDialog_ShowDetails;
            }
        }

        public TaskDialogResult Result
        {
            get
            {
                return result;
            }

            set
            {
                result = value;
                NotifyOfPropertyChange(() => Result);
            }
        }

        public bool HasTitle
        {
            // Both null and an empty string count as having no title.
            get { return !string.IsNullOrEmpty(Title); }
        }

        public bool HasDetails
        {
            get { return !string.IsNullOrEmpty(Details); }
        }

        public bool HasReminder
        {
            get
            {
                // Both conditions must hold: a Kind other than the enum default and a non-empty
                // MessageId. With the default Kind this returns false whatever the id is.
                if (parameters.Kind != default(TaskDialogKind))
                {
                    return !string.IsNullOrEmpty(parameters.MessageId);
                }

                return false;
            }
        }

        /// <summary>
        /// All button flags start false, and their setters are private, so only
        /// SetDialogActiveButtons inside this class changes them.
        /// </summary>
        private bool hasOkButton;
        private bool hasYesButton;
        private bool hasNoButton;
        private bool hasCancelButton;
        private bool hasRetryButton;
        private bool hasCloseButton;

        public bool HasOkButton
        {
            get
            {
                return hasOkButton;
            }

            private set
            {
                hasOkButton = value;
            }
        }

        public bool HasYesButton
        {
            get
            {
                return hasYesButton;
            }

            private set
            {
                hasYesButton = value;
            }
        }

        public bool HasNoButton
        {
            get
            {
                return hasNoButton;
            }

            private set
            {
                hasNoButton = value;
            }
        }

        public bool HasCancelButton
        {
            get
            {
                return hasCancelButton;
            }

            private set
            {
                hasCancelButton = value;
            }
        }

        public bool HasRetryButton
        {
            get
            {
                return hasRetryButton;
            }

            private set
            {
                hasRetryButton = value;
            }
        }

        public bool HasCloseButton
        {
            get
            {
                return hasCloseButton;
            }

            private set
            {
                hasCloseButton = value;
            }
        }

        public void OnOkClick()
        {
            Result = TaskDialogResult.Ok;
            // Result is assigned before TryClose, so the deactivation that the close triggers
            // passes the clicked value to Closed.
            TryClose();
        }

        public void OnYesClick()
        {
            Result = TaskDialogResult.Yes;
            TryClose();
        }

        public void OnNoClick()
        {
            Result = TaskDialogResult.No;
            TryClose();
        }

        public void OnRetryClick()
        {
            Result = TaskDialogResult.Retry;
            TryClose();
        }

        public void OnCloseClick()
        {
            Result = TaskDialogResult.Close;
            TryClose();
        }

        public void OnCancelClick()
        {
            Result = TaskDialogResult.Cancel;
            TryClose();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // The sound plays after base activation has run.
            PlaySystemSound(parameters.Kind);
        }

        protected override void OnDeactivate(bool close)
        {
            // Closed is raised before the base deactivation runs and whatever the close flag is,
            // carrying the result field as it stands at that moment.
            OnClosed(new TaskDialogClosedEventArgs(result));
            base.OnDeactivate(close);
        }

        private static void PlaySystemSound(TaskDialogKind kind)
        {
            // Kinds not listed here fall through without playing any sound.
            switch (kind)
            {
                case TaskDialogKind.Question:
                    System.Media.SystemSounds.Question.Play();
                    break;
                case TaskDialogKind.Info:
                    System.Media.SystemSounds.Asterisk.Play();
                    break;
                case TaskDialogKind.Error:
                    System.Media.SystemSounds.Beep.Play();
                    break;
                case TaskDialogKind.Warning:
                    System.Media.SystemSounds.Exclamation.Play();
                    break;
            }
        }

        /// <summary>
        /// Error, Question and Warning each get their own text; every other kind, the default value
        /// included, falls back to the Info text.
        /// </summary>
        private static string GetDisplayName(TaskDialogKind kind)
        {
            switch (kind)
            {
                case TaskDialogKind.Error:
                    return Resources.TaskDialog_Error;
                case TaskDialogKind.Question:
                    return Resources.TaskDialog_Question;
                case TaskDialogKind.Warning:
                    return Resources.TaskDialog_Warning;
            }

            return Resources.TaskDialog_Info;
        }

        /// <summary>
        /// Uses the same fallback as GetDisplayName, so any kind not named here maps to
        /// "InformationDialog".
        /// </summary>
        private static string GetImageKey(TaskDialogKind taskDialogKind)
        {
            switch (taskDialogKind)
            {
                case TaskDialogKind.Error:
                    return "ErrorDialog";
                case TaskDialogKind.Question:
                    return "QuestionDialog";
                case TaskDialogKind.Warning:
                    return "WarningDialog";
                default:
                    return "InformationDialog";
            }
        }

        /// <summary>
        /// Each case sets only the flags it names and leaves the rest at their current values. For
        /// example, Question turns on Yes and No, while Error turns on Ok and explicitly turns off
        /// Close and Retry. A kind not listed changes nothing.
        /// </summary>
        private void SetDialogActiveButtons(TaskDialogKind taskDialogKind)
        {
            switch (taskDialogKind)
            {
                case TaskDialogKind.Question:
                    HasYesButton = true;
                    HasNoButton = true;
                    break;
                case TaskDialogKind.Warning:
                    HasOkButton = true;
                    HasCancelButton = true;
                    break;
                case TaskDialogKind.Error:
                    HasCloseButton = false;
                    HasOkButton = true;
                    HasRetryButton = false;
                    break;
                case TaskDialogKind.Info:
                    HasCloseButton = true;
                    break;
            }
        }

        private void OnClosed(TaskDialogClosedEventArgs e)
        {
            // Copying parameters and then the delegate into locals means each is read once, so a
            // subscriber that detaches between the null check and the call cannot cause a null
            // invocation.
            var dialog = parameters;

            if (dialog != null)
            {
                var handler = dialog.Closed;

                if (handler != null)
                {
                    // The sender is null, so a handler learns the outcome only from the event
                    // args.
                    handler.Invoke(null, e);
                }
            }
        }
    }
}
