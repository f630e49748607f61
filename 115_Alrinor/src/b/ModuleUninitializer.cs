/*
 * Keeps a process-wide stack of shutdown handlers and runs them when the AppDomain unloads or the
 * process exits. The static constructor creates the lock and then the single instance, whose
 * constructor subscribes SingletonDomainUnload to both events. AddHandler pushes handlers under
 * the lock, and SingletonDomainUnload invokes them under the same lock. Because Stack enumerates
 * from the top, handlers run in reverse order of registration.
 */
#region Imports

using System;

using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Threading;
#endregion

namespace b {
    /// <summary>
    /// Manages shutdown functions of all loaded C++.NET for various conditions
    /// </summary>
    internal class ModuleUninitializer : Stack {
        internal static ModuleUninitializer _ModuleUninitializer;
        private static object @lock;

        /// <summary>
        /// Add shutdown function
        /// </summary>
        /// <param name="handler">System.EventHanlder</param>
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler) {
            bool lockTaken = false;
#pragma warning disable 0420

            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                // The ref overload sets lockTaken only once the lock is really held, so the
                // finally block releases it only in that case.
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the delegate ahead of time so it can run inside the constrained region
                // at shutdown.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            } finally {
                if (lockTaken) Monitor.Exit(@lock);
            }
#pragma warning restore 0420
        }

        /// <summary>
        /// Static constructor
        /// </summary>
        [SecurityCritical]
        static ModuleUninitializer() {
            // The lock exists before the instance is published, so any AddHandler call through
            // _ModuleUninitializer finds it set.
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        [SecuritySafeCritical]
        private ModuleUninitializer() {
            // Hook into AppDomain Unload and Application Exit events
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        /// <summary>
        /// Shutdown function
        /// </summary>
        /// <param name="source">System object</param>
        /// <param name="arguments">EventArgs</param>
        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(Object source, EventArgs arguments) {
#pragma warning disable 0420

            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                // Enumeration goes from the most recently pushed handler to the first one.
                foreach (EventHandler function in this) {

                    function(source, arguments);
                }
            } finally {
                if (lockTaken) Monitor.Exit(@lock);
            }
#pragma warning restore 0420
        }
    }
}
