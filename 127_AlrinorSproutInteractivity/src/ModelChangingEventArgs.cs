namespace Alrinor.Sprout.Interactivity
{
  /// <summary>
  /// Event arguments for event triggered when model value is about to be changed
  /// Passed as parameter to one of the shape model about to be changed events.
  /// </summary>
  public sealed class ModelChangingEventArgs : ModelEventArgs
  {
    /// <summary>
    /// Built from the changed arguments, so the about-to-change event carries the same data as the
    /// matching changed event.
    /// </summary>
    internal ModelChangingEventArgs(ModelChangedEventArgs modelChangedEventArgs)
      : base(modelChangedEventArgs)
    {
    }
  }
}
