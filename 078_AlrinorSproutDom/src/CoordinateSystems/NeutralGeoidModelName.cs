/*
 * A geoid model name whose IsNeutral always reports true; everything else is inherited.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    public sealed class NeutralGeoidModelName : GeoidModelName
    {
        public override bool IsNeutral
        {
            get { return true; }
        }
    }
}
