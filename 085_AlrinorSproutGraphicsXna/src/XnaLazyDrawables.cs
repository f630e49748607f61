namespace Alrinor.Sprout.Graphics.Xna
{
  using System;
  using Alrinor.Sprout.Graphics.Xna.Contracts;

  /// <summary>
  /// A class providing lazy access to a set of <see cref="IXnaDrawable"/>s.
  /// </summary>
  /// <typeparam name="T">A class implementing the <see cref="IXnaLazyDrawables"/> interface.</typeparam>
  /// <seealso cref="IXnaDrawable" />
  /// <seealso cref="System.IDisposable" />
  public partial class XnaLazyDrawables<T> : IXnaDrawables, IDisposable
    where T : IXnaLazyDrawables
  {
    private readonly Lazy<T>     lazy;
    private          WeakReference   graphicsDevice;

    /// <summary>
    /// The factory runs at most once, on the first read of Value, and not at construction time.
    /// </summary>
    public XnaLazyDrawables(Func<T> valueFactory)
    {
      if (valueFactory == null)
      {
        throw new ArgumentNullException("valueFactory");
      }

      // The null check inside the lambda throws ObjectDisposedException if the factory is null
      // when creation finally runs.
      this.lazy = new Lazy<T>(() =>
      {
        if (valueFactory == null)
        {
          throw new ObjectDisposedException(GetType().FullName);
        }
        return valueFactory();
      });
    }

    /// <summary>
    /// Gets a value indicating whether the lazy drawables instance has been created.
    /// </summary>
    /// <value>True if the lazy drawables instance has been created.</value>
    /// <seealso cref="P:System.Lazy`1.IsValueCreated" />
    public bool IsValueCreated
    {
      get
      {
        return this.lazy.IsValueCreated;
      }
    }

    /// <summary>
    /// Gets the lazy drawables instance.
    /// </summary>
    public T Value
    {
      // The first read creates the value and may throw whatever the factory throws.
      get
      {
        return this.lazy.Value;
      }
    }
  }
}
