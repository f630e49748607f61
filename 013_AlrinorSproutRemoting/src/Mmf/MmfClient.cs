/*
 * Sends one request over shared memory and blocks for the reply. Under a mutex it writes a
 * length-prefixed request into a view, signals the request and waits for the handled signal in one
 * step, then reads a length-prefixed reply from offset 0 of the same view.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Alrinor.Sprout.Remoting.Mmf
{
    internal sealed class MmfClient : MmfService
    {
        internal MmfClient(Guid sid) : base(sid)
        {
        }

        public byte[] Send(byte[] request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            // With the 4-byte prefix, a request fits only if it is at most MaxBufferSize minus 4
            // bytes long.
            if (request.Length + 4 > MmfClient.MaxBufferSize)
                throw new ArgumentException(
                    string.Format("The request of {0} bytes does not fit into the buffer of {1} bytes.", request.Length, MmfClient.MaxBufferSize),
                    "request");

            bool mutexTaken = false;

            try
            {
                mutexTaken = this.Mtx.WaitOne();

                Stream view;

                using (view = this.CreateViewStream(MmfClient.MaxBufferSize))
                {
                    // Length-prefix
                    view.Write(BitConverter.GetBytes(request.Length), 0, 4);
                    view.Write(request, 0, request.Length);
                    WaitHandle.SignalAndWait(this.RequestAvailable, this.RequestHandled);

                    // The reply is expected at offset 0 with its own 4-byte length prefix.
                    view.Position = 0;
                    byte[] returnData;

                    using (BinaryReader binaryReader =
                        new BinaryReader(view, Encoding.UTF8, true))
                    {
                        int size = binaryReader.ReadInt32();
                        returnData = binaryReader.ReadBytes(size);
                    }

                    return returnData;
                }
            }
            finally
            {
                // Release only when WaitOne returned true, so a failed wait does not release a
                // mutex this thread never took.
                if (mutexTaken)
                    this.Mtx.ReleaseMutex();
            }
        }
    }
}
