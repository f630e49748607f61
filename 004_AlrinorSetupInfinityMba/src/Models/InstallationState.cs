/*
 * Enumerates installer run stages; a default-initialized value is None, the first member.
 */
namespace Alrinor.Setup.Infinity.Mba.Models
{
    enum InstallationState
    {
        None,
        Initializing,
        Initialized,
        Applying,
        Finished
    }
}
