/*
 * Groups two string constants for the update code, one for each component variant.
 */
namespace Alrinor.Sprout.Windows.Components.Update
{
    internal class DMSConstants
    {
        public const string ComponentUpdate = "UPDATE";
        public const string ComponentUpdate64 = "UPDATE_64";
    }
}
