namespace Alrinor.Sprout.Geometry
{
    public abstract partial class ShapeVisitor
    {
        /// <summary>
        /// The name prefix of the visit methods registered as clone rules.
        /// </summary>
        private const string MethodSegmentVisit = "Visit";
    }
}
