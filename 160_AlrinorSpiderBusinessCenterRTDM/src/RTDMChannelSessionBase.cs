/*
 * Runs one WebSocket connection as two background loops. The receive loop joins binary frames into
 * whole messages and raises MessageReceived, and the send loop drains a queue of outgoing byte
 * arrays one at a time. Callers queue data through Send and end the session through Close, which
 * records a close status and cancels the token both loops watch. RunAsync starts the loops, waits
 * for both, logs their failures, sends the close frame if the socket is still open and then
 * releases the token source. Subclasses supply event serialization and a hook that is told about
 * each event sent.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Microsoft.AspNetCore.Http;
using NLog;
using WebSocketCloseStatus = System.Net.WebSockets.WebSocketCloseStatus;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
    /// <summary>
    /// Outcome of one send: Success is one shared instance with no exception, and Failed wraps the
    /// exception that was raised.
    /// </summary>
    public sealed class RTDMSendResult
    {
        private RTDMSendResult(bool wasSuccessful, Exception exception)
        {
            WasSuccessful = wasSuccessful;
            Exception = exception;
        }

        public bool WasSuccessful { get; }
        public Exception Exception { get; }
        public static RTDMSendResult Failed(Exception e)
        {
            return new RTDMSendResult(false, e);
        }
        public static readonly RTDMSendResult Success = new RTDMSendResult(true, null);
    }

    public abstract class RTDMChannelSessionBase
    {
        private static readonly NLog.Logger Log = LogManager.GetCurrentClassLogger();
        private readonly HttpContext _context;
        private readonly WebSocket _webSocket;

        /// <summary>
        /// Null until Close records a reason; RunAsync uses NormalClosure when it is still null at
        /// close time.
        /// </summary>
        private WebSocketCloseStatus? _closeStatus;
        /// <summary>
        /// Shared by both loops and by Close; RunAsync sets it to null at the end, and after that
        /// Close cancels nothing.
        /// </summary>
        private CancellationTokenSource _sendReceiveCancellation;

        /// <summary>
        /// Unbounded queue between callers of Send and the send loop, so data goes out in the order
        /// it was posted.
        /// </summary>
        private readonly BufferBlock<SendItem> _sendingQueue;
        private Task _sendTask;
        private Task _receiveTask;

        /// <summary>
        /// One fixed 4096-byte buffer reused by every receive call; a longer message arrives over
        /// several reads.
        /// </summary>
        private readonly ArraySegment<byte> _receiveBuffer;


        protected abstract byte[] SerializeRtdmEvent(RTDMEvent rtdmEvent);
        /// <summary>
        /// Called by Send(RTDMEvent) with the outcome and the milliseconds spent serializing and
        /// queueing the event.
        /// </summary>
        public abstract void NotifyRTDMEventSent(RTDMEvent rtdmEvent, RTDMSendResult e, uint sendDuration);

        private class SendItem
        {
            public byte[] Data { get; set; }
            /// <summary>
            /// Optional callback, run on the send loop after the send has finished or failed.
            /// </summary>
            public Action<RTDMChannelSessionBase, RTDMSendResult> SendFeedback { get; set; }
        }

        /// <summary>
        /// Id used to identify the user
        /// This corresponds to UamUserId
        /// </summary>
        public Guid ClientId { get; set; }
        /// <summary>
        /// Unique id of the session
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// Is this channel authenticated
        /// </summary>
        public bool IsAuthenticated { get; set; }

        protected RTDMChannelSessionBase(HttpContext context, WebSocket webSocket)
        {
            _sendReceiveCancellation = new CancellationTokenSource();
            _context = context;
            _webSocket = webSocket;
            // The request's trace identifier becomes the session id.
            SessionId = context.TraceIdentifier;
            _sendingQueue = new BufferBlock<SendItem>();
            _receiveBuffer = WebSocket.CreateServerBuffer(4096);
        }

        public async Task RunAsync()
        {
            StartSendReceiveTasks();
            // An aborted HTTP request cancels both loops in the same way Close does.
            var registration = _context.RequestAborted.Register(() =>
            {
                _sendReceiveCancellation?.Cancel();
            });
            // wait for send/receive to complete
            await Task.WhenAll(_sendTask, _receiveTask).ContinueWith(t => { }, TaskScheduler.Default);
            // Both tasks have already completed, so these waits return at once and serve only to
            // surface exceptions for logging.
            WaitForCompletion();

            // cleanup
            switch (_webSocket.State)
            {
                case WebSocketState.Connecting:
                case WebSocketState.Open:
                case WebSocketState.CloseReceived:
                    try
                    {
                        // Sends the stored status, or NormalClosure when none was set; closing
                        // only the output does not wait for the peer's reply.
                        await _webSocket.CloseOutputAsync(_closeStatus ?? WebSocketCloseStatus.NormalClosure, "", _context.RequestAborted);
                    }
                    catch (TaskCanceledException ex)
                    {
                    }
                    catch (ObjectDisposedException e)
                    {
                        //We tried to execute the close, but someone else already sent it.
                    }
                    break;
                default:
                    break;
            }
            registration.Dispose();
            // Exchange clears the field before the source is disposed, so a Close that runs later
            // sees null and skips Cancel.
            CancellationTokenSource tokenSource = Interlocked.Exchange(ref _sendReceiveCancellation, null);
            tokenSource?.Dispose();
        }

        private void WaitForCompletion()
        {
            try
            {
                // Cancellation is the normal way the loops end, so TaskCanceledException is not
                // logged, either directly or inside an AggregateException.
                _sendTask.Wait();
            }
            catch (TaskCanceledException ex)
            {
            }
            catch (AggregateException e)
            {
                foreach (var innerException in e.InnerExceptions)
                {
                    if (!(innerException is TaskCanceledException))
                    {
                        Log.Warn(innerException, "Client send task shutdown failed");
                    }
                }
            }
            catch (Exception e)
            {
                Log.Warn(e, "Client send task shutdown failed");
            }

            try
            {
                _receiveTask.Wait();
            }
            catch (TaskCanceledException ex)
            {
            }
            catch (AggregateException e)
            {
                foreach (var innerException in e.InnerExceptions)
                {
                    if (!(innerException is TaskCanceledException))
                    {
                        Log.Warn(innerException, "Client receive task shutdown failed");
                    }
                }
            }
            catch (Exception e)
            {
                Log.Warn(e, "Client receive task shutdown failed");
            }
        }

        private void StartSendReceiveTasks()
        {
            // Receive starts first; both loops run as thread-pool tasks.
            StartReceive();
            StartSend();
        }

        private void StartSend()
        {
            _sendTask = Task.Run(async () =>
            {
                // Runs until the peer's close status is known or the session is cancelled; a
                // cancellation during the queue wait throws out of the loop and ends the task.
                while (!_webSocket.CloseStatus.HasValue && !_sendReceiveCancellation.IsCancellationRequested)
                {
                    var nextPacket = await _sendingQueue.ReceiveAsync(_sendReceiveCancellation.Token);

                    // Each send has its own 5-second limit, linked with the session token so that
                    // either one aborts it.
                    using (var timeout = new CancellationTokenSource(5000))
                    using (var combined = CancellationTokenSource.CreateLinkedTokenSource(
                            _sendReceiveCancellation.Token, timeout.Token))
                    {
                        try
                        {
                            await
                                _webSocket.SendAsync(new ArraySegment<byte>(nextPacket.Data),
                                    WebSocketMessageType.Binary, true,
                                    combined.Token);

                            nextPacket.SendFeedback?.Invoke(this, RTDMSendResult.Success);
                        }
                        catch (TaskCanceledException e)
                        {
                            Log.Trace("Client send timed out");
                            nextPacket.SendFeedback?.Invoke(this, RTDMSendResult.Failed(e));
                        }
                        catch (Exception e)
                        {
                            Log.Trace(e, "Failed to send message from client");
                            nextPacket.SendFeedback?.Invoke(this, RTDMSendResult.Failed(e));
                        }
                    }

                }
            });
        }

        private void StartReceive()
        {
            _receiveTask = Task.Run(async () =>
            {
                // Same exit condition as the send loop; a receive failure closes with
                // ProtocolError, which cancels the token and ends the loop at the next check.
                while (!_webSocket.CloseStatus.HasValue && !_sendReceiveCancellation.IsCancellationRequested)
                {
                    try
                    {
                        var msg = await _webSocket.ReceiveAsync(_receiveBuffer, _sendReceiveCancellation.Token);
                        HandleReceive(msg, _receiveBuffer);
                    }
                    catch (Exception e)
                    {
                        Log.Trace(e, "Failed to receive message from client");
                        Close(WebSocketCloseStatus.ProtocolError);
                    }
                }
            });
        }

        /// <summary>
        /// Collects the fragments of the current binary message; only the receive loop uses it, one
        /// read at a time.
        /// </summary>
        private readonly MemoryStream _fullBinaryData = new MemoryStream();

        private void HandleReceive(WebSocketReceiveResult result, ArraySegment<byte> buffer)
        {
            try
            {
                switch (result.MessageType)
                {
                    case WebSocketMessageType.Close:
                        Close(WebSocketCloseStatus.NormalClosure);
                        break;
                    case WebSocketMessageType.Binary:
                        if (buffer.Array != null)
                        {
                            // Writes no more than the buffer holds; a 10,000-byte message read as
                            // 4096, 4096 and 1808 bytes grows the stream to 10,000 bytes before
                            // the final fragment completes it.
                            _fullBinaryData.Write(buffer.Array, buffer.Offset, Math.Min(result.Count, buffer.Count));
                        }
                        if (result.EndOfMessage)
                        {
                            // ToArray copies the data, so resetting the stream afterwards leaves
                            // the array passed to handlers unchanged.
                            var receivedData = _fullBinaryData.ToArray();
                            OnClientMessage(receivedData);
                            _fullBinaryData.SetLength(0);
                        }
                        break;
                    // Text frames are dropped without a reply.
                    case WebSocketMessageType.Text:
                        break;
                }
            }
            catch (Exception e)
            {
                Log.Trace(e, "error while handling message");
                Close(WebSocketCloseStatus.ProtocolError);
            }
        }

        /// <summary>
        /// Raised on the receive loop, once for each complete binary message.
        /// </summary>
        public event Action<byte[]> MessageReceived;

        private void OnClientMessage(byte[] receivedData)
        {
            MessageReceived?.Invoke(receivedData);
        }

        public void Close()
        {
            Close(WebSocketCloseStatus.NormalClosure);
        }

        public void Close(WebSocketCloseStatus reason)
        {
            // The status is kept for the closing handshake in RunAsync; the cancellation ends both
            // loops.
            _closeStatus = reason;
            _sendReceiveCancellation?.Cancel();
        }

        public void Send(byte[] message, Action<RTDMChannelSessionBase, RTDMSendResult> sendFeedback = null)
        {
            // Returns at once; the actual send and any feedback happen later on the send loop.
            _sendingQueue.Post(new SendItem() {Data = message, SendFeedback = sendFeedback});
        }

        /// <summary>
        /// Serilize and Send the rtdm event
        /// </summary>
        /// <param name="rtdmEvent"></param>
        public void Send(RTDMEvent rtdmEvent)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                // The event is stamped in UTC just before it is serialized.
                rtdmEvent.EventTime = DateTime.UtcNow;
                byte[] data = SerializeRtdmEvent(rtdmEvent);
                Send(data);
                // Success here means the bytes were queued, not delivered; the duration covers
                // only serializing and queueing, truncated to whole milliseconds.
                NotifyRTDMEventSent(rtdmEvent, RTDMSendResult.Success, (uint)stopWatch.ElapsedMilliseconds);
            }
            catch (Exception exc)
            {
                NotifyRTDMEventSent(rtdmEvent, RTDMSendResult.Failed(exc), (uint)stopWatch.ElapsedMilliseconds);
            }
        }
    }
}
