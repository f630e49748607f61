/*
 * Represents one holder of the busy state: constructing a ticket registers it with the BusyManager
 * under a random 64-bit id, and Dispose or the finalizer unregisters it at most once. A one-shot
 * timer logs a message if the ticket has not been disposed within one second. Creation, closing
 * and destruction are logged with a sequential ticket number for tracing.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Threading;

using NLog;

namespace Alrinor.Sprout.Windows
{
    [System.Reflection.Obfuscation(Exclude = true)]
    public sealed class BusyTicket : IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private static readonly RandomNumberGenerator Rng = RandomNumberGenerator.Create();

        /// <summary>
        /// Shared by all tickets and incremented atomically, so numbers stay unique across threads;
        /// they appear only in logs, while the manager keys on id.
        /// </summary>
        private static int ticketNumberField = 0;

        private readonly BusyManager busyManager;

        private readonly Type caller;

        private readonly bool closeByApplicationIdle;

        private readonly string description;

        private readonly ulong id;

        private readonly string jobId;

        private readonly DateTime startTime;

        private readonly int ticketNumber;

        private bool disposed;

        private Timer updatePrioTimer;

        /// <summary>
        /// caller must not be null, because its FullName goes into the first log message.
        /// </summary>
        internal BusyTicket(BusyManager busyManager, Type caller, string jobId, string description, bool closeByApplicationIdle)
        {
            if (busyManager == null)
            {
                throw new ArgumentNullException(nameof(busyManager));
            }

            this.ticketNumber = Interlocked.Increment(ref ticketNumberField);
            Logger.Debug(CultureInfo.InvariantCulture, "Busy ticket created, ticket number: {0}, Caller: {1}, JobId: {2}", this.ticketNumber, caller.FullName, jobId);

            this.busyManager = busyManager;
            this.caller = caller;
            this.jobId = jobId;
            this.id = GetUniqueId();
            this.description = description;
            this.closeByApplicationIdle = closeByApplicationIdle;
            this.startTime = DateTime.Now;

            // AddTicket may return without recording the ticket, for example while disabled or
            // during shutdown; its later removal is then only logged.
            this.busyManager.AddTicket(this);

            // Due once after one second, with an infinite period, so at most one long-running
            // message per ticket.
            this.updatePrioTimer = new Timer(this.CheckPriority, null, TimeSpan.FromSeconds(1), Timeout.InfiniteTimeSpan);
        }

        internal string Description
        {
            get { return this.description; }
        }

        internal ulong Id
        {
            get { return this.id; }
        }

        /// <summary>
        /// Runs only for tickets never disposed, since Dispose suppresses finalization; exceptions
        /// are swallowed because one escaping a finalizer would end the process.
        /// </summary>
        ~BusyTicket()
        {
            Logger.Debug(CultureInfo.InvariantCulture, "Busy ticket destroyed, ticket number: {0}, Caller: {1}, JobId: {2}", this.ticketNumber, this.caller.FullName, this.jobId);
            try
            {
                this.updatePrioTimer.Dispose();

                // Dispose is called when finalizer is executed
                this.Dispose(false);
            }
            catch
            {
                // ignored
            }
        }

        public void Dispose()
        {
            // Tickets closed by application idle log without a duration, other tickets log the
            // milliseconds since creation.
            string logMessage= this.closeByApplicationIdle
                   ? string.Format(CultureInfo.InvariantCulture, "Busy ticket closedByApplicationIdle, ticket number: {0}, Caller: {1}, JobId: {2}", this.ticketNumber, this.caller.FullName, this.jobId)
                   : string.Format(CultureInfo.InvariantCulture, "Busy ticket closed, ticket number: {0}, Caller: {1}, JobId: {2}, Duration: {3} ms", this.ticketNumber, this.caller.FullName, this.jobId, (DateTime.Now - this.startTime).TotalMilliseconds);

            Logger.Debug(CultureInfo.InvariantCulture, logMessage);

            this.updatePrioTimer.Dispose();

            // Dispose is called by using or manually
            this.Dispose(true);
            // Suppressing finalization after the explicit removal keeps the finalizer from logging
            // and removing a second time.
            GC.SuppressFinalize(this);
        }

        private static ulong GetUniqueId()
        {
            // Eight random bytes form the id; a duplicate id would make AddTicket throw.
            byte[] bytes = new byte[8];
            Rng.GetBytes(bytes);
            return BitConverter.ToUInt64(bytes, 0);
        }

        private void CheckPriority(object state)
        {
            Logger.Debug(CultureInfo.InvariantCulture, "Busy ticket running very long, ticket number: {0}, Caller: {1}, JobId: {2}, StartTime: {3}", this.ticketNumber, this.caller.FullName, this.jobId, this.startTime);
        }

        private void Dispose(bool disposing)
        {
            // The flag lets RemoveTicket run only once per ticket when Dispose is called again
            // later, although each public Dispose call still logs.
            if (!this.disposed)
            {
                this.busyManager.RemoveTicket(this);
                this.disposed = true;
            }
        }
    }
}
