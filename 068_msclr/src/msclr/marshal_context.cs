/*
 * Provides a context that collects marshaling helpers in a list and, when disposed, disposes every
 * entry that implements IDisposable.
 */
using System;
using System.Collections.Generic;

namespace msclr
{
  internal struct _detail_class {
    public static string _safe_true = dummy_struct.dummy_string;
    public static string _safe_false = null;

    public struct dummy_struct {
      public static readonly string dummy_string = "";
    }
  }
}

namespace msclr.interop
{
  internal class context_node_base
  {
    public static bool _Needs_Context = true;

    public context_node_base()
    {
    }

  }

  internal class marshal_context : IDisposable
  {
    internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

    public marshal_context()
    {
    }

    /// <summary>
    /// Entries are disposed from first to last, and entries that are not IDisposable are skipped.
    /// The list is never cleared, so a second Dispose disposes each entry again.
    /// </summary>
    private void CleanUp()
    {
      for (LinkedListNode<object> it = _clean_up_list.First; it != null; it = it.Next)
      {
        IDisposable tmp = it.Value as IDisposable;
        if (tmp != null)
          tmp.Dispose();
      }
    }

    /// <summary>
    /// The class has no finalizer, so cleanup happens only through an explicit Dispose call.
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

  }

}
