/*
 * Distinguishes install, upgrade and uninstall; a default-initialized value is Install.
 */
namespace Alrinor.Setup.Infinity.Mba.Models
{
    public enum InstallerActionType
    {
        Install,
        Upgrade,
        Uninstall
    }
}
