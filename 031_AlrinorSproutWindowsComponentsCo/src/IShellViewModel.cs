namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// This is the main shell view model of the application.
    /// </summary>
    public interface IShellViewModel
    {
        /// <summary>
        /// Project and backstage state exposed to other components.
        /// </summary>
        bool HasActiveProject { get; }

        bool IsBackstageOpen { get; }

        void CloseBackstage();

        void OpenBackstage();

        void ShowNewProject();

        void ShowProjectManagement();

        /// <summary>
        /// Refreshes the shell's jump list.
        /// </summary>
        void UpdateJumpList();
        void CloseProject();
    }
}
