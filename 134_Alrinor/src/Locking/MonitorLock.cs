/*
 * Holds a Monitor lock on a caller-supplied object: the constructor acquires it with no time
 * limit, and Release or Dispose gives it up. lockTaken records whether this instance holds the
 * monitor. Each Enter and TryEnter returns at once when lockTaken is set, so an instance enters
 * the monitor at most once at a time and a single Release or Dispose undoes that entry.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using DefaultStrings;

namespace Locking {
    internal class MonitorLock : IDisposable {
        private object lockObject;
        private bool lockTaken;

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsLockTaken() {
            return lockTaken;
        }

        /// <summary>
        /// Returns StringDefaults.DefaultText while the lock is held and
        /// StringDefaults.FallbackText otherwise, so the result reflects lockTaken.
        /// </summary>
        [SpecialName]
        public string op_Implicit() {
            if (lockTaken) {
                return StringDefaults.DefaultText;
            }
            return StringDefaults.FallbackText;
        }

        /// <summary>
        /// Monitor.TryEnter sets lockTaken through the ref argument. If the wait times out, the
        /// exception that Marshal builds from the fixed HRESULT is thrown and the lock stays
        /// unheld.
        /// </summary>
        public void Enter(
            TimeSpan timeout
        ) {
            if (!lockTaken) {
                Monitor.TryEnter(lockObject, timeout, ref lockTaken);
                if (!lockTaken) {
                    throw Marshal.GetExceptionForHR(-2147024638);
                }
            }
        }

        /// <summary>
        /// Passing -1 makes TryEnter wait with no time limit, the same wait the constructor uses.
        /// </summary>
        public void Enter() {
            if (!lockTaken) {
                Monitor.TryEnter(lockObject, -1, ref lockTaken);
                if (!lockTaken) {
                    throw Marshal.GetExceptionForHR(-2147024638);
                }
            }
        }

        public void Enter(
            int millisecondsTimeout
        ) {
            if (!lockTaken) {
                Monitor.TryEnter(lockObject, millisecondsTimeout, ref lockTaken);
                if (!lockTaken) {
                    throw Marshal.GetExceptionForHR(-2147024638);
                }
            }
        }

        /// <summary>
        /// Returns true when the lock is already held or was acquired in time, and false on
        /// timeout; unlike Enter it does not throw.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool TryEnter(
            TimeSpan timeout
        ) {
            if (!lockTaken) {
                Monitor.TryEnter(lockObject, timeout, ref lockTaken);
                if (!lockTaken) {
                    return false;
                }
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool TryEnter(
            int millisecondsTimeout
        ) {
            if (!lockTaken) {
                Monitor.TryEnter(lockObject, millisecondsTimeout, ref lockTaken);
                if (!lockTaken) {
                    return false;
                }
            }
            return true;
        }

        public void Release() {
            if (lockTaken) {
                Monitor.Exit(lockObject);
                lockTaken = false;
            }
        }

        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)]
            bool disposing
        ) {
            if (disposing) {
                if (lockTaken) {
                    Monitor.Exit(lockObject);
                    lockTaken = false;
                }
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public MonitorLock(
            object syncObject
        ) {
            lockObject = syncObject;
            lockTaken = false;
            Enter(-1);
        }
    }
}
