/*
 * Sealed clearing args that derive from EventArgs directly, so they carry no entity sets.
 */
using System;


namespace Alrinor.Sprout.Interactivity.Events
{
   public sealed class ModelClearingEventArgs : EventArgs
   {
      internal ModelClearingEventArgs(ModelClearedEventArgs modelClearedEventArgs)
      {
      }
   }
}
