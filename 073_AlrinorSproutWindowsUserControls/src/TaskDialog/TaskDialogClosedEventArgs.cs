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
                // The field is readonly and no constructor sets it, so this always returns the
                // default TaskDialogResult value.
                return this.result;
            }
        }

        #endregion Public Properties
    }
}
