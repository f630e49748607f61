/*
 * Marks a projection name as the neutral one by overriding IsNeutral to report true.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    public sealed class NeutralProjectionName : ProjectionName
    {
        public override bool IsNeutral => true;

        // Constructors:
        public NeutralProjectionName() { }
    }
}
