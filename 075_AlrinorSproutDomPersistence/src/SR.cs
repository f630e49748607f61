/*
 * Compile-time message constants; only the parameter message has a {0} slot, which takes the
 * rejected value.
 */
namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// Messages of the manager configuration.
    /// </summary>
    internal static class SR
    {
        internal const string ManagerConfigurationNotInitialized = "The manager configuration is not initialized.";
        internal const string ValueOfParameterIsNotValid = "The value '{0}' of the parameter is not valid.";
    }
}
