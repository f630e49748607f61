/*
 * Event payload with no data; raising the event is the whole signal.
 */
using System;

namespace Alrinor.Sprout.Interactivity.Events
{
  public sealed class ShapesRefreshedEventArgs : EventArgs
  {
    public ShapesRefreshedEventArgs() {
    }
  }
}
