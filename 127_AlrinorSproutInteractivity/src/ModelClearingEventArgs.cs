namespace Alrinor.Sprout.Interactivity
{
  using System;
  /// <summary>
  /// Event arguments for event triggered when model is about to be cleared 
  /// Passed as parameter to shape model about to be cleared event.
  /// </summary>   
  public sealed class ModelClearingEventArgs : EventArgs
  {
    /// <summary>
    /// The cleared arguments are only checked for null and not kept, so this event carries no data.
    /// </summary>
    internal ModelClearingEventArgs(ModelClearedEventArgs modelClearedEventArgs)
    {
      if (modelClearedEventArgs == null)
      {
        throw new ArgumentNullException(nameof(modelClearedEventArgs));
      }
    }
  }
}
