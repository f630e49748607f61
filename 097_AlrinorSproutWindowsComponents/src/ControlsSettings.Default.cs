namespace Alrinor.Sprout.Windows.Components
{
    public partial class ControlsSettings
    {
        /// <summary>
        /// Creates the settings; the default instance is made once, by the static field initializer.
        /// </summary>
        private ControlsSettings(bool isDefaultInstance)
        {
        }
    }
}
