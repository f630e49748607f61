namespace Alrinor.Sprout.Utility.Configuration
{
    using System;

    /// <summary>
    /// Process-wide client settings; holds the registry root under which the application keeps
    /// its values.
    /// </summary>
    public sealed class ClientConfiguration
    {
        private static readonly Lazy<ClientConfiguration> InstanceField = new Lazy<ClientConfiguration>(() => new ClientConfiguration());

        private ClientConfiguration()
        {
        }

        public static ClientConfiguration Instance
        {
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// The application's registry root, e.g. "Alrinor/Sprout"; null until set.
        /// </summary>
        public string ApplicationRegistryRoot { get; private set; }

        public void SetApplicationRegistryRoot(string root)
        {
            this.ApplicationRegistryRoot = root;
        }
    }
}
