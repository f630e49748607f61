namespace Alrinor.Sprout.Windows.UserControls.TaskDialog
{
    using System;

    /// <summary>
    /// Contains properties related to the event raised when a <see cref="TaskDialog"/> is closed.
    /// </summary>
    public class TaskDialogClosedEventArgs : EventArgs
    {
        #region Private Fields

        /// <summary>
        /// Dialog result
        /// </summary>
        private readonly TaskDialogResult result;

        #endregion Private Fields

        public TaskDialogClosedEventArgs(TaskDialogResult result)
        {
            this.result = result;
        }

        #region Public Properties

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>
        /// Task dialog result.
        /// </value>
        public TaskDialogResult Result
        {
            get
            {
                return this.result;
            }
        }

        #endregion Public Properties
    }
}
