namespace Alrinor.Sprout.Geometry.Gpc.Shapes.Enumerators;

using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base class of the enumerators over the buffers of an optimized mesh.
/// The enumerator is its own enumerable.
/// </summary>
/// <typeparam name="T">The type of the enumerated items.</typeparam>
internal abstract partial class Enumerator<T> : IEnumerable<T>, IEnumerator<T> {
  /// <summary>
  /// Gets the current item.
  /// </summary>
  public T Current => current;

  object IEnumerator.Current => current;

  /// <summary>
  /// Returns this enumerator.
  /// </summary>
  public virtual IEnumerator<T> GetEnumerator() {
    return this;
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return this;
  }

  /// <summary>
  /// Sets the enumerator back to its start.
  /// </summary>
  public virtual void Reset() {
    // Current becomes the default value again until the next MoveNext call.
    position = 0;
    current = default(T);
  }

  /// <summary>
  /// Releases the resources of this enumerator.
  /// </summary>
  /// <param name="disposing">true when called from <see cref="Dispose()"/>.</param>
  protected virtual void Dispose(bool disposing) {
  }

  /// <summary>
  /// See <see cref="IDisposable"/>.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
}
