/*
 * Enumerates GNSS observations as GNSSObservationInfo values. Traversal and both ways of building
 * it, from an operation unit or from a provider of one, come from GNSSObservationEnumeratorBase.
 * This class only holds the current value and exposes it through both Current properties.
 */
using System.Collections;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Gnss.InfoEnumerators;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Geomatics.Gnss.InfoEnumerators
{
	internal sealed class GNSSObservationInfoEnumerator : GNSSObservationEnumeratorBase, IEnumerator<GNSSObservationInfo>
	{
		private GNSSObservationInfo current;

		GNSSObservationInfo IEnumerator<GNSSObservationInfo>.Current => current;

		object IEnumerator.Current => ((IEnumerator<GNSSObservationInfo>)this).Current;

		public sealed override void Reset()
		{
			// The held value is reset to its default before the base rewinds, so after Reset both
			// Current properties yield that default.
			GNSSObservationInfo gNSSObservationInfo = default(GNSSObservationInfo);
			current = gNSSObservationInfo;
			base.Reset();
		}

		internal GNSSObservationInfoEnumerator(ICatalogOperationUnit operationUnit, IGNSSObservations gnssObservations)
			: base(operationUnit, gnssObservations)
		{
		}

		internal GNSSObservationInfoEnumerator(ICatalogOperationUnitProvider catalogOperationUnitProvider, IGNSSObservations gnssObservations)
			: base(catalogOperationUnitProvider, gnssObservations)
		{
		}
	}
}
