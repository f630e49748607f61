namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;

    /// <summary>
    /// Helmert3D's typed Equals(Helmert3D) as the interface that Equals(object) calls through.
    /// </summary>
    public sealed partial class Helmert3D : IEquatable<Helmert3D>
    {
    }
}
