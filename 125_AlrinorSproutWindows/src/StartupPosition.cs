namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// The positions
    /// </summary>
    public enum StartupPosition
    {
        /// <summary>
        /// The start position will be NewProjectPanel.
        /// </summary>
        NewProjectPanel = 1,

        /// <summary>
        /// The start position will be ProjectManagement.
        /// </summary>
        ProjectManagement = 2,

        /// <summary>
        /// The start position will be recent project.
        /// </summary>
        ReopenLastProject = 3,

        /// <summary>
        /// The start position will be a home page with e.g. news and project.
        /// </summary>
        StartPage = 4,
    }
}
