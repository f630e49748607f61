/*
 * Sealed model-change args that only this assembly can build, taking a ModelChangedEventArgs
 * instance.
 */
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Interactivity.Events
{
   public sealed class ModelChangingEventArgs : ModelEventArgs
   {
      internal ModelChangingEventArgs(ModelChangedEventArgs modelChangedEventArgs)
      {
      }
   }
}
