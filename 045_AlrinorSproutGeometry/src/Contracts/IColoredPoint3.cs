namespace Alrinor.Sprout.Geometry.Contracts
{
    using System;
    using Alrinor.Sprout.Media.Contracts;

    /// <summary>
    /// A 3D point that carries a color.
    /// </summary>
    public interface IColoredPoint3 : IPoint3, IColored, IEquatable<IColoredPoint3>
    {
    }
}
