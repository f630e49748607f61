/*
 * Receives messages from a local Windows mailslot and removes back-to-back duplicates using a
 * 4-byte fingerprint carried at the end of each message. Messages are delivered either by the
 * background thread started with Start, which blocks in Read and raises MessageReceived, or by
 * polling with TryRead, which drains whatever is queued without blocking. Both paths share the
 * last accepted fingerprint under a lock. Stop wakes the blocked thread by writing to its own
 * mailslot before joining it.
 */
namespace Alrinor.Sprout.Remoting.Mailslots
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Alrinor.Sprout.Persistence.Contracts;
    using NLog;

    public sealed class MailslotListener : IDisposable
    {
        /// <summary>
        /// Starting buffer size for Read, which grows it when the mailslot reports a larger pending
        /// message.
        /// </summary>
        public const int MaxMessageSize = 424;
        private static readonly Logger Logger;
        private static readonly Lazy<IPersistenceSerializer> Serializer;
        private readonly object sync;
        /// <summary>
        /// Fingerprint of the last accepted message, shared by the listener thread and TryRead
        /// callers, so it is only read or written under sync.
        /// </summary>
        private int fingerprint;
        private MailslotNative.SafeMailslotHandle mailslot;
        /// <summary>
        /// Non-null while listening; Stop clears it before waking the thread, and Listen checks it
        /// after every Read to know when to exit.
        /// </summary>
        private Thread thread;

        public event EventHandler<MailslotMessageEventArgs> MessageReceived;

        public MailslotListener(string mailslotName)
        {
            if (string.IsNullOrEmpty(mailslotName))
            {
                throw new ArgumentNullException(nameof(mailslotName));
            }
            this.sync = new object();
            MailslotNative.SECURITY_ATTRIBUTES lpSecurityAttributes = CreateMailslotSecurity();
            this.mailslot = MailslotNative.CreateMailslot(mailslotName, 0, -1, lpSecurityAttributes);
            if (this.mailslot.IsInvalid)
            {
                Logger.Error("MailslotListener: Invalid mailslot", Marshal.GetLastWin32Error());
                throw new Win32Exception();
            }
            this.MailslotName = mailslotName;
        }

        private static MailslotNative.SECURITY_ATTRIBUTES CreateMailslotSecurity()
        {
            // Failure to build the descriptor logs the last Win32 error and throws, so the
            // constructor never creates the mailslot.
            if (!MailslotNative.ConvertStringSecurityDescriptorToSecurityDescriptor("D:P(A;;GA;;;WD)(A;;GA;;;LS)(A;;GA;;;NS)", 1, out MailslotNative.SafeLocalMemHandle handle, IntPtr.Zero))
            {
                Logger.Error("MailslotListener: Error creating Security Attributes", Marshal.GetLastWin32Error());
                throw new Win32Exception();
            }
            return new MailslotNative.SECURITY_ATTRIBUTES { nLength = Marshal.SizeOf<MailslotNative.SECURITY_ATTRIBUTES>(), lpSecurityDescriptor = handle, bInheritHandle = false };
        }

        public void Dispose()
        {
            // Stop must run while the mailslot is still open, because its wake-up write goes to
            // this mailslot by name.
            this.Stop();
            this.ReleaseUnmanagedResources();
            GC.SuppressFinalize(this);
        }

        private void Listen()
        {
            while (true)
            {
                try
                {
                    byte[] messageToRead = this.Read();
                    // A Read that returns after Stop, including the empty result of Stop's
                    // one-byte wake-up, ends the loop instead of raising the event.
                    if (this.thread == null)
                    {
                        return;
                    }
                    if ((messageToRead != null) && (messageToRead.Length > 0))
                    {
                        MailslotMessageEventArgs e = new MailslotMessageEventArgs(messageToRead);
                        EventHandler<MailslotMessageEventArgs> messageReceived = this.MessageReceived;
                        messageReceived?.Invoke(this, e);
                    }
                }
                catch (ThreadAbortException)
                {
                    return;
                }
                catch (Exception exception)
                {
                    // Other exceptions, including one thrown by an event handler, are logged and
                    // listening continues.
                    Logger.Error(exception);
                }
            }
        }

        /// <summary>
        /// Blocks until a new message arrives, retrying with a larger buffer when needed and
        /// skipping messages whose fingerprint matches the last one. Returns null on a read error
        /// and an empty array for messages shorter than 4 bytes.
        /// </summary>
        public byte[] Read()
        {
            int size = MaxMessageSize;
            while (true)
            {
                byte[] lpBuffer = new byte[size];
                if (!MailslotNative.ReadFile(this.mailslot, lpBuffer, size, out int bytesRead, IntPtr.Zero))
                {
                    int error = Marshal.GetLastWin32Error();
                    // On error 122, GetMailslotInfo supplies the pending message's size, and the
                    // read is retried with a buffer of that size. The retry happens only if the
                    // size is larger, so the loop cannot repeat at the same size.
                    if ((error == 122) && MailslotNative.GetMailslotInfo(this.mailslot, IntPtr.Zero, out int nextSize, out int _, IntPtr.Zero) && (nextSize > size))
                    {
                        size = nextSize;
                        continue;
                    }
                    Logger.Error("MailslotListener: Error Reading from mailslot", error);
                    return null;
                }
                if (bytesRead < 4)
                {
                    return Array.Empty<byte>();
                }
                // For a 10-byte message, bytes 6 to 9 are the fingerprint and the 6 bytes before
                // them are returned as the payload.
                int messageFingerprint = BitConverter.ToInt32(lpBuffer, bytesRead - 4);
                Array.Resize<byte>(ref lpBuffer, bytesRead - 4);
                lock (this.sync)
                {
                    // A repeated fingerprint discards the payload and loops back to wait for the
                    // next message.
                    if (this.fingerprint != messageFingerprint)
                    {
                        this.fingerprint = messageFingerprint;
                        return lpBuffer;
                    }
                }
            }
        }

        private void ReleaseUnmanagedResources()
        {
            if (this.mailslot != null)
            {
                this.mailslot.Close();
                this.mailslot = null;
            }
        }

        public void Start()
        {
            if (this.thread == null)
            {
                this.thread = new Thread(new ThreadStart(this.Listen)) {
                    IsBackground = true
                };
                this.thread.Start();
            }
        }

        public void Stop()
        {
            if (this.thread != null)
            {
                Thread thread = this.thread;
                // Clearing the field before the abort and the wake-up write lets Listen see the
                // stop whichever way its Read ends.
                this.thread = null;
                thread.Abort();
                MailslotClient client = new MailslotClient(this.MailslotName);
                try
                {
                    // A one-byte message unblocks the listener's pending ReadFile. It is too short
                    // to carry a fingerprint, so it never updates the dedup state.
                    client.Write(new byte[1]);
                }
                finally
                {
                    if (client != null)
                    {
                        client.Dispose();
                    }
                }
                thread.Join();
            }
        }

        /// <summary>
        /// Reads only the messages already queued, using the count from GetMailslotInfo so it never
        /// blocks. Returns true only if at least one non-duplicate message was kept.
        /// </summary>
        public bool TryRead(out List<byte[]> messages)
        {
            messages = new List<byte[]>();
            if (!MailslotNative.GetMailslotInfo(this.mailslot, IntPtr.Zero, out int nextSize, out int messageCount, IntPtr.Zero))
            {
                Logger.Error("MailslotListener: Error Getting Mailslot info", Marshal.GetLastWin32Error());
                return false;
            }
            if (nextSize == -1)
            {
                // -1 means nothing is queued, so the result is false with an empty list.
                return false;
            }
            while (messageCount != 0)
            {
                byte[] buffer = new byte[nextSize];
                if (!MailslotNative.ReadFile(this.mailslot, buffer, nextSize, out int bytesRead, IntPtr.Zero))
                {
                    Logger.Error("MailslotListener: Error Reading from mailslot", Marshal.GetLastWin32Error());
                    break;
                }
                if (bytesRead >= 4)
                {
                    int messageFingerprint = BitConverter.ToInt32(buffer, bytesRead - 4);
                    Array.Resize<byte>(ref buffer, bytesRead - 4);
                    lock (this.sync)
                    {
                        if (this.fingerprint != messageFingerprint)
                        {
                            messages.Add(buffer);
                            this.fingerprint = messageFingerprint;
                        }
                    }
                }
                // The size and count are refreshed after each read. A failure stops the loop but
                // keeps the messages already collected.
                if (!MailslotNative.GetMailslotInfo(this.mailslot, IntPtr.Zero, out nextSize, out messageCount, IntPtr.Zero))
                {
                    Logger.Error("MailslotListener: Error Reading from mailslot", Marshal.GetLastWin32Error());
                    break;
                }
            }
            return messages.Count > 0;
        }

        /// <summary>
        /// Deserializes each raw message in order. values is null whenever the raw read returns
        /// false.
        /// </summary>
        public bool TryRead<T>(out List<T> values)
        {
            if (this.TryRead(out List<byte[]> list))
            {
                values = new List<T>();
                foreach (byte[] buffer in list)
                {
                    values.Add(Serializer.Value.Deserialize<T>(buffer));
                }
                return true;
            }
            values = null;
            return false;
        }

        public string MailslotName { get; }

        static MailslotListener()
        {
            Logger = LogManager.GetCurrentClassLogger();
            // The serializer is looked up on its first use by the generic TryRead, not when the
            // type is loaded.
            Serializer = new Lazy<IPersistenceSerializer>(new Func<IPersistenceSerializer>(RemotingServiceProvider.GetPersistenceSerializer));
        }
    }
}
