/*
 * MoveNext advances by delegating to MoveToNextEpoch and returns its result.
 */
namespace Alrinor.Sprout.Geomatics.Gnss.InfoEnumerators
{
    internal sealed partial class GNSSObservationInfoEnumerator
    {
        public bool MoveNext()
        {
            return MoveToNextEpoch();
        }
    }
}
