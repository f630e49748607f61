using System;

namespace Alrinor.Sprout.Workspace.Project
{
    /// <summary>
    /// Provides data for project state change events.
    /// </summary>
    public class ProjectEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectEventArgs"/> class.
        /// </summary>
        public ProjectEventArgs()
            : base()
        {
        }
    }
}
