/*
 * Bridges live view events between the data dispatcher and RTDM. After Start it holds a dispatcher
 * client with itself as the callback. It raises Receive for each event stream object received and
 * sends events back through the same client.
 */
using System;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.Communication.DataDispatcher;
using Alrinor.Spider.DataDispatcher.Abstractions;
using NLog;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    /// <summary>
    /// Reads live view events from the data dispatcher and sends client requests back to it.
    /// </summary>
    public class RTDMDataDispatcherDataSource : IRTDMDataSource, IDDClientCallback
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private readonly IDataDispatcherFactory _factory;
        private IDDClient _client;

        public RTDMDataDispatcherDataSource(IDataDispatcherFactory factory)
        {
            _factory = factory;
        }

        public event Action<RTDMEvent> Receive;

        public void Start()
        {
            _client = _factory.CreateClient(this, true);
        }

        public void Stop()
        {
            _client?.Dispose();
            // Cleared so that forwarding after Stop logs a warning instead of using a disposed
            // client.
            _client = null;
        }

        public void OnReceive(IDDTransfer transfer)
        {
            // Transfers that are not streams carrying an RTDM event are dropped.
            if (transfer is IDDStreamTransfer streamTransfer && streamTransfer.StreamObject is RTDMEventStreamObject streamObject)
            {
                Receive?.Invoke(streamObject.Event);
            }
        }

        public void ForwardToSource(EventTypes eventType, RTDMEvent rtdmEvent)
        {
            if (_client is IDDTransferSender sender)
            {
                // The event type is sent as its numeric value, with the event wrapped in a stream
                // object like the ones received.
                sender.Send(_factory.CreateTransfer((uint)eventType, new RTDMEventStreamObject(rtdmEvent)));
            }
            else
            {
                Log.Warn($"No data dispatcher connection to forward {rtdmEvent.GetEventType()} to");
            }
        }
    }
}
