using System.Xml.Serialization;
using Alrinor.Sprout.Configuration;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    ///     Settings Interface. This interface provides only "read-only" properties. This interface is
    ///     used for modules and classes that use the settings but do not change them.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Sprout Setting Generator", "1.0-SNAPSHOT")]
    public interface IControlsSettings : IReadOnlySetting
    {
                /// <summary>
         /// The amount of custom control instances per page that will be displayed using pagination.
         /// </summary>
         int ItemsPerPage { get; }
    }

    /// <summary>
    ///     Settings Interface. This interface provides read-write access to the settings.
    ///     This interface should only be used in InitializeLocalSettings, UpdateModuleSettings
    ///     and persistence migration methods.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Sprout Setting Generator", "1.0-SNAPSHOT")]
    public interface IControlsSettingsRW : IControlsSettings, ISetting
    {
        /// <summary>
        /// The amount of custom control instances per page that will be displayed using pagination.
        /// </summary>
        new int ItemsPerPage { get; set; }
    }
}
