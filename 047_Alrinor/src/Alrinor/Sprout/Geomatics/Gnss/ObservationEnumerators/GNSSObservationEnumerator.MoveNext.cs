/*
 * Both MoveNext overloads, with or without an epoch reference, advance by calling MoveToNextEpoch
 * and return its result.
 */
namespace Alrinor.Sprout.Geomatics.Gnss.ObservationEnumerators
{
    internal sealed partial class GNSSObservationEnumerator
    {
        public bool MoveNext()
        {
            return MoveToNextEpoch();
        }

        public bool MoveNext(ref PPI_OBSERVATIONEPOCH obsepoch)
        {
            return MoveToNextEpoch();
        }
    }
}
