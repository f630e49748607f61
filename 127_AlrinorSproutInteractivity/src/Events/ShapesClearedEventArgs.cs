/*
 * Payload-free, sealed args for a shapes-cleared notification that code in any assembly can
 * create.
 */
using System;


namespace Alrinor.Sprout.Interactivity.Events
{
   public sealed class ShapesClearedEventArgs : EventArgs
   {
      public ShapesClearedEventArgs()
      {
      }
   }
}
