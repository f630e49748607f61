namespace Alrinor.Sprout.ComponentModel.Contracts
{
    /// <summary>
    /// Implemented by Caliburn.Micro screens in order to make Shell reload content after e.g. activation.
    /// </summary>
    public interface IReloadable
    {
        /// <summary>
        /// Asks the screen to reload its content.
        /// </summary>
        void Reload();
    }
}
