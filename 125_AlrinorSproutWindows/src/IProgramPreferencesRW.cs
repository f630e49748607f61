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
    public interface IProgramPreferencesRW : IProgramPreferences, ISetting
    {
        /// <summary>
        /// The defaultvalue for [OnStartUp].
        /// </summary>
        new int OnStartUp
        {
            get;
            set;
        }

        /// <summary>
        /// The defaultvalue for [CheckForUpdatedOnStartUp].
        /// </summary>
        new bool CheckForUpdatedOnStartUp
        {
            get;
            set;
        }

        /// <summary>
        /// The defaultvalue for [UseMouseOver].
        /// </summary>
        new bool UseMouseOver
        {
            get;
            set;
        }

        /// <summary>
        /// The defaultvalue for [UseFileMetadataCache].
        /// </summary>
        new bool UseFileMetadataCache
        {
            get;
            set;
        }

        /// <summary>
        /// The defaultvalue for [UseToolTip].
        /// </summary>
        new bool UseToolTip
        {
            get;
            set;
        }

        /// <summary>
        /// The defaultvalue for [QuickAccessToolbar].
        /// </summary>
        new int QuickAccessToolbar
        {
            get;
            set;
        }

        /// <summary>
        /// The defaultvalue for [Theme].
        /// </summary>
        new string Theme
        {
            get;
            set;
        }

        /// <summary>
        /// The defaultvalue for [Background].
        /// </summary>
        new string Background
        {
            get;
            set;
        }

        /// <summary>
        /// The defaultvalue for [HighlightColorString].
        /// </summary>
        new string HighlightColorString
        {
            get;
            set;
        }
    }
}
