#region using directives

using System;
using System.Diagnostics;
using Alrinor.Sprout.ComponentModel;

#endregion //End-of Using Directives

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Windows.Launcher
{
    /// <summary>
    /// Remoting object through which another instance of the application passes its command line.
    /// </summary>
    public sealed class InstancesCommunication : MarshalByRefObject
    {
        /// <summary>
        /// Gets the session id of the current process.
        /// </summary>
        public int GetSessionId() => Process.GetCurrentProcess().SessionId;

        /// <summary>
        /// Relays the given command line arguments to this instance.
        /// </summary>
        /// <param name="arguments">The command line arguments.</param>
        public void SendCommandLine(string[] arguments) => 
            ExternalCommandRelay.Instance.SendCommandLine(arguments ); 

    } //eof]

} //eon]
