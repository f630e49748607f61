/*
 * Accepts one TCP connection through the socket factory, checks that text sent by a plain
 * TcpClient reaches the NewStringReceived event, and checks that a string sent back arrives at the
 * client.
 */
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Alrinor.Common.Web.Sockets;
using Xunit;

namespace Alrinor.Common.Web.Tests
{
    public class ServerSocketTests
    {
        [Fact]
        public async Task AcceptedConnectionReceivesAndSendsText()
        {
            // The test port comes from the factory's own search for a free server port.
            int port = ServerSocketFactory.GetNextFreeServerPort(47100, 47000);
            var received = new TaskCompletionSource<string>();
            IConnection accepted = null;
            using (var server = new ServerSocketFactory().CreateServerSocket())
            {
                server.NewConnection += (s, e) =>
                {
                    accepted = e.Connection;
                    // The handler is attached before receiving starts, so the first data cannot
                    // arrive with no listener in place.
                    accepted.NewStringReceived += (c, m) => received.TrySetResult(m.Data);
                    accepted.StartReceivingString();
                };
                server.StartAccepting(port, false);

                using (var client = new TcpClient("127.0.0.1", port))
                {
                    var stream = client.GetStream();
                    // Six ASCII bytes with no terminator; the event gives them back as one string.
                    stream.Write(Encoding.ASCII.GetBytes("$GPGGA"), 0, 6);
                    Assert.Equal("$GPGGA", await received.Task);

                    accepted.SendStringSync("ack");
                    var buffer = new byte[3];
                    Assert.Equal(3, stream.Read(buffer, 0, 3));
                    Assert.Equal("ack", Encoding.ASCII.GetString(buffer));
                }
                server.StopAccepting();
            }
        }
    }
}
