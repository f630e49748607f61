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
    public interface IUserPreferencesRW : IUserPreferences, ISetting
    {
        /// <summary>
        /// The defaultvalue for [ProjectFolderLocation].
        /// </summary>
        new string ProjectFolderLocation
        {
            get;
            set;
        }

        /// <summary>
        /// The defaultvalue for [CreateBackupOnImport].
        /// </summary>
        new bool CreateBackupOnImport
        {
            get;
            set;
        }

        /// <summary>
        /// The defaultvalue for [ArchiveLocation].
        /// </summary>
        new string ArchiveLocation
        {
            get;
            set;
        }
    }
}
