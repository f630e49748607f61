using System;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Marks a parameter that may carry the id or name proposed for a new model item; when it is
    /// null the builder makes one up.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class OptionalNewModelIdAttribute : Attribute
    {
    }
}
