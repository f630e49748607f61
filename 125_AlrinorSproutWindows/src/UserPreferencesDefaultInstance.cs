namespace Alrinor.Sprout.Windows
{
    public partial class UserPreferences
    {
        /// <summary>
        /// Creates the shared default instance that the static constructor synchronizes.
        /// </summary>
        private UserPreferences(bool isDefaultInstance)
        {
        }
    }
}
