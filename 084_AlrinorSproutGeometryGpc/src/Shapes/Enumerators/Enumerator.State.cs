namespace Alrinor.Sprout.Geometry.Gpc.Shapes.Enumerators;

/// <summary>
/// The position and the current item of the enumerators over the buffers of an optimized mesh.
/// </summary>
internal abstract partial class Enumerator<T> {
  /// <summary>
  /// The index of the next item to decode.
  /// </summary>
  protected int position;

  /// <summary>
  /// The item decoded last.
  /// </summary>
  protected T current;

  /// <summary>
  /// Decodes the next item.
  /// </summary>
  /// <returns>false when all items have been read.</returns>
  public abstract bool MoveNext();
}
