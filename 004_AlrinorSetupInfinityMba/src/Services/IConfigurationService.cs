using Alrinor.Setup.Infinity.Mba.Models;
using System.ComponentModel;

namespace Alrinor.Setup.Infinity.Mba.Services
{
    /// <summary>
    /// UI specific configuration service interface that allows default configuration values to be loaded from the package and used in the UI.
    /// </summary>
    public interface IConfigurationService : INotifyPropertyChanged
    {
        string InfinityCommonApplicationDataFolder { get; set; }

        /// <summary>
        /// Read-only field for getting the right string format for the ApplicationDataFolder that is used for the app config.
        /// It depends on the set value and is platform independent(%ProgramData% vs %ProgramData%).
        /// </summary>
        string InfinityCommonApplicationDataFolderForAppConfig { get; }

        string InfinityInstallFolder { get; set; }

        string InfinityLocalApplicationDataFolder { get; set; }

        /// <summary>
        /// Read-only field for getting the right string format for the LocalApplicationDataFolder that is used for the app config.
        /// It depends on the set value and is platform independent(%LocalAppData% vs %LOCALAPPDATA%).
        /// </summary>
        string InfinityLocalApplicationDataFolderForAppConfig { get; }

        InstallerActionType InstallerActionType { get; set; }

        string AlrinorDocumentsRootFolder { get; set; }

        /// <summary>
        /// Read-only field for getting the right string format for the AlrinorDocumentsRootFolder that is used for the app config.
        /// It depends on the set value and is platform independent(%UserProfile%/Documents/Alrinor Valleren/ vs %USERPROFILE%/Documents/Alrinor Valleren/).
        /// </summary>
        string AlrinorDocumentsRootFolderForAppConfig { get; }

        bool RestartAfterInstallation { get; }

        /// <summary>
        /// Called once detection has finished so the values can be taken from the engine's state.
        /// </summary>
        void OnDetectComplete();
    }
}
