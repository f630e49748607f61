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
    public interface IUserPreferences : IReadOnlySetting
    {
        /// <summary>
        /// The defaultvalue for [ProjectFolderLocation].
        /// </summary>
        string ProjectFolderLocation
        {
            get;
        }

        /// <summary>
        /// The defaultvalue for [CreateBackupOnImport].
        /// </summary>
        bool CreateBackupOnImport
        {
            get;
        }

        /// <summary>
        /// The defaultvalue for [ArchiveLocation].
        /// </summary>
        string ArchiveLocation
        {
            get;
        }
    }
}
