namespace Alrinor.Sprout.Workspace.Project
{
    /// <summary>
    ///     Represents the event arguments of the <see cref="ProjectManager.ProjectInstantiated" /> event.
    /// </summary>
    public sealed class ProjectInstantiatedEventArgs : ProjectPerspectiveEventArgs
    {
        /// <summary>
        /// Internal so only this assembly can raise the instantiation event; outside code can only
        /// read it.
        /// </summary>
        internal ProjectInstantiatedEventArgs(ProjectPerspective project)
            : base(project)
        {
        }
    }
}
