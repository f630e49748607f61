using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Models;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Admin relay endpoint that keeps one registered duplex caller at a time; a new Register
    /// replaces the previous caller without disposing it.
    /// </summary>
    public abstract class DmzUamAdminServiceBase : IUAMAdminServiceProxy
    {
        private string _currentAddress;
        private Version _versionNumber;

        public IUAMAdminServiceContract CurrentConnection { get; private set; }

        public string CurrentConnectionId { get; private set; }

        void IUAMAdminServiceProxy.Register(string connectionId)
        {
            // Only valid inside a WCF operation on a duplex channel, because
            // OperationContext.Current is null elsewhere.
            CurrentConnection = OperationContext.Current.GetCallbackChannel<IUAMAdminServiceContract>();
            CurrentConnectionId = connectionId;
            // Address and version are captured once here and then only echoed back by KeepAlive.
            _currentAddress = GetRemoteHostname();
            _versionNumber = GetCurrentVersionNumber();
            // Fired after all state is set, so handlers already see the new connection and id.
            if (LanServiceConnected != null)
            {
                LanServiceConnected();
            }
        }

        /// <summary>
        /// Returns null on failure, so KeepAlive may report a null ProductVersion.
        /// </summary>
        private static Version GetCurrentVersionNumber()
        {
            try
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Any failure, including a missing endpoint property on the current transport, yields
        /// "unknown" instead of throwing.
        /// </summary>
        private static string GetRemoteHostname()
        {
            try
            {
#if NETFRAMEWORK
                var prop = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                return prop.Address;
#else
                // The net10.0 WCF client has no RemoteEndpointMessageProperty: the endpoint property is missing.
                return "unknown";
#endif
            }
            catch
            {
                return "unknown";
            }
        }

        /// <summary>
        /// Answers from cached fields only; before the first Register, Address, ConnectionId and
        /// ProductVersion are null.
        /// </summary>
        KeepAliveInfo IUAMAdminServiceProxy.KeepAlive()
        {
            return new KeepAliveInfo
            {
                Running = true,
                Address = _currentAddress,
                ConnectionId = CurrentConnectionId,
                ProductVersion = _versionNumber
            };
        }

        /// <summary>
        /// Gathers information about the machine this service runs on, not about the calling
        /// machine.
        /// </summary>
        SystemInfo IUAMAdminServiceProxy.LoadSystemInfo()
        {
            var systemInfo = new SystemInfo();
            // when called by a remote machine, the below methods cannot run is dmz because they access local resources.
            // therefore, keep it here!
            systemInfo.LoadLocalSystemInfo(CancellationToken.None);
            systemInfo.LoadLocalNetworkInfo(CancellationToken.None);
            return systemInfo;
        }

        public event Action LanServiceConnected;

        /// <summary>
        /// Disposes the callback channel if present; safe to call when nothing is registered.
        /// </summary>
        public void DiscardConnection()
        {
            ((IDisposable)CurrentConnection)?.Dispose();
            CurrentConnection = null;
            CurrentConnectionId = null;
        }
    }
}
