namespace Alrinor.Sprout.ComponentModel;

/// <summary>
/// Startup page choice; numbering starts at 1, so a zero value matches no member.
/// </summary>
public enum StartupPosition
{
    /// <summary>
    /// The new project page
    /// </summary>
    NewProjectPanel = 1,

    /// <summary>
    /// The project management page
    /// </summary>
    ProjectManagement = 2,

    /// <summary>
    /// The reopen last project page
    /// </summary>
    ReopenLastProject = 3,

    /// <summary>
    /// The start page
    /// </summary>
    StartPage = 4
}
