using System.Configuration;
using System.Globalization;
using System.Net.Sockets;

/// <summary>
/// The connection to the dongle reader/writer service on this machine; its port is the
/// "DongleMigration.ServicePort" application setting. Without it, there is no connection.
/// </summary>
internal partial class ServiceConnection
{
    internal static bool IsConnected()
    {
        if (!sConnected)
        {
            Connect();
        }

        return sConnected;
    }

    internal static string Send(string message, int delay)
    {
        return SendReceiveMessage(message, delay);
    }

    private static void Connect()
    {
        sInitialized = true;
        int port;
        string setting = ConfigurationManager.AppSettings["DongleMigration.ServicePort"];
        if (!int.TryParse(setting, NumberStyles.Integer, CultureInfo.InvariantCulture, out port))
        {
            DongleMigrationLog.WriteLogLine("No dongle service configured.");
            return;
        }

        try
        {
            tcp_client = new TcpClient("localhost", port);
            sConnected = true;
        }
        catch (SocketException ex)
        {
            DongleMigrationLog.WriteLogLine(ex.Message);
            tcp_client = null;
        }
    }
}
