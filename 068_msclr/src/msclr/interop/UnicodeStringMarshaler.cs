/*
 * Copies a managed string into unmanaged memory as UTF-16 and gives the caller a char pointer into
 * that buffer, which lives until disposal or finalization frees it.
 */
using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
  internal class UnicodeStringMarshaler : context_node_base, IDisposable
  {
    private IntPtr _ip;

    public unsafe UnicodeStringMarshaler(char** _to_object, string _from_object)
    {
      // The caller's pointer aliases this buffer, so it becomes invalid once FreeString runs.
      IntPtr ip = Marshal.StringToHGlobalUni(_from_object);
      _ip = ip;
      *_to_object = (char*)_ip.ToPointer();
    }

    ~UnicodeStringMarshaler()
    {
      Dispose(false);
    }

    private void FreeString()
    {
      if (_ip != IntPtr.Zero)
      {
        Marshal.FreeHGlobal(_ip);
        // Zeroing the handle makes a repeated Dispose or a later finalizer do nothing.
        _ip = IntPtr.Zero;
      }
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        FreeString();
      }
      else
      {
        FreeString();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
