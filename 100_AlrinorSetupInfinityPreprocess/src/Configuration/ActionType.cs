/*
 * The two actions the command line selects with /i and /u.
 */
namespace Alrinor.Setup.Infinity.Preprocess.Configuration;

internal enum ActionType
{
    Install,
    Uninstall
}
