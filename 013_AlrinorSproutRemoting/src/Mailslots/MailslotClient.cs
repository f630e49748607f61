using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Remoting.Mailslots
{
    /// <summary>
    ///     Provides operations for Win32 mailslot clients.
    /// </summary>
    public sealed class MailslotClient : IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The serializer is resolved only on the first generic write, and a single instance is
        /// shared by all clients.
        /// </summary>
        private static readonly Lazy<IPersistenceSerializer> Serializer = new Lazy<IPersistenceSerializer>(RemotingServiceProvider.GetPersistenceSerializer);
        private int fingerprint;
        private MailslotNative.SafeMailslotHandle mailslot;
        private readonly string mailslotName;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MailslotClient" /> class.
        /// </summary>
        /// <param name="mailslotName">The name of the mailslot.</param>
        public MailslotClient(string mailslotName)
        {
            // Seeding from the tick count makes separate clients start their sequences at
            // different points.
            fingerprint = Environment.TickCount;

            if (string.IsNullOrEmpty(mailslotName))
            {
                throw new ArgumentNullException("mailslotName");
            }

            this.mailslotName = mailslotName;

            // OPEN_EXISTING means the mailslot must already have been created by its reader, or
            // the handle is invalid.
            mailslot = MailslotNative.CreateFile(
                mailslotName,
                MailslotNative.FileDesiredAccess.GENERIC_WRITE,
                MailslotNative.FileShareMode.FILE_SHARE_READ,
                IntPtr.Zero,
                MailslotNative.FileCreationDisposition.OPEN_EXISTING,
                0,
                IntPtr.Zero);

            if (mailslot.IsInvalid)
            {
                // The error code is logged before the Win32Exception is built, and that exception
                // also reads the last Win32 error.
                Logger.Error("Client failed to connect to mailslot", Marshal.GetLastWin32Error());

                throw new Win32Exception();
            }
        }

        /// <summary>
        ///     Gets the name of the mailslot the client writes to.
        /// </summary>
        /// <value>The name of the mailslot server.</value>
        public string MailslotName
        {
            get { return mailslotName; }
        }

        /// <summary>
        ///     Creates a mailslot client and writes a message to the specified mailslot.
        /// </summary>
        /// <param name="mailslotName">Name of the mailslot.</param>
        /// <param name="message">The message.</param>
        /// <returns><c>true</c> if the message was sent successfully; otherwise, <c>false</c>.</returns>
        public static bool Write(string mailslotName, byte[] message)
        {
            if (string.IsNullOrEmpty(mailslotName))
            {
                throw new ArgumentNullException("mailslotName");
            }

            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            var success = false;

            // Only connection failures are turned into false here. Argument and other exceptions
            // still propagate to the caller.
            try
            {
                // Each static call opens and closes its own handle and gets a new sequence seed.
                using (var mailslotClient = new MailslotClient(mailslotName))
                {
                    success = mailslotClient.Write(message);
                }
            }
            catch (Win32Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        ///     Creates a mailslot client and writes a message to the specified mailslot.
        /// </summary>
        /// <param name="mailslotName">Name of the mailslot.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the message was sent successfully; otherwise, <c>false</c>.</returns>
        public static bool Write<T>(string mailslotName, T value)
        {
            return Write(mailslotName, Serializer.Value.Serialize(value, PersistenceSerializerEncoding.None));
        }

        /// <see cref="IDisposable" />
        public void Dispose()
        {
            ReleaseUnmanagedResources();

            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Writes the specified message to the mailslot.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns><c>true</c> if the message was sent successfully; otherwise, <c>false</c>.</returns>
        public bool Write(byte[] message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            // An empty message counts as sent without touching the mailslot or advancing the
            // sequence number.
            if (message.Length == 0)
            {
                return true;
            }

            // The buffer has four extra bytes to hold the appended sequence number.
            var buffer = new byte[message.Length + 4];
            int bytesWritten;

            Array.Copy(message, buffer, message.Length);
            // Four bytes of the sequence number follow the payload in BitConverter's machine byte
            // order. A 5-byte message becomes a 9-byte buffer, with the number in bytes 5 to 8.
            Array.Copy(BitConverter.GetBytes(GetFingerprint()), 0, buffer, message.Length, 4);

            // A short write is treated as a failure, just like a failed call, so a reader never
            // gets a message without its trailing number.
            if (!MailslotNative.WriteFile(mailslot, buffer, buffer.Length, out bytesWritten, IntPtr.Zero) || buffer.Length != bytesWritten)
            {
                Logger.Error("Client failed to connect to mailslot", Marshal.GetLastWin32Error());

                return false;
            }

            return true;
        }

        /// <summary>
        ///     Writes a message for the specified mailslot.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the message was sent successfully; otherwise, <c>false</c>.</returns>
        public bool Write<T>(T value)
        {
            return Write(Serializer.Value.Serialize(value, PersistenceSerializerEncoding.None));
        }

        private int GetFingerprint()
        {
            do
            {
                // Unchecked int addition wraps from int.MaxValue to int.MinValue, and the loop
                // skips zero, so the appended number is never 0. For example, a value of -1 steps
                // past 0 and returns 1.
                fingerprint = fingerprint + 1;
            }
            while (fingerprint == 0);

            return fingerprint;
        }

        private void ReleaseUnmanagedResources()
        {
            // Clearing the field makes repeated Dispose calls do nothing.
            if (mailslot != null)
            {
                mailslot.Close();
                mailslot = null;
            }
        }
    }
}
