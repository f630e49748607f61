namespace Alrinor.Sprout.ComponentModel.Contracts
{
    /// <summary>
    /// Implemented by Caliburn.Micro screens in order to make Shell create content.
    /// </summary>
    public interface ICreateable
    {
        /// <summary>
        /// Asks the screen to create its content.
        /// </summary>
        void Create();
    }
}
