/*
 * Pairs a tessellator position with an arbitrary caller object and formats both for display.
 */
namespace Alrinor.Sprout.Geometry.Tessellator
{
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Utility;

    [ExcludeFromCodeCoverage]
    public struct ContourVertex
    {
        public Vec3 Position;
        /// <summary>
        /// This is untyped, so any caller value can travel with the vertex.
        /// </summary>
        public object Data;

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return string.Format("Position: {0}, Data: {1}", Position, Data);
        }
    }
}
