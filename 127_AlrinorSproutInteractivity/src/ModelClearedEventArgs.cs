using System;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// This event is raised when all the shapes need to be cleared from the model.
    /// </summary>
    public sealed class ModelClearedEventArgs : EventArgs
    {
    }
}
