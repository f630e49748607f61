/*
 * Provides native memory helpers, iterator helpers and managed-object handle helpers, plus lookups
 * over station lists and a reference-station offset calculation. Every allocation helper follows
 * the same steps: it checks the element count against a limit so the byte size fits in a ulong,
 * sends requests of 4096 bytes or more to cnh and smaller nonzero ones to @new, and returns null
 * for zero. Iterator helpers treat the first 8 bytes of a block as a node pointer: the Init
 * methods store it, the IsNotEqual methods compare it, and the Get methods return a fixed offset
 * from it. Each GCHandle helper keeps a handle in a 64-bit slot: Allocate and Copy create a handle
 * that the slot then owns, and Free releases it and zeroes the slot.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Converters;
using Alrinor.Sprout.Data.Mdb;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using NativeLayouts;

internal partial class Module1
{
	/// <summary>
	/// Returns the index of the first entry whose StationOffset is strictly greater than
	/// distanceAlong, so a distance that equals an offset maps past that entry. For example, with
	/// offsets 0, 100 and 250, a distance of 100 gives 2 and a distance of 99 gives 1. The loop
	/// stops at the first match, so the result only has this meaning when the list is sorted by
	/// offset.
	/// </summary>
	internal unsafe static ushort FindStationIndex(List<StationOffsets> stationEquations, double distanceAlong)
	{
		bool flag = stationEquations != null && stationEquations.Count > 0;
		if (flag)
		{
			int num = 0;
			while (num < stationEquations.Count)
			{
				bool flag2 = stationEquations[num].StationOffset > distanceAlong;
				if (flag2)
				{
					return (ushort)num;
				}
				num++;
			}
			// No entry lies beyond the distance, so the result is one past the last index, which
			// is the same as the list count.
			return (ushort)stationEquations.Count;
		}
		// A null or empty list gives 0, the same result as a distance that comes before the first
		// entry.
		return 0;
	}

	/// <summary>
	/// Collects the entries whose offset lies in the half-open range from distanceAlongFrom,
	/// inclusive, to distanceAlongTo, exclusive, and keeps them in list order. A null or empty
	/// input, or a range whose upper bound is not above its lower bound, gives an empty list rather
	/// than null.
	/// </summary>
	internal unsafe static List<StationOffsets> SelectStationsInRange(List<StationOffsets> stationEquations, double distanceAlongFrom, double distanceAlongTo)
	{
		List<StationOffsets> list = new List<StationOffsets>();
		bool flag = stationEquations != null && stationEquations.Count > 0;
		if (flag)
		{
			foreach (StationOffsets stationOffsets in stationEquations)
			{
				bool flag2 = distanceAlongFrom <= stationOffsets.StationOffset && stationOffsets.StationOffset < distanceAlongTo;
				if (flag2)
				{
					list.Add(stationOffsets);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Finds the first entry whose offset is greater than or equal to distanceAlong, then returns
	/// the Span of the entry before it. For example, with offsets 0, 100 and 250, a distance of 100
	/// stops at index 1 and returns the Span of index 0, while a distance of 0 stops at index 0 and
	/// returns 0.0. The code does not interpolate between entries; it only looks up the Span.
	/// </summary>
	internal unsafe static double InterpolateStationValue(List<StationOffsets> stationEquations, double distanceAlong)
	{
		bool flag = stationEquations != null && stationEquations.Count > 0;
		if (flag)
		{
			int num = 0;
			while (num < stationEquations.Count)
			{
				bool flag2 = distanceAlong <= stationEquations[num].StationOffset;
				if (flag2)
				{
					double result;
					if (num != 0)
					{
						result = stationEquations[num - 1].Span;
					}
					else
					{
						result = 0.0;
					}
					return result;
				}
				num++;
			}
			// Every offset is below the distance, so the loop ends with num equal to Count, and
			// the Span of the last entry is used.
			return stationEquations[num - 1].Span;
		}
		return 0.0;
	}

	/// <summary>
	/// dim receives the same address twice, viewed as NativeRecord83 and as wx, so both layouts
	/// must begin at self.
	/// </summary>
	internal unsafe static void ClearContainer(Block16Item41* self)
	{
		dim((NativeRecord83*)self, (wx*)self);
	}

	/// <summary>
	/// Writes the pointer that dil returns into the first pointer-sized slot of destination, and
	/// returns destination so the call can be chained.
	/// </summary>
	internal unsafe static OpaqueBlock8_10* AssignPairFromKeyValue(wt* self, OpaqueBlock8_10* destination, br* _Keyval)
	{
		*(void**)destination = dil(self, _Keyval);
		return destination;
	}

	internal unsafe static OpaqueBlock80* AllocateNodeStorage(wx* self, ulong _Count)
	{
		// The limit is the largest count whose product with 80 still fits in a ulong; cnp is
		// called for any count above it.
		bool flag = _Count > 230584300921369395UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 80UL;
		void* result;
		// The 4096-byte threshold decides which allocator gets the request. Memory from one
		// allocator must be released through the path that matches it.
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				// A zero count allocates nothing and gives null, so callers must accept a null
				// result.
				result = null;
			}
		}
		return (OpaqueBlock80*)result;
	}

	internal unsafe static void ReleaseNodeStorage(NativeRecord46* self)
	{
		diw((xc*)self);
	}

	internal unsafe static void delete(void* memory, void* place, VK tag)
	{
	}

	internal unsafe static void delete(void* memory, void* place, uR tag)
	{
	}

	internal unsafe static void ClearMap(NativeBlock24J* self)
	{
		dkj(self);
	}

	internal unsafe static NativeRecord134* InitPointerIterator(NativeRecord134* self, NativeDataHandle** _Parg, cn* _Pvector)
	{
		*(void**)self = _Parg;
		return self;
	}

	internal unsafe static void ClearMapRange(NativeBlock24J* self, NativeDataHandle** _First, NativeDataHandle** _Last)
	{
	}

	/// <summary>
	/// Uses the same allocation steps with 64-byte elements. The limit, 2^58 - 1, keeps _Count * 64
	/// within a ulong.
	/// </summary>
	internal unsafe static NativeRecord08* AllocateHandleArray(xj* self, ulong _Count)
	{
		bool flag = _Count > 288230376151711743UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 64UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeRecord08*)result;
	}

	/// <summary>
	/// Uses the same allocation steps with 56-byte elements.
	/// </summary>
	internal unsafe static NativeRecord11* AllocateRecordArray(xl* self, ulong _Count)
	{
		bool flag = _Count > 329406144173384850UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 56UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeRecord11*)result;
	}

	internal unsafe static void ReleaseFacet(RX* self)
	{
		gxl((CV*)self);
	}

	/// <summary>
	/// The hard cast throws InvalidCastException when point does not also implement IPoint3. The
	/// options argument plays no part in the result.
	/// </summary>
	internal static void AddPoint(IList<IPoint3> points, ITechnicalPoint point, DbxImportOptions options)
	{
		points.Add((IPoint3)point);
	}

	/// <summary>
	/// Returns self after gyj runs, so the reset buffer can be used in the same expression.
	/// </summary>
	internal unsafe static RX* ResetBuffer(RX* self)
	{
		gyj((CV*)self);
		return self;
	}

	internal unsafe static void ReleaseStream(NativeBlock29* self)
	{
		gyk((NativeBlock28*)self);
	}

	internal unsafe static void ClearSequence(NativeBlock24U* self)
	{
		dlu(self);
	}

	/// <summary>
	/// A plain pointer reinterpretation; no data is moved or converted.
	/// </summary>
	internal unsafe static uA* AsSequenceBase(NativeBlock24U* self)
	{
		return (uA*)self;
	}

	internal unsafe static void EraseSequenceRange(NativeBlock24U* self, uint* _First, uint* _Last)
	{
	}

	/// <summary>
	/// Uses the same allocation steps with 4-byte elements; the limit is 2^62 - 1.
	/// </summary>
	internal unsafe static uint* AllocateUintArray(uA* self, ulong _Count)
	{
		bool flag = _Count > 4611686018427387903UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 4UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (uint*)result;
	}

	internal unsafe static void DestroyTree(NativeRecord67* self)
	{
		dmh((yd*)self);
	}

	/// <summary>
	/// Computes a distance for a reference station from values read through hcr. It returns NaN
	/// when flag bit 0 is clear or when the inputs are invalid. Otherwise it may reduce the value
	/// geometrically and then add a fixed amount chosen by a station code.
	/// </summary>
	internal unsafe static double GetReferenceStationOffset(RC* podmGpsReferenceStation, [MarshalAs(UnmanagedType.U1)] bool considerAntennaCarrierOffset)
	{
		// Only the lowest bit of the hcq result is tested, and a clear bit gives NaN straight
		// away.
		bool flag = (int)((ushort)(hcq(hcr(podmGpsReferenceStation)) & 1)) != 0;
		double result;
		if (flag)
		{
			double num = hcp(hcr(podmGpsReferenceStation));
			// When hco reports 1, num is treated as the hypotenuse of a right triangle and num2 as
			// one leg, and the other leg replaces num. For example, num 5 and num2 3 give 4.
			bool flag2 = hco(hcr(podmGpsReferenceStation)) == 1;
			if (flag2)
			{
				double num2 = hcn(hcr(podmGpsReferenceStation));
				// The guard runs before Math.Sqrt, so a NaN input, a non-positive num2, or num
				// shorter than num2 gives NaN instead of a square root of a negative number.
				bool flag3 = double.IsNaN(num) || double.IsNaN(num2) || num2 <= 0.0 || num < num2;
				if (flag3)
				{
					result = double.NaN;
					return result;
				}
				num = Math.Sqrt(num * num - num2 * num2);
			}
			// The correction is added only when the caller asks for it, and it is selected by the
			// code that hcs returns.
			bool flag4 = considerAntennaCarrierOffset;
			if (flag4)
			{
				double num4;
				switch (hcs(hcr(podmGpsReferenceStation)))
				{
				case 7:
				case 9:
				case 10:
				case 11:
				case 18:
				case 21:
				case 26:
				case 30:
				case 33:
				case 37:
				case 40:
				case 44:
				case 50:
				case 53:
				case 56:
				case 60:
				case 63:
				case 66:
				case 69:
				case 75:
				case 80:
				case 83:
				case 92:
				case 97:
				case 100:
				case 112:
				case 115:
				case 121:
				case 147:
				case 154:
				case 160:
				case 163:
				case 170:
				case 174:
					num4 = 0.36;
					break;
				case 27:
				case 34:
				case 64:
				case 70:
				case 101:
					num4 = 0.1462;
					break;
				case 47:
					num4 = -0.061;
					break;
				case 76:
				case 123:
				case 124:
				case 134:
				case 143:
				case 144:
				case 149:
					num4 = 0.1285;
					break;
				case 77:
					num4 = 0.2545;
					break;
				case 84:
				case 85:
				case 86:
				case 88:
				case 106:
				case 133:
					num4 = 0.1693;
					break;
				case 89:
				case 122:
				case 148:
					num4 = 0.1054;
					break;
				case 94:
					num4 = -0.0505;
					break;
				case 116:
					num4 = 0.1254;
					break;
				case 117:
				case 118:
					num4 = 0.1485;
					break;
				// An unlisted code gives NaN here, and the check below then leaves num unchanged
				// rather than turning the result into NaN.
				default:
					num4 = double.NaN;
					break;
				}
				bool flag5 = !double.IsNaN(num4);
				if (flag5)
				{
					num += num4;
				}
			}
			result = num;
		}
		else
		{
			result = double.NaN;
		}
		return result;
	}

	internal unsafe static void delete(void* memory, void* place, jC tag)
	{
	}

	internal unsafe static void ClearHashTable(NativeBlock24O* self)
	{
		dnb(self);
	}

	internal unsafe static void DestroyHashTable(NativeRecord69* self)
	{
		dnh((yo*)self);
	}

	/// <summary>
	/// Places high in the upper 32 bits and low in the lower 32 bits. For example, low 1 and high 2
	/// give 0x0000000200000001, which is 8589934593.
	/// </summary>
	internal static ulong CombineToUlong(uint low, uint high)
	{
		return (ulong)high << 32 | (ulong)low;
	}

	internal unsafe static void ClearDequeMap(Block16Item60* self)
	{
		dsm((NativeRecord102*)self, (fx*)self);
	}

	/// <summary>
	/// Iterator equality depends only on the first 8 bytes, the stored node pointer. Any other
	/// fields in the block are ignored.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualSlot(NativeRecord131* self, NativeRecord131* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualCursor(zz* self, zz* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualRange(aaa* self, aaa* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualPosition(OpaqueBlock8_04* self, OpaqueBlock8_04* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal unsafe static OpaqueBlock8_04* AdvanceIterator(OpaqueBlock8_04* self)
	{
		dqv((NativeRecord75*)self);
		return self;
	}

	/// <summary>
	/// Reads the node pointer held in self and returns the address 32 bytes past it, with no null
	/// check.
	/// </summary>
	internal unsafe static Block192Item126* GetNodeValue(OpaqueBlock8_04* self)
	{
		return (Block192Item126*)(*(byte**)self + 32);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualNodeRef(aad* self, aad* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal unsafe static void ReleaseBucket(NativeBlock24T* self)
	{
		dqw(self);
	}

	internal unsafe static void ReleaseIteratorBlock(NativeBlock24D* self)
	{
		dqz(self);
	}

	/// <summary>
	/// Turns the 64-bit slot back into a GCHandle and casts its target. A null target gives null,
	/// and a target of another type throws InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static GNSSTrack GetTrackFromHandle(aag* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gchandle = GCHandle.FromIntPtr(intPtr);
		return (GNSSTrack)gchandle.Target;
	}

	/// <summary>
	/// Changes the target of the handle that self already holds instead of allocating a new one.
	/// Both slots keep their own handles, and each must still be freed on its own.
	/// </summary>
	internal unsafe static aag* AssignTrackHandle(aag* self, aag* source)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gchandle = GCHandle.FromIntPtr(intPtr);
		IntPtr intPtr2 = new IntPtr(*(long*)source);
		gchandle.Target = (GNSSTrack)GCHandle.FromIntPtr(intPtr2).Target;
		return self;
	}

	/// <summary>
	/// Zeroing the slot after Free means it no longer holds the value of a released handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeTrackHandle(aag* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gchandle = GCHandle.FromIntPtr(intPtr);
		gchandle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Creates a handle with a null target, so the slot is valid at once and can be given a target
	/// later through AssignTrackHandle.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static aag* AllocateTrackHandle(aag* self)
	{
		*(long*)self = (long)(IntPtr)GCHandle.Alloc(null);
		return self;
	}

	[SecuritySafeCritical]
	internal unsafe static ICatalogOperationUnit GetCatalogUnitFromHandle(NativeInt64Holder* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gchandle = GCHandle.FromIntPtr(intPtr);
		return (ICatalogOperationUnit)gchandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeCatalogUnitHandle(NativeInt64Holder* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gchandle = GCHandle.FromIntPtr(intPtr);
		gchandle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Allocates a second handle to the same target object, so self and source must each be freed
	/// on their own. Any handle already in self is overwritten, not released, so self should be
	/// empty before this call.
	/// </summary>
	[SpecialName]
	internal unsafe static NativeInt64Holder* CopyCatalogUnitHandle(NativeInt64Holder* self, NativeInt64Holder* source)
	{
		IntPtr intPtr = new IntPtr(*(long*)source);
		*(long*)self = (long)(IntPtr)GCHandle.Alloc(GCHandle.FromIntPtr(intPtr).Target);
		return self;
	}

	/// <summary>
	/// The new handle keeps value reachable until FreeCatalogUnitHandle runs on this slot.
	/// </summary>
	internal unsafe static NativeInt64Holder* AllocateCatalogUnitHandle(NativeInt64Holder* self, ICatalogOperationUnit value)
	{
		*(long*)self = (long)(IntPtr)GCHandle.Alloc(value);
		return self;
	}

	/// <summary>
	/// Works the same way as GetTrackFromHandle, but casts the target to MdbImport.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static MdbImport GetMdbImportFromHandle(NativeInt64Box* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gchandle = GCHandle.FromIntPtr(intPtr);
		return (MdbImport)gchandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeMdbImportHandle(NativeInt64Box* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gchandle = GCHandle.FromIntPtr(intPtr);
		gchandle.Free();
		*(long*)self = 0L;
	}

	[SpecialName]
	internal unsafe static NativeInt64Box* CopyMdbImportHandle(NativeInt64Box* self, NativeInt64Box* source)
	{
		IntPtr intPtr = new IntPtr(*(long*)source);
		*(long*)self = (long)(IntPtr)GCHandle.Alloc(GCHandle.FromIntPtr(intPtr).Target);
		return self;
	}

	internal unsafe static NativeInt64Box* AllocateMdbImportHandle(NativeInt64Box* self, MdbImport value)
	{
		*(long*)self = (long)(IntPtr)GCHandle.Alloc(value);
		return self;
	}

	internal unsafe static void ReleaseListNodes(Block16Item33* self)
	{
		drc(self);
	}

	internal unsafe static void ClearListBlock(Block16Item34* self)
	{
		dre(self);
	}

	internal unsafe static void ClearVectorBlock(Block16Item25* self)
	{
		drg(self);
	}

	/// <summary>
	/// Forwards to DestroyMapBlock, which frees the node block as well as calling dsn.
	/// </summary>
	internal unsafe static void ReleaseMapBlock(Block16Item26* self)
	{
		DestroyMapBlock(self);
	}

	/// <summary>
	/// Copies only the 8-byte node pointer from self into destination.
	/// </summary>
	internal unsafe static OpaqueBlock8_04* CopyIteratorValue(OpaqueBlock16_14* self, OpaqueBlock8_04* destination)
	{
		*(long*)destination = *(long*)self;
		return destination;
	}

	internal unsafe static void ClearDequeBlock(Block16Item36* self)
	{
		drk(self);
	}

	internal unsafe static void ClearSetBlock(NativeBlock24C* self)
	{
		drl(self);
	}

	/// <summary>
	/// Stores _Pnode as the iterator position. _Plist is not kept, and the sibling Init methods
	/// treat their container arguments the same way.
	/// </summary>
	internal unsafe static aaw* InitNodeIterator(aaw* self, aao* _Pnode, aap* _Plist)
	{
		*(void**)self = _Pnode;
		return self;
	}

	internal unsafe static NativeRecord131* InitVectorIterator(NativeRecord131* self, hb* _Parg, cn* _Pvector)
	{
		*(void**)self = _Parg;
		return self;
	}

	internal unsafe static aax* InitListIterator(aax* self, aaq* _Pnode, aar* _Plist)
	{
		*(void**)self = _Pnode;
		return self;
	}

	internal unsafe static aay* InitSetIterator(aay* self, aas* _Pnode, aat* _Plist)
	{
		*(void**)self = _Pnode;
		return self;
	}

	internal unsafe static NativeRecord132* InitStringIterator(NativeRecord132* self, he* _Parg, cn* _Pvector)
	{
		*(void**)self = _Parg;
		return self;
	}

	internal unsafe static NativeRecord133* InitWideStringIterator(NativeRecord133* self, hh* _Parg, cn* _Pvector)
	{
		*(void**)self = _Parg;
		return self;
	}

	internal unsafe static aaz* InitMapIterator(aaz* self, aau* _Pnode, aav* _Plist)
	{
		*(void**)self = _Pnode;
		return self;
	}

	internal unsafe static NativeRecord129* InitDequeIterator(NativeRecord129* self, iG* _Parg, cn* _Pvector)
	{
		*(void**)self = _Parg;
		return self;
	}

	internal unsafe static yt* InitTreeIterator(yt* self, ge* _Pnode, gq* _Plist)
	{
		*(void**)self = _Pnode;
		return self;
	}

	internal unsafe static NativeRecord130* InitTableIterator(NativeRecord130* self, i0* _Parg, cn* _Pvector)
	{
		*(void**)self = _Parg;
		return self;
	}

	/// <summary>
	/// Passes the node pointer stored in self to dsn first, then releases that same pointer with a
	/// size of 160 bytes, which matches the element size used by AllocateSetNodes.
	/// </summary>
	internal unsafe static void DestroyMapBlock(Block16Item26* self)
	{
		dsn((gh*)self, *(gi**)self);
		delete(*(gi**)self, 160UL);
	}

	internal unsafe static fx* AsBaseIterator(OpaqueBlock16_14* self)
	{
		return (fx*)self;
	}

	/// <summary>
	/// Uses the same allocation steps with 1256-byte elements; for example, 3 elements need 3768
	/// bytes and stay below the 4096 threshold.
	/// </summary>
	internal unsafe static gc* AllocateStringBlocks(gb* self, ulong _Count)
	{
		bool flag = _Count > 14686898147857923UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 1256UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (gc*)result;
	}

	internal unsafe static ge* AllocateMapEntries(gd* self, ulong _Count)
	{
		bool flag = _Count > 62320081330099836UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 296UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (ge*)result;
	}

	internal unsafe static gg* AllocateListNodes(gf* self, ulong _Count)
	{
		bool flag = _Count > 329406144173384850UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 56UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (gg*)result;
	}

	internal unsafe static gi* AllocateSetNodes(gh* self, ulong _Count)
	{
		bool flag = _Count > 115292150460684697UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 160UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (gi*)result;
	}

	/// <summary>
	/// Replaces the iterator position with the pointer that dso returns for the same block.
	/// </summary>
	internal unsafe static void SetIteratorSentinel(OpaqueBlock16_14* self)
	{
		*(void**)self = dso((fx*)self);
	}

	internal unsafe static gk* AllocateDequeBlocks(gj* self, ulong _Count)
	{
		bool flag = _Count > 16124776288207650UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 1144UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (gk*)result;
	}

	internal unsafe static void EraseSetRange(NativeBlock24C* self, ij* _First, ij* _Last)
	{
	}

	internal unsafe static void EraseListRange(NativeBlock24H* self, iW* _First, iW* _Last)
	{
	}

	internal unsafe static void EraseVectorRange(NativeBlock24I* self, iP* _First, iP* _Last)
	{
	}

	internal unsafe static Block560Item68* AllocateTreeNodes(abb* self, ulong _Count)
	{
		bool flag = _Count > 32940614417338485UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 560UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (Block560Item68*)result;
	}

	internal unsafe static i0* AllocateTableSlots(abc* self, ulong _Count)
	{
		bool flag = _Count > 30340039594917025UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 608UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (i0*)result;
	}

	/// <summary>
	/// Uses the same allocation steps with pointer-sized, 8-byte elements; the limit is 2^61 - 1.
	/// </summary>
	internal unsafe static NativeDataHandle** AllocateVectorPointers(xm* self, ulong _Count)
	{
		bool flag = _Count > 2305843009213693951UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 8UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeDataHandle**)result;
	}

	/// <summary>
	/// Copies the handle in the same way as CopyCatalogUnitHandle, so each slot owns a separate
	/// GCHandle.
	/// </summary>
	[SpecialName]
	internal unsafe static aag* CopyTrackHandle(aag* self, aag* source)
	{
		IntPtr intPtr = new IntPtr(*(long*)source);
		*(long*)self = (long)(IntPtr)GCHandle.Alloc(GCHandle.FromIntPtr(intPtr).Target);
		return self;
	}

	internal unsafe static NativeRecord06* AllocateIteratorSlots(fx* self, ulong _Count)
	{
		bool flag = _Count > 82351536043346212UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 224UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeRecord06*)result;
	}

	/// <summary>
	/// Reads the first 8 bytes as a value and calls ctg only when that value is nonzero, so an
	/// empty slot is skipped.
	/// </summary>
	internal unsafe static void FreeOptionalBlock(abk* self)
	{
		ulong num = *(ulong*)self;
		bool flag = num != 0UL;
		if (flag)
		{
			ctg(num);
		}
	}

	/// <summary>
	/// Uses the same allocation steps with 2-byte characters; for example, 2048 characters need
	/// 4096 bytes and go to cnh.
	/// </summary>
	internal unsafe static ushort* AllocateWideChars(iZ* self, ulong _Count)
	{
		bool flag = _Count > 9223372036854775807UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 2UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (ushort*)result;
	}

	internal unsafe static void FreeHandleBlock(abn* self)
	{
		ulong num = *(ulong*)self;
		bool flag = num != 0UL;
		if (flag)
		{
			drn(num);
		}
	}

	internal unsafe static void FreeDataBlock(abo* self)
	{
		ulong num = *(ulong*)self;
		bool flag = num != 0UL;
		if (flag)
		{
			drm(num);
		}
	}

	internal unsafe static iW* AllocateSegments(gm* self, ulong _Count)
	{
		bool flag = _Count > 4611686018427387903UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 4UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (iW*)result;
	}

	internal unsafe static iP* AllocatePointerArray(gn* self, ulong _Count)
	{
		bool flag = _Count > 4611686018427387903UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 4UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (iP*)result;
	}

	internal unsafe static void ReleaseEmptyBlock(NativeRecord120* self)
	{
	}

	internal unsafe static void ReleaseDetachedBlock(NativeRecord119* self)
	{
	}

	internal unsafe static void FreeListBlock(acb* self)
	{
		ulong num = *(ulong*)self;
		bool flag = num != 0UL;
		if (flag)
		{
			drl(num);
		}
	}

	/// <summary>
	/// Uses the same allocation steps with 172-byte elements.
	/// </summary>
	internal unsafe static ij* AllocateLinkBlocks(gl* self, ulong _Count)
	{
		bool flag = _Count > 107248512056450881UL;
		if (flag)
		{
			cnp();
		}
		ulong num = _Count * 172UL;
		void* result;
		if (num >= 4096UL)
		{
			result = cnh(num);
		}
		else
		{
			if (num != 0UL)
			{
				result = @new(num);
			}
			else
			{
				result = null;
			}
		}
		return (ij*)result;
	}

	internal unsafe static void ReleaseEmptyHandle(NativeRecord114* self)
	{
	}

	internal unsafe static void delete(void* memory, void* place, jY tag)
	{
	}

	internal unsafe static void delete(void* memory, void* place, vO tag)
	{
	}

	internal unsafe static void delete(void* memory, void* place, vm tag)
	{
	}

	internal unsafe static void ReleaseLocaleBlock(Cm* self)
	{
	}

	/// <summary>
	/// Registers ede through _atexit_m so that it runs when the process exits.
	/// </summary>
	internal unsafe static void RegisterExitHandler()
	{
		_atexit_m(&ede);
	}

	/// <summary>
	/// Passes the call through to the C runtime's _localtime64_s and returns its error code, which
	/// is zero on success.
	/// </summary>
	internal unsafe static int ConvertToLocalTime(NativeBlock23* _Tm, long* _Time)
	{
		return _localtime64_s(_Tm, _Time);
	}

	/// <summary>
	/// Returns the address 16 bytes past the pointer stored in self; the other Get…DataPointer
	/// helpers use the same offset.
	/// </summary>
	internal unsafe static NativeDataHandle.aP* GetIteratorDataPointer(acy* self)
	{
		return (NativeDataHandle.aP*)(*(byte**)self + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualFlag(acz* self, acz* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal unsafe static NativeDataHandle.aV* GetTableDataPointer(adb* self)
	{
		return (NativeDataHandle.aV*)(*(byte**)self + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualHandle(OpaqueBlock8_06* self, OpaqueBlock8_06* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal unsafe static OpaqueBlock8_06* AdvanceHandle(OpaqueBlock8_06* self)
	{
		emg((NativeRecord77*)self);
		return self;
	}

	/// <summary>
	/// The offset here is 28 bytes, unlike the 16- and 32-byte offsets used by the other accessors.
	/// </summary>
	internal unsafe static Block184Item128* GetHandleSentinel(OpaqueBlock8_06* self)
	{
		return (Block184Item128*)(*(byte**)self + 28);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualLink(OpaqueBlock8_07* self, OpaqueBlock8_07* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal unsafe static OpaqueBlock8_07* AdvanceLink(OpaqueBlock8_07* self)
	{
		emh((NativeRecord78*)self);
		return self;
	}

	internal unsafe static Block24Item130* GetLinkSentinel(OpaqueBlock8_07* self)
	{
		return (Block24Item130*)(*(byte**)self + 32);
	}

	internal unsafe static OpaqueBlock8_06* CopyHandle(OpaqueBlock16_18* self, OpaqueBlock8_06* destination)
	{
		*(long*)destination = *(long*)self;
		return destination;
	}

	internal unsafe static OpaqueBlock8_33* CopyIterator(OpaqueBlock16_20* self, OpaqueBlock8_33* destination)
	{
		*(long*)destination = *(long*)self;
		return destination;
	}

	internal unsafe static void ReleaseIteratorState(OpaqueBlock16_20* self)
	{
		eqf((NativeRecord108*)self, (aer*)self);
	}

	internal unsafe static a5* GetBlockDataPointer(ach* self)
	{
		return (a5*)(*(byte**)self + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualMarker(adm* self, adm* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal unsafe static void ReleaseMarkerState(OpaqueBlock16_21* self)
	{
		eqg((NativeRecord81*)self, (aet*)self);
	}

	internal unsafe static NativeBlock8E* AdvanceTreeIterator(NativeBlock8E* self)
	{
		epg((NativeRecord75*)self);
		return self;
	}

	internal unsafe static Block192Item126* GetSentinelNode(OpaqueBlock8_29* self)
	{
		return (Block192Item126*)(*(byte**)self + 32);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualTreeNode(OpaqueBlock8_08* self, OpaqueBlock8_08* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// The only equality test in this group; it is the exact negation of IsNotEqualTreeNode on the
	/// same 8 bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqualTreeNode(OpaqueBlock8_08* self, OpaqueBlock8_08* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal unsafe static OpaqueBlock8_08* AdvanceTreeNode(OpaqueBlock8_08* self)
	{
		emi((NativeRecord79*)self);
		return self;
	}

	/// <summary>
	/// Returns a pointer to the 8-byte value stored 32 bytes into the current tree node.
	/// </summary>
	internal unsafe static ulong* GetTreeValueSlot(OpaqueBlock8_08* self)
	{
		return (ulong*)(*(byte**)self + 32);
	}

	internal unsafe static NativeDataHandle.aM* GetCollectionDataPointer(acj* self)
	{
		return (NativeDataHandle.aM*)(*(byte**)self + 16);
	}

	internal unsafe static NativeDataHandle.af* GetStringDataPointer(aci* self)
	{
		return (NativeDataHandle.af*)(*(byte**)self + 16);
	}

	internal unsafe static NativeDataHandle.NativeIndexHandle* GetQueueDataPointer(ads* self)
	{
		return (NativeDataHandle.NativeIndexHandle*)(*(byte**)self + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualQueueNode(adt* self, adt* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualMapNode(OpaqueBlock8_09* self, OpaqueBlock8_09* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}
}
