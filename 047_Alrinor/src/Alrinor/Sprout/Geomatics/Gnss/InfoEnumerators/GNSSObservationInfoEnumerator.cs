/*
 * Enumerates GNSSObservationInfo values over a track's stored observation blobs, and takes blob
 * loading, the shared buffer and disposal from GNSSObservationEnumeratorBase. The latest value is
 * kept in current, which both Current properties return.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using System.Security;
using System.Runtime.ExceptionServices;

using ___singleObsType = Alrinor.Sprout.Dom.Gnss.IGNSSObservation;
using Alrinor.Sprout.Geomatics.Gnss;

#pragma warning disable 1591

namespace Alrinor.Sprout.Geomatics.Gnss.InfoEnumerators
{  
    internal sealed partial class GNSSObservationInfoEnumerator : GNSSObservationEnumeratorBase, System.Collections.Generic.IEnumerator<GNSSObservationInfo>
    {
        /// <summary>
        /// Clearing current first means Current yields the default value, not a leftover from the
        /// previous pass, until the base has reloaded the blob enumerator.
        /// </summary>
        public sealed override void Reset()
        {
            current = default(GNSSObservationInfo);
            base.Reset();
        }

        GNSSObservationInfo System.Collections.Generic.IEnumerator<GNSSObservationInfo>.Current
        {
            get { return current; }
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return ((System.Collections.Generic.IEnumerator<GNSSObservationInfo>)this).Current;
            }
        }

        /// <summary>
        /// Holds the default value after construction and after each Reset.
        /// </summary>
        private GNSSObservationInfo current;

        internal GNSSObservationInfoEnumerator(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit, Alrinor.Sprout.Dom.Gnss.IGNSSObservations gnssObservations)
            : base(operationUnit, gnssObservations)
        {
        }

        internal GNSSObservationInfoEnumerator(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnitProvider catalogOperationUnitProvider, Alrinor.Sprout.Dom.Gnss.IGNSSObservations gnssObservations)
            : base(catalogOperationUnitProvider, gnssObservations)
        {
        }
    }
}
