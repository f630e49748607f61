/*
 * Handles module loading and teardown with two serializable exceptions and a process-wide store of
 * cleanup handlers. The first exception reports a load failure. The second also carries a nested
 * exception raised after the primary one and writes both into ToString. ModuleUninitializer's
 * static constructor creates the single instance, whose private constructor subscribes to
 * DomainUnload and ProcessExit. AddHandler pushes handlers under a static lock, and
 * SingletonDomainUnload runs them under the same lock when either event fires. Stack enumerates
 * from the top, so handlers run newest first.
 */
using System;
using System.Collections;
using System.Configuration.Assemblies;
using System.Resources;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Threading;

namespace NativeModules
{
    /// <summary>
    /// Base load-failure exception; apart from constructors it adds only the Nested text constant.
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        public ModuleLoadException(string message) : base(message)
        {
        }

        /// <summary>
        /// A Serializable exception needs this deserialization constructor to round-trip.
        /// </summary>
        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
    }
    /// <summary>
    /// InnerException holds the primary failure, and NestedException holds the one raised after it.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders: 0 is the type, 1 the message, 2 the primary (inner) exception text, and 3
        /// the nested exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        /// <summary>
        /// Backing field of NestedException, serialized under the key NestedException.
        /// </summary>
        private System.Exception abs;

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        /// <summary>
        /// Reads the entry that GetObjectData writes under the key NestedException with type
        /// Exception, so the two names must match.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            var type = typeof(Exception);
            string name = "NestedException";
            NestedException = (Exception)info.GetValue(name, type);
        }

        /// <summary>
        /// Calls base first so the standard exception data is stored, then adds the nested
        /// exception, which may be null.
        /// </summary>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            Type objType = typeof(Exception);
            object obj = this.NestedException;
            info.AddValue("NestedException", obj, objType);
        }

        /// <summary>
        /// Every null part becomes an empty string before formatting. For example, with no inner or
        /// nested exception, both delimited sections still appear but are empty.
        /// </summary>
        public override string ToString()
        {
            string nested;
            if (NestedException != null)
            {
                nested = NestedException.ToString();
            }
            else
            {
                nested = string.Empty;
            }
            string inner;
            if (InnerException != null)
            {
                inner = InnerException.ToString();
            }
            else
            {
                inner = string.Empty;
            }

            object[] args = new object[4];
            // Uses the runtime type, so a subclass reports its own name.
            args[0] = this.GetType();

            string nested1;
            if (this.Message != null)
            {
                nested1 = this.Message;
            }
            else
            {
                nested1 = string.Empty;
            }
            args[1] = nested1;

            string inner1;
            if (inner != null)
            {
                inner1 = inner;
            }
            else
            {
                inner1 = string.Empty;
            }
            args[2] = inner1;

            string nested2;
            if (nested != null)
            {
                nested2 = nested;
            }
            else
            {
                nested2 = string.Empty;
            }
            args[3] = nested2;

            string formatted = string.Format(formatString, args);
            return formatted;
        }

        public Exception NestedException
        {
            get { return this.abs; }
            set { this.abs = value; }
        }
    }
    /// <summary>
    /// Non-generic Stack is not thread-safe on its own, so both pushing and the unload loop take
    /// the static lock.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// The static constructor sets this single instance, and its event subscriptions keep it
        /// referenced.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;
        /// <summary>
        /// Static lock shared by AddHandler and SingletonDomainUnload across the single instance.
        /// </summary>
        private static object @lock;

        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        /// <summary>
        /// PrepareDelegate prepares the handler for use in a constrained execution region.
        /// lockTaken makes sure Exit runs only after a successful Enter. A handler added twice runs
        /// twice.
        /// </summary>
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(@lock);
            }
        }
        /// <summary>
        /// One handler is attached to both events. Because the stack is enumerated without popping,
        /// handlers would run again if both events fired.
        /// </summary>
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = SingletonDomainUnload;
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        /// <summary>
        /// PrePrepareMethod lets this method be prepared ahead of time. If one handler throws, the
        /// loop stops and the remaining handlers are skipped, while the finally block still
        /// releases the lock.
        /// </summary>
        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                foreach (EventHandler eh in this)
                {
                    eh(source, arguments);
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(@lock);
            }
        }
    }
}
