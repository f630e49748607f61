/*
 * Static helpers that sit between managed GNSS data objects and native processing buffers. The
 * IsWithinWindow overloads turn almanacs, ephemerides, ionosphere/UTC records and ionosphere
 * models into a GPS time and test it against a time window. Other helpers validate inputs,
 * classify native error codes, gather and backfill instrument setups, and fill dictionaries keyed
 * by track or interval. GCHandle helpers store a managed object's handle as a 64-bit value in the
 * first eight bytes of a native record, with the lifecycle allocate, read, and then free once per
 * allocation. The remaining members forward native pointers to storage routines or return them
 * reinterpreted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geomatics.Gnss;
using std;

internal partial class Module1
{
	internal static unsafe void ReleaseDbBuffer(NativeBlock16Bytes51* buffer)
	{
		// Reinterprets the block as its storage type and passes it to byh; the other
		// Release*Buffer helpers below work the same way, each with its own routine.
		byh((DbStorage*)buffer);
	}

	internal static unsafe void ReleaseDcBuffer(NativeBlock16Bytes50* buffer)
	{
		byd((DcStorage*)buffer);
	}

	internal static bool IsWithinWindow(GPSTime startTime, GPSTime endTime, TimeSpan overlap, IGNSSAlmanac gnssAlmanac)
	{
		// The window test is inclusive and widened by overlap on both sides: with start 10:00, end
		// 11:00 and a 15-minute overlap, reference times from 09:45 to 11:15 pass.
		GPSTime gPSTime = new GPSTime((int)gnssAlmanac.WN, gnssAlmanac.Toa);
		return startTime - overlap <= gPSTime && (gPSTime <= endTime + overlap);
	}

	internal static bool IsWithinWindow(GPSTime startTime, GPSTime endTime, TimeSpan overlap, IGalileoAlmanac galileoAlmanac)
	{
		// Adds 1024 to the week number before building the time. The other overloads pass the week
		// through unchanged.
		GPSTime gPSTime = new GPSTime(((IGNSSAlmanac)galileoAlmanac).WN + 1024, ((IGNSSAlmanac)galileoAlmanac).Toa);
		return startTime - overlap <= gPSTime && (gPSTime <= endTime + overlap);
	}

	internal static bool IsWithinWindow(GPSTime startTime, GPSTime endTime, TimeSpan overlap, IGlonassAlmanac glonassAlmanac)
	{
		GPSTime gPSTime = new GPSTime((int)glonassAlmanac.WN, glonassAlmanac.Toa);
		return startTime - overlap <= gPSTime && (gPSTime <= endTime + overlap);
	}

	internal static bool IsWithinWindow(GPSTime startTime, GPSTime endTime, TimeSpan overlap, IGNSSEphemeris gnssEphemeris)
	{
		GPSTime gPSTime = new GPSTime((int)gnssEphemeris.WN, gnssEphemeris.Toe);
		return startTime - overlap <= gPSTime && (gPSTime <= endTime + overlap);
	}

	internal static bool IsWithinWindow(GPSTime startTime, GPSTime endTime, TimeSpan overlap, IGlonassEphemeris glonassEphemeris)
	{
		GPSTime gPSTime;
		// Both branches first build the time from week and Toe. When TimeFrameToe is nonzero, the
		// result is then moved back three hours and forward by the leap seconds that GPSTime
		// reports for that shifted time.
		if (glonassEphemeris.TimeFrameToe == 0)
		{
			gPSTime = new GPSTime((int)glonassEphemeris.WN, glonassEphemeris.Toe);
		}
		else
		{
			gPSTime = new GPSTime((int)glonassEphemeris.WN, glonassEphemeris.Toe);
			gPSTime -= TimeSpan.FromHours(3.0);
			gPSTime += TimeSpan.FromSeconds(GPSTime.GetLeapSeconds(gPSTime));
		}
		return startTime - overlap <= gPSTime && (gPSTime <= endTime + overlap);
	}

	internal static bool IsWithinWindow(GPSTime startTime, GPSTime endTime, TimeSpan overlap, IGNSSPreciseEphemeris preciseEphemeris)
	{
		GPSTime gPSTime = new GPSTime((int)preciseEphemeris.WN, preciseEphemeris.Toe);
		return startTime - overlap <= gPSTime && (gPSTime <= endTime + overlap);
	}

	internal static bool IsWithinWindow(GPSTime startTime, GPSTime endTime, TimeSpan overlap, IGpsIonoUtc gpsIonoUtc)
	{
		GPSTime gPSTime = new GPSTime((int)gpsIonoUtc.WN, gpsIonoUtc.Tot);
		return startTime - overlap <= gPSTime && (gPSTime <= endTime + overlap);
	}

	internal static bool IsWithinWindow(GPSTime startTime, GPSTime endTime, TimeSpan overlap, IGNSSGlobalRegionalIonoModel globalRegionalIonoModel)
	{
		GPSTime epoch = globalRegionalIonoModel.Epoch;
		// Passes if the model epoch lies in the widened window. Otherwise it passes if epoch plus
		// validity lies there. A model whose span covers the whole window without either end
		// falling inside it returns false.
		if (!(startTime - overlap <= epoch && epoch <= endTime + overlap))
		{
			TimeSpan validity = globalRegionalIonoModel.Validity;
			GPSTime gPSTime = globalRegionalIonoModel.Epoch + validity;
			if (!(startTime - overlap <= gPSTime && gPSTime <= endTime + overlap))
				return false;
		}
		return true;
	}

	internal static bool HasValidIonoCoefficients(IGpsIonoUtc gpsIonoUtc)
	{
		// False for a null record or if any of the eight coefficients A0–A3 and B0–B3 is NaN.
		// Finite values of any size pass.
		return gpsIonoUtc != null && (!double.IsNaN(gpsIonoUtc.A0) && !double.IsNaN(gpsIonoUtc.A1) && (!double.IsNaN(gpsIonoUtc.A2) && !double.IsNaN(gpsIonoUtc.A3))) && (!double.IsNaN(gpsIonoUtc.B0) && !double.IsNaN(gpsIonoUtc.B1) && (!double.IsNaN(gpsIonoUtc.B2) && !double.IsNaN(gpsIonoUtc.B3)));
	}

	internal static bool HasObservations(IGNSSInterval gnssInterval)
	{
		if (gnssInterval == null)
			return false;
		IGNSSTrack track = gnssInterval.Track;
		// A null interval or null track gives false. Otherwise the result depends only on
		// Observations being non-null, not on its contents.
		return track != null ? track.Observations != null : false;
	}

	internal static unsafe bool IsErrorFatal(PPI_ERROR* error)
	{
		// Reads the leading 32-bit integer of the error record as its code.
		var num = *(int*)error;
		// Only the listed codes count as non-fatal. Every other value, zero included, is reported
		// as fatal.
		return !(num == 8193 || num == 8194 || (num == 8195 || num == 8196) || (num == 8197 || num == 8201 || (num == 8202 || num == 8204)) || (num == 8205 || num == 20484 || (num == 20486 || num == 20487)) || (num == 20492 || num == -2147450878 || num == -2147442640));
	}

	internal static IList<IGNSSInstrumentSetup> GetSetupsForOccupation(IEnumerable<IGNSSInstrumentSetup> gnssInstrumentSetups, OccupationKind occupationKind)
	{
		// A null input yields null, not an empty list, so callers must check for null.
		if (gnssInstrumentSetups == null)
			return null;
		List<IGNSSInstrumentSetup> list = new List<IGNSSInstrumentSetup>();
		using (IEnumerator<IGNSSInstrumentSetup> enumerator = gnssInstrumentSetups.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				IGNSSInstrumentSetup current = enumerator.Current;
				// Backfill runs only for setups that lack a start time or have an Unknown kind,
				// are transient, are not read-only, and have an interval. It writes the interval's
				// occupation and antenna values onto the setup itself, so input objects are
				// modified.
				if (current.StartOfOccupation == null || current.OccupationKind == OccupationKind.Unknown)
				{
					if (Alrinor.Sprout.Model.MetadataProviderExtensions.IsTransientNoThrow(current) && !Alrinor.Sprout.Model.MetadataProviderExtensions.IsReadOnlyNoThrow(current))
					{
						IGNSSInterval interval = current.Interval;
						if (interval != null)
						{
							current.StartOfOccupation = interval.StartOfOccupation;
							TimeSpan occupationTime = interval.OccupationTime;
							current.OccupationTime = occupationTime;
							current.OccupationKind = interval.OccupationKind;
							current.AntennaCarrierOffset = interval.AntennaCarrierOffset;
							current.AntennaHeight = interval.AntennaHeight;
							current.AntennaHeightKind = interval.AntennaHeightKind;
							((IGroupable)current).DataSource = Alrinor.Sprout.Dom.MetadataProviderExtensions.DataSource(interval.Track);
						}
					}
				}
				// Filtering happens after backfill, so a setup whose kind was Unknown can match
				// once its interval supplies a kind. Passing Unknown keeps every setup.
				if (occupationKind == OccupationKind.Unknown || occupationKind == current.OccupationKind)
					list.Add(current);
			}
		}
		// Setups are sorted by start of occupation using the shared comparer. The input order is
		// not kept.
		list.Sort(GNSSInstrumentSetupStartOfOccupationComparer.Instance);
		return list;
	}

	internal static IList<IGNSSInstrumentSetup> CollectInstrumentSetups(IQueryCache queryCache, IEnumerable<IGNSSTrack> gnssTracks, OccupationKind occupationKind)
	{
		if (gnssTracks == null)
			return null;
		List<IGNSSInstrumentSetup> list = new List<IGNSSInstrumentSetup>();
		using (IEnumerator<IGNSSTrack> enumerator = gnssTracks.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				IGNSSTrack current1 = enumerator.Current;
				// Intervals are looked up per track in the query cache, then setups per interval.
				// The output follows track order, then interval order, and it is neither sorted
				// nor de-duplicated.
				using (IEnumerator<GNSSInterval> enumerator2 = queryCache.GNSSTrackToGNSSIntervals[current1].GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						GNSSInterval current2 = enumerator2.Current;
						if (occupationKind == OccupationKind.Unknown || occupationKind == current2.OccupationKind)
						{
							// An Experiment interval gets a new in-memory setup copied from the
							// interval's antenna values. It is added ahead of any stored setups
							// for that interval, and it is not one of the cached entities.
							if (current2.OccupationKind == OccupationKind.Experiment)
								list.Add(new GNSSInstrumentSetup()
								{
									OccupationKind = OccupationKind.Experiment,
									Interval = current2,
									AntennaCarrierOffset = current2.AntennaCarrierOffset,
									AntennaHeight = current2.AntennaHeight,
									AntennaHeightKind = current2.AntennaHeightKind
								});
							ISet<GNSSInstrumentSetupEntity> gnssInstrumentSetupEntities = queryCache.GNSSIntervalToGNSSInstrumentSetups[current2];
							if (gnssInstrumentSetupEntities.Count > 0)
								list.AddRange(gnssInstrumentSetupEntities.Cast<IGNSSInstrumentSetup>());
						}
					}
				}
			}
		}
		return list;
	}

	internal static bool HasMatchingInstrumentSetups(IGNSSInterval gnssInterval, IDictionary<IGNSSInterval, List<IGNSSInstrumentSetup>> gnssInstrumentSetups)
	{
		List<IGNSSInstrumentSetup> gnssInstrumentSetupList = (List<IGNSSInstrumentSetup>)null;
		if (gnssInterval.OccupationKind == OccupationKind.Experiment && gnssInterval.LoggingRate < TimeSpan.FromSeconds(1.0))
			return !(gnssInstrumentSetups.TryGetValue(gnssInterval, out gnssInstrumentSetupList) && gnssInstrumentSetupList.FirstOrDefault<IGNSSInstrumentSetup>((Func<IGNSSInstrumentSetup, bool>)(x => x.OccupationKind <= OccupationKind.Static)) != null);
		return false;
	}

	internal static unsafe void ReleaseConfirmStationHandler(ConfirmStationAssocHandler* handler)
	{
		// A null handler is a no-op.
		if (handler == null)
			return;
		// atl runs before the 112-byte block is deleted, because after the delete the handler's
		// memory may no longer be touched.
		atl(handler);
		delete((void*)handler, 112UL);
	}

	internal static unsafe void ReleaseDqBuffer(NativeBlock16Bytes90* buffer)
	{
		bsf((DqStorage*)buffer);
	}

	internal static unsafe void ReleaseIonoAssoc(PPI_IONO_COMPUTED_ASSOC* assoc)
	{
		chl((NativeBlock24Bytes102*)assoc);
	}

	internal static unsafe void ReleaseDhBuffer(NativeBlock16Bytes52* buffer)
	{
		bwv((DhStorage*)buffer);
	}

	[SecuritySafeCritical]
	internal static unsafe IGNSSAntenna GetAntennaFromHandle(AntennaHandle* handle)
	{
		// The record's first eight bytes hold a GCHandle value. The target is cast to the antenna
		// interface, so a handle to another type throws InvalidCastException.
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		return (IGNSSAntenna)gcHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeAntennaHandle(AntennaHandle* handle)
	{
		// Frees the GCHandle and then zeroes the slot. A handle produced by one of the Assign*
		// copies is a separate allocation and must be freed on its own.
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	internal static unsafe void ReleaseFyBuffer(ReleasableBuffer* buffer)
	{
		awb(buffer);
	}

	[SecuritySafeCritical]
	internal static unsafe HashSet<Pair<string>> GetPairSetFromHandle(PairSetHandle* handle)
	{
		// Returns the current target. Right after AllocPairSetHandle this is null until
		// SetPairSetHandleTarget runs.
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		return (HashSet<Pair<string>>)gcHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe PairSetHandle* SetPairSetHandleTarget(PairSetHandle* handle, HashSet<Pair<string>> filter)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		// Replaces the target in place, so the handle value stored in the record stays the same
		// and copies of that value see the new set.
		gcHandle.Target = filter;
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreePairSetHandle(PairSetHandle* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe PairSetHandle* AllocPairSetHandle(PairSetHandle* handle)
	{
		*(long*)handle = (long)GCHandle.ToIntPtr(GCHandle.Alloc((object)null));
		return handle;
	}

	[SecuritySafeCritical]
	internal static unsafe Dictionary<IGNSSTrack, List<IGNSSInterval>> GetTrackIntervalsFromHandle(PhaseRecord* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		// Reads back the track-to-intervals dictionary that AssignTrackIntervalsHandle or other
		// code put behind the handle.
		return (Dictionary<IGNSSTrack, List<IGNSSInterval>>)gcHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeTrackIntervalsHandle(PhaseRecord* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	internal static unsafe PhaseRecord* AssignTrackIntervalsHandle(PhaseRecord* handle, PhaseRecord* source)
	{
		// Creates a second, independent handle to the same target rather than copying the handle
		// value. Source and destination then each own a handle, and each must be freed.
		GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)source));
		*(long*)handle = (long)GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
		return handle;
	}

	[SecuritySafeCritical]
	internal static unsafe Dictionary<uint, IGNSSInstrumentSetup> GetSetupDictionaryFromHandle(CodeRecord* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		// Returns the setup dictionary keyed by unsigned index.
		return (Dictionary<uint, IGNSSInstrumentSetup>)gcHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeSetupDictionaryHandle(CodeRecord* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	internal static unsafe CodeRecord* AssignSetupDictionaryHandle(CodeRecord* handle, CodeRecord* source)
	{
		// Works like AssignTrackIntervalsHandle: the destination gets its own new handle to the
		// source's target, and that handle must be freed separately.
		GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)source));
		*(long*)handle = (long)GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
		return handle;
	}

	[SecuritySafeCritical]
	internal static unsafe IQueryCache GetQueryCacheFromHandle(SignalRecord* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		// Returns the query cache behind the handle, cast to IQueryCache.
		return (IQueryCache)gcHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeQueryCacheHandle(SignalRecord* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	internal static unsafe SignalRecord* AssignQueryCacheHandle(SignalRecord* handle, SignalRecord* source)
	{
		// Gives the destination record its own handle to the source's query cache. Freeing one
		// record's handle leaves the other valid.
		GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)source));
		*(long*)handle = (long)GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
		return handle;
	}

	internal static unsafe NativeBlock8Bytes29* InitSvStatList(NativeBlock8Bytes29* list, PPI_SV_STAT* first, _Container_base0* second)
	{
		// Each Init*List helper reinterprets the list as its storage type, passes it with the two
		// range pointers to a native routine, and returns the same pointer so calls can be
		// chained.
		cag((NativeBlock8Bytes02*)list, first, second);
		return list;
	}

	internal static unsafe NativeBlock8Bytes21* InitCycleSlipList(NativeBlock8Bytes21* list, PPI_CYCLE_SLIP* first, _Container_base0* second)
	{
		cah((CycleSlipStorage*)list, first, second);
		return list;
	}

	internal static unsafe NativeBlock8Bytes13* InitAmbiguityStatusList(NativeBlock8Bytes13* list, PPI_AMBIGUITY_STATUS_SV* first, _Container_base0* second)
	{
		cai((AmbiguityStatusStorage*)list, first, second);
		return list;
	}

	internal static unsafe NativeBlock8Bytes30* InitTrackingStatusList(NativeBlock8Bytes30* list, PPI_TRACKING_STATUS_SV* first, _Container_base0* second)
	{
		caj((NativeBlock8Bytes04*)list, first, second);
		return list;
	}

	internal static unsafe NativeBlock8Bytes32* InitSvPairList(NativeBlock8Bytes32* list, NativeBlock8Bytes75* first, _Container_base0* second)
	{
		cak((NativeBlock8Bytes06*)list, first, second);
		return list;
	}

	internal static unsafe HkListBuffer* InitHkList(HkListBuffer* list, HkRangeStart* first, HkRangeEnd* second)
	{
		cam((HkListStorage*)list, first, second);
		return list;
	}

	internal static unsafe HmCollection* InitHmCollection(HmCollection* list, HmRangeStart* first, HmRangeEnd* second)
	{
		// InitHmCollection, InitHmCollectionCopy and InitIvList all forward to cau with the same
		// range types.
		cau((HmCollectionStorage*)list, first, second);
		return list;
	}

	internal static unsafe HmCollectionCopyBuffer* InitHmCollectionCopy(HmCollectionCopyBuffer* list, HmRangeStart* first, HmRangeEnd* second)
	{
		cau((HmCollectionStorage*)list, first, second);
		return list;
	}

	internal static unsafe NativeBlock8Bytes26* InitProcessingErrorList(NativeBlock8Bytes26* list, PPI_PROCESSING_ERROR* first, _Container_base0* second)
	{
		cav((ProcessingErrorStorage*)list, first, second);
		return list;
	}

	internal static unsafe HoListBuffer* InitHoList(HoListBuffer* list, HoRangeStart* first, HoRangeEnd* second)
	{
		cao((HoListStorage*)list, first, second);
		return list;
	}

	internal static unsafe HxListBuffer* InitHxList(HxListBuffer* list, HqRangeStart* first, HqRangeEnd* second)
	{
		can((HxListStorage*)list, first, second);
		return list;
	}

	internal static unsafe NativeBlock8Bytes15* InitAssociatedStationList(NativeBlock8Bytes15* list, PPI_ASSOCIATED_STATION* first, _Container_base0* second)
	{
		cap((AssociatedStationStorage*)list, first, second);
		return list;
	}

	internal static unsafe NativeBlock8Bytes14* InitAntennaPcvFreqList(NativeBlock8Bytes14* list, PPI_ANTENNAPCVFREQ* first, _Container_base0* second)
	{
		cal((AntennaPcvFreqStorage*)list, first, second);
		return list;
	}

	internal static unsafe NativeBlock16Bytes71* ReturnGePointer(NativeBlock16Bytes71* _Val)
	{
		// The Return* helpers hand back their argument unchanged.
		return _Val;
	}

	internal static unsafe NativeBlock16Bytes71* ReturnGePointerCopy(NativeBlock16Bytes71* _Val)
	{
		return _Val;
	}

	internal static unsafe FvValue* ReturnFvPointer(FvValue* _Val)
	{
		return _Val;
	}

	internal static unsafe NativeBlock48Bytes69* ReturnFfPointer(NativeBlock48Bytes69* _Val)
	{
		return _Val;
	}

	internal static unsafe DaBufferHolder* InitDaBuffer(DaBufferHolder* buffer, IkElement* first, IlElement* second)
	{
		// InitDaBuffer and InitItBuffer both forward to caw after reinterpreting the buffer as
		// DaBuffer.
		caw((DaBuffer*)buffer, first, second);
		return buffer;
	}

	internal static unsafe HsValue* CastToHs(ImValue* value)
	{
		// The Cast* helpers reinterpret the pointer without converting or copying any data.
		return (HsValue*)value;
	}

	internal static unsafe HtValue* CastToHt(IoValue* value)
	{
		return (HtValue*)value;
	}

	internal static unsafe HvValue* CastToHv(IpValue* value)
	{
		return (HvValue*)value;
	}

	internal static unsafe IdValue* CastToId(IuValue* value)
	{
		return (IdValue*)value;
	}

	internal static unsafe IgValue* CastToIg(IxValue* value)
	{
		return (IgValue*)value;
	}

	internal static unsafe IiValue* CastToIi(IyValue* value)
	{
		return (IiValue*)value;
	}

	internal static unsafe ItBuffer* InitItBuffer(ItBuffer* buffer, IkElement* first, IlElement* second)
	{
		caw((DaBuffer*)buffer, first, second);
		return buffer;
	}

	internal static unsafe IvListBuffer* InitIvList(IvListBuffer* list, HmRangeStart* first, HmRangeEnd* second)
	{
		cau((HmCollectionStorage*)list, first, second);
		return list;
	}

	internal static unsafe DaBuffer* AllocDaArray(DaAllocator* allocator, ulong _Count)
	{
		// The limit is ulong.MaxValue divided by 8, so the count times eight below cannot overflow
		// once the check has been passed.
		if (_Count > 2305843009213693951UL)
			asm();
		var num = _Count * 8UL;
		void* new_label;
		// Byte sizes of 4096 or more go through asn, and smaller nonzero sizes through @new. A
		// count of zero returns null with no allocation.
		if (num >= 4096UL)
			new_label = asn(num);
		else
			new_label = num == 0UL ? (void*)null : @new(num);
		return (DaBuffer*)new_label;
	}

	internal static unsafe IkAllocator* CastToIr(JeAllocatorSource* source)
	{
		return (IkAllocator*)source;
	}

	internal static unsafe IkElement* AllocIkArray(IkAllocator* allocator, ulong _Count)
	{
		// The limit is ulong.MaxValue divided by 24, rounded down, which keeps the 24-byte element
		// size from overflowing.
		if (_Count > 768614336404564650UL)
			asm();
		var num = _Count * 24UL;
		void* new_label;
		if (num >= 4096UL)
			new_label = asn(num);
		else
			new_label = num == 0UL ? (void*)null : @new(num);
		return (IkElement*)new_label;
	}

	internal static void AddInstrumentSetup(
	  ref List<IGNSSInstrumentSetup> collection,
	  IGNSSInstrumentSetup value)
	{
		// Creates the list on first use, so a null reference becomes a new one-element list.
		if (collection == null)
			collection = new List<IGNSSInstrumentSetup>();
		collection.Add(value);
	}

	internal static void AddSetupToIntervalMap(
	  Dictionary<IGNSSInterval, List<IGNSSInstrumentSetup>> dictionary,
	  IGNSSInterval key,
	  IGNSSInstrumentSetup value)
	{
		List<IGNSSInstrumentSetup> instrumentSetupList = (List<IGNSSInstrumentSetup>)null;
		// The list for a new key is created and stored before the value is added, so later calls
		// with the same key append to it.
		if (!dictionary.TryGetValue(key, out instrumentSetupList))
		{
			instrumentSetupList = new List<IGNSSInstrumentSetup>();
			dictionary.Add(key, instrumentSetupList);
		}
		instrumentSetupList.Add(value);
	}

	internal static void AddIntervalToTrackMap(
	  Dictionary<IGNSSTrack, List<IGNSSInterval>> dictionary,
	  HashSet<IGNSSInterval> filter,
	  IGNSSTrack key,
	  IGNSSInterval value)
	{
		List<IGNSSInterval> gnssIntervalList = (List<IGNSSInterval>)null;
		// The track's list is created even when the interval turns out to be a duplicate, so a
		// track can end up mapped to an empty list.
		if (!dictionary.TryGetValue(key, out gnssIntervalList))
		{
			gnssIntervalList = new List<IGNSSInterval>();
			dictionary.Add(key, gnssIntervalList);
		}
		// The filter is shared across all tracks. An interval added under track A and then offered
		// under track B stays only in A's list.
		if (!filter.Add(value))
			return;
		gnssIntervalList.Add(value);
	}

	internal static void RegisterTrackIndex(
	  Dictionary<IGNSSTrack, uint> dictionary,
	  IGNSSTrack key)
	{
		if (dictionary.ContainsKey(key))
			return;
		// Indices are assigned in order of first sight, as 0, 1, 2 and so on. A repeated track
		// keeps its first index, and numbering stays dense while nothing is removed.
		dictionary.Add(key, (uint)dictionary.Count);
	}

	internal static unsafe PPI_ANTENNAPCVFREQ* FindAntennaPcvFreq(NativeBlock8Bytes14* _It)
	{
		// Forwards the iterator to cdm and returns the element pointer that cdm gives back.
		return cdm(_It);
	}

	internal static unsafe NativeBlock24Bytes40* ReturnJsPointer(NativeBlock24Bytes40* _Val)
	{
		return _Val;
	}

	internal static unsafe JsHolder* InitJsWithTag(JsHolder* holder, _Zero_then_variadic_args_t tag)
	{
		// The tag is not read. Only the holder is passed to cdf.
		cdf((NativeBlock24Bytes40*)holder);
		return holder;
	}

	internal static unsafe PPI_RESIDUAL_TYPE* ReturnResidualArg(PPI_RESIDUAL_TYPE* _Arg)
	{
		return _Arg;
	}

	internal static unsafe PPI_RESIDUAL_TYPE* ReturnResidualArgCopy(PPI_RESIDUAL_TYPE* _Arg)
	{
		return _Arg;
	}

	internal static unsafe PPI_RESIDUAL_TYPE* ReturnResidualPtr(PPI_RESIDUAL_TYPE* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void CopyResidualValue(HsValue* helper, PPI_RESIDUAL_TYPE* _Ptr, PPI_RESIDUAL_TYPE* source)
	{
		*(int*)_Ptr = *(int*)source;
	}

	internal static unsafe ImValue* InitKlWithTag(ImValue* value, _Zero_then_variadic_args_t tag)
	{
		// As with InitJsWithTag, the tag is not read, and the value is reinterpreted and passed to
		// cdg.
		cdg((NativeBlock24Bytes45*)value);
		return value;
	}

	internal static unsafe NativeBlock24Bytes42* ReturnJtPointer(NativeBlock24Bytes42* _Val)
	{
		return _Val;
	}
}
