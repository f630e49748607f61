using System;

namespace Alrinor.Sprout.Interactivity
{
  /// <summary>
  /// Event arguments for shapes cleared event.
  /// </summary>
  public sealed class ShapesClearedEventArgs : EventArgs
  {
  }
}
