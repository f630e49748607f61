/*
 * Wraps a GenericReadWriteLock so that callers lock and unlock without naming an owner. Each
 * method forwards to the core lock, passing Thread.CurrentThread as the owner argument along with
 * any timeout.
 */
using System.Threading;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Reader-writer locks.
    /// </summary>
    public class ReadWriteLock
    {
        private readonly GenericReadWriteLock core = new GenericReadWriteLock();

        public void AcquireReaderLock(int timeout)
        {
            core.AcquireReaderLock(Thread.CurrentThread, timeout);
        }

        public void ReleaseReaderLock()
        {
            core.ReleaseReaderLock(Thread.CurrentThread);
        }

        public void AcquireWriterLock(int timeout)
        {
            core.AcquireWriterLock(Thread.CurrentThread, timeout);
        }

        public void ReleaseWriterLock()
        {
            core.ReleaseWriterLock(Thread.CurrentThread);
        }
    }
}
