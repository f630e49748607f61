namespace Alrinor.Sprout.ComponentModel.Contracts
{
    /// <summary>
    /// Implemented by Caliburn.Micro screens in order to make Shell update content.
    /// </summary>
    public interface IUpdateable
    {
        /// <summary>
        /// Asks the screen to update its content.
        /// </summary>
        void Update();
    }
}
