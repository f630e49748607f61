/*
 * Implements IAsyncResult over native async-result and sink pointers, keeps weak references to
 * table mutators and exposes a scanner callback. Explicit disposal and finalization both call
 * aug(). Only explicit disposal sets IsDisposed and suppresses finalization.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using msclr.interop;

namespace Cyvovan {
  public partial class AsyncResult : IAsyncResult, IDisposable  {

    internal static int size = 6;

    unsafe private ht4c.Common.AsyncResult **asyncResult;
    unsafe private AsyncResultSink *asyncResultSink;

    /// <summary>
    /// Weak references let registered mutators be garbage-collected even while this result is still
    /// alive.
    /// </summary>
    private List<WeakReference> mutators;
    private AsyncScannerCallback scannerCallback;

    private bool disposed = false;

    ~AsyncResult() {
      Dispose(false);
    }

    public virtual object AsyncState {
      get { throw new NotImplementedException(); }
    }

    public virtual WaitHandle AsyncWaitHandle {
      get { throw new NotImplementedException(); }
    }

    public virtual bool CompletedSynchronously {
      get { return false; }
    }

    public AsyncScannerCallback ScannerCallback {
      get { return scannerCallback; }
    }

    public bool IsDisposed {
      get { return disposed; }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Because disposed is set only on the explicit path, IsDisposed stays false if the object is
    /// only finalized.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (disposing) {
        disposed = true;
        GC.SuppressFinalize(this);
        aug();
      }
      else {
        aug();
      }
    }

    internal void AddAsyncMutatorWeakReference(ITableMutator mutator) {
      mutators.Add(new WeakReference(mutator));
    }
  }
}
