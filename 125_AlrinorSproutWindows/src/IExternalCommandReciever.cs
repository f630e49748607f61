namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Contains a callback method to receive an external command line.
    /// </summary>
    public interface IExternalCommandReciever
    {
        /// <summary>
        /// Called when receiving a command line from an external source like an os.
        /// </summary>
        /// <param name="arguments">The command line arguments.</param>
        void OnRecieveCommandLine(string[] arguments);
    }
}
