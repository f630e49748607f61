/*
 * Helpers that move managed strings into unmanaged memory and release such memory later.
 * MarshalledUnicodeString copies a string into HGlobal memory and writes the address into a
 * pointer slot the caller supplies. UnmanagedPointerHolder hands a stored raw pointer to
 * Module1.FreeBlock when disposed. marshal_context keeps a list of objects and, when disposed,
 * disposes each one in that list that implements IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr
{
    internal struct _detail_class
    {
        public static string _safe_true = dummy_struct.dummy_string;
        public static string _safe_false = null;

        public struct dummy_struct
        {
            public static readonly string dummy_string = "";
        }
    }
}

namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        public static bool _Needs_Context = true;
    }

    internal class UnmanagedPointerHolder : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        private unsafe void ReleasePointer()
        {
            Module1.FreeBlock((void*)_ptr);
        }

        /// <summary>
        /// Both branches end in the same Module1.FreeBlock call on _ptr, so disposing explicitly
        /// and the false path release the block the same way.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                Module1.FreeBlock((void*)_ptr);
            }
            else
            {
                ReleasePointer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class MarshalledUnicodeString : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// StringToHGlobalUni copies the string as UTF-16 with a terminating null. The address is
        /// kept in _ip so FreeUnmanagedResource can release it, and is also written as a 64-bit
        /// value into *_to_object, where the caller reads it.
        /// </summary>
        public unsafe MarshalledUnicodeString(char** _to_object, string _from_object)
        {
            // marshal and store string under _to_object pointer
            IntPtr ip = Marshal.StringToHGlobalUni(_from_object);
            _ip = ip;
            *(long*)_to_object = (long)_ip.ToPointer();
        }

        private void FreeUnmanagedResource()
        {
            // Resetting _ip to IntPtr.Zero after freeing turns any later Dispose call into a no-op
            // rather than a second free of the same block.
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
                FreeUnmanagedResource();
            }
            else
            {
                FreeUnmanagedResource();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        /// <summary>
        /// Items are disposed in list order, and entries that do not implement IDisposable are
        /// skipped.
        /// </summary>
        private void IDisposable_Dispose()
        {
            foreach (object item in _clean_up_list)
            {
                IDisposable cleanup = item as IDisposable;
                if (cleanup != null)
                {
                    cleanup.Dispose();
                }
            }
        }

        /// <summary>
        /// Cleanup runs only on the disposing path; nothing in this class calls Dispose(false).
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                IDisposable_Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class CleanUpHandle
        {
            public CleanUpHandle()
            {
            }
        }

        public class CleanUpToken
        {
            public CleanUpToken()
            {
            }
        }
    }
}
