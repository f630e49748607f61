namespace Alrinor.Sprout.ComponentModel.Contracts
{
    /// <summary>
    /// Implemented by Caliburn.Micro screens in order to make Shell clean content.
    /// </summary>
    public interface IClearable
    {
        /// <summary>
        /// Triggers the data deletion.
        /// </summary>
        void Clear();
    }
}
