/*
 * A Caliburn.Micro screen that collects a remote host name for a new server location. Setting
 * Hostname re-raises CanAccept, which is true only when the text parses as a DNS name or an IP
 * address. Accept then resolves the name through DNS and closes the screen with true only if at
 * least one address comes back. Cancel closes it with false.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    using System;
    using Alrinor.Sprout.Windows.Components.Backstage.Properties;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using Caliburn.Micro;
    using Alrinor.Sprout.Windows;
    using NLog;

    public sealed class CreateNewServerLocationViewModel : Screen
    {
        // Fields
        private static readonly Logger Logger;
        private string hostName;

        internal CreateNewServerLocationViewModel()
        {
            this.DisplayName = "New Remote Location";
        }

        // Properties
        public bool CanAccept => Uri.CheckHostName(this.Hostname) != UriHostNameType.Unknown;

        public bool CanCancel => true;

        public string Hostname
        {
            get => hostName;
            set
            {
                if (value != hostName)
                {
                    this.hostName = value;

                    NotifyOfPropertyChange("Hostname");
                    // CanAccept is derived from Hostname, so it has to be re-raised here as well,
                    // or a view bound to it would keep a stale enabled state.
                    NotifyOfPropertyChange("CanAccept");
                }
            }
        }

        // Methods
        static CreateNewServerLocationViewModel()
        {
            Logger = NLog.LogManager.GetCurrentClassLogger();
        }
        public void Accept()
        {
            // The guard is repeated because Accept can be called directly. For example, "my host"
            // contains a space, so CheckHostName gives Unknown and nothing happens.
            if (this.CanAccept)
            {
                try
                {
                    // An empty address list and a SocketException are handled the same way: the
                    // host is logged at Info level and the screen stays open so the name can be
                    // corrected.
                    if (!Dns.GetHostAddresses(this.Hostname).Any())
                    {
                        Logger.Info(Resources.ErrorInvalidResolvedIpForHost, this.Hostname);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Logger.Info(Resources.ErrorInvalidResolvedIpForHost, this.Hostname);
                    return;
                }

                // Dismiss the screen and return 'true' on success.
                this.CloseScreen(true);
            }
        }

        public void Cancel()
        {
            // Dismiss the screen and return 'false'.
            this.CloseScreen(false);
        }
    }
}
