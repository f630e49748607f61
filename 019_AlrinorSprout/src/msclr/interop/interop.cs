using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    /// <summary>
    /// Base class of the marshalling context nodes.
    /// </summary>
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        /// <summary>
        /// This is a static flag, so it is shared by every node type.
        /// </summary>
        public static bool _Needs_Context = true;
    }

    /// <summary>
    /// Holds a native buffer that is released on disposal.
    /// </summary>
    internal class NativeResource : context_node_base, IDisposable
    {
        /// <summary>
        /// A native buffer released through Module1.ta.
        /// </summary>
        private unsafe sbyte* _ptr;

        private unsafe void ReleaseNative()
        {
            Module1.ta((void*)_ptr);
        }

        /// <summary>
        /// Both branches release the same pointer. The pointer is cleared afterwards, so a
        /// repeated call does nothing.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (_ptr == null)
            {
                return;
            }
            if (disposing)
            {
                Module1.ta((void*)_ptr);
            }
            else
            {
                ReleaseNative();
            }
            _ptr = null;
        }

        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed only after disposal, so the buffer is not released a
            // second time from the finalizer.
            GC.SuppressFinalize(this);
        }

        ~NativeResource()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Holds a string copied to unmanaged memory.
    /// </summary>
    internal class MarshaledString : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// Copies the string to unmanaged memory as UTF-16 and writes the address into *_to_object.
        /// The caller's pointer stays valid only until this object is disposed.
        /// </summary>
        public unsafe MarshaledString(char** _to_object, string _from_object)
        {
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        /// <summary>
        /// Clearing _ip makes a second call do nothing, so an explicit Dispose followed by the
        /// finalizer cannot free the memory twice.
        /// </summary>
        private void Free()
        {
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
                _ip = IntPtr.Zero;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Free();
            }
            else
            {
                Free();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~MarshaledString()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Wraps the auto-clean up of the marshalling context node objects.
    /// </summary>
    internal class marshal_context : IDisposable
    {
        /// <summary>
        /// Holds every node created for this context so they are all released together when the
        /// context is disposed.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        /// <summary>
        /// Cleans up all of the held strings.
        /// </summary>
        private void CleanUp()
        {
            // Items that do not implement IDisposable are skipped. Nothing is removed from the
            // list, so it relies on each node's own guard against a repeated Dispose.
            foreach (object clean_up_object in _clean_up_list)
            {
                IDisposable clean_up = clean_up_object as IDisposable;
                if (clean_up != null)
                {
                    clean_up.Dispose();
                }
            }
        }

        /// <summary>
        /// There is no finalizer here, so nodes are cleaned up only by an explicit Dispose. The
        /// nodes' own finalizers still run.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class ReadScopeToken
        {
            public ReadScopeToken()
            {
            }
        }

        public class WriteScopeToken
        {
            public WriteScopeToken()
            {
            }
        }
    }
}
