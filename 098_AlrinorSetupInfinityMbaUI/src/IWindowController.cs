using System;

namespace Alrinor.Setup.Infinity.Mba.UI
{
    /// <summary>
    /// Represents a window controller that can be used to close a window.
    /// </summary>
    public interface IWindowController
    {
        /// <summary>
        /// Gets or sets the action that should be invoked to close the window.
        /// </summary>
        /// <value>
        /// The close action.
        /// </value>
        Action CloseAction { get; set; }
    }
}
