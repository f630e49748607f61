using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Configuration;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Contract interface for sprout settings.
    /// </summary>
    [GeneratedCode("Sprout Setting Generator", "1.0-SNAPSHOT")]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instances are created to by Sprout.Configuration using Reflection, therefore FxCop cannot locate their instances.")]
    public interface IProgramPreferences : IReadOnlySetting
    {
        /// <summary>
        /// The defaultvalue for [OnStartUp].
        /// </summary>
        int OnStartUp
        {
            get;
        }

        /// <summary>
        /// The defaultvalue for [CheckForUpdatedOnStartUp].
        /// </summary>
        bool CheckForUpdatedOnStartUp
        {
            get;
        }

        /// <summary>
        /// The defaultvalue for [UseMouseOver].
        /// </summary>
        bool UseMouseOver
        {
            get;
        }

        /// <summary>
        /// The defaultvalue for [UseFileMetadataCache].
        /// </summary>
        bool UseFileMetadataCache
        {
            get;
        }

        /// <summary>
        /// The defaultvalue for [UseToolTip].
        /// </summary>
        bool UseToolTip
        {
            get;
        }

        /// <summary>
        /// The defaultvalue for [QuickAccessToolbar].
        /// </summary>
        int QuickAccessToolbar
        {
            get;
        }

        /// <summary>
        /// The defaultvalue for [Theme].
        /// </summary>
        string Theme
        {
            get;
        }

        /// <summary>
        /// The defaultvalue for [Background].
        /// </summary>
        string Background
        {
            get;
        }

        /// <summary>
        /// The defaultvalue for [HighlightColorString].
        /// </summary>
        string HighlightColorString
        {
            get;
        }
    }
}
