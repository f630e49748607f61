/*
 * Factory for ObjectClosedException that fills the StringTable.ObjectDisposed resource with a
 * class name. The shortcut's declared return type is System.ObjectDisposedException, so callers
 * must cast to reach the ILGException members.
 */
using System;

namespace SelviZa.Exceptions
{
	public class ObjectClosedExceptionFactory : SyroNo<ObjectClosedException>
	{
		protected ObjectClosedExceptionFactory() {}

    /// <summary>
    /// Constructs an <see cref="ObjectClosedException"></see> with a specific message.
    /// </summary>
    [LGExceptionConstructor()]
    public static System.ObjectDisposedException ConstructFromClassName(string className)
    {
      return ConstructFromResource(StringTable.ObjectDisposed, className);
    }
	}
}
