using System;
using System.Collections.Generic;
using System.Threading;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities {
    public class GenericReadWriteLock {
        List<SharedLockInfo> waitingWriters;
        readonly object lockObject = new object();
        SharedLockInfo currentWriter = null;
        IDictionary<object, SharedLockInfo> currentReaders = null;
        bool writerSeqNum;

        private bool HasWaitingWriters {
            get {
                return (waitingWriters != null) && (waitingWriters.Count > 0);
            }
        }

        IDictionary<object, SharedLockInfo> waitingReaders = null;

        private bool HasWaitingReaders
		    {
                get {
                    return (waitingReaders != null) && (waitingReaders.Count > 0);
                }
            }

        private void AddWaitingReader(object tokenObject) {
            if (waitingReaders == null) {
                waitingReaders = new Dictionary<object, SharedLockInfo>();
            }
            waitingReaders.Add(tokenObject, new SharedLockInfo(tokenObject));
        }

        private void PromoteWaitingReaders() {
            if (currentReaders == null) {
                currentReaders = waitingReaders;
                waitingReaders = null;
                // After readers are promoted it becomes the writers' turn, so a writer that
                // arrives next is served before any later batch of readers.
                writerSeqNum = true;
                return;
            }

            // Readers already holding the lock are kept; the waiting batch is merged in, and Add
            // throws if a token is present in both dictionaries.
            foreach (var reader in waitingReaders) {
                currentReaders.Add(reader);
            }
            waitingReaders.Clear();
            writerSeqNum = true;
        }

        private bool WaitOnMonitorLock(object tokenObject)
	    {
            lock(this.lockObject)
            {
                // Checked under the lock because the grant may have happened between the wait
                // timing out and this call; a false return means the lock is held and must be kept
                // or released by the caller.
                if ((this.currentReaders != null) && this.currentReaders.ContainsKey(tokenObject))
                {    // the read lock has been granted meanwhile
                    return false;
                }
                // give up waiting: remove from the waiting list
                waitingReaders.Remove(tokenObject);
                // Once no readers are waiting, the turn flag is handed to writers and all waiters
                // are woken so a writer can re-check its state.
                if (waitingReaders.Count == 0)
                {
                    this.writerSeqNum = true;
                    Monitor.PulseAll(this.lockObject);
                }
                return true;
            }
	    }

        private void AssureLockAcquired(object tokenObject) {
            // if lock failed because of timeout, throw and exception
            if (WaitOnMonitorLock(tokenObject))
                throw SyroNo<ApplicationException>.ConstructFromResource(StringTable.LockAcquisitionTimeout);
        }

        private void TryWaitReaderLock(object tokenObject, int timeout) {
            DateTime tickCount = DateTime.Now;
            long startTime = tickCount.Ticks;
            int waitTime = timeout;
            AddWaitingReader(tokenObject);
            try {
                while (true) {
                    //wait for notify or timeout.
                    if (Monitor.Wait(lockObject, waitTime) == false) {
                        // timeout occurred.
                        break;
                    }
                    // Monitor.Wait returns on any PulseAll, so the loop only exits once this token
                    // has actually been moved into the current readers.
                    if ((currentReaders != null) && currentReaders.ContainsKey(tokenObject)) {
                        return;
                    }
                    if (timeout != Timeout.Infinite) {
                        // still time to wait
                        waitTime = (int)((startTime - DateTime.Now.Ticks) / 10000L) + timeout;
                        if (waitTime < 0) {
                            break;
                        }
                    }
                }
            }
            catch (ThreadInterruptedException) {
                // Lock to be released still!
                if (!WaitOnMonitorLock(tokenObject)) {
                    ReleaseReaderLock(tokenObject);
                }
                throw;
            }
            AssureLockAcquired(tokenObject);
        }

        private void PromoteWaitingWriter()
	    {    // promote waiting writer to becoming the current writer                
		    this.currentWriter = this.waitingWriters[0];
		    this.waitingWriters.RemoveAt(0);
		    // After a writer is promoted it becomes the readers' turn, so waiting readers and
		    // writers alternate.
		    this.writerSeqNum = false;
	    }

        private void PromoteWaitingThreads()
	    {    // promote waiting writer or waiting readers, if any, depending on whose turn it is.
		    // A waiting writer is chosen when it is the writers' turn or when no readers are
		    // waiting; otherwise all waiting readers are promoted together.
		    if (HasWaitingWriters && (this.writerSeqNum || !HasWaitingReaders))
		    {
                PromoteWaitingWriter();
                return;
		    }
            if(HasWaitingReaders)
            {
                PromoteWaitingReaders();
            }
	    }

        #region Import

        private void Timedout(int timeout) {
            // Only -1 (Timeout.Infinite) is accepted among negative values; zero or more is a
            // timeout in milliseconds.
            if (timeout == -1) {
                return;
            }

            if (timeout < 0) {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("timeout");
            }
        }

        /// <summary>
        /// Acquire an lock object for shared borrowed reference of the associate object.  The user of the token 
        /// object is effectively borrowing the object.  So long as the borrow lock number is greater than
        /// zero, the object must not be deleted to make way for new object.  The token object is required
        /// to make the borrow lock reentrent.
        /// </summary>
        /// <param name="tokenObject">any master object owned by the user's thread.  This object is used 
        /// for identification of lock.  Must not be null.</param>
        /// <param name="timeout">Time out in milliseconds value to wait for the acquistion of lock.</param>
        /// <exception cref="ApplicationException">When fail to acquire the specified lock withing the stipulated
        /// time out period.</exception>
        public void AcquireReaderLock(object tokenObject, int timeout) {
            Timedout(timeout);
            
            lock (lockObject) {
                // A holder of the write lock may not also take the read lock; this rejects a
                // downgrade on the same token.
                if ((currentWriter != null) && currentWriter.Is(tokenObject)) {
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.HoldsWriter);
                }

                if ((currentReaders != null) && currentReaders.ContainsKey(tokenObject)) {	// already have a read lock
                    // Bump read lock count by one.
                    currentReaders[tokenObject].AddCount();
                    return;
                }

                // A reader is granted at once only when no writer holds or waits for the lock, so
                // new readers cannot starve a queued writer.
                if ((currentWriter == null) && !HasWaitingWriters) {	// no writer in progress or in line
                    AddWaitingReader(tokenObject);
                    PromoteWaitingReaders();
                    return;
                }

                // Runs while still inside the lock, since Monitor.Wait releases and reacquires
                // lockObject.
                TryWaitReaderLock(tokenObject, timeout);
            }
        }

        /// <summary>
        /// Unlock the shared borrow read lock on this object.  Decrement one to the shared borrow lock number.  If this
        /// number becomes zero, the next waiting object is woken up.  The granted object would then be locked
        /// which will only be unlocked when the shared borrow lock count is zero.
        /// </summary>
        /// <param name="tokenObject">any master object owned by the user's thread.  This object is used 
        /// for identification of lock.  Must not be null.</param>
        /// <exception cref="IllegalStateException">When caller attemp to release a lock which is not held 
        /// or when try to release a lock outside the housed block.</exception>
        public void ReleaseReaderLock(object tokenObject) {
            SharedLockInfo localLock;
        
            lock(this.lockObject)
            {	// lock scope
                if (currentReaders == null)
                {    // no current readers
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.LockNotHeld);
                }
                if (currentReaders.TryGetValue(tokenObject, out localLock) == false)
                {    // readLockLocal not contain this key
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.LockNotHeld);
                }
                localLock.Release();
                if(localLock.IsReleased)
                {    // drop total reference
                    this.currentReaders.Remove(tokenObject);
                    // Waiters are promoted and woken only when the last reader releases, so a
                    // writer is never granted while any reader remains.
                    if(currentReaders.Count == 0)
                    {	// drop total reference
                        currentReaders = null;
                        PromoteWaitingThreads();
                        Monitor.PulseAll(this.lockObject);
                    }
                }
            }	// lock scope
        }

        private void AddWaitingWriter(object tokenObject) {
            if (waitingWriters == null) {
                waitingWriters = new List<SharedLockInfo>();
            }

            waitingWriters.Add(new SharedLockInfo(tokenObject));
        }

        private void RemoveWaitingWriter(object tokenObject) {
            lock (lockObject) {
                for (int i = 0; i < waitingWriters.Count; i++) {
                    if (waitingWriters[i].Is(tokenObject)) {
                        waitingWriters.RemoveAt(i);
                        break;
                    }
                }
                // With no writers left in line, the turn passes back to readers.
                if (waitingWriters.Count == 0) {
                    writerSeqNum = false;
                }
                // All waiters are woken because removing this writer may change who may proceed.
                Monitor.PulseAll(lockObject);
            }
        }
        #endregion

        private void AbandonWriterWait(object tokenObject) {
            // the write lock was not acquired in time, give up waiting and throw an exception
            RemoveWaitingWriter(tokenObject);
            throw SyroNo<ApplicationException>.ConstructFromResource(StringTable.LockAcquisitionTimeout);
        }

        private void WaitWriterLock(object tokenObject, int timeout) {
            DateTime tickCount = DateTime.Now;
            long startTime = tickCount.Ticks;
            int waitTime = timeout;
            AddWaitingWriter(tokenObject);
            try {
                while (true) {
                    // On timeout the writer is withdrawn from the queue and an exception is
                    // thrown, unless it was granted meanwhile, in which case the check below returns.
                    if (Monitor.Wait(lockObject, waitTime) == false && !((currentWriter != null) && currentWriter.Is(tokenObject))) {
                        // timeout occurred.
                        AbandonWriterWait(tokenObject);
                    }
                    // Being woken does not mean being granted; only a promotion that made this
                    // token the current writer ends the wait.
                    if ((currentWriter != null) && currentWriter.Is(tokenObject)) {
                        return;
                    }
                    if (timeout != Timeout.Infinite) {
                        // still time to wait
                        waitTime = (int)((startTime - DateTime.Now.Ticks) / 10000L) + timeout;
                        if (waitTime < 0) {
                            AbandonWriterWait(tokenObject);
                        }
                    }
                }
            } catch (ThreadInterruptedException) {
                // An interrupted writer is taken off the queue, or releases the lock if it was
                // already granted, before the exception propagates.
                if ((currentWriter != null) && currentWriter.Is(tokenObject)) {
                    ReleaseWriterLock(tokenObject);
                } else {
                    RemoveWaitingWriter(tokenObject);
                }
                throw;
            }
        }

        /// <summary>
        /// Acquire an exclusive write lock on the associate object.   The user of the token 
        /// object is effectively borrowing the object exclusively.  So long as the borrow lock number is greater than
        /// zero, the object must not be deleted to make way for new object.  The token object is required
        /// to make the borrow lock reentrent.
        /// </summary>
        /// <param name="tokenObject">any master object owned by the user's thread.  This object is used 
        /// for identification of lock.  Must not be null.</param>
        /// <param name="timeout">Time out in milliseconds value to wait for the acquistion of lock.</param>
        /// <exception cref="ApplicationException">When fail to acquire the specified lock withing the stipulated
        /// time out period.</exception>
        public void AcquireWriterLock(object tokenObject, int timeout) 
        {
            Timedout(timeout);
            lock(this.lockObject)	// lock scope
            {
                if((this.currentWriter != null) && this.currentWriter.Is(tokenObject))
                {		// re-entrant
                    this.currentWriter.AddCount();
                    return;
                }
                // A reader holding its read lock may not upgrade to write; this is rejected
                // instead of waiting forever on its own read lock.
                if((this.currentReaders != null) && this.currentReaders.ContainsKey(tokenObject))    // this thread is holding a read lock                
                {
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.HoldsReader);
                }
                // The lock is free only when there are no readers and no writer; the turn then
                // passes to readers.
                if((this.currentReaders == null) && (this.currentWriter == null))
                {    // lock is free
                    this.currentWriter = new SharedLockInfo(tokenObject);
                    this.writerSeqNum = false;
                    return;
                }
                WaitWriterLock(tokenObject, timeout);
            }	// lock scope
        }

        /// <summary>
        /// Unlock the shared borrow write lock on this object.  Decrement one to the shared borrow lock number.  If this
        /// number becomes zero, the next waiting object is woken up.  The granted object would then be locked
        /// which will only be unlocked when the shared borrow lock count is zero.
        /// </summary>
        /// <param name="tokenObject">any master object owned by the user's thread.  This object is used 
        /// for identification of lock.  Must not be null.</param>
        /// <exception cref="IllegalStateException">When caller attemp to release a lock which is not held 
        /// or when try to release a lock outside the housed block.</exception>
        public void ReleaseWriterLock(object tokenObject) {
            lock(this.lockObject)	// lock scope
            {
                if(this.currentWriter == null)
                {    // nobody has write lock
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.LockNotHeld);
                }
                if(this.currentWriter.Is(tokenObject) == false)
                {    // lock is held by someone but the owner mis-matches
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.LockNotHeld);
                }

                // Reentrant acquisitions must each be released; the writer is cleared only when
                // the count reaches zero.
                this.currentWriter.Release();
                if (this.currentWriter.IsReleased)
                {    // aquire count becomes zero
                    currentWriter = null;
                    // Promotion happens before the pulse, so woken waiters already see whether
                    // they were granted.
                    PromoteWaitingThreads();
                    Monitor.PulseAll(this.lockObject);
                }
            }	// lock scope
        }

        /// <summary>
        /// Per-token acquisition count shared by readers and writers; it starts at 1 when the first
        /// acquisition is recorded.
        /// </summary>
        private class SharedLockInfo
	    {
            private readonly object info;
            private int refReadLock;
		    public SharedLockInfo(object tokenObject)
		    {
                this.info = tokenObject;
			    this.refReadLock = 1;
		    }
		    public void AddCount()
		    {
                refReadLock = refReadLock + 1;
            }
		    public void Release()
		    {
			    refReadLock = refReadLock - 1;
		    }
		    public bool IsReleased
		    {    // shared borrow lock exchausted, ready for next inline
                get {
                    return (this.refReadLock <= 0);
                }
            }
            public bool Is(object tokenObject)
		    {
                // Token identity uses Equals on the given token, so a null token throws here and
                // equal but distinct tokens are treated as one owner.
                return tokenObject.Equals(this.info);
            }
	    }
    }
}
