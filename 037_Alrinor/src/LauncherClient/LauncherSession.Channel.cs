using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using Alrinor.Sprout.Windows.Launcher;

namespace LauncherClient
{
    internal sealed partial class LauncherSession
    {
        private const string ObjectUri = "InstancesCommunication";

        /// <summary>
        /// Held for the life of the process; its owner is the running instance.
        /// </summary>
        private readonly Mutex _instanceMutex;

        /// <summary>
        /// The first session for a key owns the mutex named by it and serves
        /// <see cref="InstancesCommunication"/> on the IPC port of that name; a later one routes
        /// every new <see cref="InstancesCommunication"/> to that running instance.
        /// </summary>
        private LauncherSession(string key)
        {
            _key = key;
            _instanceMutex = new Mutex(true, key, out _isEnabled);
            if (_isEnabled)
            {
                ChannelServices.RegisterChannel(new IpcServerChannel(key), false);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(InstancesCommunication), ObjectUri, WellKnownObjectMode.Singleton);
            }
            else
            {
                ChannelServices.RegisterChannel(new IpcClientChannel(key + ".client", new BinaryClientFormatterSinkProvider()), false);
                RemotingConfiguration.RegisterWellKnownClientType(typeof(InstancesCommunication), "ipc://" + key + "/" + ObjectUri);
            }
        }
    }
}
