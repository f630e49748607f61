/*
 * Builds diagnostic text for an exception together with its chain of inner exceptions. FullStack
 * joins stack traces under "------>" headers that name each exception type, and FullToString joins
 * each exception's ToString text. Both return the plain single-exception text when there is no
 * inner exception.
 */
using System;
using System.Text;

namespace SelviZa.Exceptions
{
  /// <summary>
  /// This class encapsulates exception formatting. 
  /// </summary>
  public static class ExceptionFormatter
  {
    /// <summary>
    /// Returns exception stack trace, with an optional specified value used
    /// in place of the exception's StackTrace property.
    /// </summary>
    public static string FullStack(Exception e, string stackTrace)
    {
      // A non-null stackTrace replaces only the outermost exception's trace; inner traces always
      // come from their own StackTrace.
      string outStack = (stackTrace != null) ? stackTrace : e.StackTrace;

      if (e.InnerException == null)                    // just the main stack
        return outStack;

      StringBuilder sb = new StringBuilder("------>" + e.GetType().Name +
        Environment.NewLine + outStack);

      // Each inner block is inserted at position 0, so the deepest exception comes first: for e
      // holding A holding B, the output reads B's block, then A's, then e's.
      for (Exception ie = e.InnerException; ie != null; ie = ie.InnerException)
        sb.Insert(0, Environment.NewLine + "------>" + ie.GetType().Name +
          Environment.NewLine + ie.StackTrace);

      return sb.ToString();
    }

    /// <summary>
    /// Returns exception call stack.
    /// </summary>
    public static string FullStack(Exception e)
    {
      return FullStack(e, null);
    }

    /// <summary>
    /// Returns a formatted <see cref="Exception"></see> and all its inner exceptions.
    /// </summary>
    public static string FullToString(Exception e)
    {
      // With no inner exception the result is exactly e.ToString(); otherwise each inner
      // exception's text follows on a new line, outermost first.
      if (e.InnerException == null)       // return standard exception string
        return e.ToString();

      StringBuilder sb = new StringBuilder(e.ToString());

      for (Exception ie = e.InnerException; ie != null; ie = ie.InnerException)
      {
        sb.AppendLine();
        sb.Append(ie.ToString());
      }

      return sb.ToString();
    }
  }
}
