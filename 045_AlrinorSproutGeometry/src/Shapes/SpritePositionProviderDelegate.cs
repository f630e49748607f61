namespace Alrinor.Sprout.Geometry.Shapes
{
    using Alrinor.Sprout.Geometry.Contracts;

    /// <summary>
    /// Gives the position of a dynamic sprite for a draw call: the point, whether it is in world
    /// coordinates, and the rotation.
    /// </summary>
    public delegate IPoint3 SpritePositionProviderDelegate<T>(DynamicSprite<T> sprite, object param, out bool isWCS, out float rotation);
}
