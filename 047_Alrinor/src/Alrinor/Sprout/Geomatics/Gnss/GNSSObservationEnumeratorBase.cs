using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ExceptionServices;

using ___singleObsType = Alrinor.Sprout.Dom.Gnss.IGNSSObservation;
using ___obsType = Alrinor.Sprout.Dom.Gnss.IGNSSObservations;

#pragma warning disable 1591

namespace Alrinor.Sprout.Geomatics.Gnss
{
    internal partial class GNSSObservationEnumeratorBase: System.IDisposable
    {        
        private Alrinor.Sprout.Dom.Gnss.IGNSSObservations gnssObservations;
        private Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit;
        private bool diposeOperationUnit;
        private System.Collections.Generic.IEnumerator<Alrinor.Sprout.Dom.Blob> enumerator;

        /// <summary>
        /// Shared by every enumeration of the same enumerator, so Reset and FreeObservationBuffer
        /// release it before the next pass reads into it.
        /// </summary>
        private readonly GNSSObservationBuffer gnssObservationBuffer;

        /// <summary>
        /// Native blocks owned by this instance; they are released through Clear, which both
        /// Dispose and the finalizer reach, so they do not outlive the enumerator.
        /// </summary>
        unsafe private NativeBlock16A* ppi;
        unsafe private NativeBlock16O* ppiTools;        

        private void ReleaseOnDispose()
        {
            GC.SuppressFinalize(this);
            Clear();
        }

        private void ReleaseOnFinalize()
        {
            Clear();
        }

        /// <summary>
        /// Runs only when Dispose was never called, because both Dispose paths call
        /// GC.SuppressFinalize.
        /// </summary>
        [SecuritySafeCriticalAttribute()] ~GNSSObservationEnumeratorBase()
        {
            Dispose(false);
        }
        /// <summary>
        /// With disposing true the finalizer is suppressed before Clear; with false only Clear
        /// runs, since managed members may already be finalized.
        /// </summary>
        [HandleProcessCorruptedStateExceptions] protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {            
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Repeats the suppression done in ReleaseOnDispose; calling it twice has no further
            // effect.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the buffer before reloading, then starts a fresh blob enumeration from the
        /// catalog; a null load leaves the enumerator null instead of throwing here.
        /// </summary>
        public virtual void Reset()
        {
            gnssObservationBuffer.Free();
            var enume = gnssObservations.LoadGNSSObservations(operationUnit);
            enumerator = (enume == null) ? null : enume.GetEnumerator();
        }

#if DOM_EPOCH_ENUMS // the native epoch decoder that calls these is not in the repo, and they name Dom enum members of another version
        /// <summary>
        /// Unknown native kinds fall back to DualFrequencyCode, so an unmapped value is never
        /// reported as an error.
        /// </summary>
        protected static Alrinor.Sprout.Dom.Gnss.DataKind ToDataKind(PPI_OBSERVATIONEPOCH.eDataType datatype)
        {
            switch (datatype)
            {
                case PPI_OBSERVATIONEPOCH.eDataType.eDT_DUAL_FRQ_CODE://0,
                    return DataKind.DualFrequencyCode;
                case PPI_OBSERVATIONEPOCH.eDataType.eDT_DUAL_FRQ_CODE_PHASE://1,
                    return DataKind.DualFrequencyCodeAndCarrier;
                case PPI_OBSERVATIONEPOCH.eDataType.eDT_DUAL_FRQ_PHASE://2,
                    return DataKind.DualFrequencyCarrier;
                case PPI_OBSERVATIONEPOCH.eDataType.eDT_SINGLE_FRQ_CODE://3,
                    return DataKind.SingleFrequencyCode;
                case PPI_OBSERVATIONEPOCH.eDataType.eDT_SINGLE_FRQ_CODE_PHASE://4,
                    return DataKind.SingleFrequencyCodeAndCarrier;
                default:
                    return DataKind.DualFrequencyCode;
            }
        }
        /// <summary>
        /// Native status values are sparse (0, 20, 60, ... 180); anything outside the list is
        /// reported as Processed.
        /// </summary>
        protected static Alrinor.Sprout.Dom.Gnss.TimeStatus ToTimeStatus(PPI_OBSERVATIONEPOCH.eTimeStatus timestatus)
        {
            switch (timestatus)
            {
                case PPI_OBSERVATIONEPOCH.eTimeStatus.eTIME_PROCESSED://=0,
                    return TimeStatus.Processed;
                case PPI_OBSERVATIONEPOCH.eTimeStatus.eTIME_USER_INP_TIME_DIFF://=20,
                    return TimeStatus.UserInput_TimeDiff;
                case PPI_OBSERVATIONEPOCH.eTimeStatus.eTIME_USER_INP_TIME_ABS://=60,
                    return TimeStatus.UserInput_Time;
                case PPI_OBSERVATIONEPOCH.eTimeStatus.eTIME_NOCHANGE://=80,
                    return TimeStatus.NoChange;
                case PPI_OBSERVATIONEPOCH.eTimeStatus.eTIME_LATLON_OFF://=100,
                    return TimeStatus.LatLon_Off;
                case PPI_OBSERVATIONEPOCH.eTimeStatus.eTIME_NO_HEIGHT://=120,
                    return TimeStatus.No_Height;
                case PPI_OBSERVATIONEPOCH.eTimeStatus.eTIME_SETLOSTNOTDIVREMSET://=130,
                    return TimeStatus.SetLostNotDivRemSet;
                case PPI_OBSERVATIONEPOCH.eTimeStatus.eTIME_DATUM_INVALID://=140
                    return TimeStatus.Datum_Invalid;
                case PPI_OBSERVATIONEPOCH.eTimeStatus.eTIME_PROJECTION_INVALID://=160
                    return TimeStatus.Projection_Invalid;
                case PPI_OBSERVATIONEPOCH.eTimeStatus.eTIME_DEFINITION_NOTREGISTERED://=180
                    return TimeStatus.NotRegistered;
            }
            return TimeStatus.Processed;
        }
        /// <summary>
        /// Writes the issue-of-data value to IOD with a width that depends on the system: one byte
        /// for GPS L2, four for GLONASS, two for Galileo, QZSS and IRNSS, and zero for GPS, Beidou
        /// and unknown systems. For example a Galileo iod whose first two bytes hold 0x0102 gives
        /// IOD 0x0102 on a little-endian host.
        /// </summary>
        protected static unsafe Alrinor.Sprout.Dom.Gnss.SatelliteSystem ToSatelliteSystem(PPI_SATELLITE_SYSTEM satSystem, PPI_IOD* iod, uint* IOD)
        {            
            switch (satSystem)
            {
                case PPI_SATELLITE_SYSTEM.eGNSS_GPS:
                    *IOD = 0x00;                    
                    return Alrinor.Sprout.Dom.Gnss.SatelliteSystem.GPS;
                case PPI_SATELLITE_SYSTEM.eGNSS_GPS_L2:
                    *IOD = *(byte*)iod;
                    return Alrinor.Sprout.Dom.Gnss.SatelliteSystem.GPSL2;
                case PPI_SATELLITE_SYSTEM.eGNSS_GLONASS:
                    *IOD = *(uint*)iod;
                    return Alrinor.Sprout.Dom.Gnss.SatelliteSystem.GLONASS;
                case PPI_SATELLITE_SYSTEM.eGNSS_GALILEO:
                    *IOD = *(ushort*)iod;
                    return Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Galileo;
                case PPI_SATELLITE_SYSTEM.eGNSS_BEIDOU:
                    *IOD = 0x00;
                    return Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Beidou;
                case PPI_SATELLITE_SYSTEM.eGNSS_QZSS:
                    *IOD = *(ushort*)iod;
                    return Alrinor.Sprout.Dom.Gnss.SatelliteSystem.QZSS;
                case PPI_SATELLITE_SYSTEM.eGNSS_IRNSS:
                    *IOD = *(ushort*)iod;
                    return Alrinor.Sprout.Dom.Gnss.SatelliteSystem.IRNSS;
                default:
                    *IOD = 0x00;
                    return Alrinor.Sprout.Dom.Gnss.SatelliteSystem.GPS;
            }            
        }
        /// <summary>
        /// Unlisted observation types come back as PSEUDORANGE.
        /// </summary>
        protected static Alrinor.Sprout.Dom.Gnss.Signal ToSignal(PPI_OBSTYPE obstype) 
        {
            switch (obstype)
            {
                case PPI_OBSTYPE.PPI_OBSTYPE_PSEUDORANGE:
                    return Signal.PSEUDORANGE;
                case PPI_OBSTYPE.PPI_OBSTYPE_CARRIERPHASE:
                    return Signal.CARRIERPHASE;
                case PPI_OBSTYPE.PPI_OBSTYPE_DOPPLER:
                    return Signal.DOPPLER;
                case PPI_OBSTYPE.PPI_OBSTYPE_SNR:
                    return Signal.SNR;
                case PPI_OBSTYPE.PPI_OBSTYPE_CARRIER_CYCLE_SLIP:
                    return Signal.CARRIER_CYCLE_SLIP;
                case PPI_OBSTYPE.PPI_OBSTYPE_RANGE_VARIANCE:
                    return Signal.RANGE_VARIANCE;
                case PPI_OBSTYPE.PPI_OBSTYPE_DOPPLER_VARIANCE:
                    return Signal.DOPPLER_VARIANCE;
                case PPI_OBSTYPE.PPI_OBSTYPE_CARRIER_PHASE_VARIANCE:
                    return Signal.CARRIER_PHASE_VARIANCE;
                case PPI_OBSTYPE.PPI_OBSTYPE_CARRIER_PHASE_VARIANCE_CYCLES:
                    return Signal.CARRIER_PHASE_VARIANCE_CYCLES;
                case PPI_OBSTYPE.PPI_OBSTYPE_POST_FIT_PHASE_RESIDUALS:
                    return Signal.POST_FIT_PHASE_RESIDUALS;
                case PPI_OBSTYPE.PPI_OBSTYPE_POST_FIT_RANGE_RESIDUALS:
                    return Signal.POST_FIT_RANGE_RESIDUALS;
                case PPI_OBSTYPE.PPI_OBSTYPE_POST_FIT_DOPPLER_RESIDUALS:
                    return Signal.POST_FIT_DOPPLER_RESIDUALS;
            }
            return Signal.PSEUDORANGE;
        }
#endif

        protected void FreeObservationBuffer() {
            gnssObservationBuffer.Free();
        }

    }
}
