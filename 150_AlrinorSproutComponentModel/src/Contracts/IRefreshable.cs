namespace Alrinor.Sprout.ComponentModel.Contracts
{
    /// <summary>
    /// Implemented by Caliburn.Micro screens in order to make Shell refresh content.
    /// </summary>
    public interface IRefreshable
    {
        /// <summary>
        /// Asks the screen to refresh its content.
        /// </summary>
        void Refresh();
    }
}
