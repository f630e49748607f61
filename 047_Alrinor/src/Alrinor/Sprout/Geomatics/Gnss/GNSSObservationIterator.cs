/*
 * Wraps a GNSS track so its observations can be walked either as managed IGNSSObservation objects
 * or through NativeEnumerator, which fills a caller's PPI_OBSERVATIONEPOCH on each step. The
 * factory overload that is called decides whether the iterator holds a single catalog operation
 * unit or a provider, and the other field stays null. Each GetEnumerator or GetNativeEnumerator
 * call builds a new GNSSObservationEnumerator over the track's Observations and passes on
 * whichever of the two is set. A track with no observations or no blob keys gives an empty
 * sequence, or null from GetNativeEnumerator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ExceptionServices;

using ___singleObsType = Alrinor.Sprout.Dom.Gnss.IGNSSObservation;
using ___obsType = Alrinor.Sprout.Dom.Gnss.IGNSSObservations;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    public sealed class GNSSObservationIterator : global::System.Collections.Generic.IEnumerable<___singleObsType>
    {

        /// <summary>
        /// Lets callers step through epochs by filling a PPI_OBSERVATIONEPOCH they own, in place;
        /// MoveNext's bool is marshalled as one byte.
        /// </summary>
        public interface NativeEnumerator
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            global::System.Boolean MoveNext(ref PPI_OBSERVATIONEPOCH obsepoch);
        }

        /// <summary>
        /// Returns the iterator typed as IEnumerable; the private constructor throws
        /// ArgumentNullException when either argument is null.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<___singleObsType> Create(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit, IGNSSTrack gnssTrack)
        {
            return new global::Alrinor.Sprout.Geomatics.Gnss.GNSSObservationIterator(operationUnit, gnssTrack);
        }
        /// <summary>
        /// Provider variant: the enumerators built later receive the provider instead of a fixed
        /// operation unit.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<___singleObsType> Create(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnitProvider catalogOperationUnitProvider, IGNSSTrack gnssTrack)
        {
            return new global::Alrinor.Sprout.Geomatics.Gnss.GNSSObservationIterator(catalogOperationUnitProvider, gnssTrack);
        }

        /// <summary>
        /// Reads gnssTrack.Observations on every call, so a new enumeration sees the track as it is
        /// at that moment. Each constructor sets just one of operationUnit and
        /// catalogOperationUnitProvider, so the null test below picks the one that was supplied.
        /// </summary>
        public global::System.Collections.Generic.IEnumerator<___singleObsType> generic_GetEnumerator()
        {
            ___obsType obs = gnssTrack.Observations;
            
            if (obs != null && obs.BlobKeys != null && obs.BlobKeys.Count>0)
            {

                if (operationUnit != null)
                {
                    return new global::Alrinor.Sprout.Geomatics.Gnss.ObservationEnumerators.GNSSObservationEnumerator(operationUnit, gnssTrack.Observations);
                }
                else {
                    return new global::Alrinor.Sprout.Geomatics.Gnss.ObservationEnumerators.GNSSObservationEnumerator(catalogOperationUnitProvider, gnssTrack.Observations);
                }
            }
            else {
                // An empty enumerator keeps foreach working on a track with no stored blobs,
                // instead of handing back null.
                return Enumerable.Empty<___singleObsType>().GetEnumerator();
            }
        }

        /// <summary>
        /// Both GetEnumerator forms route to generic_GetEnumerator, so typed and untyped
        /// enumeration behave alike.
        /// </summary>
        global::System.Collections.Generic.IEnumerator<___singleObsType> global::System.Collections.Generic.IEnumerable<___singleObsType>.GetEnumerator()
        {
            return this.generic_GetEnumerator();
        }

        public global::System.Collections.IEnumerator GetEnumerator()
        {
            return generic_GetEnumerator();
        }


        /// <summary>
        /// Makes the same checks as generic_GetEnumerator but returns null instead of an empty
        /// enumerator, so native callers must test for null before calling MoveNext.
        /// </summary>
        public NativeEnumerator GetNativeEnumerator()
        {
            ___obsType obs = gnssTrack.Observations;

            return (obs != null && obs.BlobKeys != null && obs.BlobKeys.Count > 0) ? 
                ((operationUnit != null) ?
                    new global::Alrinor.Sprout.Geomatics.Gnss.ObservationEnumerators.GNSSObservationEnumerator(
                        operationUnit
                        , gnssTrack.Observations
                        )
                    :
                    new global::Alrinor.Sprout.Geomatics.Gnss.ObservationEnumerators.GNSSObservationEnumerator(
                        catalogOperationUnitProvider
                        , gnssTrack.Observations
                        )
                ) 
                : 
                null;
        }

        private GNSSObservationIterator(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit, IGNSSTrack gnssTrack)
        {
            this.gnssTrack = gnssTrack;
            this.operationUnit = operationUnit;
            if (this.operationUnit == null) { throw new ArgumentNullException("operationUnit"); }
            if (this.gnssTrack == null) { throw new ArgumentNullException("gnssTrack"); }
        }

        private GNSSObservationIterator(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnitProvider catalogOperationUnitProvider, IGNSSTrack gnssTrack)
        {
            this.gnssTrack = gnssTrack;
            this.catalogOperationUnitProvider = catalogOperationUnitProvider;
            if (this.catalogOperationUnitProvider == null) { throw new ArgumentNullException("catalogOperationUnitProvider"); }
            if (this.gnssTrack == null) { throw new ArgumentNullException("gnssTrack"); }
        }

        /// <summary>
        /// Never null once construction has succeeded.
        /// </summary>
        private IGNSSTrack gnssTrack;

        /// <summary>
        /// Exactly one of these two fields is non-null, depending on the constructor that was used.
        /// </summary>
        private Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnitProvider catalogOperationUnitProvider;
        private Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit;
    }
}
