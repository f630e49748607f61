/*
 * Serves requests through a shared memory view on one background thread. StartListening runs
 * Listen, which waits on RequestAvailable, reads a length-prefixed request from the start of the
 * view and passes it to Execute, which calls the OnExecute handlers. It then writes the
 * length-prefixed reply over the same bytes and sets RequestHandled. StopListening sets quit,
 * wakes the loop through RequestAvailable while holding Mtx, and joins the thread. Dispose stops
 * listening before disposing the base.
 */
namespace Alrinor.Sprout.Remoting.Mmf
{
    using System;
    using System.IO;
    using System.Text;
    using System.Threading;

    using NLog;

    public class MmfServer : MmfService
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private bool quit;
        private Thread thread;
        private RpcExecuteHandler onExecute;

        public MmfServer(Guid sid)
            : base(sid)
        {
        }

        public delegate byte[] RpcExecuteHandler(byte[] request);

        public event RpcExecuteHandler OnExecute
        {
            add
            {
                RpcExecuteHandler previous;
                RpcExecuteHandler current = this.onExecute;

                // The handler field is read, a combined delegate is built and swapped in only if
                // the field is unchanged; if another add or remove got in between, the loop
                // retries with the newer value.
                do
                {
                    previous = current;
                    RpcExecuteHandler value2 = (RpcExecuteHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<RpcExecuteHandler>(ref this.onExecute, value2, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                RpcExecuteHandler previous;
                RpcExecuteHandler current = this.onExecute;

                do
                {
                    previous = current;
                    RpcExecuteHandler value2 = (RpcExecuteHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<RpcExecuteHandler>(ref this.onExecute, value2, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public override void Dispose()
        {
            this.StopListening();
            base.Dispose();
        }

        /// <summary>
        /// Returns null when no handler is subscribed; Listen then fails on the response length and
        /// logs it, so an empty reply is written for that request.
        /// </summary>
        public virtual byte[] Execute(byte[] request)
        {
            // The field is copied to a local so that a removal on another thread between the null
            // check and the call cannot leave a null to invoke.
            RpcExecuteHandler handler = this.onExecute;
            if (handler != null)
            {
                return handler(request);
            }

            return null;
        }

        public void StartListening()
        {
            // A second call while a listener thread exists does nothing, so only one thread reads
            // the view at a time.
            if (this.thread != null)
            {
                return;
            }

            // StopListening leaves quit true, so it is cleared here, before the new thread first
            // checks it.
            this.quit = false;
            this.thread = new Thread(this.Listen) { IsBackground = true };
            this.thread.Start();
        }

        public void StopListening()
        {
            if (this.thread == null)
            {
                return;
            }

            this.quit = true;
            var t = this.thread;
            // The field is cleared first, so a repeated StopListening returns at once and a later
            // StartListening can create a fresh thread.
            this.thread = null;

            bool acquired = false;
            try
            {
                // Mtx is held from before the wake-up until the join ends. The finally releases it
                // only if WaitOne returned true.
                acquired = this.Mtx.WaitOne();
                this.RequestAvailable.Set();
                t.Join();
                // The quit pass signalled RequestHandled with no client waiting; it is cleared so
                // that a request after a restart waits for its own reply.
                this.RequestHandled.Reset();
            }
            finally
            {
                if (acquired)
                {
                    this.Mtx.ReleaseMutex();
                }
            }
        }

        // This is the entry point for receiving requests on a long-running background thread
        private void Listen()
        {
            // One view of MaxBufferSize bytes is opened for the thread's lifetime and disposed
            // when Listen returns.
            using (System.IO.Stream mmfStreamPin = this.CreateViewStream(MaxBufferSize))
            {
                while (true)
                {
                    try
                    {
                        this.RequestAvailable.WaitOne();

                        if (this.quit)
                        {
                            return;
                        }

                        // Request and reply share one layout from offset 0: an Int32 length, then
                        // that many bytes. Example: a 10-byte request fills bytes 0 to 13.
                        mmfStreamPin.Position = 0;

                        byte[] request;

                        // The reader is told to leave the stream open, because the same view is
                        // written to and reused on every pass.
                        using (var br = new BinaryReader(mmfStreamPin, Encoding.UTF8, true))
                        {
                            var length = br.ReadInt32();
                            request = br.ReadBytes(length);
                        }

                        byte[] response = this.Execute(request);

                        // Four bytes go to the length prefix, so a reply may be at most
                        // MaxBufferSize minus 4 bytes; one byte more is rejected and handled by
                        // the catch below.
                        if (response.Length + 4 > MaxBufferSize)
                        {
                            throw new ArgumentException($"response too large: {response.Length}, max size: {MaxBufferSize}");
                        }

                        mmfStreamPin.Position = 0;
                        // The reply overwrites the request in place, so the request bytes are gone
                        // once the reply is written.
                        mmfStreamPin.Write(BitConverter.GetBytes(response.Length), 0, 4);
                        mmfStreamPin.Write(response, 0, response.Length);
                    }
                    catch (ThreadAbortException)
                    {
                        // Returning from here still runs the finally, so RequestHandled is set
                        // even when the thread is aborted.
                        return;
                    }
                    catch (Exception e)
                    {
                        // Errors are logged and the loop goes on, so one bad request does not stop
                        // the server. An empty reply replaces the request left in the view.
                        Logger.Error(e);
                        try
                        {
                            mmfStreamPin.Position = 0;
                            mmfStreamPin.Write(BitConverter.GetBytes(0), 0, 4);
                        }
                        catch (Exception writeError)
                        {
                            Logger.Error(writeError);
                        }
                    }
                    finally
                    {
                        // This runs on every pass, including the quit return and failed requests,
                        // so a client waiting on RequestHandled is released each time.
                        this.RequestHandled.Set();
                    }
                }
            }
        }
    }
}
