namespace Alrinor.Sprout.ComponentModel
{
    using System;

    using Alrinor.Sprout.ComponentModel.Contracts;

    /// <summary>
    /// Represents a ExternalCommandRelay for handling command line parameters.
    /// </summary>
    public sealed class ExternalCommandRelay
    {
        /// <summary>
        /// Lazy creates the single relay on first access, and its default mode is thread safe.
        /// </summary>
        private static readonly Lazy<ExternalCommandRelay> InstanceField = new Lazy<ExternalCommandRelay>(() => new ExternalCommandRelay());
        private IExternalCommandReciever reciever;

        private ExternalCommandRelay()
        {
        }

        /// <summary>
        /// Gets the global ExternalCommandRelay Instance.
        /// </summary>
        public static ExternalCommandRelay Instance
        {
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// Sends the command line.
        /// </summary>
        /// <param name="commandLine">The command line.</param>
        public void SendCommandLine(string[] commandLine)
        {
            // The receiver is copied to a local so it cannot turn null between the check and the
            // call; without a receiver, the command line is silently dropped.
            var rec = this.reciever;
            if (rec != null)
            {
                rec.OnRecieveCommandLine(commandLine);
            }
        }

        /// <summary>
        /// Sets a Reciever.
        /// </summary>
        /// <param name="reciever">The reciever.</param>
        public void SetReciever(IExternalCommandReciever reciever)
        {
            // Only one receiver is held; a new one replaces the old, and null detaches it.
            this.reciever = reciever;
        }
    }
}
