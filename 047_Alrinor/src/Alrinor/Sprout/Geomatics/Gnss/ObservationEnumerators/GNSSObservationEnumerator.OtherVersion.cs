/*
 * Enumerates GNSS observations as IGNSSObservation references on top of
 * GNSSObservationEnumeratorBase, and also implements GNSSObservationIterator.NativeEnumerator.
 * Disposal follows the dispose pattern. An explicit dispose suppresses finalization and then calls
 * Clear. A finalizer-driven dispose calls only Clear. In both paths the base Dispose runs
 * afterwards with the same flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Gnss.ObservationEnumerators;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Geomatics.Gnss.ObservationEnumerators
{
	internal sealed class GNSSObservationEnumerator : GNSSObservationEnumeratorBase, IEnumerator<IGNSSObservation>, GNSSObservationIterator.NativeEnumerator
	{
		private IGNSSObservation current;

		private void ReleaseOnDispose()
		{
			GC.SuppressFinalize(this);
			Clear();
		}

		private void ReleaseOnFinalize()
		{
			Clear();
		}

		IGNSSObservation IEnumerator<IGNSSObservation>.Current => current;

		object IEnumerator.Current => ((IEnumerator<IGNSSObservation>)this).Current;

		public sealed override void Reset()
		{
			current = null;
			base.Reset();
		}

		internal GNSSObservationEnumerator(ICatalogOperationUnit operationUnit, IGNSSObservations gnssObservations)
			: base(operationUnit, gnssObservations)
		{
		}

		internal GNSSObservationEnumerator(ICatalogOperationUnitProvider catalogOperationUnitProvider, IGNSSObservations gnssObservations)
			: base(catalogOperationUnitProvider, gnssObservations)
		{
		}

		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The return still runs the finally block, so base.Dispose(true) follows
					// ReleaseOnDispose even if Clear throws.
					ReleaseOnDispose();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			try
			{
				Clear();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
