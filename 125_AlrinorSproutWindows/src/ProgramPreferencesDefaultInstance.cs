namespace Alrinor.Sprout.Windows
{
    public partial class ProgramPreferences
    {
        /// <summary>
        /// Creates the shared default instance that the static constructor synchronizes.
        /// </summary>
        private ProgramPreferences(bool isDefaultInstance)
        {
        }
    }
}
