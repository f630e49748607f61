// Stand-in (inside the part, where the C++/CLI compiler put them) for the native functions of
// the GNSS module that Module1 and GNSSKernel call under their obfuscated names: the C++
// runtime's operator new/delete and length error, the STL container glue of the GNSS engine
// (range constructors, buffer releases, an iterator lookup), the engine instance's destructor and
// its collection null checks. There is no engine here: memory is real, the container glue does
// nothing, and the lookup finds nothing.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	internal static void* @new(ulong size) { return (void*)Marshal.AllocHGlobal((IntPtr)(long)size); }

	internal static void* asn(ulong size) { return @new(size); }

	internal static void delete(void* block, ulong size) { Marshal.FreeHGlobal((IntPtr)block); }

	internal static void asm() { throw new OutOfMemoryException("array too long"); }

	internal static void atl(void* handler) { }

	internal static void byh(void* buffer) { }

	internal static void byd(void* buffer) { }

	internal static void bsf(void* buffer) { }

	internal static void bwv(void* buffer) { }

	internal static void awb(void* buffer) { }

	internal static void chl(void* assoc) { }

	internal static void cag(void* list, void* first, void* last) { }

	internal static void cah(void* list, void* first, void* last) { }

	internal static void cai(void* list, void* first, void* last) { }

	internal static void caj(void* list, void* first, void* last) { }

	internal static void cak(void* list, void* first, void* last) { }

	internal static void cal(void* list, void* first, void* last) { }

	internal static void cam(void* list, void* first, void* last) { }

	internal static void can(void* list, void* first, void* last) { }

	internal static void cao(void* list, void* first, void* last) { }

	internal static void cap(void* list, void* first, void* last) { }

	internal static void cau(void* list, void* first, void* last) { }

	internal static void cav(void* list, void* first, void* last) { }

	internal static void caw(void* buffer, void* first, void* last) { }

	internal static void cdf(void* holder) { }

	internal static void cdg(void* value) { }

	internal static PPI_ANTENNAPCVFREQ* cdm(void* iterator) { return null; }

	internal static void atm(PPI* ppi) { }

	internal static bool cbt(void* collection, long zero) { return collection == null; }

	internal static bool cbr(void* collection, long zero) { return collection == null; }

	internal static bool cbx(void* collection, long zero) { return collection == null; }

	internal static bool ccb(void* collection, long zero) { return collection == null; }
}
