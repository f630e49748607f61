using System;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView.Events
{
    /// <summary>
    /// Arguments for the request to set relief state.
    /// </summary>
    internal sealed class SetReliefStateEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetReliefStateEventArgs"/> class.
        /// </summary>
        /// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
        public SetReliefStateEventArgs(bool isEnabled)
        {
            // The value is fixed at construction; a request cannot be changed after it is raised.
            this.isEnabled = isEnabled;
        }

        /// <summary>
        /// Gets a value indicating whether the relief color is enabled.
        /// </summary>
        public bool IsEnabled
        {
            // True asks for relief colouring to be turned on, false asks for it to be turned off.
            get { return isEnabled; }
        }

        #region Fields
        /// <summary>
        /// Store the relief color state.
        /// </summary>
        private readonly bool isEnabled;
        #endregion
    }
}
