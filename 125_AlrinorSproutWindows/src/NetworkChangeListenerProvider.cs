using Alrinor.Sprout.Core.Modularity;
using System;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Gets a instance of NetworkChangeListenerProvider.
    /// </summary>
    public static class NetworkChangeListenerProvider
    {
        /// <summary>
        /// Lazy export of <see cref="INetworkChangeListener"/>.
        /// </summary>
        private static readonly Lazy<INetworkChangeListener> InstanceFactory = ServiceProvider.Current.GetExport<INetworkChangeListener>();
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static INetworkChangeListener Instance
        {
            get
            {
                // ServiceProvider.Current is consulted when this type is initialised. The listener
                // is created on the first read of Value and then shared by every caller.
                return InstanceFactory.Value;
            }
        }
    }
}
