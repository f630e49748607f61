namespace Alrinor.Sprout.Windows.UserControls.TaskDialog
{
    using System;
    using System.Windows;
    using System.Threading;
    using System.Collections.Generic;

    using Caliburn.Micro;
    using ComponentModel;
    using ComponentModel.Contracts;
    using ViewModels;

    /// <summary>
    /// Provides static methods for displaying a <see cref="TaskDialog"/> which is a light dialog window that presents a short message, a set of buttons which allow the user to select from the available actions or close the dialog and/or a details area a sa link button which allows the user to display additional actions being performed or more detailed information about the current operation.
    /// </summary>
    public abstract class TaskDialog
    {
        #region Private Fields

        /// <summary>
        /// A value which indicates if the TaskDialog is disabled.
        /// </summary>
        private static bool isDisabled;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Gets or sets a value which indicates if the TaskDialog is disabled for debugging purposes 
        /// </summary>
        public static bool IsDisabled
        {
            get
            {
                return isDisabled;
            }

            set
            {
                isDisabled = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Displays a <see cref="TaskDialog"/> window modally.
        /// </summary>
        /// <param name="parameters">
        /// The dialog parameters.
        /// </param>
        /// <exception cref="ArgumentNullException"> <paramref name="parameters" /> is null </exception>
        /// <returns>A <see cref="TaskDialogResult"/> value that identifies which button was clicked.</returns>
        public static TaskDialogResult Show(TaskDialogParameters parameters)
        {
            // Runs before the IsDisabled check, so a null argument throws even while dialogs are
            // disabled.
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // While disabled, no window is created and nothing waits; every caller gets None, not
            // the per-kind default below.
            if (IsDisabled)
            {
                return TaskDialogResult.None;
            }

            // Signalled from the Closed handler below; the calling thread blocks on it until the
            // dialog has closed.
            var dialogClosed = new ManualResetEventSlim(false);
            TaskDialogResult result = TaskDialogResult.None;

            // Every window operation runs on the UI thread. The result is written inside this
            // delegate and read by the caller after the wait below.
            Execute.OnUIThread(() =>
            {
                // An owner given by the caller is kept; only a null owner falls back to the active
                // window, which may itself be null.
                if (parameters.Owner == null)
                {
                    parameters.Owner = WindowUtils.ActiveWindow;
                }

                // The caller's own Closed handlers are kept and combined with the one below rather
                // than replaced.
                var closed = parameters.Closed;

                void OnClosed(object s, TaskDialogClosedEventArgs a)
                {
                    // Indicate that dialog has been closed so that we can continue execution and return result
                    dialogClosed.Set();
                }

                // This writes into the caller's parameters object, so reusing one parameters
                // instance for several dialogs adds one more OnClosed handler each time.
                parameters.Closed = (EventHandler)Delegate.Combine(closed, new EventHandler(OnClosed));

                // The view model takes the parameters only after Owner and Closed have been set,
                // so it sees both.
                var viewModel = new TaskDialogViewModel(parameters);

                // The result is read right after this call, so the call must return only once the
                // modal dialog has closed; a non-modal style would leave Result unset here.
                IoC.Get<ComponentModel.Contracts.ISproutWindowManager>().ShowRadWindow(
                    viewModel,
                    ComponentModel.DialogStyle.Modal,
                    new Dictionary<string, object>
                    {
                        { "IsResizable", true }
                    },
                    true);

                // Result is None when the dialog is closed without a button, for example from its
                // title bar.
                result = viewModel.Result;

                // If the dialog was closed without a button, the default result of its kind is used
                if (result == TaskDialogResult.None)
                {
                    TaskDialogKind kind = parameters.Kind;

                    // Fallbacks per kind: Error and Info give Close, Question gives No, Warning
                    // gives Cancel. Any other kind leaves the result as None.
                    switch (kind)
                    {
                        case TaskDialogKind.Error:
                            result = TaskDialogResult.Close;
                            break;
                        case TaskDialogKind.Info:
                            result = TaskDialogResult.Close;
                            break;
                        case TaskDialogKind.Question:
                            {
                                result = TaskDialogResult.No;
                                break;
                            }

                        case TaskDialogKind.Warning:
                            result = TaskDialogResult.Cancel;
                            break;
                    }
                }
            });

            // Returns only after Closed has fired. If the dialog closes without raising Closed,
            // this wait never ends.
            dialogClosed.Wait();

            return result;
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog"/> window with a given message.
        /// </summary>
        /// <param name="owner">
        /// The parent window.
        /// </param>
        /// <param name="message">
        /// The message to display.
        /// </param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult Show(Window owner, string message)
        {
            // Title, Kind, Details and MessageId are left at the defaults of TaskDialogParameters,
            // as in the other overloads below that omit them.
            var parameters = new TaskDialogParameters
            {
                Owner = owner,
                Message = message
            };

            return Show(parameters);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog"/> window with a given title and a message.
        /// </summary>
        /// <param name="owner">
        /// The parent window.
        /// </param>
        /// <param name="title">
        /// The title of the dialog.
        /// </param>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult Show(Window owner, string title, string message)
        {
            var parameters = new TaskDialogParameters
            {
                Owner = owner,
                Title = title,
                Message = message,
            };

            return Show(parameters);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog"/> window with a given message and kind <see cref="TaskDialogKind"/>.
        /// The title is taken from executing application main window.
        /// The rest is taken from kind.
        /// Icon, button etc.
        /// </summary>
        /// <param name="owner">
        /// The parent window.
        /// </param>
        /// <param name="message">
        /// The message to display.
        /// </param>
        /// <param name="kind">
        /// The kind of the TaskDialog.
        /// </param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult Show(Window owner, string message, TaskDialogKind kind)
        {
            var parameters = new TaskDialogParameters
            {
                Owner = owner,
                Message = message,
                Kind = kind
            };

            return Show(parameters);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog"/> window with a given title, message and kind <see cref="TaskDialogKind"/>.
        /// The rest is taken from kind.
        /// Icon, button etc.
        /// </summary>
        /// <param name="owner">
        /// The parent window.
        /// </param>
        /// <param name="title">
        /// The title of the window.
        /// </param>
        /// <param name="message">
        /// The message to display.
        /// </param>
        /// <param name="kind">
        /// The kind of the TaskDialog.
        /// </param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult Show(Window owner, string title, string message, TaskDialogKind kind)
        {
            var parameters = new TaskDialogParameters
            {
                Owner = owner,
                Title = title,
                Message = message,
                Kind = kind
            };

            return Show(parameters);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog"/> window with a given title, message and details when in expanded mode.
        /// Details are displayed along with a smaller and more detailed message.
        /// Expander is created, but it is collapsed initially.
        /// </summary>
        /// <param name="owner">
        /// The parent window.
        /// </param>
        /// <param name="title">
        /// The title of the window.
        /// </param>
        /// <param name="message">
        /// The message to display.
        /// </param>
        /// <param name="details">
        /// The details when expander is in expanded state.
        /// </param>
        /// <param name="kind">
        /// The kind.
        /// </param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult Show(
            Window owner,
            string title,
            string message,
            string details,
            TaskDialogKind kind)
        {
            var parameters = new TaskDialogParameters
            {
                Owner = owner,
                Title = title,
                Message = message,
                Kind = kind,
                Details = details
            };

            return Show(parameters);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog"/> window with a given title, message and details when ih expanded mode as well as a message id.
        /// </summary>
        /// <param name="owner">
        /// The parent window.
        /// </param>
        /// <param name="title">
        /// The title of the window.
        /// </param>
        /// <param name="message">
        /// The message to display.
        /// </param>
        /// <param name="details">
        /// The details when expander is in expanded state.
        /// </param>
        /// <param name="messageId">
        /// A unique identifier of the <see cref="TaskDialog"/> window.
        /// </param>
        /// <param name="kind">
        /// The kind.
        /// </param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult Show(
            Window owner,
            string title,
            string message,
            string details,
            string messageId,
            TaskDialogKind kind)
        {
            var parameters = new TaskDialogParameters
            {
                Owner = owner,
                Title = title,
                Message = message,
                Kind = kind,
                Details = details,
                MessageId = messageId
            };

            return Show(parameters);
        }

        /// <summary>
        /// Shows error with the list of buttons - OK.
        /// Allows custom message and message id.
        /// If the active window is not loaded yet, the error is shown once it has been loaded.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="details">The details - exception.</param>
        /// <param name="messageId">The message identifier.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowError(
            Window owner,
            string title,
            string message,
            string details,
            string messageId)
        {
            // This check comes before the deferral check so that a disabled dialog is never
            // attached to a window's Loaded event.
            if (IsDisabled)
            {
                return TaskDialogResult.None;
            }

            var parameters = new TaskDialogParameters
            {
                Owner = owner,
                Title = title,
                Message = message,
                Kind = TaskDialogKind.Error,
                Details = details,
                MessageId = messageId
            };

            // Set only on the UI thread when the dialog is deferred. The caller reads it after
            // Execute.OnUIThread returns.
            var retained = false;

            Execute.OnUIThread(() =>
            {
                // This lookup does not use the owner argument; the check always uses the window
                // that is active at this moment.
                Window activeWindow = WindowUtils.ActiveWindow;

                // With no active window, or one that has already loaded, the dialog is shown right
                // away through the path below.
                if (activeWindow == null || activeWindow.IsLoaded)
                {
                    return;
                }

                // The handler is never removed, so each time this window raises Loaded the dialog
                // opens again. Its result goes nowhere and no caller waits for it.
                activeWindow.Loaded += (s, e) => Show(parameters);
                retained = true;
            });

            // ReSharper disable once AccessToModifiedClosure
            if (!retained)
            {
                // This synchronous path waits for the user's choice. The per-kind fallback applies
                // here as well.
                return Show(parameters);
            }

            // For a deferred dialog, None is returned at once, so a caller cannot tell this case
            // apart from the disabled case.
            return TaskDialogResult.None;
        }

        /// <summary>
        /// Shows error with the list of buttons - OK.
        /// Allows custom message and message id.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="messageId">The message identifier.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowError(
            Window owner,
            string title,
            string message,
            string messageId)
        {
            // Details are null, so the dialog has nothing to show in its expanded area.
            return ShowError(owner, title, message, null, messageId);
        }

        /// <summary>
        /// Shows error with the list of buttons and details when in expanded mode - OK.
        /// </summary>
        /// <param name="parameters">
        /// The dialog parameters.
        /// </param>
        /// <exception cref="ArgumentNullException"> <paramref name="parameters" /> is null </exception>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowError(TaskDialogParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // ReSharper disable once ObsoleteAttribute
            parameters.Kind = TaskDialogKind.Error;

            // Unlike the other ShowError overloads, this one never defers until the active window
            // loads; it always shows the dialog and waits.
            return Show(parameters);
        }

        /// <summary>
        /// Shows error with the list of buttons - OK.
        /// Allows custom message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowError(string message)
        {
            // The owner is null here, so Show uses the active window as owner, and ShowError
            // checks the active window before showing.
            return ShowError(null, null, message, null);
        }

        /// <summary>
        /// Shows informational with the list of buttons - OK.
        /// Allows custom message and message id.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="details">The details - exception.</param>
        /// <param name="messageId">The message identifier.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowInfo(
            Window owner,
            string title,
            string message,
            string details,
            string messageId)
        {
            var parameters = new TaskDialogParameters
            {
                Owner = owner,
                Title = title,
                Message = message,
                Kind = TaskDialogKind.Info,
                Details = details,
                MessageId = messageId
            };

            return Show(parameters);
        }

        /// <summary>
        /// Shows informational with the list of buttons - OK.
        /// Allows custom message and message id.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="messageId">The message identifier.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowInfo(
            Window owner,
            string title,
            string message,
            string messageId)
        {
            return ShowInfo(owner, title, message, null, messageId);
        }

        /// <summary>
        /// Shows informational with the list of buttons and details when in expanded mode.
        /// </summary>
        /// <param name="parameters">
        /// The dialog parameters.
        /// </param>
        /// <exception cref="ArgumentNullException"> <paramref name="parameters" /> is null </exception>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowInfo(TaskDialogParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // ReSharper disable once ObsoleteAttribute
            parameters.Kind = TaskDialogKind.Info;

            return Show(parameters);
        }

        /// <summary>
        /// Shows informational with the list of buttons - OK.
        /// Allows custom message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowInfo(string message)
        {
            return ShowInfo(null, null, message, null);
        }

        /// <summary>
        /// Shows question with the list of buttons - Yes and No.
        /// Allows custom title, message and message id.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="details">The details - exception.</param>
        /// <param name="messageId">The message identifier.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowQuestion(
            Window owner,
            string title,
            string message,
            string details,
            string messageId)
        {
            var parameters = new TaskDialogParameters
            {
                Owner = owner,
                Title = title,
                Message = message,
                Kind = TaskDialogKind.Question,
                Details = details,
                MessageId = messageId
            };

            return Show(parameters);
        }

        /// <summary>
        /// Shows question with the list of buttons - Yes and No.
        /// Allows custom message and message id.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="messageId">The message identifier.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowQuestion(
            Window owner,
            string title,
            string message,
            string messageId)
        {
            return ShowQuestion(owner, title, message, null, messageId);
        }

        /// <summary>
        /// Shows question with the list of buttons - Yes and No and details when in expanded mode.
        /// </summary>
        /// <param name="parameters">
        /// The dialog parameters.
        /// </param>
        /// <exception cref="ArgumentNullException"> <paramref name="parameters" /> is null </exception>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowQuestion(TaskDialogParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // ReSharper disable once ObsoleteAttribute
            parameters.Kind = TaskDialogKind.Question;

            return Show(parameters);
        }

        /// <summary>
        /// Shows question with the list of buttons - Yes and No.
        /// Allows custom message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowQuestion(string message)
        {
            return ShowQuestion(null, null, message, null);
        }

        /// <summary>
        /// Shows warning with the list of buttons - OK.
        /// Allows custom message and message id.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="details">The details - exception.</param>
        /// <param name="messageId">The message identifier.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowWarning(
            Window owner,
            string title,
            string message,
            string details,
            string messageId)
        {
            var parameters = new TaskDialogParameters
            {
                Owner = owner,
                Title = title,
                Message = message,
                Kind = TaskDialogKind.Warning,
                Details = details,
                MessageId = messageId
            };

            return Show(parameters);
        }

        /// <summary>
        /// Shows warning with the list of buttons - OK.
        /// Allows custom message and message id.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="messageId">The message identifier.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowWarning(
            Window owner,
            string title,
            string message,
            string messageId)
        {
            return ShowWarning(owner, title, message, null, messageId);
        }

        /// <summary>
        /// Shows warning with the list of buttons and details when in expanded mode.
        /// </summary>
        /// <param name="parameters">
        /// The dialog parameters.
        /// </param>
        /// <exception cref="ArgumentNullException"> <paramref name="parameters" /> is null </exception>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowWarning(TaskDialogParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // ReSharper disable once ObsoleteAttribute
            parameters.Kind = TaskDialogKind.Warning;

            return Show(parameters);
        }

        /// <summary>
        /// Shows warning with the list of buttons - OK.
        /// Allows custom message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// A <see cref="TaskDialogResult"/> value that identifies which button was clicked.
        /// </returns>
        public static TaskDialogResult ShowWarning(string message)
        {
            return ShowWarning(null, null, message, null);
        }

        #endregion Public Methods
    }
}
