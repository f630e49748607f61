namespace Alrinor.Sprout.Graphics.Xna
{
  using System;
  using Alrinor.Sprout.Graphics.Xna.Contracts;

  /// <summary>
  /// A class providing lazy access to a set of <see cref="IXnaBufferedDrawable"/>s.
  /// </summary>
  /// <typeparam name="T">A class implementing the <see cref="IXnaLazyBufferedDrawables"/> interface.</typeparam>
  /// <seealso cref="XnaLazyDrawables{T}" />
  /// <seealso cref="IXnaBufferedDrawable" />
  public sealed partial class XnaLazyBufferedDrawables<T> : XnaLazyDrawables<T>, IXnaBufferedDrawable
    where T : IXnaLazyBufferedDrawables
  {
    /// <summary>
    /// Adds nothing beyond the base class; it only narrows T to IXnaLazyBufferedDrawables and marks
    /// the set as an IXnaBufferedDrawable.
    /// </summary>
    public XnaLazyBufferedDrawables(Func<T> valueFactory)
      : base(valueFactory)
    {
    }
  }
}
