using System;

namespace msclr.interop
{
  internal unsafe class NativePointerHandle : context_node_base, IDisposable
  {
    private sbyte* _ptr;

    ~NativePointerHandle()
    {
      Dispose(false);
    }

    private void ReleasePointer()
    {
      Module1.ant((void*)_ptr);
    }

    /// <summary>
    /// Both paths release the pointer, so it is freed on explicit disposal and on finalization.
    /// The pointer is cleared afterwards, so a repeated call does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (_ptr == null)
      {
        return;
      }
      if (disposing)
      {
        ReleasePointer();
      }
      else
      {
        ReleasePointer();
      }
      _ptr = null;
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
