internal partial class Module1
{
    /// <summary>
    /// Every static field below carries FixedAddressValueType, so the runtime keeps each one at a
    /// single fixed address for the life of the appdomain, and native code may hold a pointer to
    /// it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static k4 ri;
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static lh st;
    /// <summary>
    /// ao() writes (pr)0 into this field. The field shares its name with the j6 type used by the
    /// externs below, but it is a separate member.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static pr j6;
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static int kb;
    /// <summary>
    /// an() resets this field to (pr)0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static pr kc;
    /// <summary>
    /// The exit handler does nothing while this is zero; at() writes 0 here.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static int kh;
    /// <summary>
    /// ap() resets this field to (pr)0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static pr ki;
    /// <summary>
    /// ar() sets this back to false.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static bool kk;
    /// <summary>
    /// aq() resets this field to (pr)0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static pr kl;
    /// <summary>
    /// w() points k4 and k9 at the same new 128-byte block. Both hold EncodePointer results, so
    /// DecodePointer must be applied before either is dereferenced.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static unsafe delegate*<void>* k4;
    /// <summary>
    /// Holds a GCHandle's IntPtr as a raw pointer. ak() converts it back to a handle, and b(object)
    /// sets it to null.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static unsafe void* k5;
    /// <summary>
    /// Reference count kept by ag() and af(). ag() restarts it at 0 when it creates the lock
    /// object, and af() calls ai() when it falls to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static int k6;
    /// <summary>
    /// Capacity, in 4-byte entries, of the table created by w(): 128 bytes / 4 = 32.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static uint k8;
    /// <summary>
    /// Encoded start pointer of the table created by w(). k4 receives the same value, because the
    /// table starts empty.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static unsafe delegate*<void>* k9;
    /// <summary>
    /// Windows API that reverses EncodePointer. a(delegate*, ...) uses it to recover the real start
    /// and end of a function table from the encoded values stored in the caller's slots.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Security.SecurityCritical()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static unsafe extern void* DecodePointer(void* p0);

    /// <summary>
    /// Windows API counterpart of DecodePointer. x(), w() and a(delegate*, ...) store only its
    /// results in their table slots.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Security.SecurityCritical()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static unsafe extern void* EncodePointer(void* p0);

    /// <summary>
    /// These declarations have an empty DllImport name plus MethodImplOptions.Unmanaged, so they
    /// bind to native functions inside this image. ThisCall passes p0 as the native object pointer,
    /// so every p0 in this form must address a live object of the layout it names.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe extern bool c(j4* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int b(j4* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern long a(j4* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern long a(j4* p0, long p1);

    /// <summary>
    /// These declarations use Unmanaged | PreserveSig without DllImport. The native return value
    /// comes back as is, with no HRESULT-to-exception translation, so an int result is a status the
    /// caller must inspect.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte* a(j6.a* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern j6.b* a(j6.b* p0, uint p1, sbyte* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(kc* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern kj* a(ki* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void b(ki* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern ki* ail(ki* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern km* a(km* p0, long p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern km* a(km* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void c(km* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void b(kn* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void b(ko* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern km* a(km* p0, kn* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, int p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void b(kn* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(kn* p0, sbyte* p1, sbyte* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte* f(kn* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(kn* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte* e(kn* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte* d(kn* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte* c(kn* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte* ain(kn* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte* a(kn* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern ko* a(ko* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte c(ko* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern kn* aio(ko* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(ko* p0, int p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern km* b(km* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void ahq(km* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern kn* aip(kn* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern km* aiq(ko* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(kn* p0, sbyte p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern long a(kn* p0, sbyte* p1, long p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int b(jn** p0, uint* p1, jp** p2, uint* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int h(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int c(void** p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void* aih(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int b(sbyte* p0, sbyte** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int b(sbyte* p0, i7 p1, sbyte* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int t();

    /// <summary>
    /// The allocator at 694 calls this right after ais returns null. The allocator does not test
    /// the pointer again after this call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void s();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(int p0, jm** p1, uint* p2, int p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int b(long* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int e(sbyte** p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int r();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void d(sbyte** p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(jm** p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int d(sbyte* p0, sbyte* p1, sbyte** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int g(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, i7 p1, sbyte* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(jj* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int c(sbyte* p0, sbyte* p1, jn** p2, uint* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte* b(p0* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(p0* p0, sbyte* p1, sbyte*** p2, int* p3, int* p4, sbyte** p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int c(sbyte* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int g(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void f(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int q();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern k7* a(k7* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int p();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern j6* a(j6* p0, j6.b* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void aif(j6* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern j6.a* a(j6.a* p0, j6* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void aik(j6.a* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int aim(ki* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, sbyte* p1, sbyte* p2, long* p3, sbyte** p4);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(void* p0, lj* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int b(sbyte* p0, sbyte* p1, jn** p2, uint* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void** p0, uint p1, sbyte* p2, long* p3, sbyte** p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(jp** p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void* aii(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int c(sbyte* p0, sbyte* p1, sbyte** p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern long f(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, jd* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, sbyte* p1, jn** p2, uint* p3, jp** p4, uint* p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(jj* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int c(sbyte** p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int e(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int o();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, sbyte* p1, void** p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void b(void* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int a(jc p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(double* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int b(sbyte* p0, sbyte* p1, sbyte** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int b(void** p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, sbyte* p1, jn** p2, uint* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void* p0, int* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int b(sbyte* p0, uint p1, sbyte* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int e(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, sbyte* p1, sbyte** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int n();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void* p0, sbyte* p1, sbyte** p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int d(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void** p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int m();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void a(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void* p0, int p1, jm** p2, uint* p3, int p4);

    /// <summary>
    /// a(m9*, uint) calls this with an m9 block and 320, but only when bit 0 of its flags is set.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void b(void* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void c(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int b(sbyte** p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, jn** p1, uint* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int air(jj* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(p0* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void* p0, void* p1, int p2, sbyte* p3, int p4, void** p5, void** p6);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(im p0, char* p1, uint* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(jn** p0, uint* p1, jp** p2, uint* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, ly p1, sbyte* p2, sbyte* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(jn** p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, sbyte* p1, i7 p2, sbyte** p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void d(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void c(sbyte* p0);

    /// <summary>
    /// The allocator at 694 calls this when count*size, or size+35, would not fit in a uint.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void l();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool k();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void* p0, ji* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int j();

    /// <summary>
    /// Raw allocation behind the allocator at 694. A null result there counts as failure.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void* ais(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int i();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte** p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void b(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern int h();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void* p0, void* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(lw* p0, void** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, ja* p4, uint p5, int p6, jp** p7, uint* p8);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, sbyte* p1, sbyte* p2, i7 p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void** p0);

    /// <summary>
    /// Byte copy taking (destination, source, count). Called by a(sbyte*, sbyte*, uint), by the
    /// record move at 987 and by the slot copy at 4774.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void* b(void* p0, void* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int aeu(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void adl(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(jk* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(jk* p0, jk* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, p0** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(void* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, sbyte** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int ait(void* p0, ji* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(ls* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int b(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern long g();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern m9* afy(m9* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(kl* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern kl* a(kl* p0, kn* p1, int p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte* a(sbyte* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern j6* b(j6* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern j2* a(j6* p0, j2* p1);

    /// <summary>
    /// Byte comparison called by acn; acn skips it when the count is zero.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(void* p0, void* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern n7* a(j2* p0, j2* p1, long p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void b(n7* p0, j6* p1, sbyte* p2, sbyte* p3, sbyte* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(n7* p0, j6* p1, sbyte* p2, sbyte* p3, sbyte* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(n7* p0, j6* p1, j2* p2, int p3, sbyte* p4, sbyte* p5, sbyte* p6);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(nf* p0, sbyte* p1, sbyte* p2, void* p3, uint p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(nf* p0, sbyte* p1, void* p2, uint p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(nf* p0, sbyte* p1, sbyte* p2, nx* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(nf* p0, sbyte* p1, nx* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern uint afl(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void* aiu(void* p0, void* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int aco(int* p0, int* p1);

    /// <summary>
    /// Called by b(ol*, sbyte*) with the fixed bound 260 placed between destination and source.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int agn(sbyte* p0, uint p1, sbyte* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte* adm(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe extern bool aig(j6* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern n7.a* b(n7.a* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(n7.a* p0);

    /// <summary>
    /// Predicate used by the linear search a(n7**, n7**, oy*); a true result stops the search at
    /// that slot.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe extern bool a(oy* p0, n7* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern j2* a(j2* p0, sbyte* p1, j6* p2, sbyte* p3, sbyte* p4, sbyte* p5);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern sbyte a(ko* p0, sbyte p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern km* a(km* p0, sbyte p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(sbyte* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, sbyte* p5, uint p6, sbyte* p7, uint p8);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void* a(void* p0, int p1, uint p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern uint f();

    /// <summary>
    /// Wrapped by a(long*) further down, which returns its result unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern long agm(long* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void* aiv(void* p0, int p1, uint p2);

    /// <summary>
    /// Wrapped by a(long, long) further down, which returns the double unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern double agl(long p0, long p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern uint a(on* p0, sbyte* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(sbyte* p0, j2* p1, j2* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(sbyte** p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(im p0, sbyte* p1, uint* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(pk* p0, uint p1, ulong p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(om* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern ulong a(ulong p0, uint p1, byte p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern j6* a(j6* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(om* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void a(pm* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(om* p0, sbyte* p1, uint p2, uint p3, om** p4);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(ph* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern void* e();

    /// <summary>
    /// h(void*) calls this only while kj is set, and clears kj right afterwards.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void d();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void c();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void b();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static unsafe extern int a(py* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurity()]
    internal static extern void a();

    /// <summary>
    /// Ignores the size and returns add unchanged, so it never allocates. agb, ahz, aia, aid, aie
    /// and afv pass it a slot they already own, then write into the address that comes back,
    /// building a value in place.
    /// </summary>
    internal static unsafe void* a(uint to, void* add)
    {
        return add;
    }

    /// <summary>
    /// Returns without reading or writing either pointer.
    /// </summary>
    internal static unsafe void b(void* to, void* add)
    {
        return;
    }

    /// <summary>
    /// Copies count bytes from add to to through the native b(void*, void*, uint) and returns that
    /// call's result. A zero count returns to directly; then neither pointer is read, and either
    /// may be null.
    /// </summary>
    internal static unsafe sbyte* a(sbyte* to, sbyte* add, uint @aiw)
    {
        sbyte* @aiy = default(sbyte*);
        if (@aiw == 0u)
        {
            @aiy = to;
        }
        else
        {
            @aiy = (sbyte*)b((void*)to, (void*)add, @aiw);
        }

        sbyte* @aix = @aiy;
        return @aix;
    }

    /// <summary>
    /// True when the two ints pointed to are equal. Both pointers are dereferenced unconditionally,
    /// so both must be valid.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool a(int* to, int* add)
    {
        int @aix;
        if ((*to == *add))
        {
            @aix = 1;
        }
        else
        {
            @aix = 0;
        }

        bool @aiw = (@aix != 0);

        return @aiw;
    }

    /// <summary>
    /// Always returns -1.
    /// </summary>
    internal static int dk()
    {
        int to = -1;

        return to;
    }

    /// <summary>
    /// Does nothing. b(nn*), e(nz*) and b(o3*) call it with a container base before elements are
    /// destroyed.
    /// </summary>
    internal static unsafe void a(j0* to)
    {
        return;
    }

    internal static unsafe void a(j1* to, void* add)
    {
        return;
    }

    /// <summary>
    /// Allocates count*size bytes of container storage. A count of 0 returns null. With the flag
    /// set and 4096 bytes or more, it over-allocates by 35 bytes, rounds up to a 32-byte boundary
    /// and writes the raw address in the 4 bytes just below the returned pointer. Otherwise ais's
    /// block is returned as is. Every caller in this class passes a size of 4, 12, 40 or 320, never
    /// 0, which the division below needs.
    /// </summary>
    internal static unsafe void* a(uint to, uint add, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool @aiw)
    {
        void* aix = default(void*);
        aix = (void*)(0);
        uint @aiy = default;
        uint @aiz = default;
        uint aja = default;
        void* ajb = default(void*);
        // Zero count: returns null with no allocation and no overflow check.
        if ((to == 0))
        {
            ajb = aix;
        }
        else
        {
            // Overflow guard before multiplying. With size 320, any count above 13421772 makes
            // uint.MaxValue / 320 smaller than count and leads to l().
            if (((uint.MaxValue / add) < to))
            {
                l();
            }

            @aiy = (to * add);
            // Only large flagged requests take the aligned path. 13 records of 320 bytes make 4160
            // bytes and qualify; 12 make 3840 and go straight to ais.
            if (@aiw && (4096 <= @aiy))
            {
                // The 35 extra bytes allow rounding up by as much as 31 while still leaving 4
                // bytes below the result for the raw address. The next check catches a wrap past
                // uint.MaxValue.
                aja = (@aiy + 35);
                if ((aja <= @aiy))
                {
                    l();
                }

                // The raw pointer is held as a 32-bit uint here. Every layout in this class stores
                // and loads pointers as 4-byte ints.
                @aiz = (uint)ais(aja);
                if ((@aiz == 0))
                {
                    s();
                }

                // Rounds raw+35 down to a multiple of 32; the mask 4294967264 clears the low five
                // bits. Example: raw 0x1004 gives 0x1027, rounded to 0x1020, and 0x1004 is stored
                // at 0x101C. The result always lies 4 to 35 bytes above raw.
                aix = (void*)((@aiz + 35) & 4294967264);
                *((int*)((nint)(aix) + (-1 * 4))) = (int)(@aiz);
            }
            else
            {
                // Small or unflagged requests return ais's block directly, with no stored header
                // in front.
                aix = ais(@aiy);
                if ((aix == default(void*)))
                {
                    s();
                }
            }

            ajb = aix;
        }

        return ajb;
    }

    /// <summary>
    /// Builds a Guid from 16 raw bytes: a uint at 0, ushorts at 4 and 6, then bytes 8 to 15 in
    /// order. This matches the field order of the Guid(uint, ushort, ushort, byte...) constructor;
    /// a(jy*) further down reads the same layout.
    /// </summary>
    internal static unsafe System.Guid b(jy* to)
    {
        System.Guid add = default;
        System.Guid @aiw = new System.Guid(*((uint*)to), *((ushort*)((nint)(to) + 4)), *((ushort*)((nint)(to) + 6)), *(((byte*)to) + 8 + (1 * 0)), *(((byte*)to) + 8 + (1 * 1)), *(((byte*)to) + 8 + (1 * 2)), *(((byte*)to) + 8 + (1 * 3)), *(((byte*)to) + 8 + (1 * 4)), *(((byte*)to) + 8 + (1 * 5)), *(((byte*)to) + 8 + (1 * 6)), *(((byte*)to) + 8 + (1 * 7)));
        add = @aiw;

        return add;
    }

    /// <summary>
    /// Frees an HGlobal block whose handle sits in the first 4 bytes, then zeroes that slot, so a
    /// second call sees zero and does nothing.
    /// </summary>
    internal static unsafe void a(j7* to)
    {
        if ((*((nint*)to) != System.IntPtr.Zero))
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(*((nint*)to));
            *((nint*)to) = System.IntPtr.Zero;
        }

        return;
    }

    /// <summary>
    /// Forwards the jb value to the j8 overload, addressed at the part of the je object that starts
    /// 4 bytes in.
    /// </summary>
    internal static unsafe void a(je* to, jb add)
    {
        a((j8*)((nint)(to) + 4), add);

        return;
    }

    /// <summary>
    /// Ignores the je pointer and invokes the delegate with jb cast to the signal-kind enum. jb
    /// values must therefore match that enum's numeric members.
    /// </summary>
    internal static unsafe void a(je* to, System.Action<Bririvo.Licensing.Clm.ClmSignalKind> add, jb @aiw)
    {
        add.Invoke((Bririvo.Licensing.Clm.ClmSignalKind)(@aiw));

        return;
    }

    /// <summary>
    /// Turns a user pattern into a single-quoted pattern in which % and _ act as wildcards; null
    /// gives null. Single quotes are doubled, literal _ and % get a backslash, then * becomes % and
    /// ? becomes _, and surrounding whitespace is trimmed before quoting. The escaping must come
    /// before the wildcard mapping, or the % and _ produced from * and ? would be escaped too.
    /// Examples: ab_c* gives 'ab\_c%', and it's? gives 'it''s_'.
    /// </summary>
    internal static string b(string to)
    {
        string add;
        if ((to != default(string)))
        {
            add = string.Format("\'{0}\'", to.Replace("'", "''").Replace("_", "\\_").Replace("%", "\\%").Replace("*", "%").Replace("?", "_").Trim());
        }
        else
        {
            add = default(string);
        }

        return add;
    }

    /// <summary>
    /// Runs the a(kb*) overload and then the native b(ko*), in that order, on the same sub-object
    /// 80 bytes into kb.
    /// </summary>
    internal static unsafe void b(kb* to)
    {
        a((kb*)((nint)(to) + 80));
        b((ko*)((nint)(to) + 80));

        return;
    }

    /// <summary>
    /// Copies the 4-byte pointer held in ke into kf's first slot and returns kf, the
    /// return-through-argument shape most helpers here share.
    /// </summary>
    internal static unsafe kf* b(ke* to, kf* add)
    {
        kf* @aiw = default(kf*);
        ks* @aix = (ks*)(*((int*)to));
        *((int*)add) = (int)@aix;
        @aiw = add;

        return @aiw;
    }

    /// <summary>
    /// Frees the GCHandle whose IntPtr is stored as an int in the first 4 bytes, then zeroes the
    /// slot. The slot must hold a live handle: zero converts to an unallocated GCHandle, whose Free
    /// throws InvalidOperationException, so a second call throws unless the slot was refilled.
    /// </summary>
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe void a(kg* to)
    {
        nint add = new System.IntPtr(*((int*)to));
        System.Runtime.InteropServices.GCHandle @aiw = (System.Runtime.InteropServices.GCHandle)add;
        @aiw.Free();
        *((int*)to) = 0;

        return;
    }

    /// <summary>
    /// Forwards to the a(kh*) overload.
    /// </summary>
    internal static unsafe void b(kh* to)
    {
        a(to);

        return;
    }

    /// <summary>
    /// True when the length field at offset 16 is zero. The helpers below treat offset 16 of this
    /// 24-byte record as the character count and offset 20 as the capacity.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool d(j2* to)
    {
        int @aiw;
        if (((*((int*)((nint)(to) + 16))) == 0))
        {
            @aiw = 1;
        }
        else
        {
            @aiw = 0;
        }

        bool add = (@aiw != 0);

        return add;
    }

    /// <summary>
    /// Measures the zero-terminated add by hand (empty input gives 0; "abc" gives 3) and passes
    /// pointer and length to a(j2*, sbyte*, uint). d(j2*, sbyte*) below repeats this exactly.
    /// </summary>
    internal static unsafe j2* e(j2* to, sbyte* add)
    {
        sbyte* aiy = default(sbyte*);
        uint @aiw = default;
        if (((*add) == 0))
        {
            @aiw = 0;
        }
        else
        {
            aiy = add;
            while (((*aiy) != 0))
            {
                aiy = (sbyte*)((nint)(aiy) + 1);
            }

            // Length is the end pointer minus the start, narrowed through int to uint.
            @aiw = (uint)((int)((nint)(aiy) - (nint)(add)));
        }

        j2* @aix = a((j2*)(to), (sbyte*)(add), @aiw);

        return @aix;
    }

    /// <summary>
    /// Passes add with start offset 0 and the value of the field vm as the count to the
    /// four-argument a overload.
    /// </summary>
    internal static unsafe j2* d(j2* to, j2* add)
    {
        j2* @aiw = a((j2*)(to), (j2*)(add), 0u, vm);

        return @aiw;
    }

    /// <summary>
    /// Same length scan as e(j2*, sbyte*), calling the same three-argument a overload.
    /// </summary>
    internal static unsafe j2* d(j2* to, sbyte* add)
    {
        sbyte* aiy = default(sbyte*);
        uint @aiw = default;
        if (((*add) == 0))
        {
            @aiw = 0;
        }
        else
        {
            aiy = add;
            while (((*aiy) != 0))
            {
                aiy = (sbyte*)((nint)(aiy) + 1);
            }

            @aiw = (uint)((int)((nint)(aiy) - (nint)(add)));
        }

        j2* @aix = a((j2*)(to), (sbyte*)(add), @aiw);

        return @aix;
    }

    /// <summary>
    /// Same scan again, but the result goes to b(j2*, sbyte*, uint). b(string, j2*), a(string, j2*)
    /// and a(ov*, int, sbyte*) use this form to set a record from a C string.
    /// </summary>
    internal static unsafe j2* c(j2* to, sbyte* add)
    {
        sbyte* aiy = default(sbyte*);
        uint @aiw = default;
        if (((*add) == 0))
        {
            @aiw = 0;
        }
        else
        {
            aiy = add;
            while (((*aiy) != 0))
            {
                aiy = (sbyte*)((nint)(aiy) + 1);
            }

            @aiw = (uint)((int)((nint)(aiy) - (nint)(add)));
        }

        j2* @aix = b((j2*)(to), (sbyte*)(add), @aiw);

        return @aix;
    }

    /// <summary>
    /// Returns without reading to.
    /// </summary>
    internal static unsafe void f(kp* to)
    {
        return;
    }

    /// <summary>
    /// Passes the pointer stored at offset 0 to a(void*, uint, uint) with 1 and 64, the same
    /// count-and-size pair that a(ke*, ks*) uses for each ks node.
    /// </summary>
    internal static unsafe void b(kt* to)
    {
        ks* add = (ks*)(*((int*)to));
        a((void*)(add), 1u, 64u);

        return;
    }

    /// <summary>
    /// Recovers the delegate from the GCHandle stored as an int in kg's first 4 bytes. The handle
    /// must be allocated; a Target of another type makes the cast throw InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical()]
    internal static unsafe System.Action<Bririvo.Licensing.Clm.ClmSignalKind> acq(kg* to)
    {
        System.Action<Bririvo.Licensing.Clm.ClmSignalKind> add = default(System.Action<Bririvo.Licensing.Clm.ClmSignalKind>);
        nint @aiw = new System.IntPtr(*((int*)to));
        System.Runtime.InteropServices.GCHandle @aix = (System.Runtime.InteropServices.GCHandle)@aiw;
        add = (System.Action<Bririvo.Licensing.Clm.ClmSignalKind>)@aix.Target;

        return add;
    }

    /// <summary>
    /// Reads the byte at offset 4 as a flag; any nonzero value counts as true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool a(km.b* to)
    {
        bool add = (*((sbyte*)((nint)(to) + 4)) != 0);

        return add;
    }

    internal static unsafe void a(kq.a* to)
    {
        return;
    }

    /// <summary>
    /// Address of the 4-byte field at offset 16, the length slot. adc below returns the same
    /// address, and adb returns offset 20, the capacity slot.
    /// </summary>
    internal static unsafe uint* c(kp* to)
    {
        uint* add = (uint*)((nint)(to) + 16);

        return add;
    }

    /// <summary>
    /// b and e both reinterpret kp as kw without moving the pointer.
    /// </summary>
    internal static unsafe kw* b(kp* to)
    {
        kw* add = (kw*)(to);

        return add;
    }

    internal static unsafe kw* e(kp* to)
    {
        kw* add = (kw*)(to);

        return add;
    }

    /// <summary>
    /// Moves add's contents into to. When add's capacity at offset 20 is under 16, the text lives
    /// inside the record, so length+1 bytes (text plus terminator) are copied. Otherwise to takes
    /// the pointer in add's first 4 bytes, and add's pointer slot is zeroed so the buffer has a
    /// single owner. Length and capacity are copied afterwards, and a(add, false, 0u) runs on the
    /// source last.
    /// </summary>
    internal static unsafe void b(j2* to, j2* add)
    {
        sbyte** @aiw = default(sbyte**);
        uint @aix = default;
        sbyte* @aiy = default(sbyte*);
        sbyte** @aiz = default(sbyte**);
        if (((uint)(*((int*)((nint)(add) + 20))) < 16))
        {
            // length+1 wraps to 0 only when the length field holds 0xFFFFFFFF; that case copies
            // nothing.
            @aix = (uint)(*((int*)((nint)(add) + 16)) + 1);
            if ((@aix == 0))
            {
                @aiy = (sbyte*)(to);
            }
            else
            {
                @aiy = (sbyte*)b((void*)to, (void*)add, @aix);
            }
        }
        else
        {
            @aiw = (sbyte**)(to);
            if ((@aiw != null))
            {
                *((int*)@aiw) = *((int*)add);
                @aiz = @aiw;
            }
            else
            {
                @aiz = (sbyte**)0;
            }

            *((int*)add) = 0;
        }

        *((int*)((nint)(to) + 16)) = *((int*)((nint)(add) + 16));
        *((int*)((nint)(to) + 20)) = *((int*)((nint)(add) + 20));
        a(add, false, 0u);

        return;
    }

    /// <summary>
    /// When bit 0 of the flags at offset 60 is set, measures the byte span from a(kn*) to either
    /// f(kn*) or e(kn*), chosen by whether d(kn*) returns null, and passes start and span to
    /// a(void*, uint, uint) with 1. Then both pointer setters receive nulls, offset 56 is zeroed
    /// and bit 0 is cleared, so a second call skips the measuring step.
    /// </summary>
    internal static unsafe void a(kk* to)
    {
        if (((*((int*)((nint)(to) + 60)) & 1) != 0))
        {
            sbyte* aix = default(sbyte*);
            if ((d((kn*)(to)) != null))
            {
                aix = f((kn*)(to));
            }
            else
            {
                aix = e((kn*)to);
            }

            sbyte* add = default(sbyte*);
            // The span is computed while all pointers are still in place; the setters after this
            // block are what null them.
            uint @aiw = (uint)((int)((nint)(aix) - (nint)(a((kn*)(to)))));
            add = a((kn*)to);
            a((void*)(add), @aiw, 1u);
        }

        a((kn*)(to), (sbyte*)null, (sbyte*)null, (sbyte*)null);
        a((kn*)(to), (sbyte*)null, (sbyte*)null);
        *((int*)((nint)(to) + 56)) = 0;
        *((int*)((nint)(to) + 60)) = (*((int*)((nint)(to) + 60)) & -2);

        return;
    }

    /// <summary>
    /// Zeroes both 4-byte slots so the object has defined contents when a(kt*) reads it, then
    /// stores that call's result as the first slot. add is not used.
    /// </summary>
    internal static unsafe kt* a(kt* to, ku* add)
    {
        *((int*)to) = 0;
        *((int*)((nint)(to) + 4)) = 0;
        *((int*)to) = (int)a((kt*)(to));

        return to;
    }

    /// <summary>
    /// Offset 20 of the record: the capacity slot read by adh.
    /// </summary>
    internal static unsafe uint* adb(kp* to)
    {
        uint* add = (uint*)((nint)(to) + 20);

        return add;
    }

    internal static unsafe uint* adc(kp* to)
    {
        uint* add = (uint*)((nint)(to) + 16);

        return add;
    }

    /// <summary>
    /// Reinterprets kp as kq; the character-position builders use this view.
    /// </summary>
    internal static unsafe kq* ade(kp* to)
    {
        kq* add = (kq*)(to);

        return add;
    }

    /// <summary>
    /// Clamps a requested count to what remains after an offset. With length 10 and offset 4, count
    /// 100 gives 6 and count 3 gives 3. The offset must not exceed the length, because the
    /// subtraction is unsigned.
    /// </summary>
    internal static unsafe uint a(j2* to, uint add, uint @aiw)
    {
        uint @aix = default;
        uint aiy = ((uint)(*((int*)((nint)(to) + 16))) - add);
        if ((@aiw <= aiy))
        {
            @aix = @aiw;
        }
        else
        {
            @aix = aiy;
        }

        return @aix;
    }

    /// <summary>
    /// Maps one bit set onto another: bit 1 absent adds 4, bit 2 absent adds 2, bit 8 present adds
    /// 8, bit 4 present adds 16. Example: input 9 (bits 1 and 8) gives 2|8 = 10, and input 0 gives
    /// 6. The kk pointer is not read.
    /// </summary>
    internal static unsafe int a(kk* to, int add)
    {
        int @aiw = 0;
        if (((add & 1) == 0))
        {
            @aiw = (@aiw | 4);
        }

        if (((add & 2) == 0))
        {
            @aiw = (@aiw | 2);
        }

        if (((add & 8) != 0))
        {
            @aiw = (@aiw | 8);
        }

        if (((add & 4) != 0))
        {
            @aiw = (@aiw | 16);
        }

        int @aix = @aiw;

        return @aix;
    }

    /// <summary>
    /// Frees a subtree of 64-byte ks nodes starting at add. For each node whose byte at 13 is zero,
    /// it recurses into the link at offset 8, steps to the link at offset 0, passes the value at
    /// offset 16 to a(kd*, 0u), and passes the node to a(void*, 1, 64). Only the offset-8 side
    /// recurses, so stack depth follows that side while the offset-0 side is walked by the loop.
    /// </summary>
    internal static unsafe void a(ke* to, ks* add)
    {
        ks* @aiw = add;
        // A nonzero byte at offset 13 stops the walk; when add itself has one, nothing is freed.
        while (((*((sbyte*)((nint)(@aiw) + 13))) == 0))
        {
            a(to, (ks*)(*((int*)((nint)(@aiw) + 8))));
            // The next node is read before the current node is released two lines below.
            @aiw = (ks*)(*((int*)@aiw));
            a((kd*)((nint)(add) + 16), 0u);
            a((void*)(add), 1u, 64u);
            add = @aiw;
        }

        return;
    }

    /// <summary>
    /// This helper and h, g, acx, a(ku*) and a(js*) below return their argument unchanged and add
    /// no behaviour.
    /// </summary>
    internal static unsafe kw* a(kw* to)
    {
        kw* add = default(kw*);
        add = (kw*)(to);

        return add;
    }

    internal static unsafe j2* h(j2* to)
    {
        j2* add = default(j2*);
        add = (j2*)(to);

        return add;
    }

    /// <summary>
    /// Swaps the two bytes; passing the same address twice leaves it unchanged.
    /// </summary>
    internal static unsafe void a(sbyte* to, sbyte* add)
    {
        sbyte @aiw = (*to);
        *to = *add;
        *add = @aiw;

        return;
    }

    internal static unsafe j2* g(j2* to)
    {
        j2* add = default(j2*);
        add = (j2*)(to);

        return add;
    }

    internal static unsafe j2* acx(j2* to)
    {
        j2* add = default(j2*);
        add = (j2*)(to);

        return add;
    }

    internal static unsafe ku* a(ku* to)
    {
        ku* add = default(ku*);
        add = (ku*)(to);

        return add;
    }

    internal static unsafe js* a(js* to)
    {
        js* add = default(js*);
        add = (js*)(to);

        return add;
    }

    /// <summary>
    /// Returns to; add is ignored.
    /// </summary>
    internal static unsafe jw* a(jw* to, k0* add)
    {
        return to;
    }

    /// <summary>
    /// Byte comparison over count bytes through the native a(void*, void*, uint). A zero count
    /// returns 0 without reading either pointer.
    /// </summary>
    internal static unsafe int acn(sbyte* to, sbyte* add, uint @aiw)
    {
        int @aiy = default;
        if ((@aiw == 0))
        {
            @aiy = 0;
        }
        else
        {
            @aiy = a((void*)(to), (void*)(add), @aiw);
        }

        int @aix = @aiy;

        return @aix;
    }

    /// <summary>
    /// Copies a managed string into a record. Null returns -2147467261 (E_POINTER) and leaves the
    /// record untouched. Otherwise the string is marshalled to a temporary ANSI block, assigned
    /// with c(j2*, sbyte*), and the block is freed, returning 0.
    /// </summary>
    internal static unsafe int b(string to, j2* add)
    {
        int @aiw;
        if ((to != default(string)))
        {
            // StringToHGlobalAnsi converts with the system ANSI code page, so characters outside
            // it arrive already converted.
            System.IntPtr @aix = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(to);
            c((j2*)(add), (sbyte*)(@aix.ToPointer()));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(@aix);
            @aiw = 0;
        }
        else
        {
            @aiw = (-2147467261);
        }

        return @aiw;
    }

    /// <summary>
    /// Converts a zero-terminated byte string to a managed string; null stays null. The
    /// string(sbyte*) constructor decodes with the system default code page.
    /// </summary>
    internal static unsafe string j(sbyte* to)
    {
        string @aiw = default;
        if ((to != null))
        {
            @aiw = new string(to);
        }
        else
        {
            @aiw = default(string);
        }

        string add = @aiw;
        return add;
    }

    /// <summary>
    /// Obtains an HRESULT from an exception by reflecting on a non-public instance property named
    /// HResult. A negative value is returned as is. A missing property, a value of zero or above,
    /// or any exception during the lookup falls through to -2147418113 (E_UNEXPECTED), so the
    /// result is always negative.
    /// </summary>
    internal static int b(System.Exception to)
    {
        System.Reflection.PropertyInfo add = default(System.Reflection.PropertyInfo);
        try
        {
            add = typeof(System.Exception).GetProperty("HResult", (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty));
            if ((add != default(System.Reflection.PropertyInfo)))
            {
                // The boxed property value is unboxed straight to int.
                int aix = (int)add.GetValue(to, null);

                if ((aix < 0))
                {
                    return aix;
                }
            }
        }
        catch (System.Exception)
        {
        }

        return (-2147418113);
    }

    /// <summary>
    /// Sets the private useUnsafeHeaderParsing field on the static settings section object of
    /// System.Net's configuration, found by name through reflection, which makes HttpWebRequest
    /// accept response headers outside the strict HTTP grammar. h1 caches success, so later calls
    /// return true without reflection. If the assembly, type, Section property or field is not
    /// found, nothing is written, h1 stays false and the next call tries again. Reflection
    /// exceptions are not caught here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ba()
    {
        System.Type to = default(System.Type);
        System.Reflection.FieldInfo add = default(System.Reflection.FieldInfo);
        object @aiw = default(object);
        bool @aix = default;
        System.Reflection.Assembly aiy = default(System.Reflection.Assembly);
        aiy = null;
        to = default(System.Type);
        @aiw = null;
        add = default(System.Reflection.FieldInfo);
        if ((!h1))
        {
            // Starts from the assembly that defines the public SettingsSection type, then looks up
            // the internal type by its full name.
            aiy = System.Reflection.Assembly.GetAssembly(typeof(System.Net.Configuration.SettingsSection));
            if ((aiy != default(System.Reflection.Assembly)))
            {
                to = aiy.GetType("System.Net.Configuration.SettingsSectionInternal");
                if ((to != default(System.Type)))
                {
                    // Section is a static non-public property, so InvokeMember reads it with a
                    // null target and no arguments.
                    @aiw = to.InvokeMember("Section", (System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty), default(System.Reflection.Binder), null, new object[] {
                            });
                    if ((@aiw != null))
                    {
                        add = to.GetField("useUnsafeHeaderParsing", (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
                        if ((add != default(System.Reflection.FieldInfo)))
                        {
                            add.SetValue(@aiw, true);
                            // h1 becomes true only after SetValue returns, so a SetValue that
                            // throws leaves it false.
                            h1 = true;
                        }
                    }
                }
            }
        }

        @aix = h1;

        return @aix;
    }

    internal static unsafe System.Net.WebProxy i(sbyte* to)
    {
        System.Uri @aiy = default(System.Uri);
        string @aiz = default(string);
        System.Net.WebProxy @aja = default(System.Net.WebProxy);
        System.Net.CredentialCache @ajb = default(System.Net.CredentialCache);
        System.Net.NetworkCredential @ajc = default(System.Net.NetworkCredential);
        @aiz = null;
        string[] add = default(string[]);
        add = null;
        @aiy = null;
        @aja = null;
        @ajb = null;
        @ajc = null;
        if ((to != null))
        {
            // An empty C string returns null, the same as a null pointer.
            if (((*to) != 0))
            {
                char[] ajf = default(char[]);
                string ajg = default(string);
                char[] ajh = default(char[]);
                @aiz = new string(to);
                ajf = new char[1];
                ajf[0] = ';';
                // Trim removes only semicolons, not spaces, so " h;80" keeps its leading space in
                // the host part.
                @aiz = @aiz.Trim(ajf);
                ajh = new char[1];
                ajh[0] = ';';
                // Split keeps empty entries: "h;;u" gives host h, an empty port and user u, and
                // the empty port then reaches the Uri constructor.
                add = @aiz.Split(ajh);
                if ((add.Length >= 2))
                {
                    // Host and port are put into an http URI without checks, so an invalid host or
                    // port surfaces as a UriFormatException. The second WebProxy argument bypasses
                    // the proxy for local addresses.
                    @aiy = new System.Uri(string.Format("http://{0}:{1}", add[0], add[1]));
                    @aja = new System.Net.WebProxy(@aiy, true);
                    if ((add.Length >= 3))
                    {
                        // One NetworkCredential is registered for both Basic and Digest against
                        // the proxy URI, so either kind of challenge from the proxy gets the same
                        // name and password.
                        @ajb = new System.Net.CredentialCache();
                        if ((add.Length >= 4))
                        {
                            ajg = add[3];
                        }
                        else
                        {
                            // Three parts mean an empty password.
                            ajg = "";
                        }

                        @ajc = new System.Net.NetworkCredential(add[2], ajg);
                        @ajb.Add(@aiy, "Basic", @ajc);
                        @ajb.Add(@aiy, "Digest", @ajc);
                        // UseDefaultCredentials is set to false before Credentials is assigned, in
                        // both branches.
                        @aja.UseDefaultCredentials = false;
                        @aja.Credentials = @ajb;
                    }
                    else
                    {
                        @aja.UseDefaultCredentials = false;
                        // With only two parts, the process's default credentials are offered to
                        // the proxy.
                        @aja.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    }

                    // Every successful build also runs ba(), so getting a proxy here relaxes
                    // header parsing for the whole process as a side effect. ba()'s return value
                    // is ignored.
                    ba();
                    return @aja;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Forwards the response's data array to the array overload when it has at least one entry. A
    /// null or empty array returns the fixed code -1878983661 without making that call.
    /// </summary>
    internal static unsafe int a(clm_win32.services.flexnet.LicenseService.getFulfillmentsQueryResponseType to, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool add, nc* @aiw, nc* aix)
    {
        int aiy = 0;
        if (((to.responseData != null) && to.responseData.Length > 0))
        {
            aiy = a(to.responseData, add, (nc*)(@aiw), (nc*)(aix));
        }
        else
        {
            aiy = (-1878983661);
        }

        int aiz = aiy;
        return aiz;
    }

    /// <summary>
    /// Same pattern as b(kb*): the a(nd*) overload, then the native b(ko*), on the sub-object 104
    /// bytes in.
    /// </summary>
    internal static unsafe void b(nd* to)
    {
        a((nd*)((nint)(to) + 104));
        b((ko*)((nint)(to) + 104));

        return;
    }

    /// <summary>
    /// Member-wise copy of one 320-byte m9 record into another. Plain ints, longs and the byte at
    /// 276 are copied directly, and each 24-byte string record (at 4, 28, 52, 80, 104, 128, 152,
    /// 176, 224, 252 and 280) goes through aeb. The last field, a long at 312, ends at byte 320,
    /// the stride every m9 container helper here uses.
    /// </summary>
    internal static unsafe m9* b(m9* to, m9* add)
    {
        *((int*)to) = (*((int*)add));
        aeb((j2*)((nint)(to) + 4), (j2*)((nint)(add) + 4));
        aeb((j2*)((nint)(to) + 28), (j2*)((nint)(add) + 28));
        aeb((j2*)((nint)(to) + 52), (j2*)((nint)(add) + 52));
        *((int*)((nint)(to) + 76)) = (*((int*)((nint)(add) + 76)));
        aeb((j2*)((nint)(to) + 80), (j2*)((nint)(add) + 80));
        aeb((j2*)((nint)(to) + 104), (j2*)((nint)(add) + 104));
        aeb((j2*)((nint)(to) + 128), (j2*)((nint)(add) + 128));
        aeb((j2*)((nint)(to) + 152), (j2*)((nint)(add) + 152));
        aeb((j2*)((nint)(to) + 176), (j2*)((nint)(add) + 176));
        *((int*)((nint)(to) + 200)) = (*((int*)((nint)(add) + 200)));
        *((int*)((nint)(to) + 204)) = (*((int*)((nint)(add) + 204)));
        *((int*)((nint)(to) + 208)) = (*((int*)((nint)(add) + 208)));
        *((long*)((nint)(to) + 216)) = (*((long*)((nint)(add) + 216)));
        aeb((j2*)((nint)(to) + 224), (j2*)((nint)(add) + 224));
        *((int*)((nint)(to) + 248)) = (*((int*)((nint)(add) + 248)));
        aeb((j2*)((nint)(to) + 252), (j2*)((nint)(add) + 252));
        *((byte*)((nint)(to) + 276)) = (*((byte*)((nint)(add) + 276)));
        aeb((j2*)((nint)(to) + 280), (j2*)((nint)(add) + 280));
        *((long*)((nint)(to) + 304)) = (*((long*)((nint)(add) + 304)));
        *((long*)((nint)(to) + 312)) = (*((long*)((nint)(add) + 312)));
        m9* @aiw = to;

        return @aiw;
    }

    /// <summary>
    /// The wrappers from here to 1477 feed two larger overloads. Those with a trailing j2* differ
    /// only in the ne.a mode (0, 1 or 2), in whether an nb* or nf* is passed, and in which static
    /// (lh or lj) goes in the slot after the nf*. This one is mode 0 with a null nb*.
    /// </summary>
    internal static unsafe int b(sbyte* to, sbyte* add, int @aiw, sbyte* aix, sbyte* aiy, nc* aiz, j2* aja)
    {
        int ajb = a((sbyte*)(to), (sbyte*)(add), @aiw, (sbyte*)(aix), (sbyte*)(aiy), (ne.a)(0), (nb*)null, (nc*)(aiz), (j2*)(aja));
        return ajb;
    }

    /// <summary>
    /// Passes the static lh and true to the six-argument nf overload. a(nf*, sbyte*, nc*, j2*)
    /// further down is identical except that it passes lj.
    /// </summary>
    internal static unsafe int b(nf* to, sbyte* add, nc* @aiw, j2* aix)
    {
        int aiy = a((nf*)(to), lh, (sbyte*)(add), true, (nc*)(@aiw), (j2*)(aix));
        return aiy;
    }

    /// <summary>
    /// Mode 0 in the nf* form, with lh in the slot after the nf*. The later a(sbyte*, ..., nf*,
    /// j2*) is mode 1 with lj.
    /// </summary>
    internal static unsafe int b(sbyte* to, sbyte* add, int @aiw, sbyte* aix, sbyte* aiy, nf* aiz, j2* aja)
    {
        int ajb = a((sbyte*)(to), (sbyte*)(add), @aiw, (sbyte*)(aix), (sbyte*)(aiy), (ne.a)(0), (nf*)(aiz), lh, (j2*)(aja));
        return ajb;
    }

    /// <summary>
    /// Mode 1 with a null nb*; the next overload is mode 2 with the caller's nb*.
    /// </summary>
    internal static unsafe int a(sbyte* to, sbyte* add, int @aiw, sbyte* aix, sbyte* aiy, nc* aiz, j2* aja)
    {
        int ajb = a((sbyte*)(to), (sbyte*)(add), @aiw, (sbyte*)(aix), (sbyte*)(aiy), (ne.a)(1), (nb*)null, (nc*)(aiz), (j2*)(aja));
        return ajb;
    }

    internal static unsafe int a(sbyte* to, sbyte* add, int @aiw, sbyte* aix, sbyte* aiy, nb* aiz, nc* aja, j2* ajb)
    {
        int ajc = a((sbyte*)(to), (sbyte*)(add), @aiw, (sbyte*)(aix), (sbyte*)(aiy), (ne.a)(2), (nb*)(aiz), (nc*)(aja), (j2*)(ajb));
        return ajc;
    }

    internal static unsafe int a(nf* to, sbyte* add, nc* @aiw, j2* aix)
    {
        int aiy = a((nf*)(to), lj, (sbyte*)(add), true, (nc*)(@aiw), (j2*)(aix));
        return aiy;
    }

    internal static unsafe int a(sbyte* to, sbyte* add, int @aiw, sbyte* aix, sbyte* aiy, nf* aiz, j2* aja)
    {
        int ajb = a((sbyte*)(to), (sbyte*)(add), @aiw, (sbyte*)(aix), (sbyte*)(aiy), (ne.a)(1), (nf*)(aiz), lj, (j2*)(aja));
        return ajb;
    }

    /// <summary>
    /// Reinterprets nc as ng and hands it to b(ng*).
    /// </summary>
    internal static unsafe void b(nc* to)
    {
        b((ng*)to);

        return;
    }

    /// <summary>
    /// Inverse of a(m7*, m7*): true when the two tree positions hold different node pointers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool b(m7* to, m7* add)
    {
        int @aix;
        if ((!a(to, add)))
        {
            @aix = 1;
        }
        else
        {
            @aix = 0;
        }

        bool @aiw = (@aix != 0);

        return @aiw;
    }

    /// <summary>
    /// Empties the tree. Frees every node reachable from the root (the head's offset-4 link), then
    /// points the head's root, leftmost (offset 0) and rightmost (offset 8) links back at the head
    /// itself and zeroes the count at container offset 4. The head node is kept, so the container
    /// stays usable.
    /// </summary>
    internal static unsafe void c(ng* to)
    {
        c(to, (nk*)(*((int*)f(to))));
        *((int*)f(to)) = (*((int*)h((nm*)(to))));
        *((int*)d(to)) = (*((int*)h((nm*)(to))));
        *((int*)e(to)) = (*((int*)h((nm*)(to))));
        *((int*)i((nm*)(to))) = 0;

        return;
    }

    /// <summary>
    /// End position: wraps the head node itself; adv below does the same.
    /// </summary>
    internal static unsafe m7* b(ng* to, m7* add)
    {
        a(add, (nk*)(*((int*)e((nm*)(to)))), d((nm*)(to)));
        m7* @aiw = add;

        return @aiw;
    }

    /// <summary>
    /// Inequality of two m9 positions through b(nh*, nh*).
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool c(nh* to, nh* add)
    {
        int @aix;
        if ((!b(to, add)))
        {
            @aix = 1;
        }
        else
        {
            @aix = 0;
        }

        bool @aiw = (@aix != 0);

        return @aiw;
    }

    /// <summary>
    /// Advances the position by one m9 record (320 bytes) and returns the same position.
    /// </summary>
    internal static unsafe nh* a(nh* to)
    {
        *((int*)to) = ((*((int*)to)) + 320);
        nh* add = (nh*)(to);

        return add;
    }

    /// <summary>
    /// Dereferences the position as an m9*.
    /// </summary>
    internal static unsafe m9* adx(nh* to)
    {
        m9* add = (m9*)(*((int*)to));

        return add;
    }

    /// <summary>
    /// Destroys every element from first (offset 0) up to last (offset 4) through aer, then sets
    /// last to first. The buffer and its capacity at offset 8 are kept, so later appends reuse
    /// them.
    /// </summary>
    internal static unsafe void a(nb* to)
    {
        b((nn*)(to));
        aer((nb*)(to), (m9*)(*((int*)aeo((nn*)(to)))), (m9*)(*((int*)aen((nn*)(to)))));
        *((int*)aen((nn*)(to))) = (*((int*)aeo((nn*)(to))));

        return;
    }

    /// <summary>
    /// Appends a copy of add. When add points into this vector's own live range, growth could move
    /// it, so its index (byte distance / 320) is computed first and the copy is taken from first +
    /// index*320 after any reallocation. Example: first 0x1000 and add 0x1280 give index 2; after a
    /// move to 0x5000 the source is 0x5280. In both branches last then moves forward 320 bytes.
    /// </summary>
    internal static unsafe void a(nb* to, m9* add)
    {
        if (adz((nb*)(to), ado(add)))
        {
            // The index is measured before the growth check, because growth may move the buffer.
            uint @aiw = (uint)((int)(((nint)(ado(add)) - (nint)(adp((m9*)(*((int*)aeo((nn*)(to))))))) / 320));
            // last equal to end of storage means no free slot, so b(nb*, 1) grows the buffer
            // before construction.
            if (((*((int*)aen((nn*)(to)))) == (*((int*)f((nn*)(to))))))
            {
                b((nb*)(to), 1u);
            }

            // This three-pointer a overload returns at once; see a(nb*, m9*, m9*).
            a((nb*)(to), (m9*)(*((int*)aen((nn*)(to)))), (m9*)(*((int*)aen((nn*)(to)))));
            // Re-reads the source at first + index*320 in the current buffer and copy-constructs
            // it at last.
            a(aep((nn*)(to)), adp((m9*)(*((int*)aen((nn*)(to))))), (m9*)((*((int*)aeo((nn*)(to)))) + (int)(@aiw * 320)));
            *((int*)aen((nn*)(to))) = ((*((int*)aen((nn*)(to)))) + 320);
        }
        else
        {
            if (((*((int*)aen((nn*)(to)))) == (*((int*)f((nn*)(to))))))
            {
                b((nb*)(to), 1u);
            }

            a((nb*)(to), (m9*)(*((int*)aen((nn*)(to)))), (m9*)(*((int*)aen((nn*)(to)))));
            // Copy-constructs add at the old last through afg.
            afg(aep((nn*)(to)), adp((m9*)(*((int*)aen((nn*)(to))))), add);
            *((int*)aen((nn*)(to))) = ((*((int*)aen((nn*)(to)))) + 320);
        }

        return;
    }

    /// <summary>
    /// End position: wraps last (offset 4) of the vector.
    /// </summary>
    internal static unsafe nh* b(nb* to, nh* add)
    {
        a((nh*)(add), (m9*)(*((int*)e((nn*)(to)))), (j0*)(c((nn*)(to))));
        nh* @aiw = add;

        return @aiw;
    }

    /// <summary>
    /// Begin position: wraps first (offset 0).
    /// </summary>
    internal static unsafe nh* a(nb* to, nh* add)
    {
        a((nh*)(add), (m9*)(*((int*)d((nn*)(to)))), (j0*)(c((nn*)(to))));
        nh* @aiw = add;

        return @aiw;
    }

    internal static unsafe sbyte* a(mn* to)
    {
        sbyte* add = a((mm*)(to));

        return add;
    }

    /// <summary>
    /// Three-way comparison of two records: each data pointer and its length from offset 16 go to
    /// the four-argument byte comparison a(sbyte*, uint, sbyte*, uint).
    /// </summary>
    internal static unsafe int a(j2* to, j2* add)
    {
        int @aiw = a(a((kp*)(to)), (uint)(*((int*)c((kp*)(to)))), a((kp*)(add)), (uint)(*((int*)c((kp*)(add)))));
        return @aiw;
    }

    /// <summary>
    /// End character position: data pointer plus the length at offset 16 of the kq view. a(j2*,
    /// mn*) below builds the begin position from the data pointer alone.
    /// </summary>
    internal static unsafe mn* b(j2* to, mn* add)
    {
        kq* @aiw = ade((kp*)(to));
        a(add, (sbyte*)((nint)(a(e((kp*)(to)), a(@aiw))) + (*((int*)((nint)(@aiw) + 16)))), (j0*)(@aiw));
        mn* @aix = add;

        return @aix;
    }

    internal static unsafe mn* a(j2* to, mn* add)
    {
        kq* @aiw = ade((kp*)(to));
        a(add, a(e((kp*)(to)), a(@aiw)), (j0*)(@aiw));
        mn* @aix = add;

        return @aix;
    }

    /// <summary>
    /// Calls d(j2*, uint) with 0; the replace routine at 2921 calls d with the new length.
    /// </summary>
    internal static unsafe void a(j2* to)
    {
        d((j2*)(to), 0u);

        return;
    }

    internal static unsafe nk* a(nj* to)
    {
        nk* add = (nk*)(*((int*)to));

        return add;
    }

    /// <summary>
    /// Two tree positions are equal when they hold the same node pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool a(m7* to, m7* add)
    {
        int @aix;
        if (((*((int*)to)) == (*((int*)add))))
        {
            @aix = 1;
        }
        else
        {
            @aix = 0;
        }

        bool @aiw = (@aix != 0);

        return @aiw;
    }

    internal static unsafe m7* a(m7* to, nk* add, nl* @aiw)
    {
        a((nj*)to, add, @aiw);
        return to;
    }

    /// <summary>
    /// Container offsets: i gives offset 4, the element count; e and h both give offset 0, the slot
    /// holding the head node.
    /// </summary>
    internal static unsafe uint* i(nm* to)
    {
        uint* add = (uint*)((nint)(f(to)) + 4);

        return add;
    }

    internal static unsafe nk** e(nm* to)
    {
        nk** add = (nk**)(d(to));

        return add;
    }

    internal static unsafe nk** h(nm* to)
    {
        nk** add = (nk**)(f(to));

        return add;
    }

    internal static unsafe nl* d(nm* to)
    {
        nl* add = b(b((nq*)(to)));

        return add;
    }

    internal static unsafe ku* c(nm* to)
    {
        ku* add = a((nq*)(to));

        return add;
    }

    /// <summary>
    /// Frees the head node held in the container's first slot through b(nm*, nk*); no other node is
    /// visited here.
    /// </summary>
    internal static unsafe void g(nm* to)
    {
        b((nm*)to, (nk*)(*((int*)h(to))));

        return;
    }

    /// <summary>
    /// Key of a node: the 24-byte record at node offset 16, returned unchanged by b(ng*, j2*).
    /// </summary>
    internal static unsafe j2* a(ng* to, nk* add)
    {
        j2* @aiw = b((ng*)to, (j2*)(p(add)));

        return @aiw;
    }

    /// <summary>
    /// Head links: f gives the root (offset 4), e the rightmost node (offset 8) and d the leftmost
    /// node (offset 0).
    /// </summary>
    internal static unsafe nk** f(ng* to)
    {
        nk** add = n((nk*)(*((int*)e((nm*)(to)))));

        return add;
    }

    internal static unsafe nk** e(ng* to)
    {
        nk** add = o((nk*)(*((int*)e((nm*)(to)))));

        return add;
    }

    internal static unsafe nk** d(ng* to)
    {
        nk** add = m((nk*)(*((int*)e((nm*)(to)))));

        return add;
    }

    /// <summary>
    /// Frees a subtree. For each real node (byte at 13 is zero), it recurses into the right child
    /// at offset 8, steps to the left child at offset 0, releases the key record with a(ns*, j2*),
    /// and passes the 40-byte node to a(ns*, nk*, 1). The left child is read before the node is
    /// released.
    /// </summary>
    internal static unsafe void c(ng* to, nk* add)
    {
        nk* @aiw = add;
        while (((*(l(@aiw))) == 0))
        {
            c(to, (nk*)(*((int*)o(@aiw))));
            @aiw = (nk*)(*((int*)m(@aiw)));
            a(aei((nm*)(to)), f(p(add)));
            a(aei((nm*)(to)), add, 1u);
            add = @aiw;
        }

        return;
    }

    /// <summary>
    /// Wraps the lower-bound node from a(ng*, j2*) in add and returns add.
    /// </summary>
    internal static unsafe m7* a(ng* to, m7* add, j2* @aiw)
    {
        a(add, a(to, @aiw), d((nm*)(to)));
        m7* @aix = add;

        return @aix;
    }

    internal static unsafe ng* a(ng* to, ku* add)
    {
        a((nm*)(to), add);
        return to;
    }

    /// <summary>
    /// Equal when both positions hold the same address; a(nh*, nh*) does nothing, so nothing else
    /// is checked.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool b(nh* to, nh* add)
    {
        a((nh*)(to), (nh*)(add));
        int @aix;
        if (((*((int*)to)) == (*((int*)add))))
        {
            @aix = 1;
        }
        else
        {
            @aix = 0;
        }

        bool @aiw = (@aix != 0);

        return @aiw;
    }

    internal static unsafe nh* a(nh* to, m9* add, j0* @aiw)
    {
        *((int*)to) = (int)(add);
        a((j1*)(to), (void*)(@aiw));
        return to;
    }

    /// <summary>
    /// Vector slots: aeo is first (offset 0), aen last (offset 4), f end of storage (offset 8). d,
    /// e and aeq read the same three slots through c(nn*).
    /// </summary>
    internal static unsafe m9** f(nn* to)
    {
        m9** add = (m9**)((nint)(a((nn*)(to))) + 8);

        return add;
    }

    internal static unsafe m9** e(nn* to)
    {
        m9** add = (m9**)((nint)(c((nn*)(to))) + 4);

        return add;
    }

    internal static unsafe m9** aen(nn* to)
    {
        m9** add = (m9**)((nint)(a((nn*)(to))) + 4);

        return add;
    }

    internal static unsafe m9** d(nn* to)
    {
        m9** add = (m9**)(c((nn*)(to)));

        return add;
    }

    internal static unsafe m9** aeo(nn* to)
    {
        m9** add = (m9**)(a((nn*)(to)));

        return add;
    }

    internal static unsafe no* c(nn* to)
    {
        no* add = b((nt*)(to));

        return add;
    }

    internal static unsafe np* aep(nn* to)
    {
        np* add = aez((nt*)(to));

        return add;
    }

    /// <summary>
    /// Calls the do-nothing a(j0*) with the vector's base.
    /// </summary>
    internal static unsafe void b(nn* to)
    {
        a((j0*)(a((nn*)(to))));

        return;
    }

    /// <summary>
    /// Ordering predicate: true when add sorts before aiw under aec. The ku* argument is not used.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool a(ku* to, j2* add, j2* @aiw)
    {
        bool @aix = aec((j2*)(add), (j2*)(@aiw));
        return @aix;
    }

    /// <summary>
    /// Returns without touching its arguments.
    /// </summary>
    internal static unsafe void a(nb* to, m9* add, m9* @aiw)
    {
        return;
    }

    /// <summary>
    /// Makes room for add more elements. Nothing happens when spare capacity, (end - last) / 320,
    /// already suffices. Otherwise e(nb*) is called when max_size minus size is smaller than add,
    /// and then the storage is reallocated to the capacity afb picks for size + add.
    /// </summary>
    internal static unsafe void b(nb* to, uint add)
    {
        if ((b((nb*)(to)) < add))
        {
            if (((d((nb*)(to)) - c((nb*)(to))) < add))
            {
                e((nb*)(to));
            }

            a((nb*)(to), afb((nb*)(to), (c((nb*)(to)) + add)));
        }

        return;
    }

    /// <summary>
    /// True when add lies in [first, last), i.e. points at a live element of this vector; the
    /// pointers are compared as unsigned values.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool adz(nb* to, m9* add)
    {
        int @aiw;
        if ((((nuint)add < (nuint)(adp((m9*)(*((int*)e((nn*)(to)))))))
                    && ((nuint)(adp((m9*)(*((int*)d((nn*)(to))))))) <= (nuint)add))
        {
            @aiw = 1;
        }
        else
        {
            @aiw = 0;
        }

        bool @aix = (@aiw != 0);

        return @aix;
    }

    /// <summary>
    /// Destroys each m9 from add up to, but not including, aiw through the element destroy chain.
    /// </summary>
    internal static unsafe void aer(nb* to, m9* add, m9* @aiw)
    {
        a(add, @aiw, aep((nn*)(to)));
        return;
    }

    /// <summary>
    /// Equality of two character positions, after the do-nothing compatibility check.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool c(mm* to, mm* add)
    {
        a((mm*)(to), (mm*)(add));
        int @aix;
        if (((*((int*)to)) == (*((int*)add))))
        {
            @aix = 1;
        }
        else
        {
            @aix = 0;
        }

        bool @aiw = (@aix != 0);

        return @aiw;
    }

    /// <summary>
    /// Distance in bytes between two character positions: 0x1005 minus 0x1002 gives 3.
    /// </summary>
    internal static unsafe int b(mm* to, mm* add)
    {
        a((mm*)(to), (mm*)(add));
        int @aiw = ((*((int*)to)) - (*((int*)add)));
        return @aiw;
    }

    internal static unsafe sbyte* a(mm* to)
    {
        sbyte* add = (sbyte*)(*((int*)to));

        return add;
    }

    /// <summary>
    /// Moves back by add, by moving forward by -add.
    /// </summary>
    internal static unsafe mn* b(mn* to, int add)
    {
        mn* @aiw = a((mn*)(to), -(add));
        return @aiw;
    }

    /// <summary>
    /// Pre-decrement: moves back one byte and returns the same position.
    /// </summary>
    internal static unsafe mn* aea(mn* to)
    {
        aes((mm*)(to));
        mn* add = (mn*)(to);

        return add;
    }

    internal static unsafe mn* a(mn* to, sbyte* add, j0* @aiw)
    {
        a((mm*)to, add, @aiw);
        return to;
    }

    /// <summary>
    /// Returns add unchanged through b(sbyte*); the kw argument is not used.
    /// </summary>
    internal static unsafe sbyte* a(kw* to, sbyte* add)
    {
        sbyte* @aiw = b((sbyte*)(add));

        return @aiw;
    }

    /// <summary>
    /// Forwards to a(kw*, kw*), with kp reinterpreted as kw.
    /// </summary>
    internal static unsafe void a(kp* to, kw* add)
    {
        a((kw*)(e(to)), (kw*)(add));

        return;
    }

    /// <summary>
    /// Compares two byte ranges that may differ in length. The common prefix, as long as the
    /// shorter range, decides when it differs; when it matches, the shorter range sorts first.
    /// Example: "abc" (3) against "abcd" (4) matches over 3 bytes and returns -1, while equal
    /// lengths with equal bytes return 0.
    /// </summary>
    internal static unsafe int a(sbyte* to, uint add, sbyte* @aiw, uint aix)
    {
        int aiy = default;
        int aiz = default;
        uint aja = default;
        uint ajb = default;
        if ((add < aix))
        {
            ajb = add;
        }
        else
        {
            ajb = aix;
        }

        aja = ajb;
        aiz = acn((sbyte*)(to), (sbyte*)(@aiw), aja);
        if ((aiz != 0))
        {
            aiy = aiz;
        }
        else
        {
            if ((add < aix))
            {
                aiy = -1;
            }
            else
            {
                if ((add > aix))
                {
                    aiy = 1;
                }
                else
                {
                    aiy = 0;
                }
            }
        }

        return aiy;
    }

    /// <summary>
    /// Length of the record, read from offset 16.
    /// </summary>
    internal static unsafe uint aee(j2* to)
    {
        uint add = (uint)(*((int*)c((kp*)(to))));

        return add;
    }

    internal static unsafe sbyte* b(sbyte* to)
    {
        sbyte* add = a((sbyte*)(to));

        return add;
    }

    /// <summary>
    /// Stores the node pointer, then passes the owner to the do-nothing a(j1*, void*).
    /// </summary>
    internal static unsafe nj* a(nj* to, nk* add, nl* @aiw)
    {
        *((int*)to) = (int)(add);
        a((j1*)(to), (void*)(@aiw));
        return to;
    }

    /// <summary>
    /// The nq, nr, nl and ns views below are reinterpretations of one address; none of them moves
    /// the pointer.
    /// </summary>
    internal static unsafe nr* b(nq* to)
    {
        nr* add = (nr*)(to);

        return add;
    }

    internal static unsafe ku* a(nq* to)
    {
        ku* add = (ku*)(to);

        return add;
    }

    internal static unsafe nl* b(nr* to)
    {
        nl* add = (nl*)(to);

        return add;
    }

    /// <summary>
    /// Releases aiw tree nodes through a(nu*, nk*, uint), which uses the 40-byte node size.
    /// </summary>
    internal static unsafe void a(ns* to, nk* add, uint @aiw)
    {
        a((nu*)to, add, @aiw);
    }

    internal static unsafe nl* f(nm* to)
    {
        nl* add = aex(aev((nq*)(to)));

        return add;
    }

    internal static unsafe ns* aei(nm* to)
    {
        ns* add = a(aev((nq*)(to)));

        return add;
    }

    /// <summary>
    /// Frees one node. The three link slots go through a destroy step that does nothing, then the
    /// 40-byte node goes to a(ns*, nk*, 1). The key record at offset 16 is not released here.
    /// </summary>
    internal static unsafe void b(nm* to, nk* add)
    {
        a((ns*)(aei(to)), b(m(add)));
        a((ns*)(aei(to)), b(n(add)));
        a((ns*)(aei(to)), b(o(add)));
        a((ns*)(aei(to)), add, 1u);

        return;
    }

    /// <summary>
    /// Node accessors: p and k give the key record at offset 16, o and j the right link at 8, n and
    /// i the parent at 4, m and h the left link at 0, l and g the stop byte at 13, d and a the byte
    /// at 12. 16 bytes of links and flags plus the 24-byte record make the 40 bytes each node is
    /// allocated with.
    /// </summary>
    internal static unsafe j2* p(nk* to)
    {
        j2* add = k(to);

        return add;
    }

    internal static unsafe nk** o(nk* to)
    {
        nk** add = j(to);

        return add;
    }

    internal static unsafe nk** n(nk* to)
    {
        nk** add = i(to);

        return add;
    }

    internal static unsafe nk** m(nk* to)
    {
        nk** add = h(to);

        return add;
    }

    internal static unsafe sbyte* l(nk* to)
    {
        sbyte* add = g(to);

        return add;
    }

    /// <summary>
    /// Returns add; the tree is not read.
    /// </summary>
    internal static unsafe j2* b(ng* to, j2* add)
    {
        j2* @aiw = aef((j2*)(add));

        return @aiw;
    }

    /// <summary>
    /// adv builds the end position (the head), and a(ng*, m7*) below the begin position (the
    /// leftmost node).
    /// </summary>
    internal static unsafe m7* adv(ng* to, m7* add)
    {
        a(add, (nk*)(*((int*)h((nm*)(to)))), f((nm*)(to)));
        m7* @aiw = add;

        return @aiw;
    }

    internal static unsafe m7* a(ng* to, m7* add)
    {
        a((m7*)(add), (nk*)(*((int*)d(to))), f((nm*)(to)));
        m7* @aiw = add;

        return @aiw;
    }

    internal static unsafe no* b(nt* to)
    {
        no* add = (no*)(to);

        return add;
    }

    internal static unsafe np* aez(nt* to)
    {
        np* add = (np*)(to);

        return add;
    }

    /// <summary>
    /// Compatibility check for two m9 positions; returns without doing anything.
    /// </summary>
    internal static unsafe void a(nh* to, nh* add)
    {
        return;
    }

    internal static unsafe no* a(nn* to)
    {
        no* add = a((nt*)(to));

        return add;
    }

    /// <summary>
    /// Chooses the new capacity: current capacity plus half, 0 when that would pass max_size, and
    /// never less than the requested count. Examples: capacity 10 needing 11 gives 15; capacity 0
    /// needing 1 gives 0, raised to 1; capacity 1 needing 2 gives 1, raised to 2.
    /// </summary>
    internal static unsafe uint afb(nb* to, uint add)
    {
        uint add2 = ady((nb*)(to));
        int aiy = default;
        // max_size - cap/2 < cap is the overflow-free form of cap + cap/2 > max_size.
        if (((d((nb*)(to)) - (add2 / 2u)) < add2))
        {
            aiy = 0;
        }
        else
        {
            aiy = ((int)((uint)(add2 + (add2 / 2u))));
        }

        add2 = (uint)aiy;
        // The requested count wins whenever growth by half is too small or was zeroed above.
        if ((add2 < add))
        {
            add2 = add;
        }

        uint @aix = add2;

        return @aix;
    }

    /// <summary>
    /// Maximum element count: 13421772 from aff, which is uint.MaxValue / 320 rounded down.
    /// </summary>
    internal static unsafe uint d(nb* to)
    {
        uint add = default;
        jq @aiw = default;
        add = a((np*)(afa((nn*)(to))), @aiw);
        return add;
    }

    /// <summary>
    /// Element count: (last - first) / 320. b below gives spare slots, (end - last) / 320, and ady
    /// gives capacity, (end - first) / 320.
    /// </summary>
    internal static unsafe uint c(nb* to)
    {
        uint add = (uint)((int)((nint)(*((int*)e((nn*)(to)))) - (nint)(*((int*)d((nn*)(to))))) / 320);

        return add;
    }

    internal static unsafe uint b(nb* to)
    {
        uint add = (uint)((int)((nint)(*((int*)aeq((nn*)(to)))) - (nint)(*((int*)e((nn*)(to))))) / 320);

        return add;
    }

    internal static unsafe void a(mm* to, mm* add)
    {
        return;
    }

    /// <summary>
    /// Moves the character position back one byte.
    /// </summary>
    internal static unsafe mm* aes(mm* to)
    {
        *((int*)to) = ((*((int*)to)) - 1);
        mm* add = (mm*)(to);

        return add;
    }

    internal static unsafe mm* a(mm* to, sbyte* add, j0* @aiw)
    {
        *((int*)to) = (int)(add);
        a((j1*)(to), (void*)(@aiw));
        return to;
    }

    /// <summary>
    /// Advances the character position by add; a negative add moves it back.
    /// </summary>
    internal static unsafe mn* a(mn* to, int add)
    {
        a((mm*)to, add);
        mn* @aiw = to;

        return @aiw;
    }

    internal static unsafe nr* aev(nq* to)
    {
        nr* add = (nr*)(to);

        return add;
    }

    internal static unsafe nl* aex(nr* to)
    {
        nl* add = (nl*)(to);

        return add;
    }

    internal static unsafe ns* a(nr* to)
    {
        ns* add = (ns*)(to);

        return add;
    }

    internal static unsafe j2* k(nk* to)
    {
        j2* add = (j2*)((nint)(to) + 16);

        return add;
    }

    internal static unsafe nk** j(nk* to)
    {
        nk** add = (nk**)((nint)(to) + 8);

        return add;
    }

    internal static unsafe nk** i(nk* to)
    {
        nk** add = (nk**)((nint)(to) + 4);

        return add;
    }

    internal static unsafe nk** h(nk* to)
    {
        nk** add = (nk**)(to);

        return add;
    }

    internal static unsafe sbyte* g(nk* to)
    {
        sbyte* add = (sbyte*)((nint)(to) + 13);

        return add;
    }

    /// <summary>
    /// Returns aiw nodes to a(void*, uint, uint) with the 40-byte node size.
    /// </summary>
    internal static unsafe void a(nu* to, nk* add, uint @aiw)
    {
        a((void*)(add), @aiw, 40u);

        return;
    }

    /// <summary>
    /// Stores aek's result in the head slot at container offset 0.
    /// </summary>
    internal static unsafe void aej(nm* to)
    {
        *((int*)h(to)) = (int)aek((nm*)(to));

        return;
    }

    internal static unsafe j2* aef(j2* to)
    {
        j2* add = (j2*)(to);

        return add;
    }

    internal static unsafe no* a(nt* to)
    {
        no* add = (no*)(to);

        return add;
    }

    /// <summary>
    /// Maximum m9 count through the nv chain; see aff.
    /// </summary>
    internal static unsafe uint a(np* to, jq @aiw)
    {
        uint add = a((nv*)(to));

        return add;
    }

    /// <summary>
    /// Releases aiw m9 slots at add through the 320-byte deallocation in a(nv*, m9*, uint).
    /// </summary>
    internal static unsafe void a(np* to, m9* add, uint @aiw)
    {
        a((nv*)to, add, @aiw);
    }

    /// <summary>
    /// Allocates add m9 slots through a(nv*, uint), which passes 320 bytes and the aligned flag.
    /// </summary>
    internal static unsafe m9* a(np* to, uint add)
    {
        m9* @aiw = a((nv*)(to), add);

        return @aiw;
    }

    internal static unsafe m9** aeq(nn* to)
    {
        m9** add = (m9**)((nint)(c((nn*)(to))) + 8);

        return add;
    }

    internal static unsafe np* afa(nn* to)
    {
        np* add = afd((nt*)(to));

        return add;
    }

    internal static unsafe uint ady(nb* to)
    {
        uint add = (uint)((int)((nint)(*((int*)aeq((nn*)(to)))) - (nint)(*((int*)d((nn*)(to))))) / 320);

        return add;
    }

    /// <summary>
    /// Advances the character position by add bytes and returns the same position.
    /// </summary>
    internal static unsafe mm* a(mm* to, int add)
    {
        *((int*)to) = ((*((int*)to)) + add);
        mm* @aiw = to;

        return @aiw;
    }

    /// <summary>
    /// Pre-increment of a tree position through the in-order successor b(nj*).
    /// </summary>
    internal static unsafe m7* b(m7* to)
    {
        b((nj*)(to));
        m7* add = to;

        return add;
    }

    internal static unsafe nk* f(nk* to)
    {
        nk* add = c(to);

        return add;
    }

    internal static unsafe nk* e(nk* to)
    {
        nk* add = b(to);

        return add;
    }

    internal static unsafe sbyte* d(nk* to)
    {
        sbyte* add = a((nk*)(to));

        return add;
    }

    /// <summary>
    /// Right rotation around add: its left child (offset 0) takes add's place. The child's right
    /// subtree becomes add's left subtree, and the child takes over add's parent and that parent's
    /// link to add, or the root slot at the head's offset 4 when add was the root. add then becomes
    /// the child's right child. In-order sequence is unchanged.
    /// </summary>
    internal static unsafe void b(ng* to, nk* add)
    {
        nk* @aiw = (nk*)(*((int*)m(add)));
        *((int*)m(add)) = (*((int*)o(@aiw)));
        // The moved subtree's parent link is updated only when it is a real node; the stop node's
        // parent link is left alone.
        if (((*(l((nk*)(*((int*)o(@aiw)))))) == 0))
        {
            *((int*)n((nk*)(*((int*)o(@aiw))))) = (int)(add);
        }

        *((int*)n(@aiw)) = (*((int*)n(add)));
        // If add was the root, the head's offset-4 slot now names the rotated child.
        if ((((nint)add != (nint)(nuint)(uint)(*((int*)f(to))))))
        {
            if ((((nint)add != (nint)(nuint)(uint)(*((int*)o((nk*)((*((int*)n(add))))))))))
            {
                *((int*)m((nk*)((*((int*)n(add)))))) = (int)(@aiw);
            }
            else
            {
                *((int*)o((nk*)((*((int*)n(add)))))) = (int)(@aiw);
            }
        }
        else
        {
            *((int*)f(to)) = (int)(@aiw);
        }

        *((int*)o(@aiw)) = (int)(add);
        *((int*)n(add)) = (int)(@aiw);

        return;
    }

    /// <summary>
    /// Left rotation, the mirror of b(ng*, nk*): add's right child (offset 8) rises into add's
    /// place, and add becomes that child's left child.
    /// </summary>
    internal static unsafe void ael(ng* to, nk* add)
    {
        nk* @aiw = (nk*)(*((int*)o(add)));
        *((int*)o(add)) = (*((int*)m(@aiw)));
        if (((*(l((nk*)(*((int*)m(@aiw)))))) == 0))
        {
            *((int*)n((nk*)(*((int*)m(@aiw))))) = (int)(add);
        }

        *((int*)n(@aiw)) = (*((int*)n(add)));
        if ((((nint)add != (nint)(nuint)(uint)(*((int*)f(to))))))
        {
            if ((((nint)add != (nint)(nuint)(uint)(*((int*)m((nk*)((*((int*)n(add))))))))))
            {
                *((int*)o((nk*)((*((int*)n(add)))))) = (int)(@aiw);
            }
            else
            {
                *((int*)m((nk*)((*((int*)n(add)))))) = (int)(@aiw);
            }
        }
        else
        {
            *((int*)f(to)) = (int)(@aiw);
        }

        *((int*)m(@aiw)) = (int)(add);
        *((int*)n(add)) = (int)(@aiw);

        return;
    }

    internal static unsafe np* afd(nt* to)
    {
        np* add = (np*)(to);

        return add;
    }

    /// <summary>
    /// Maximum m9 count, taken from aff.
    /// </summary>
    internal static unsafe uint a(nv* to)
    {
        uint add = aff((nv*)(to));

        return add;
    }

    /// <summary>
    /// Allocates add records of 320 bytes with the aligned flag: 12 records (3840 bytes) come back
    /// unaligned, 13 (4160 bytes) on a 32-byte boundary.
    /// </summary>
    internal static unsafe m9* a(nv* to, uint add)
    {
        m9* @aiw = (m9*)(a(add, 320u, true));

        return @aiw;
    }

    /// <summary>
    /// Returns aiw 320-byte records to a(void*, uint, uint).
    /// </summary>
    internal static unsafe void a(nv* to, m9* add, uint @aiw)
    {
        a((void*)(add), @aiw, 320u);

        return;
    }

    /// <summary>
    /// In-order successor, updated in place. From a real node with a real right child, it moves to
    /// that subtree's leftmost node. Otherwise it climbs while it is its parent's right child and
    /// stops at the first ancestor reached from the left; leaving the rightmost node climbs to the
    /// head, which is end.
    /// </summary>
    internal static unsafe nj* b(nj* to)
    {
        nk* add = default(nk*);
        // Only a real node can advance; when the position is already the head, it stays put.
        if (((*(g((nk*)(*((int*)to))))) == 0))
        {
            if (((*(g((nk*)(*((int*)j((nk*)(*((int*)to)))))))) == 0))
            {
                *((int*)to) = (int)(c((nk*)(*((int*)j((nk*)(*((int*)to)))))));
            }
            else
            {
                while (true)
                {
                    add = (nk*)(*((int*)i((nk*)(*((int*)to)))));
                    // The climb stops at the head or at the first ancestor whose right child is
                    // not the node just left.
                    if ((((*(g(add))) != 0) || ((*((int*)to)) != (*((int*)j(add))))))
                    {
                        break;
                    }

                    *((int*)to) = (int)(add);
                }

                *((int*)to) = (int)(add);
            }
        }

        nj* @aiw = to;
        return @aiw;
    }

    /// <summary>
    /// Leftmost node under to: follows offset-0 links while the next node is real.
    /// </summary>
    internal static unsafe nk* c(nk* to)
    {
        while (((*(g((nk*)(*((int*)h(to)))))) == 0))
        {
            to = (nk*)(*((int*)h(to)));
        }

        nk* add = to;

        return add;
    }

    /// <summary>
    /// Rightmost node under to: follows offset-8 links the same way.
    /// </summary>
    internal static unsafe nk* b(nk* to)
    {
        while (((*(g((nk*)(*((int*)j(to)))))) == 0))
        {
            to = (nk*)(*((int*)j(to)));
        }

        nk* add = to;

        return add;
    }

    internal static unsafe sbyte* a(nk* to)
    {
        sbyte* add = (sbyte*)((nint)(to) + 12);

        return add;
    }

    /// <summary>
    /// Allocates add 40-byte nodes.
    /// </summary>
    internal static unsafe nk* a(ns* to, uint add)
    {
        nk* @aiw = a((nu*)(to), add);

        return @aiw;
    }

    /// <summary>
    /// 13421772 is uint.MaxValue / 320 rounded down: the most 320-byte records whose byte count
    /// fits in a uint.
    /// </summary>
    internal static unsafe uint aff(nv* to)
    {
        uint add = 13421772;

        return add;
    }

    /// <summary>
    /// Node allocation with the aligned flag. A node is 40 bytes, so only requests of 103 or more
    /// nodes (4120 bytes) would take the aligned path.
    /// </summary>
    internal static unsafe nk* a(nu* to, uint add)
    {
        nk* @aiw = (nk*)(a(add, 40u, true));

        return @aiw;
    }

    /// <summary>
    /// Passes false and the key to the five-argument overload, which fills add, then returns add.
    /// </summary>
    internal static unsafe nw* a(ng* to, nw* add, j2* @aiw)
    {
        nw* aix = default(nw*);
        jq aiy = default;

        a((ng*)to, (nw*)(add), false, (j2*)(@aiw), aiy);
        aix = add;

        return aix;
    }

    internal static unsafe m9* ado(m9* to)
    {
        m9* add = to;

        return add;
    }

    internal static unsafe m9* adp(m9* to)
    {
        m9* add = to;

        return add;
    }

    /// <summary>
    /// Construction helpers: a places a copy of aiw at add through afs, and afg forwards through
    /// afr and aft.
    /// </summary>
    internal static unsafe void a(np* to, m9* add, m9* @aiw)
    {
        a((nv*)to, add, c(@aiw));
        return;
    }

    internal static unsafe void afg(np* to, m9* add, m9* @aiw)
    {
        afr((nv*)to, add, a(@aiw));
        return;
    }

    /// <summary>
    /// Negation of afi. afi always returns true through a(kx*, kx*), so this always returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool b(kw* to, kw* add)
    {
        int @aix;
        if ((!afi((kw*)(to), (kw*)(add))))
        {
            @aix = 1;
        }
        else
        {
            @aix = 0;
        }

        bool @aiw = (@aix != 0);

        return @aiw;
    }

    internal static unsafe j2* f(j2* to)
    {
        j2* add = default(j2*);
        add = (j2*)(to);

        return add;
    }

    /// <summary>
    /// Releases the key record through afz, which calls b(j2*, 0u).
    /// </summary>
    internal static unsafe void a(ns* to, j2* add)
    {
        a((nu*)to, add);
        return;
    }

    /// <summary>
    /// Lower bound. Starts at the root, with the head as the running answer. At each real node, a
    /// key sorting before add sends the walk right; otherwise the node becomes the answer and the
    /// walk goes left. The result is the first node whose key is not less than add, or the head
    /// when every key is less.
    /// </summary>
    internal static unsafe nk* a(ng* to, j2* add)
    {
        nk* aiw = (nk*)(*((int*)f(to)));
        nk* aix = (nk*)(*((int*)e((nm*)(to))));
        // In an empty tree the root link is the head itself, so the loop does not run and the head
        // is returned.
        while (((*(l(aiw)))) == 0)
        {
            // The test is true when the current node's key sorts before add.
            if (a(to, a(to, aiw), add))
            {
                aiw = (nk*)(*((int*)o(aiw)));
            }
            else
            {
                aix = (nk*)(aiw);
                aiw = (nk*)(*((int*)m(aiw)));
            }
        }

        nk* aiy = (nk*)(aix);

        return aiy;
    }

    /// <summary>
    /// Less-than over records: true when a(j2*, j2*) returns a negative result.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool aec(j2* to, j2* add)
    {
        int @aix;
        if (((a((j2*)(to), (j2*)(add))) < 0))
        {
            @aix = 1;
        }
        else
        {
            @aix = 0;
        }

        bool @aiw = (@aix != 0);

        return @aiw;
    }

    /// <summary>
    /// Destroys the m9 range [to, add) element by element; the jv tag is an empty default value.
    /// </summary>
    internal static unsafe void a(m9* to, m9* add, np* @aiw)
    {
        jv @aix = default;
        a(to, add, @aiw, @aix);
        return;
    }

    /// <summary>
    /// Forwards with a default k0. The called overload passes add through a(kw*) and on to afj.
    /// </summary>
    internal static unsafe void a(kw* to, kw* add)
    {
        k0 @aiw = default;
        a((kw*)(to), (kw*)(add), @aiw);

        return;
    }

    /// <summary>
    /// Identity helper for raw byte pointers.
    /// </summary>
    internal static unsafe sbyte* a(sbyte* to)
    {
        sbyte* add = default(sbyte*);
        add = (sbyte*)(to);

        return add;
    }

    internal static unsafe nk** b(nk** to)
    {
        nk** add = default(nk**);
        add = (nk**)(to);

        return add;
    }

    internal static unsafe void a(ns* to, nk** add)
    {
        a((nu*)to, add);
        return;
    }

    /// <summary>
    /// Builds the tree's base. The ku and js arguments go through identity helpers, and the nr part
    /// is set up by a(nr*, js), which zeroes its two 4-byte slots.
    /// </summary>
    internal static unsafe nq* a(nq* to, jt add, ku* @aiw, js* aix)
    {
        a((ku*)(@aiw));
        a((nr*)(to), *a((js*)(aix)));

        return to;
    }

    /// <summary>
    /// Passes the three m9 pointers and the allocator view to b(m9*, m9*, m9*, np*) and returns its
    /// result.
    /// </summary>
    internal static unsafe m9* a(nb* to, m9* add, m9* @aiw, m9* aix)
    {
        m9* aiy = b((m9*)(add), (m9*)(@aiw), (m9*)(aix), (np*)(aep((nn*)(to))));
        return aiy;
    }

    internal static unsafe void a(ns* to, nk** add, nk** @aiw)
    {
        a((nu*)to, add, a(@aiw));
        return;
    }

    /// <summary>
    /// Compares two keys through the container's predicate view.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool a(ng* to, j2* add, j2* @aiw)
    {
        bool aix = a((nq*)(c((nm*)(to))), (j2*)(add), (j2*)(@aiw));
        return aix;
    }

    /// <summary>
    /// Clears a byte vector. The do-nothing destroy hook runs, a(nx*, byte*, byte*) receives
    /// [first, last), and last is set to first; the buffer and its capacity remain.
    /// </summary>
    internal static unsafe void e(nx* to)
    {
        e((nz*)to);
        a((nx*)(to), (byte*)(*((int*)f((nz*)(to)))), (byte*)(*((int*)g((nz*)(to)))));
        *((int*)g((nz*)(to))) = (*((int*)f((nz*)(to))));

        return;
    }

    /// <summary>
    /// Byte count of the vector: last (offset 4) minus first (offset 0).
    /// </summary>
    internal static unsafe uint a(nx* to)
    {
        uint add = (uint)((*((int*)c((nz*)(to)))) - (*((int*)b((nz*)(to)))));

        return add;
    }

    /// <summary>
    /// Releases the byte buffer through afm.
    /// </summary>
    internal static unsafe void c(nx* to)
    {
        afm((nx*)to);

        return;
    }

    internal static unsafe nx* b(nx* to)
    {
        d((nz*)to);
        return to;
    }

    internal static unsafe byte* a(ny* to)
    {
        byte* add = a((n0*)to);

        return add;
    }

    /// <summary>
    /// Byte vector slots: b and f give first (offset 0), c and g last (offset 4), afn end of
    /// storage (offset 8).
    /// </summary>
    internal static unsafe byte** c(nz* to)
    {
        byte** add = (byte**)((nint)(a((nz*)(to))) + 4);

        return add;
    }

    internal static unsafe byte** g(nz* to)
    {
        byte** add = (byte**)((nint)(afo((nz*)(to))) + 4);

        return add;
    }

    internal static unsafe byte** b(nz* to)
    {
        byte** add = (byte**)(a((nz*)(to)));

        return add;
    }

    internal static unsafe byte** f(nz* to)
    {
        byte** add = (byte**)(afo((nz*)(to)));

        return add;
    }

    internal static unsafe void e(nz* to)
    {
        a((j0*)(afo((nz*)(to))));

        return;
    }

    internal static unsafe nz* d(nz* to)
    {
        js add = default(js);
        a((n3*)(to), add);
        return to;
    }

    /// <summary>
    /// Frees the byte buffer when first is non-null. It destroys [first, last), passes first and
    /// the capacity (end - first bytes) to the 1-byte-element deallocator, then zeroes all three
    /// slots, so a repeat call finds null and does nothing.
    /// </summary>
    internal static unsafe void afm(nx* to)
    {
        if (((*((int*)f((nz*)(to)))) != 0))
        {
            e((nz*)to);
            a((nx*)(to), (byte*)(*((int*)f((nz*)(to)))), (byte*)(*((int*)g((nz*)(to)))));
            a((n1*)(afp((nz*)(to))), (byte*)(*((int*)f((nz*)(to)))), (uint)((*((int*)afn((nz*)(to)))) - (*((int*)f((nz*)(to))))));
            *((int*)f((nz*)(to))) = 0;
            *((int*)g((nz*)(to))) = 0;
            *((int*)afn((nz*)(to))) = 0;
        }

        return;
    }

    /// <summary>
    /// Destroy hook for bytes; with a default k0 it reaches an overload that returns at once.
    /// </summary>
    internal static unsafe void a(nx* to, byte* add, byte* @aiw)
    {
        a((byte*)(add), (byte*)(@aiw), (n1*)(afp((nz*)(to))));
        return;
    }

    /// <summary>
    /// Begin position of the byte vector.
    /// </summary>
    internal static unsafe ny* a(nx* to, ny* add)
    {
        a((ny*)(add), (byte*)(*((int*)f((nz*)(to)))), (j0*)(afo((nz*)(to))));
        ny* @aiw = add;

        return @aiw;
    }

    internal static unsafe int a(mn* to, mm* add)
    {
        int @aiw = b((mm*)(to), (mm*)(add));
        return @aiw;
    }

    /// <summary>
    /// Dereferences a byte position.
    /// </summary>
    internal static unsafe byte* a(n0* to)
    {
        byte* add = (byte*)(*((int*)to));

        return add;
    }

    internal static unsafe ny* a(ny* to, byte* add, j0* @aiw)
    {
        a((n0*)to, add, @aiw);
        return to;
    }

    /// <summary>
    /// Frees aiw bytes through a(n4*, byte*, uint), with element size 1.
    /// </summary>
    internal static unsafe void a(n1* to, byte* add, uint @aiw)
    {
        a((n4*)to, add, @aiw);

        return;
    }

    internal static unsafe byte** afn(nz* to)
    {
        byte** add = (byte**)((nint)(afo((nz*)(to))) + 8);

        return add;
    }

    internal static unsafe n2* a(nz* to)
    {
        n2* add = a((n3*)(to));

        return add;
    }

    internal static unsafe n2* afo(nz* to)
    {
        n2* add = b((n3*)(to));

        return add;
    }

    internal static unsafe n1* afp(nz* to)
    {
        n1* add = afq((n3*)(to));

        return add;
    }

    /// <summary>
    /// Replaces n characters at off in to with srcN characters starting at srcOff in aix. Both
    /// offsets are range-checked first, and both counts are clamped to what remains. If the new
    /// length would reach uint.MaxValue, acw is called. The tail after the replaced range is
    /// shifted to its new place, and the buffer grows first when the result is longer.
    /// </summary>
    internal static unsafe j2* a(j2* to, uint add, uint @aiw, j2* aix, uint aiy, uint aiz)
    {
        a((j2*)to, add);
        a((j2*)aix, aiy);
        @aiw = a((j2*)to, add, @aiw);
        aiz = a((j2*)aix, aiy, aiz);
        // Written as uint.MaxValue - srcN <= length - n so the check cannot overflow itself:
        // length 10, n 2 and srcN 5 compare 4294967290 with 8.
        if ((4294967295 - aiz)
                    <= ((uint)(*((int*)adc((kp*)(to))) - (int)@aiw)))
        {
            // acw is reached only when the new length would not fit.
            acw((j2*)to);
        }

        // aja is the tail length after the replaced range; ajb is the new total length.
        uint aja = ((uint)(*((int*)adc((kp*)(to))))
                    - @aiw - add);
        uint ajb = ((uint)(*((int*)adc((kp*)(to))))
                    + aiz - @aiw);
        // Grows only when the result is longer; a shorter result keeps the current buffer.
        if (((uint)(*((int*)adc((kp*)(to))))
                    < ajb))
        {
            a((j2*)(to), ajb, false);
        }

        // Equal sizes need no shifting: the source bytes are copied straight over the replaced
        // range.
        if ((aiz == @aiw))
        {
            a((sbyte*)((nint)(d((kp*)(to))) + (int)add), (sbyte*)((nint)(a((kp*)(aix))) + (int)aiy), aiz);
        }
        else
        {
            // Two different records cannot overlap, so the tail moves first and the source is
            // copied afterwards.
            if ((((nint)to != (nint)aix)))
            {
                a((sbyte*)((nint)(d((kp*)(to))) + (int)add + (int)aiz),
                                        (sbyte*)((nint)(d((kp*)(to))) + (int)add + (int)@aiw), aja);
                b((sbyte*)((nint)(d((kp*)(to))) + (int)add),
                                        (sbyte*)((nint)(a((kp*)(aix))) + (int)aiy), aiz);
            }
            else
            {
                // Same record, shrinking: the source is copied before the tail moves, while it
                // still sits at srcOff.
                if ((aiz < @aiw))
                {
                    a((sbyte*)((nint)(d((kp*)(to))) + (int)add),
                                        (sbyte*)((nint)(d((kp*)(to))) + (int)aiy), aiz);
                    a((sbyte*)((nint)(d((kp*)(to))) + (int)add + (int)aiz),
                                        (sbyte*)((nint)(d((kp*)(to))) + (int)add + (int)@aiw), aja);
                }
                else
                {
                    // Same record, growing, with the source at or before off: the tail shift does
                    // not touch the source, so shift first, then copy.
                    if ((aiy <= add))
                    {
                        a((sbyte*)((nint)(d((kp*)(to))) + (int)add + (int)aiz),
                                        (sbyte*)((nint)(d((kp*)(to))) + (int)add + (int)@aiw), aja);
                        a((sbyte*)((nint)(d((kp*)(to))) + (int)add),
                                        (sbyte*)((nint)(d((kp*)(to))) + (int)aiy), aiz);
                    }
                    else
                    {
                        // The source lies entirely after the replaced range, and the tail shift
                        // moves it right by srcN - n, so it is read from srcOff + srcN - n.
                        // Example: in "abcdef", replacing 1 character at 1 with 2 characters at 3
                        // ("de"): the tail "cdef" moves from 2 to 3, then "de" is read from 4,
                        // giving "adecdef".
                        if (((add + @aiw) <= aiy))
                        {
                            a((sbyte*)((nint)(d((kp*)(to))) + (int)add + (int)aiz),
                                        (sbyte*)((nint)(d((kp*)(to))) + (int)add + (int)@aiw), aja);
                            a((sbyte*)((nint)(d((kp*)(to))) + (int)add),
                                        (sbyte*)((nint)(d((kp*)(to))) + (int)(aiy + aiz - @aiw)), aiz);
                        }
                        else
                        {
                            // The source straddles the end of the replaced range. Its first n
                            // bytes are copied into place before the shift, the tail moves, and
                            // the remaining srcN - n bytes are read from srcOff + srcN, where the
                            // shift left them.
                            a((sbyte*)((nint)(d((kp*)(to))) + (int)add),
                                        (sbyte*)((nint)(d((kp*)(to))) + (int)aiy), @aiw);
                            a((sbyte*)((nint)(d((kp*)(to))) + (int)add + (int)aiz),
                                        (sbyte*)((nint)(d((kp*)(to))) + (int)add + (int)@aiw), aja);
                            a((sbyte*)((nint)(d((kp*)(to))) + (int)add + (int)@aiw),
                                        (sbyte*)((nint)(d((kp*)(to))) + (int)aiy + (int)aiz), (uint)(aiz - @aiw));
                        }
                    }
                }
            }
        }

        // The new length ajb goes to d(j2*, uint) before to is returned.
        d((j2*)(to), ajb);
        j2* ajc = to;

        return ajc;
    }

    internal static unsafe n2* a(n3* to)
    {
        n2* add = (n2*)(to);

        return add;
    }

    internal static unsafe n2* b(n3* to)
    {
        n2* add = (n2*)(to);

        return add;
    }

    internal static unsafe n1* afq(n3* to)
    {
        n1* add = (n1*)(to);

        return add;
    }

    internal static unsafe n0* a(n0* to, byte* add, j0* @aiw)
    {
        *((int*)to) = (int)(add);
        a((j1*)(to), (void*)(@aiw));
        return to;
    }

    /// <summary>
    /// Hands the block to a(void*, uint, uint) with element size 1.
    /// </summary>
    internal static unsafe void a(n4* to, byte* add, uint @aiw)
    {
        a((void*)(add), @aiw, 1u);

        return;
    }

    internal static unsafe m9* c(m9* to)
    {
        m9* add = to;

        return add;
    }

    /// <summary>
    /// Placement helpers: afs and aft receive the target slot and the source record.
    /// </summary>
    internal static unsafe void a(nv* to, m9* add, m9* @aiw)
    {
        afs((nv*)to, add, c(@aiw));
        return;
    }

    internal static unsafe m9* a(m9* to)
    {
        m9* add = to;

        return add;
    }

    internal static unsafe void afr(nv* to, m9* add, m9* @aiw)
    {
        aft((nv*)to, add, a(@aiw));
        return;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool afi(kw* to, kw* add)
    {
        bool @aiw = a((kx*)(to), (kx*)(add));
        return @aiw;
    }

    internal static unsafe void a(nu* to, j2* add)
    {
        afz((nu*)to, add);

        return;
    }

    /// <summary>
    /// Walks [to, add) in 320-byte steps and destroys each m9. to equal to add does nothing;
    /// otherwise add must lie a whole number of records after to.
    /// </summary>
    internal static unsafe void a(m9* to, m9* add, np* @aiw, jv aix)
    {
        while ((((nint)to != (nint)add)))
        {
            a((np*)(@aiw), (m9*)(adp((m9*)(to))));
            to = (m9*)((nint)(to) + 320);
        }

        return;
    }

    internal static unsafe void a(kw* to, kw* add, k0 @aiw)
    {
        afj((kw*)to, (kw*)(a((kw*)(add))));
        return;
    }

    internal static unsafe void a(nu* to, nk** add)
    {
        aga((nu*)to, add);

        return;
    }

    /// <summary>
    /// Sets up the node allocator view, which does nothing, and zeroes the two slots of the nl
    /// part.
    /// </summary>
    internal static unsafe nr* a(nr* to, js add)
    {
        a((ns*)(to));
        a((nl*)(to));

        return to;
    }

    internal static unsafe nk** a(nk** to)
    {
        nk** add = default(nk**);
        add = (nk**)(to);

        return add;
    }

    internal static unsafe void a(nu* to, nk** add, nk** @aiw)
    {
        agb((nu*)to, add, (nk**)(a((nk**)(@aiw))));

        return;
    }

    /// <summary>
    /// Sets up a byte vector base: the allocator view is left as is, then a(n2*) sets first, last
    /// and end to zero.
    /// </summary>
    internal static unsafe n3* a(n3* to, js add)
    {
        a((n1*)(to));
        a((n2*)(to));

        return to;
    }

    internal static unsafe void a(byte* to, byte* add, n1* @aiw)
    {
        k0 @aix = default;
        a((byte*)(to), (byte*)(add), (n1*)(@aiw), @aix);

        return;
    }

    internal static unsafe n2* a(n2* to)
    {
        *((int*)to) = 0;
        *((int*)((nint)(to) + 4)) = 0;
        *((int*)((nint)(to) + 8)) = 0;

        return to;
    }

    internal static unsafe n1* a(n1* to)
    {
        a((n4*)(to));

        return to;
    }

    /// <summary>
    /// Pre-decrement of a tree position through aeh.
    /// </summary>
    internal static unsafe m7* a(m7* to)
    {
        aeh((nj*)(to));

        m7* add = to;

        return add;
    }

    internal static unsafe nl* a(nl* to)
    {
        *((int*)to) = 0;
        *((int*)((nint)(to) + 4)) = 0;

        return to;
    }

    internal static unsafe ns* a(ns* to)
    {
        a((nu*)(to));

        return to;
    }

    internal static unsafe ku* b(nm* to)
    {
        ku* add = aew((nq*)(to));

        return add;
    }

    internal static unsafe void a(ng* to, jq @aiw)
    {
        return;
    }

    /// <summary>
    /// Passes add through a(kw*) and returns to.
    /// </summary>
    internal static unsafe kw* afj(kw* to, kw* add)
    {
        a((kw*)(add));
        kw* @aiw = to;

        return @aiw;
    }

    /// <summary>
    /// In-order predecessor, updated in place. From the head it moves to the head's offset-8 link,
    /// the rightmost node, so stepping back from end gives the last element. From a node with a
    /// real left child it goes to that subtree's rightmost node; otherwise it climbs while it is
    /// its parent's left child and takes the first ancestor reached from the right.
    /// </summary>
    internal static unsafe nj* aeh(nj* to)
    {
        nk* add = default(nk*);
        // A nonzero stop byte means the position is the head, i.e. end.
        if (((*(g((nk*)(*((int*)to))))) != 0))
        {
            *((int*)to) = (*((int*)j((nk*)(*((int*)to)))));
        }
        else
        {
            if (((*(g((nk*)(*((int*)h((nk*)(*((int*)to)))))))) == 0))
            {
                *((int*)to) = (int)(b((nk*)(*((int*)h((nk*)(*((int*)to)))))));
            }
            else
            {
                while (true)
                {
                    add = (nk*)(*((int*)i((nk*)(*((int*)to)))));
                    if ((((*(g(add))) != 0) || ((*((int*)to)) != (*((int*)h(add))))))
                    {
                        break;
                    }

                    *((int*)to) = (int)(add);
                }

                if (((*(g((nk*)(*((int*)to))))) == 0))
                {
                    *((int*)to) = (int)(add);
                }
            }
        }

        nj* @aiw = to;

        return @aiw;
    }

    internal static unsafe ku* aew(nq* to)
    {
        ku* add = (ku*)(to);

        return add;
    }

    internal static unsafe nu* a(nu* to)
    {
        return to;
    }

    internal static unsafe n4* a(n4* to)
    {
        return to;
    }

    /// <summary>
    /// Always true; afi and b(kw*, kw*) depend on this value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool a(kx* to, kx* add)
    {
        bool @aiw = true;
        return @aiw;
    }

    /// <summary>
    /// Releases a record by calling b(j2*, 0u).
    /// </summary>
    internal static unsafe void afz(nu* to, j2* add)
    {
        b((j2*)(add), 0u);
        return;
    }

    internal static unsafe void a(np* to, m9* add)
    {
        a((nv*)(to), (m9*)(add));
        return;
    }

    internal static unsafe void aga(nu* to, nk** add)
    {
        return;
    }

    internal static unsafe m9* afw(m9* to)
    {
        m9* add = to;

        return add;
    }

    internal static unsafe m9** a(m9** to, m9* add)
    {
        *((int*)to) = (int)(add);
        m9** @aiw = to;

        return @aiw;
    }

    /// <summary>
    /// Stores the pointer held at aiw into slot add. a(4u, add) just returns add, so the null
    /// branch is taken only when add itself is null, and then nothing is written.
    /// </summary>
    internal static unsafe void agb(nu* to, nk** add, nk** @aiw)
    {
        nk** aix = (nk**)(a(4u, (void*)(add)));
        nk** aiy = default(nk**);
        if ((aix != null))
        {
            *((int*)aix) = (*((int*)a((nk**)(@aiw))));
            aiy = aix;
        }
        else
        {
            aiy = (nk**)0;
        }

        return;
    }

    internal static unsafe void a(byte* to, byte* add, n1* @aiw, k0 aix)
    {
        return;
    }

    /// <summary>
    /// Maximum node count: 107374182 from agg, which is uint.MaxValue / 40 rounded down for 40-byte
    /// nodes.
    /// </summary>
    internal static unsafe uint adu(ng* to)
    {
        uint add = default;
        jq @aiw = default;
        add = a((ns*)(age((nm*)(to))), @aiw);
        return add;
    }

    internal static unsafe uint a(ns* to, jq @aiw)
    {
        uint add = agf((nu*)(to));

        return add;
    }

    internal static unsafe ns* age(nm* to)
    {
        ns* add = afc(b((nq*)(to)));

        return add;
    }

    internal static unsafe ns* afc(nr* to)
    {
        ns* add = (ns*)(to);

        return add;
    }

    internal static unsafe uint agf(nu* to)
    {
        uint add = agg((nu*)(to));

        return add;
    }

    internal static unsafe uint agg(nu* to)
    {
        uint add = 107374182;

        return add;
    }

    /// <summary>
    /// Creates a node for the key through a(nm*, j2*) and returns it.
    /// </summary>
    internal static unsafe nk* a(ng* to, jq @aiw, j2* aix)
    {
        nk* aiy = a((nm*)(to), acx((j2*)(aix)));

        return aiy;
    }

    internal static unsafe m7* afe(m7* to)
    {
        m7* add = to;

        return add;
    }

    internal static unsafe bool* a(bool* to)
    {
        bool* add = to;

        return add;
    }

    internal static unsafe m7* agc(m7* to)
    {
        m7* add = to;

        return add;
    }

    internal static unsafe void a(nv* to, m9* add)
    {
        agi((nv*)to, add);

        return;
    }

    internal static unsafe m9* adq(m9* to)
    {
        m9* add = to;

        return add;
    }

    /// <summary>
    /// Destroys an m9 in place with flags 0, so its memory is not released.
    /// </summary>
    internal static unsafe void agi(nv* to, m9* add)
    {
        a((m9*)(add), 0u);

        return;
    }

    /// <summary>
    /// Builds a copy at add through afu and afv.
    /// </summary>
    internal static unsafe void afh(np* to, m9* add, m9* @aiw)
    {
        afu((nv*)to, add, afx(@aiw));
        return;
    }

    /// <summary>
    /// Destroys the m9 record with b(m9*). When bit 0 of add is set, it then passes the block and
    /// 320 to the native b(void*, uint). Returns to either way. agi passes 0, so container elements
    /// are only destroyed here, never released.
    /// </summary>
    internal static unsafe void* a(m9* to, uint add)
    {
        b((m9*)(to));
        if ((0 != (add & 1)))
        {
            b((void*)(to), 320u);
        }

        void* @aiw = (void*)(to);

        return @aiw;
    }

    /// <summary>
    /// Same steps as b(nm*, nk*): do-nothing destroys on the three links, then the node is
    /// released.
    /// </summary>
    internal static unsafe void a(nm* to, nk* add)
    {
        a((ns*)(aei(to)), b(m(add)));
        a((ns*)(aei(to)), b(n(add)));
        a((ns*)(aei(to)), b(o(add)));
        a((ns*)(aei(to)), add, 1u);

        return;
    }

    internal static unsafe void a(ns* to, j2* add, j2* @aiw)
    {
        a((nu*)to, add, acx((j2*)(@aiw)));
        return;
    }

    internal static unsafe m9* afx(m9* to)
    {
        m9* add = to;

        return add;
    }

    internal static unsafe void afu(nv* to, m9* add, m9* @aiw)
    {
        afv((nv*)to, add, afx(@aiw));
        return;
    }

    internal static unsafe void a(nu* to, j2* add, j2* @aiw)
    {
        agk((nu*)to, add, acx((j2*)(@aiw)));
    }

    /// <summary>
    /// Placement copy: the slot returned is add itself, and adr copy-constructs aiw into it. A null
    /// add skips the copy.
    /// </summary>
    internal static unsafe void afv(nv* to, m9* add, m9* @aiw)
    {
        m9* aix = (m9*)(a(320u, (void*)(add)));
        m9* aiy = default(m9*);
        if ((aix != null))
        {
            aiy = adr(aix, afx(@aiw));
        }
        else
        {
            aiy = (m9*)0;
        }
    }

    internal static unsafe na* b(na* to)
    {
        return to;
    }

    internal static unsafe void a(na* to)
    {
        return;
    }

    /// <summary>
    /// Assignment with a self check: copying a record onto itself returns without calling aed.
    /// </summary>
    internal static unsafe j2* adf(j2* to, j2* add)
    {
        if (((nint)to != (nint)add))
        {
            aed((j2*)(to), add);
        }

        j2* @aiw = to;

        return @aiw;
    }

    internal static unsafe void aet(kp* to, kw* add)
    {
        afk((kw*)(e((kp*)(to))), (kw*)(add));

        return;
    }

    /// <summary>
    /// Assigns the whole of add by passing start 0 and the value of vm to the four-argument b
    /// overload.
    /// </summary>
    internal static unsafe j2* aed(j2* to, j2* add)
    {
        j2* @aiw = b((j2*)(to), (j2*)(add), 0u, vm);

        return @aiw;
    }

    /// <summary>
    /// Calls agn with the fixed bound 260 next to the destination to, so the ol record must provide
    /// at least 260 bytes.
    /// </summary>
    internal static unsafe int b(ol* to, sbyte* add)
    {
        int @aiw = agn((sbyte*)(to), 260, (sbyte*)(add));
        return @aiw;
    }

    internal static unsafe void afk(kw* to, kw* add)
    {
        jv @aiw = default;
        a((kw*)(to), (kw*)(add), @aiw);

        return;
    }

    internal static unsafe void a(kw* to, kw* add, jv @aiw)
    {
        return;
    }

    /// <summary>
    /// Thin wrapper: returns agl's double unchanged.
    /// </summary>
    internal static double a(long to, long add)
    {
        double @aiw = agl(to, add);
        return @aiw;
    }

    /// <summary>
    /// Thin wrapper: returns agm's long unchanged.
    /// </summary>
    internal static unsafe long a(long* to)
    {
        long add = agm(to);
        return add;
    }

    /// <summary>
    /// Stores add at offset 152, then sets the record at 156 from aiw. When aiw is null or starts
    /// with a zero byte, the record is passed to a(j2*) instead, so an empty C string and null give
    /// the same result.
    /// </summary>
    internal static unsafe void a(ov* to, int add, sbyte* @aiw)
    {
        *((int*)((nint)(to) + 152)) = add;
        if ((((@aiw != null) && ((*@aiw) != 0))))
        {
            c((j2*)((nint)(to) + 156), @aiw);
        }
        else
        {
            a((j2*)((nint)(to) + 156));
        }

        return;
    }

    /// <summary>
    /// Forwards to the ov overload through the ov pointer stored in the first 4 bytes of ov.a.
    /// </summary>
    internal static unsafe void a(ov.a* to, sbyte* add, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool @aiw)
    {
        a((ov*)(*((int*)to)), add, @aiw);
        return;
    }

    /// <summary>
    /// Inequality of two pointer-slot positions through b(oz*, oz*).
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool c(oz* to, oz* add)
    {
        int @aix;
        if ((!b((oz*)(to), (oz*)(add))))
        {
            @aix = 1;
        }
        else
        {
            @aix = 0;
        }

        bool @aiw = (@aix != 0);

        return @aiw;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool b(oz* to, oz* add)
    {
        a((oz*)(to), add);
        int @aix;
        if (((*((int*)to)) == (*((int*)add))))
        {
            @aix = 1;
        }
        else
        {
            @aix = 0;
        }

        bool @aiw = (@aix != 0);

        return @aiw;
    }

    /// <summary>
    /// Pre-increment of a pointer-slot position by 4 bytes.
    /// </summary>
    internal static unsafe os* b(os* to)
    {
        b((oz*)(to));
        os* add = (os*)(to);

        return add;
    }

    /// <summary>
    /// Current slot of the position.
    /// </summary>
    internal static unsafe n7** ago(os* to)
    {
        n7** add = a((oz*)(to));

        return add;
    }

    /// <summary>
    /// Builds the position holding null.
    /// </summary>
    internal static unsafe os* a(os* to)
    {
        agv((oz*)(to));
        return to;
    }

    /// <summary>
    /// Clears the pointer vector: the destroy hook runs, then last is set to first; the storage is
    /// kept.
    /// </summary>
    internal static unsafe void d(o0* to)
    {
        b((o3*)to);
        ahc((o0*)(to), (n7**)(*((int*)agw((o3*)(to)))), (n7**)(*((int*)f((o3*)(to)))));
        *((int*)f((o3*)(to))) = (*((int*)agw((o3*)(to))));

        return;
    }

    /// <summary>
    /// Appends the n7 pointer stored at add. It takes the same care with self-references as a(nb*,
    /// m9*): when add lies in [first, last), its index (byte distance &gt;&gt; 2) is taken before
    /// any growth and the value is re-read from first + index*4 afterwards. Example: first 0x2000
    /// and add 0x2008 give index 2.
    /// </summary>
    internal static unsafe void a(o0* to, n7** add)
    {
        if (agr((o0*)(to), b(add)))
        {
            uint @aiw = (uint)((int)(((nint)(b(add)) - (nint)(ahr((n7**)(*((int*)agw((o3*)(to))))))) >> 2));
            if (((*((int*)f((o3*)(to)))) == (*((int*)g((o3*)(to))))))
            {
                b((o0*)(to), 1u);
            }

            a((o0*)(to), (n7**)(*((int*)f((o3*)(to)))), (n7**)(*((int*)f((o3*)(to)))));
            a(c((o3*)(to)), ahr((n7**)(*((int*)f((o3*)(to))))), (n7**)((*((int*)agw((o3*)(to)))) + (int)(@aiw * 4)));
            *((int*)f((o3*)(to))) = ((*((int*)f((o3*)(to)))) + 4);
        }
        else
        {
            if (((*((int*)f((o3*)(to)))) == (*((int*)g((o3*)(to))))))
            {
                b((o0*)(to), 1u);
            }

            a((o0*)(to), (n7**)(*((int*)f((o3*)(to)))), (n7**)(*((int*)f((o3*)(to)))));
            ahs(c((o3*)(to)), ahr((n7**)(*((int*)f((o3*)(to))))), add);
            *((int*)f((o3*)(to))) = ((*((int*)f((o3*)(to)))) + 4);
        }

        return;
    }

    /// <summary>
    /// Element count: (last - first) &gt;&gt; 2, for 4-byte slots.
    /// </summary>
    internal static unsafe uint e(o0* to)
    {
        uint add = (uint)(((*((int*)e((o3*)(to)))) - (*((int*)d((o3*)(to))))) >> 2);

        return add;
    }

    /// <summary>
    /// End position: wraps last (offset 4); a(o0*, os*) below wraps first (offset 0).
    /// </summary>
    internal static unsafe os* b(o0* to, os* add)
    {
        a((os*)(add), (n7**)(*((int*)f((o3*)(to)))), (j0*)(agx((o3*)(to))));
        os* @aiw = add;

        return @aiw;
    }

    internal static unsafe os* a(o0* to, os* add)
    {
        a((os*)(add), (n7**)(*((int*)agw((o3*)(to)))), (j0*)(agx((o3*)(to))));
        os* @aiw = add;

        return @aiw;
    }

    /// <summary>
    /// Releases the storage through a(o0*).
    /// </summary>
    internal static unsafe void c(o0* to)
    {
        a((o0*)to);

        return;
    }

    internal static unsafe o0* b(o0* to)
    {
        a((o3*)(to));
        return to;
    }

    /// <summary>
    /// Element count of the list, read from container offset 4.
    /// </summary>
    internal static unsafe uint b(o1* to)
    {
        uint add = (uint)(*((int*)c((o7*)(to))));

        return add;
    }

    internal static unsafe o1* c(o1* to)
    {
        a((o2*)to);
        return to;
    }

    /// <summary>
    /// Resets the kk sub-object 4 bytes into kb and refills it from add through adg.
    /// </summary>
    internal static unsafe void acz(kb* to, j2* add)
    {
        adg((kk*)((nint)(to) + 4), add);

        return;
    }

    /// <summary>
    /// Frees the list's head node (container offset 0) with g(o7*).
    /// </summary>
    internal static unsafe void b(o2* to)
    {
        g((o7*)to);

        return;
    }

    internal static unsafe void a(oz* to, oz* add)
    {
        return;
    }

    /// <summary>
    /// Advances one 4-byte slot.
    /// </summary>
    internal static unsafe oz* b(oz* to)
    {
        *((int*)to) = ((*((int*)to)) + 4);
        oz* add = to;

        return add;
    }

    internal static unsafe n7** a(oz* to)
    {
        n7** add = (n7**)(*((int*)to));

        return add;
    }

    /// <summary>
    /// Sets the position to null.
    /// </summary>
    internal static unsafe oz* agv(oz* to)
    {
        *((int*)to) = 0;

        return to;
    }

    internal static unsafe os* a(os* to, n7** add, j0* @aiw)
    {
        a((oz*)to, add, @aiw);
        return to;
    }

    /// <summary>
    /// Pointer vector slots: agw is first (offset 0), f last (offset 4), g end (offset 8). d, e and
    /// agz read the same slots through agy.
    /// </summary>
    internal static unsafe n7*** g(o3* to)
    {
        n7*** add = (n7***)((nint)(agx(to)) + 8);

        return add;
    }

    internal static unsafe n7*** e(o3* to)
    {
        n7*** add = (n7***)((nint)(agy(to)) + 4);

        return add;
    }

    internal static unsafe n7*** f(o3* to)
    {
        n7*** add = (n7***)((nint)(agx(to)) + 4);

        return add;
    }

    internal static unsafe n7*** d(o3* to)
    {
        n7*** add = (n7***)(agy(to));

        return add;
    }

    internal static unsafe n7*** agw(o3* to)
    {
        n7*** add = (n7***)(agx(to));

        return add;
    }

    internal static unsafe o4* agx(o3* to)
    {
        o4* add = b((o9*)(to));

        return add;
    }

    internal static unsafe o5* c(o3* to)
    {
        o5* add = a((o9*)(to));

        return add;
    }

    /// <summary>
    /// Calls the do-nothing a(j0*) with the vector base.
    /// </summary>
    internal static unsafe void b(o3* to)
    {
        a((j0*)(agx(to)));

        return;
    }

    /// <summary>
    /// Sets up the base with a default js.
    /// </summary>
    internal static unsafe o3* a(o3* to)
    {
        js add = default(js);
        a((o9*)(to), add);
        return to;
    }

    internal static unsafe ox** a(o6* to)
    {
        ox** add = a((oq*)to);

        return add;
    }

    /// <summary>
    /// Address of the list's element count at container offset 4.
    /// </summary>
    internal static unsafe uint* c(o7* to)
    {
        uint* add = (uint*)((nint)(b((o7*)(to))) + 4);

        return add;
    }

    /// <summary>
    /// Frees the head node stored at container offset 0.
    /// </summary>
    internal static unsafe void g(o7* to)
    {
        a((o7*)to, (pa*)(*((int*)f((o7*)(to)))));

        return;
    }

    /// <summary>
    /// Builds the list through d(o7*).
    /// </summary>
    internal static unsafe o2* a(o2* to)
    {
        d((o7*)to);
        return to;
    }

    internal static unsafe void a(o0* to, n7** add, n7** @aiw)
    {
        return;
    }

    /// <summary>
    /// Frees the pointer vector's buffer when first is non-null. The destroy hook runs, first and
    /// the capacity ((end - first) &gt;&gt; 2 slots) go to the 4-byte deallocator, then first, last
    /// and end are zeroed, so a repeat call finds null and does nothing.
    /// </summary>
    internal static unsafe void a(o0* to)
    {
        if (((*((int*)agw((o3*)(to)))) != 0))
        {
            b((o3*)(to));
            ahc((o0*)(to), (n7**)(*((int*)agw((o3*)(to)))), (n7**)(*((int*)f((o3*)(to)))));
            a(c((o3*)(to)), (n7**)(*((int*)agw((o3*)(to)))), (uint)(((*((int*)g((o3*)(to)))) - (*((int*)agw((o3*)(to))))) >> 2));
            *((int*)agw((o3*)(to))) = 0;
            *((int*)f((o3*)(to))) = 0;
            *((int*)g((o3*)(to))) = 0;
        }

        return;
    }

    /// <summary>
    /// Growth check for add more pointers: the same policy as b(nb*, uint), with 4-byte slots and
    /// max_size 1073741823.
    /// </summary>
    internal static unsafe void b(o0* to, uint add)
    {
        if ((agt((o0*)(to)) < add))
        {
            if (((ags((o0*)(to)) - e((o0*)(to))) < add))
            {
                agq((o0*)(to));
            }

            a((o0*)(to), ahj((o0*)(to), (e((o0*)(to)) + add)));
        }

        return;
    }

    /// <summary>
    /// True when add points at a live slot of this vector, inside [first, last).
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool agr(o0* to, n7** add)
    {
        int @aix;
        if ((((nuint)add < (nuint)(ahr((n7**)(*((int*)e((o3*)(to)))))))
                    && ((nuint)(ahr((n7**)(*((int*)d((o3*)(to))))))) <= (nuint)add))
        {
            @aix = 1;
        }
        else
        {
            @aix = 0;
        }

        bool @aiw = (@aix != 0);

        return @aiw;
    }

    /// <summary>
    /// Destroys the pointer range; the overload called with a default k0 returns at once.
    /// </summary>
    internal static unsafe void ahc(o0* to, n7** add, n7** @aiw)
    {
        a((n7**)(add), (n7**)(@aiw), (o5*)(c((o3*)(to))));
        return;
    }

    internal static unsafe void agu(o1* to)
    {
        a((o1*)to);

        return;
    }

    /// <summary>
    /// End position: wraps the head node together with the container's allocator view.
    /// </summary>
    internal static unsafe o8* a(o1* to, o8* add)
    {
        a((o8*)(add), (pa*)(*((int*)f((o7*)(to)))), e((o7*)(to)));
        o8* @aiw = add;

        return @aiw;
    }

    /// <summary>
    /// Begin position: wraps the head's next link (node offset 0).
    /// </summary>
    internal static unsafe o6* a(o1* to, o6* add)
    {
        a((o6*)(add), (pa*)(*((int*)f((pa*)(*((int*)f((o7*)(to))))))), e((o7*)(to)));
        o6* @aiw = add;

        return @aiw;
    }

    /// <summary>
    /// Searches backwards from min(pos, length - 1) for the first offset at which a(add, aix, aiy)
    /// returns null, and returns that offset. Reaching offset 0 without a match, or starting from
    /// an empty record, returns the value of vm. Example: length 5 and pos 100 start the search at
    /// offset 4.
    /// </summary>
    internal static unsafe uint a(j2* to, sbyte* add, uint @aiw, uint aix)
    {
        sbyte* aiy = default(sbyte*);
        uint aiz = default;
        if ((0u < (uint)(*((int*)c((kp*)(to))))))
        {
            // Starts at pos, or at the last character when pos is past the end.
            uint aja = default;
            if ((@aiw < (uint)(*((int*)c((kp*)(to))))))
            {
                aja = @aiw;
            }
            else
            {
                aja = (uint)(*((int*)c((kp*)(to))) - 1);
            }

            aiy = (sbyte*)((nint)(a((kp*)(to))) + (int)aja);
            while (true)
            {
                if ((a(add, aix, aiy) == null))
                {
                    aiz = (uint)((int)((nint)(aiy) - (nint)(a((kp*)(to)))));
                    return aiz;
                }

                // Stops after offset 0 has been tested, so offset 0 is checked exactly once.
                if (((nint)aiy == (nint)(a((kp*)(to)))))
                {
                    break;
                }

                aiy = (sbyte*)((nint)(aiy) - 1);
            }
        }

        aiz = vm;
        return aiz;
    }

    /// <summary>
    /// Resets the kk object with a(kk*), then refills it from add's data and length, passing the
    /// mode flags at offset 60. a(kk*) clears bit 0 of that word first, so the mode passed on never
    /// has bit 0 set.
    /// </summary>
    internal static unsafe void adg(kk* to, j2* add)
    {
        a((kk*)to);
        a((kk*)(to), (sbyte*)(c(add)),
                    (uint)(aee(add)), (int)(*((int*)((nint)(to) + 60))));

        return;
    }

    internal static unsafe o4* b(o9* to)
    {
        o4* add = default(o4*);
        add = (o4*)(to);

        return add;
    }

    internal static unsafe o5* a(o9* to)
    {
        o5* add = default(o5*);
        add = (o5*)(to);

        return add;
    }

    internal static unsafe oz* a(oz* to, n7** add, j0* @aiw)
    {
        *((int*)to) = (int)(add);
        a((j1*)(to), (void*)(@aiw));
        return to;
    }

    internal static unsafe void a(o5* to, n7** add, uint @aiw)
    {
        a((pe*)to, add, @aiw);
    }

    internal static unsafe o4* agy(o3* to)
    {
        o4* add = ahf((o9*)(to));

        return add;
    }

    internal static unsafe o8* a(o8* to, pa* add, pb* @aiw)
    {
        a((@or*)to, (pa*)add, (pb*)(@aiw));
        return to;
    }

    internal static unsafe o6* a(o6* to, pa* add, pb* @aiw)
    {
        a((oq*)to, (pa*)add, (pb*)(@aiw));
        return to;
    }

    internal static unsafe ox** a(oq* to)
    {
        ox** add = e((pa*)(*((int*)to)));

        return add;
    }

    internal static unsafe pa** f(o7* to)
    {
        pa** add = (pa**)(e((o7*)to));

        return add;
    }

    internal static unsafe pb* b(o7* to)
    {
        pb* add = b((pc*)(to));

        return add;
    }

    internal static unsafe pb* e(o7* to)
    {
        pb* add = ahl((pc*)(to));

        return add;
    }

    /// <summary>
    /// Frees a list node: do-nothing destroys on both links, then the 12-byte node is released.
    /// </summary>
    internal static unsafe void a(o7* to, pa* add)
    {
        a(ahi((o7*)(to)), b(f(add)));
        a(ahi((o7*)(to)), b(b(add)));
        a(ahi((o7*)(to)), add, 1u);

        return;
    }

    /// <summary>
    /// Builds the list: base setup with a default js, then a new head node from a(o7*), which calls
    /// a(o7*, 0, 0), is stored at offset 0.
    /// </summary>
    internal static unsafe o7* d(o7* to)
    {
        js add = default(js);
        a((pc*)(to), add);
        *((int*)f((o7*)(to))) = (int)a((o7*)(to));
        return to;
    }

    /// <summary>
    /// List node accessors: f and d give the next link (offset 0), b and a the previous link
    /// (offset 4), c and e the value slot (offset 8), for 12 bytes per node.
    /// </summary>
    internal static unsafe pa** f(pa* to)
    {
        pa** add = d(to);

        return add;
    }

    /// <summary>
    /// Like a(o7*, pa*), but also runs the do-nothing destroy on the value slot; the ox object it
    /// points to is not freed.
    /// </summary>
    internal static unsafe void a(o2* to, pa* add)
    {
        a(ahi((o7*)(to)), b(f(add)));
        a(ahi((o7*)(to)), b(b(add)));
        a(ahi((o7*)(to)), a(c(add)));
        a(ahi((o7*)(to)), add, 1u);

        return;
    }

    /// <summary>
    /// Capacity growth for the pointer vector: old capacity plus half, 0 when that would pass
    /// 1073741823, and at least the requested count. Example: capacity 8 needing 9 gives 12.
    /// </summary>
    internal static unsafe uint ahj(o0* to, uint add)
    {
        uint add2 = ahd((o0*)(to));
        int aiy = default;
        if (((ags((o0*)(to)) - (add2 / 2u)) < add2))
        {
            aiy = 0;
        }
        else
        {
            aiy = ((int)((uint)(add2 + (add2 / 2u))));
        }

        add2 = (uint)aiy;
        if ((add2 < add))
        {
            add2 = add;
        }

        uint @aix = add2;

        return @aix;
    }

    /// <summary>
    /// Maximum pointer count: 1073741823, from ahn.
    /// </summary>
    internal static unsafe uint ags(o0* to)
    {
        uint add = default;
        jq @aiw = default;
        add = a((o5*)(aha((o3*)(to))), @aiw);
        return add;
    }

    /// <summary>
    /// Spare slots: (end - last) &gt;&gt; 2.
    /// </summary>
    internal static unsafe uint agt(o0* to)
    {
        uint add = (uint)(((*((int*)agz((o3*)(to)))) - (*((int*)e((o3*)(to))))) >> 2);

        return add;
    }

    /// <summary>
    /// Empties the list. It takes the first node, points the head's next and previous links at the
    /// head, zeroes the count, then walks from that first node, freeing each node in turn. The head
    /// is relinked before the walk, so the walk ends when it comes back round to the head.
    /// </summary>
    internal static unsafe void a(o1* to)
    {
        pa* add = (pa*)(*((int*)f((pa*)(*((int*)f((o7*)(to)))))));
        *((int*)f((pa*)(*((int*)f((o7*)(to)))))) = (*((int*)f((o7*)(to))));
        *((int*)b((pa*)(*((int*)f((o7*)(to)))))) = (*((int*)f((o7*)(to))));
        *((int*)ahb((o7*)(to))) = 0;

        // Circular walk: the loop ends when a next link returns to the head.
        while (((nint)add != (nint)(nuint)(uint)(*((int*)f((o7*)(to))))))
        {
            // The next link is read before a(o2*, pa*) frees the node.
            pa* @aiw = (pa*)(*((int*)f((pa*)(add))));
            a((o2*)(to), add);
            add = @aiw;
        }
    }

    internal static unsafe o4* ahf(o9* to)
    {
        o4* add = default(o4*);
        add = (o4*)(to);

        return add;
    }

    internal static unsafe uint a(o5* to, jq @aiw)
    {
        uint add = a((pe*)(to));

        return add;
    }

    internal static unsafe n7** a(o5* to, uint add)
    {
        n7** @aiw = a((pe*)(to), add);

        return @aiw;
    }

    internal static unsafe n7*** agz(o3* to)
    {
        n7*** add = (n7***)((nint)(agy(to)) + 8);

        return add;
    }

    internal static unsafe o5* aha(o3* to)
    {
        o5* add = ahg((o9*)(to));

        return add;
    }

    internal static unsafe pb* b(pc* to)
    {
        pb* add = (pb*)(to);

        return add;
    }

    internal static unsafe pb* ahl(pc* to)
    {
        pb* add = (pb*)(to);

        return add;
    }

    internal static unsafe pa* a(@or* to)
    {
        pa* add = (pa*)(*((int*)to));

        return add;
    }

    internal static unsafe @or* a(@or* to, pa* add, pb* @aiw)
    {
        *((int*)to) = (int)(add);
        a((j1*)(to), (void*)(@aiw));
        return to;
    }

    /// <summary>
    /// Advances a list position to the next node (offset 0).
    /// </summary>
    internal static unsafe oq* ahh(oq* to)
    {
        *((int*)to) = (*((int*)d((pa*)(*((int*)to)))));
        oq* add = to;

        return add;
    }

    internal static unsafe oq* a(oq* to, pa* add, pb* @aiw)
    {
        a((@or*)to, (pa*)add, (pb*)(@aiw));
        return to;
    }

    internal static unsafe ox** e(pa* to)
    {
        ox** add = (ox**)((nint)(to) + 8);

        return add;
    }

    internal static unsafe pa** d(pa* to)
    {
        pa** add = (pa**)(to);

        return add;
    }

    internal static unsafe void a(pd* to, pa* add, uint @aiw)
    {
        a((pf*)to, add, @aiw);
    }

    internal static unsafe uint* ahb(o7* to)
    {
        uint* add = (uint*)((nint)(e((o7*)(to))) + 4);

        return add;
    }

    internal static unsafe pd* ahi(o7* to)
    {
        pd* add = a((pc*)(to));

        return add;
    }

    internal static unsafe pa* a(o7* to)
    {
        pa* add = a((o7*)(to), 0, 0);

        return add;
    }

    internal static unsafe ox** c(pa* to)
    {
        ox** add = e((pa*)(to));

        return add;
    }

    internal static unsafe pa** b(pa* to)
    {
        pa** add = a((pa*)(to));

        return add;
    }

    /// <summary>
    /// Capacity in slots: (end - first) &gt;&gt; 2.
    /// </summary>
    internal static unsafe uint ahd(o0* to)
    {
        uint add = (uint)(((*((int*)agz((o3*)(to)))) - (*((int*)d((o3*)(to))))) >> 2);

        return add;
    }

    /// <summary>
    /// Releases aiw pointer slots of 4 bytes each.
    /// </summary>
    internal static unsafe void a(pe* to, n7** add, uint @aiw)
    {
        a((void*)(add), @aiw, 4u);

        return;
    }

    internal static unsafe o5* ahg(o9* to)
    {
        o5* add = default(o5*);
        add = (o5*)(to);

        return add;
    }

    internal static unsafe uint a(pe* to)
    {
        uint add = ahn((pe*)(to));

        return add;
    }

    internal static unsafe pd* a(pc* to)
    {
        pd* add = (pd*)(to);

        return add;
    }

    internal static unsafe pa** a(pa* to)
    {
        pa** add = (pa**)((nint)(to) + 4);

        return add;
    }

    /// <summary>
    /// Releases aiw list nodes of 12 bytes each.
    /// </summary>
    internal static unsafe void a(pf* to, pa* add, uint @aiw)
    {
        a((void*)(add), @aiw, 12u);

        return;
    }

    /// <summary>
    /// Allocates add 4-byte slots with the aligned flag. 1024 slots make exactly 4096 bytes and
    /// take the aligned path.
    /// </summary>
    internal static unsafe n7** a(pe* to, uint add)
    {
        n7** @aiw = (n7**)(a(add, 4u, true));

        return @aiw;
    }

    internal static unsafe pa* a(pd* to, uint add)
    {
        pa* @aiw = (pa*)(a((pf*)(to), add));

        return @aiw;
    }

    /// <summary>
    /// 1073741823 is uint.MaxValue / 4 rounded down.
    /// </summary>
    internal static unsafe uint ahn(pe* to)
    {
        uint add = 1073741823;

        return add;
    }

    /// <summary>
    /// Allocates add 12-byte list nodes.
    /// </summary>
    internal static unsafe pa* a(pf* to, uint add)
    {
        pa* @aiw = (pa*)(a(add, 12u, true));

        return @aiw;
    }

    internal static unsafe n7** b(n7** to)
    {
        n7** add = default(n7**);
        add = (n7**)(to);

        return add;
    }

    internal static unsafe n7** ahr(n7** to)
    {
        n7** add = default(n7**);
        add = (n7**)(to);

        return add;
    }

    internal static unsafe void a(o5* to, n7** add, n7** @aiw)
    {
        a((pe*)to, add, (n7**)(a((n7**)(@aiw))));
        return;
    }

    internal static unsafe void ahs(o5* to, n7** add, n7** @aiw)
    {
        ahy((pe*)to, add, (n7**)(ahw((n7**)(@aiw))));
        return;
    }

    internal static unsafe ox** b(ox** to)
    {
        ox** add = default(ox**);
        add = (ox**)(to);

        return add;
    }

    internal static unsafe o9* a(o9* to, js add)
    {
        a((o5*)(to));
        a((o4*)(to));

        return to;
    }

    internal static unsafe void a(n7** to, n7** add, o5* @aiw)
    {
        k0 @aix = default;
        a((n7**)to, add, (o5*)(@aiw), @aix);

        return;
    }

    internal static unsafe pa** b(pa** to)
    {
        pa** add = default(pa**);
        add = (pa**)(to);

        return add;
    }

    internal static unsafe void a(pd* to, pa** add)
    {
        a((pf*)to, add);
        return;
    }

    internal static unsafe pc* a(pc* to, js add)
    {
        a((pd*)(to));
        a((pb*)(to));

        return to;
    }

    internal static unsafe ox** a(ox** to)
    {
        ox** add = default(ox**);
        add = (ox**)(to);

        return add;
    }

    internal static unsafe void a(pd* to, ox** add)
    {
        a((pf*)to, add);
        return;
    }

    internal static unsafe n7** a(o0* to, n7** add, n7** @aiw, n7** aix)
    {
        n7** aiy = b(add, @aiw, aix, (o5*)(c((o3*)(to))));
        return aiy;
    }

    internal static unsafe void a(pd* to, pa** add, pa** @aiw)
    {
        a((pf*)to, add, a(@aiw));
        return;
    }

    internal static unsafe o4* a(o4* to)
    {
        *((int*)to) = 0;
        *((int*)((nint)(to) + 4)) = 0;
        *((int*)((nint)(to) + 8)) = 0;

        return to;
    }

    internal static unsafe o5* a(o5* to)
    {
        aho((pe*)to);

        return to;
    }

    internal static unsafe pb* a(pb* to)
    {
        *((int*)to) = 0;
        *((int*)((nint)(to) + 4)) = 0;

        return to;
    }

    internal static unsafe pd* a(pd* to)
    {
        a((pf*)(to));

        return to;
    }

    /// <summary>
    /// When the length (offset 16) is at most add and the capacity (offset 20) differs from add,
    /// calls a(to, add, true). If that returns true, d(to, oldLength) is called with the length
    /// saved beforehand.
    /// </summary>
    internal static unsafe void adh(j2* to, uint add)
    {
        if (((((uint)(*((int*)adc((kp*)(to))))) <= add)
                        && ((*((int*)adb((kp*)(to)))) != (int)add)))
        {
            uint @aiw = (uint)(*((int*)adc((kp*)(to))));
            if (a((j2*)(to), add, true))
            {
                d((j2*)(to), @aiw);
            }
        }

        return;
    }

    internal static unsafe pf* a(pf* to)
    {
        return to;
    }

    internal static unsafe pe* aho(pe* to)
    {
        return to;
    }

    internal static unsafe uint ahk(o1* to)
    {
        uint add = default;
        jq @aiw = default;
        add = a((pd*)(ahm((o7*)(to))), @aiw);
        return add;
    }

    internal static unsafe uint a(pd* to, jq @aiw)
    {
        uint add = aht((pf*)(to));

        return add;
    }

    internal static unsafe pd* ahm(o7* to)
    {
        pd* add = ahp((pc*)(to));

        return add;
    }

    internal static unsafe pd* ahp(pc* to)
    {
        pd* add = (pd*)(to);

        return add;
    }

    internal static unsafe uint aht(pf* to)
    {
        uint add = ahu((pf*)(to));

        return add;
    }

    /// <summary>
    /// 357913941 is uint.MaxValue / 12 rounded down, the list's node limit.
    /// </summary>
    internal static unsafe uint ahu(pf* to)
    {
        uint add = 357913941;

        return add;
    }

    /// <summary>
    /// Linear search over n7 pointer slots. Returns the first slot whose pointee satisfies a(oy*,
    /// n7*), or add when none does, including an empty range.
    /// </summary>
    internal static unsafe n7** a(n7** to, n7** add, oy* @aiw)
    {
        while ((((nint)to != (nint)add)))
        {
            if (a((oy*)(@aiw), (n7*)(*((int*)to))))
            {
                break;
            }

            to = (n7**)((nint)(to) + 4);
        }

        n7** aix = to;
        return aix;
    }

    internal static unsafe os* a(os* to, n7** add)
    {
        os* @aiw = ahv((os*)(to), add);

        return @aiw;
    }

    internal static unsafe ow** a(ow** to)
    {
        ow** add = default(ow**);
        add = (ow**)(to);

        return add;
    }

    internal static unsafe n7** a(n7** to)
    {
        n7** add = default(n7**);
        add = (n7**)(to);

        return add;
    }

    internal static unsafe void a(pe* to, n7** add, n7** @aiw)
    {
        ahz((pe*)to, add, (n7**)(a((n7**)(@aiw))));
        return;
    }

    internal static unsafe n7** ahw(n7** to)
    {
        n7** add = default(n7**);
        add = (n7**)(to);

        return add;
    }

    internal static unsafe void ahy(pe* to, n7** add, n7** @aiw)
    {
        aia((pe*)to, add, (n7**)(ahw((n7**)(@aiw))));
        return;
    }

    internal static unsafe void a(n7** to, n7** add, o5* @aiw, k0 aix)
    {
        return;
    }

    internal static unsafe void a(pf* to, pa** add)
    {
        aib((pf*)to, add);

        return;
    }

    internal static unsafe void a(pf* to, ox** add)
    {
        aic((pf*)to, add);

        return;
    }

    internal static unsafe pa** a(pa** to)
    {
        pa** add = default(pa**);
        add = (pa**)(to);

        return add;
    }

    internal static unsafe void a(pf* to, pa** add, pa** @aiw)
    {
        aid((pf*)to, add, (pa**)(a((pa**)(@aiw))));
        return;
    }

    internal static unsafe n7** agp(os* to)
    {
        n7** add = (n7**)(*((int*)to));

        return add;
    }

    internal static unsafe os* ahv(os* to, n7** add)
    {
        *((int*)to) = (int)(add);
        os* @aiw = to;

        return @aiw;
    }

    /// <summary>
    /// Placement store of a pointer. The slot comes back as add itself, so the write lands in add
    /// unless add is null. aia, aid and aie below do the same for their pointer types.
    /// </summary>
    internal static unsafe void ahz(pe* to, n7** add, n7** @aiw)
    {
        n7** aix = (n7**)(a(4u, (void*)(add)));
        n7** aiy = default(n7**);
        if ((aix != null))
        {
            *((int*)aix) = (*((int*)a((n7**)(@aiw))));
            aiy = aix;
        }
        else
        {
            aiy = (n7**)0;
        }

        return;
    }

    internal static unsafe void aia(pe* to, n7** add, n7** @aiw)
    {
        n7** aix = (n7**)(a(4u, (void*)(add)));
        n7** aiy = default(n7**);
        if ((aix != null))
        {
            *((int*)aix) = (*((int*)ahw((n7**)(@aiw))));
            aiy = aix;
        }
        else
        {
            aiy = (n7**)0;
        }

        return;
    }

    internal static unsafe void a(pd* to, ox** add, ox** @aiw)
    {
        a((pf*)to, add, (ox**)(b((ox**)(@aiw))));
        return;
    }

    internal static unsafe void aib(pf* to, pa** add)
    {
        return;
    }

    internal static unsafe void aic(pf* to, ox** add)
    {
        return;
    }

    internal static unsafe n7** ahx(n7** to)
    {
        n7** add = default(n7**);
        add = (n7**)(to);

        return add;
    }

    /// <summary>
    /// Stores add into the slot and returns the slot.
    /// </summary>
    internal static unsafe n7*** a(n7*** to, n7** add)
    {
        *((int*)to) = (int)(add);
        n7*** @aiw = to;

        return @aiw;
    }

    internal static unsafe void aid(pf* to, pa** add, pa** @aiw)
    {
        pa** aix = (pa**)(a(4u, (void*)(add)));
        pa** aiy = default(pa**);
        if ((aix != null))
        {
            *((int*)aix) = (*((int*)a((pa**)(@aiw))));
            aiy = aix;
        }
        else
        {
            aiy = (pa**)0;
        }

        return;
    }

    internal static unsafe void a(pf* to, ox** add, ox** @aiw)
    {
        aie((pf*)to, add, (ox**)(b((ox**)(@aiw))));
        return;
    }

    /// <summary>
    /// Returns to; both range pointers are ignored.
    /// </summary>
    internal static unsafe ou* a(ou* to, n7*** add, n7*** @aiw)
    {
        ou* aix = to;

        return aix;
    }

    /// <summary>
    /// Copies the slot range through the three-pointer a(n7**, n7**, n7**).
    /// </summary>
    internal static unsafe n7** a(n7** to, n7** add, n7** @aiw, o5* aix, ou aiy, k0 aiz)
    {
        n7** aja = a((n7**)(to), add, @aiw);
        return aja;
    }

    internal static unsafe void aie(pf* to, ox** add, ox** @aiw)
    {
        ox** aix = (ox**)(a(4u, (void*)(add)));
        ox** aiy = default(ox**);
        if ((aix != null))
        {
            *((int*)aix) = (*((int*)b((ox**)(@aiw))));
            aiy = aix;
        }
        else
        {
            aiy = (ox**)0;
        }

        return;
    }

    /// <summary>
    /// Copies the bytes of [to, add) to aiw with the native b(void*, void*, uint) and returns aiw
    /// plus that many bytes, the end of the copied range. Example: three slots are 12 bytes, so the
    /// result is aiw + 12.
    /// </summary>
    internal static unsafe n7** a(n7** to, n7** add, n7** @aiw)
    {
        uint aix = default;
        sbyte* aiy = default(sbyte*);
        sbyte* aiz = (sbyte*)(to);
        n7** aja = default(n7**);
        sbyte* ajb = (sbyte*)(add);
        aiy = (sbyte*)(@aiw);
        aix = (uint)(((nint)(ajb) - (nint)(aiz)));
        b((void*)(aiy), (void*)(aiz), aix);
        aja = (n7**)((nint)(aiy) + (int)aix);
        return aja;
    }

    /// <summary>
    /// Creates a web service client for a URL and timeout and stores it through aiy. A null or
    /// empty URL gives -2147024809 (E_INVALIDARG). Credentials arrive as "name:password" and must
    /// split into exactly two non-empty parts, otherwise E_INVALIDARG, so a password containing ':'
    /// is refused. On success PreAuthenticate is set, a proxy is built from aix when aix is
    /// non-empty, and 0 is returned.
    /// </summary>
    internal static unsafe int a(sbyte* to, sbyte* add, int @aiw, sbyte* aix, clm_win32.services.sap.ZFNOCLMService* aiy)
    {
        string[] ajb = default(string[]);
        int aja = default;
        string ajc = null;
        ajb = null;
        if ((((to == default(sbyte*)) || ((*to) == 0))))
        {
            aja = (-2147024809);
        }
        else
        {
            *((object*)aiy) = new clm_win32.services.sap.ZFNOCLMService(j(to), (int)(@aiw));
            // A null client maps to -2147024882 (E_OUTOFMEMORY).
            if ((*((object*)aiy) == default(clm_win32.services.sap.ZFNOCLMService)))
            {
                aja = (-2147024882);
            }
            else
            {
                ajc = j(add);
                char[] aje = default(char[]);
                aje = new char[1];
                aje[0] = ':';
                // Split keeps empty entries: "user:" gives two parts, the second empty, and is
                // rejected.
                ajb = ajc.Split(aje);
                if (((((ajb == default(string[])) || ((int)(ajb.Length) != 2)) || (string.IsNullOrEmpty(ajb[0]) || string.IsNullOrEmpty(ajb[1]))))
                )
                {
                    aja = (-2147024809);
                }
                else
                {
                    ((System.Web.Services.Protocols.WebClientProtocol)(*((object*)aiy))).Credentials = new System.Net.NetworkCredential(ajb[0], ajb[1]);
                    // The split array and the joined string are cleared once the NetworkCredential
                    // holds the values, so these locals stop referring to them.
                    ajb[1] = null;
                    ajb[0] = null;
                    ajb = null;
                    ajc = null;
                    ((System.Web.Services.Protocols.WebClientProtocol)(*((object*)aiy))).PreAuthenticate = true;
                    // The proxy string uses the format parsed by i(sbyte*). A string with fewer
                    // than two parts makes i return null, and that null is what gets assigned as
                    // the Proxy.
                    if ((((aix != default(sbyte*)) && ((*aix) != 0))))
                    {
                        ((System.Web.Services.Protocols.HttpWebClientProtocol)(*((object*)aiy))).Proxy = i(aix);
                    }

                    aja = 0;
                }
            }
        }

        return aja;
    }

    /// <summary>
    /// Key record of the node a position holds.
    /// </summary>
    internal static unsafe j2* agd(m7* to)
    {
        j2* add = k((nk*)(*((int*)to)));

        return add;
    }

    /// <summary>
    /// True when the node count at container offset 4 is zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool adw(ng* to)
    {
        int @aiw;
        if ((aem((ng*)(to)) == 0))
        {
            @aiw = 1;
        }
        else
        {
            @aiw = 0;
        }

        bool add = (@aiw != 0);

        return add;
    }

    internal static unsafe uint aem(ng* to)
    {
        uint add = (uint)(*((int*)agj((nm*)(to))));

        return add;
    }

    /// <summary>
    /// Begin position: wraps the leftmost node.
    /// </summary>
    internal static unsafe m7* aey(ng* to, m7* add)
    {
        a(add, (nk*)(*((int*)d(to))), d((nm*)(to)));
        m7* @aiw = add;

        return @aiw;
    }

    internal static unsafe uint* agj(nm* to)
    {
        uint* add = (uint*)((nint)(d(to)) + 4);

        return add;
    }

    /// <summary>
    /// Same as b(string, j2*): E_POINTER for null; otherwise ANSI marshalling, assignment and
    /// freeing of the temporary block.
    /// </summary>
    internal static unsafe int a(string to, j2* add)
    {
        int @aiw;
        if ((to != default(string)))
        {
            System.IntPtr @aix = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(to);
            c((j2*)(add), (sbyte*)(@aix.ToPointer()));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(@aix);
            @aiw = 0;
        }
        else
        {
            @aiw = (-2147467261);
        }

        return @aiw;
    }

    /// <summary>
    /// Same as b(Exception): a negative HResult, or E_UNEXPECTED.
    /// </summary>
    internal static int a(System.Exception to)
    {
        System.Reflection.PropertyInfo add = default(System.Reflection.PropertyInfo);
        try
        {
            add = typeof(System.Exception).GetProperty("HResult", (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty));
            if ((add != default(System.Reflection.PropertyInfo)))
            {
                int aix = (int)add.GetValue(to, null);

                if ((aix < 0))
                {
                    return aix;
                }
            }
        }
        catch (System.Exception)
        {
        }

        return (-2147418113);
    }

    /// <summary>
    /// Checks for a non-empty C string, wraps it in a new pn and returns the status of that
    /// object's a(add, aiw). A null or empty string gives E_INVALIDARG, and a null object gives
    /// E_OUTOFMEMORY.
    /// </summary>
    internal static unsafe int a(sbyte* to, uint add, j2* @aiw)
    {
        int aix = default;
        pn aiy = default(pn);
        if ((((to == default(sbyte*)) || ((*to) == 0))))
        {
            aix = (-2147024809);
        }
        else
        {
            aiy = new pn((string)(new string(to)));
            if ((aiy == default(pn)))
            {
                aix = (-2147024882);
            }
            else
            {
                aix = aiy.a(add, @aiw);
            }
        }

        return aix;
    }

    /// <summary>
    /// Always throws a ModuleLoadExceptionHandlerException carrying both the primary exception and
    /// the later one.
    /// </summary>
    internal static void a(System.Exception to, System.Exception add)
    {
        throw new qa.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", to, add);
    }

    /// <summary>
    /// The two overloads here and below always throw ModuleLoadException, without and with an inner
    /// exception.
    /// </summary>
    internal static void a(string to)
    {
        throw new qa.ModuleLoadException(to);
    }

    internal static void a(string to, System.Exception add)
    {
        throw new qa.ModuleLoadException(to, add);
    }

    /// <summary>
    /// Passes the handler to po.b.a.
    /// </summary>
    internal static void a(System.EventHandler to)
    {
        po.b.a(to);
    }

    [System.Security.SecuritySafeCritical()]
    internal static unsafe System.Guid a(jy* to)
    {
        System.Guid @aiw = new System.Guid(*((uint*)to), *((ushort*)((nint)(to) + 4)), *((ushort*)((nint)(to) + 6)), *(((byte*)to) + 8), *(((byte*)to) + 9), *(((byte*)to) + 10), *(((byte*)to) + 11), *(((byte*)to) + 12), *(((byte*)to) + 13), *(((byte*)to) + 14), *(((byte*)to) + 15));

        return @aiw;
    }

    /// <summary>
    /// True when l5 is above 1.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool az()
    {
        int aiw;
        if ((l5 > 1))
        {
            aiw = 1;
        }
        else
        {
            aiw = 0;
        }

        return aiw != 0;
    }

    /// <summary>
    /// Keeps a boxed int reachable up to this point and returns 0; the argument is not read.
    /// </summary>
    [System.Security.SecuritySafeCritical()]
    internal static unsafe int i(void* to)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True in two cases: ay() holds and kf is false, or ax() holds, km is false and l1 is zero.
    /// </summary>
    [System.Security.SecuritySafeCritical()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool aw()
    {
        int aiw;
        if (((ay() && (!kf)) || ((ax() && (!km)) && (int)l1 == 0)))
        {
            aiw = 1;
        }
        else
        {
            aiw = 0;
        }

        return (byte)aiw != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool av()
    {
        return kd;
    }

    internal static void at()
    {
        kh = 0;

        return;
    }

    internal static void @as()
    {
        kb = 0;

        return;
    }

    internal static void ar()
    {
        kk = false;

        return;
    }

    internal static void aq()
    {
        kl = (pr)(0);

        return;
    }

    internal static void ap()
    {
        ki = (pr)(0);

        return;
    }

    internal static void ao()
    {
        j6 = (pr)(0);

        return;
    }

    internal static void an()
    {
        kc = (pr)(0);

        return;
    }

    /// <summary>
    /// Stores the failure message for the default-appdomain stage in the handle held by ps, then
    /// calls au().
    /// </summary>
    [System.Security.SecuritySafeCritical()]
    internal static unsafe void i(ps* to)
    {
        a((pt*)(to), "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        au();

        return;
    }

    /// <summary>
    /// Stores the failure message for this stage, then passes a(object, EventArgs) as an
    /// EventHandler to a(EventHandler).
    /// </summary>
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe void e(ps* to)
    {
        a((pt*)(to), "The C++ module failed to load during registration for the unload events.\n");
        a(new System.EventHandler(a));

        return;
    }

    /// <summary>
    /// Forwards to v().
    /// </summary>
    [System.Security.SecurityCritical()]
    internal static void am()
    {
        v();

        return;
    }

    /// <summary>
    /// Teardown step. y() runs first, then kf is cleared. When kj is set, d() runs, l1 is zeroed
    /// and kj is cleared, so d() runs once for each time kj is set. km is cleared last, and 0 is
    /// returned.
    /// </summary>
    [System.Security.SecurityCritical()]
    internal static unsafe int h(void* to)
    {
        y();
        kf = false;
        if (kj)
        {
            d();
            l1 = (pp)0;
            kj = false;
        }

        km = false;

        return 0;
    }

    [System.Security.SecurityCritical()]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void a(object to, System.EventArgs add)
    {
        if (((kh != 0) && (System.Threading.Interlocked.Exchange(ref kb, 1) == 0)))
        {
            // The result of the decrement is captured before am() runs, so al() depends on this
            // caller's own decrement, not on a later read of kg.
            bool @aiw = (System.Threading.Interlocked.Decrement(ref kg) == 0);
            am();
            if (@aiw)
            {
                al();
            }
        }
    }

    /// <summary>
    /// Failure-path counterpart of a(object, EventArgs): the same decrement, am() and al()
    /// sequence, without the kh and kb guard. If that sequence throws, a(add, aiw) throws a
    /// nested-exception error carrying the original exception add and the new one.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void a(ps* to, System.Exception add)
    {
        try
        {
            // Captured before am() for the same reason as in a(object, EventArgs).
            bool aix = (System.Threading.Interlocked.Decrement(ref kg) == 0);
            am();
            if (aix)
            {
                al();
            }
        }
        catch (System.Exception aiw)
        {
            // a(Exception, Exception) always throws, so a failure here surfaces as the
            // nested-exception error.
            a(add, aiw);
        }
    }

    [System.Security.SecurityCritical()]
    internal static unsafe ps* c(ps* to)
    {
        aij((pt*)(to));
        return to;
    }

    [System.Security.SecurityCritical()]
    internal static unsafe void b(ps* to)
    {
        b((pt*)to);

        return;
    }

    /// <summary>
    /// Module load. It stores the generic failure message, increments kg inside a constrained
    /// region's finally block, then runs d(ps*). On any exception, the increment is undone through
    /// a(ps*, Exception), but only if it happened, and a ModuleLoadException is thrown with the
    /// stored message and the caught exception as inner.
    /// </summary>
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void a(ps* to)
    {
        bool @aix = false;
        // Prepares the constrained region, so the code in its finally block is compiled before the
        // try runs.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            a((pt*)to, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment sits in a finally block, which a thread abort does not interrupt,
                // so @aix = true always follows it and @aix always shows whether kg was raised.
                System.Threading.Interlocked.Increment(ref kg);
                @aix = true;
            }

            // d(ps*) runs with kg already raised; any exception it throws reaches the catch below.
            d((ps*)(to));
        }
        catch (System.Exception aiw)
        {
            if (@aix)
            {
                a((ps*)(to), aiw);
            }

            // Throws a ModuleLoadException with the message stored in the handle and the caught
            // exception as inner, so the catch never returns normally.
            a(a((pt*)(to)), aiw);
        }
    }

    /// <summary>
    /// Reads the string target of the GCHandle stored as an int in the first 4 bytes. The handle
    /// must be allocated, and its target must be a string or null.
    /// </summary>
    [System.Security.SecuritySafeCritical()]
    internal static unsafe string a(pt* to)
    {
        nint add = new System.IntPtr(*((int*)to));
        System.Runtime.InteropServices.GCHandle @aiw = (System.Runtime.InteropServices.GCHandle)add;
        return (string)(@aiw.Target);
    }

    /// <summary>
    /// Replaces the handle's target with add; the handle itself stays the same.
    /// </summary>
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe pt* a(pt* to, string add)
    {
        nint @aiw = new System.IntPtr(*((int*)to));
        System.Runtime.InteropServices.GCHandle aix = (System.Runtime.InteropServices.GCHandle)@aiw;
        aix.Target = add;
        return to;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so aij must set the slot up again before reuse.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void b(pt* to)
    {
        nint add = new System.IntPtr(*((int*)to));
        System.Runtime.InteropServices.GCHandle @aiw = (System.Runtime.InteropServices.GCHandle)add;
        @aiw.Free();
        *((int*)to) = 0;

        return;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its IntPtr as a 32-bit int. a(pt*,
    /// string) fills in the target later.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical()]
    internal static unsafe pt* aij(pt* to)
    {
        System.IntPtr add = (System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *((int*)to) = (int)add.ToPointer();
        return to;
    }

    /// <summary>
    /// Returns the GCHandle whose IntPtr is in k5, boxed as ValueType, or null when k5 is null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe System.ValueType ak()
    {
        if ((k5 != null))
        {
            nint to = new System.IntPtr(k5);
            return (System.ValueType)(System.Runtime.InteropServices.GCHandle.FromIntPtr(to));
        }

        return default(System.ValueType);
    }

    /// <summary>
    /// Clears k5 before calling a(object).
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe void b(object to)
    {
        k5 = null;
        a(to);

        return;
    }

    /// <summary>
    /// True when aj() returns an object, that is, when the lock object exists.
    /// </summary>
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ah()
    {
        int aiw;
        if ((aj() == null))
        {
            aiw = 0;
        }
        else
        {
            aiw = 1;
        }

        return aiw != 0;
    }

    /// <summary>
    /// Counted setup of the lock object. The first call, when no object exists, creates one through
    /// b(object) and starts k6 at 0; every call then adds one. af undoes one count and calls ai()
    /// when k6 reaches zero. Calls must pair up: an extra af takes k6 below zero without calling
    /// ai().
    /// </summary>
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void ag()
    {
        if ((!ah()))
        {
            b(new object());
            k6 = 0;
        }

        k6 = (k6 + 1);
        return;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static void af()
    {
        k6 = (k6 - 1);
        if ((k6 == 0))
        {
            ai();
        }

        return;
    }

    /// <summary>
    /// Monitor.Enter on aj()'s object. ae and ad must balance on the same thread; Exit without a
    /// matching Enter throws SynchronizationLockException.
    /// </summary>
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void ae()
    {
        System.Threading.Monitor.Enter(aj());
        return;
    }

    /// <summary>
    /// Monitor.Exit on the same object ae locked.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static void ad()
    {
        System.Threading.Monitor.Exit(aj());
        return;
    }

    /// <summary>
    /// Locks only when the lock object exists, and reports whether it did. a(delegate*, ...) does
    /// nothing and returns -1 when this returns false. ab below releases the lock in the same
    /// conditional way.
    /// </summary>
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ac()
    {
        bool aiw = false;
        if ((ah() != false))
        {
            ae();
            aiw = true;
        }

        return aiw;
    }

    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ab()
    {
        bool aiw = false;
        if ((ah() != false))
        {
            ad();
            aiw = true;
        }

        return aiw;
    }

    /// <summary>
    /// Ensures the lock object exists and takes one count on it, then returns whether it exists. z
    /// below drops that count.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool aa()
    {
        ag();
        return ah();
    }

    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void z()
    {
        af();

        return;
    }

    /// <summary>
    /// Appends a function pointer to a growable table. The table's start and end are kept
    /// EncodePointer-encoded in the slots aix and aiw, and its capacity in entries is at add.
    /// Returns 0 when the entry is stored, and -1 when to is null, the lock is unavailable, or
    /// memory runs out. All reading, growing and re-encoding happens under ac()/ab(), and ab() runs
    /// in finally even on failure.
    /// </summary>
    [System.Security.SecurityCritical()]
    internal static unsafe int a(delegate*<void> to, uint* add, delegate*<void>** aiw, delegate*<void>** aix)
    {
        bool ajt = true;
        delegate*<void>* aiy = default(delegate*<void>*);
        delegate*<void>* aiz = default(delegate*<void>*);
        uint aja = default;
        uint ajb = default;
        nint ajd = default(nint);
        uint aje = default;
        nint ajf = default(nint);
        uint ajg = default;
        int ajh = default;
        delegate*<void> aji = null;
        // A null function pointer is rejected before the lock is touched.
        if ((to == null))
        {
            return -1;
        }

        // When no lock object exists, nothing is appended and -1 is returned.
        if ((ac() == ajt))
        {
            try
            {
                try
                {
                    aiz = (delegate*<void>*)(DecodePointer((void*)(*((int*)aix))));
                    aiy = (delegate*<void>*)(DecodePointer((void*)(*((int*)aiw))));
                    // Bytes in use; entries are 4 bytes, so 128 bytes means 32 entries.
                    ajh = (int)((nint)(aiy) - (nint)(aiz));

                    // Grows when the entry count has reached capacity, tested as (capacity - 1) <
                    // used/4. Capacity 32 with 32 entries: 31 < 32, so it grows; with 31 entries,
                    // 31 < 31 is false. A capacity of 0 wraps to uint.MaxValue and never triggers
                    // growth.
                    if ((((uint)(*((int*)add) - 1)) < ((uint)ajh >> 2)))
                    {
                        try
                        {
                            // The byte size grows by itself, capped at a 2048-byte step. Capacity
                            // 32 is 128 bytes, reallocated to 256, and capacity becomes 64.
                            // Capacity 1024 is 4096 bytes, reallocated to 6144, and capacity
                            // becomes 1536 (1024 + 512). The entry step min(capacity, 512) equals
                            // the byte step divided by 4.
                            ajb = (uint)(*((int*)add) * 4);
                            if ((ajb < 2048))
                            {
                                ajg = ajb;
                            }
                            else
                            {
                                ajg = 2048;
                            }

                            nint ajm = new System.IntPtr((int)(ajb + ajg));
                            nint ajl = new System.IntPtr((void*)(aiz));
                            ajf = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(ajl, ajm);
                            System.IntPtr ajp = ajf;
                            // The end pointer is rebuilt from the new base plus the saved byte
                            // offset, since ReAllocHGlobal may move the block.
                            aiy = (delegate*<void>*)((nint)(ajp.ToPointer()) + ajh);
                            aiz = (delegate*<void>*)(ajp.ToPointer());
                            aja = (uint)(*((int*)add));
                            // The entry step is capped at 512 entries, i.e. 2048 bytes.
                            if ((512u < aja))
                            {
                                aje = 512;
                            }
                            else
                            {
                                aje = aja;
                            }

                            *((int*)add) = (int)(aja + aje);
                        }
                        catch (System.OutOfMemoryException)
                        {
                            // Fallback after OutOfMemoryException: asks only for capacity*4 + 16
                            // bytes, four more entries. If this also fails, the outer catch
                            // swallows the exception and the method returns -1 with the slots
                            // untouched, because nothing is re-encoded before the store below.
                            nint ajk = new System.IntPtr((*((int*)add) * 4) + 16);
                            nint ajj = new System.IntPtr((void*)(aiz));
                            ajd = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(ajj, ajk);
                            System.IntPtr ajn = ajd;
                            // Rebases end as newBase + (end - oldBase), the same offset rule as
                            // the main path.
                            aiy = (delegate*<void>*)((nint)(ajn.ToPointer()) - (nint)aiz + (nint)aiy);
                            aiz = (delegate*<void>*)(ajn.ToPointer());
                            *((int*)add) = (*((int*)add) + 4);
                        }
                    }

                    *((int*)aiy) = (int)(void*)(to);
                    // Stores the entry, steps end forward by 4, then re-encodes both pointers. aji
                    // records success for the check after the lock is released.
                    aiy = (delegate*<void>*)((nint)(aiy) + 4);
                    aji = to;
                    *((int*)aix) = (int)EncodePointer((void*)(aiz));
                    *((int*)aiw) = (int)EncodePointer((void*)(aiy));
                }
                catch (System.OutOfMemoryException)
                {
                }
            }
            finally
            {
                ab();
            }

            // aji is set only after the entry is written and before both encoded pointers are
            // stored, so a non-null value means the append ran to completion.
            if ((aji != null))
            {
                return 0;
            }
        }

        return -1;
    }

    /// <summary>
    /// Creates the first table for a(delegate*, ...): 128 bytes, encoded and stored as both start
    /// (k2) and end (k7) because it starts empty, with capacity k3 = 32 entries (128 / 4). Returns
    /// 1 only when aa() reports the lock object; otherwise nothing is allocated and 0 is returned.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe int x()
    {
        bool @aiw = true;
        int add = 0;
        if ((aa() == @aiw))
        {
            // AllocHGlobal throws OutOfMemoryException on failure rather than returning zero.
            System.IntPtr to = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            k2 = (delegate*<void>*)EncodePointer(to.ToPointer());
            k7 = k2;
            k3 = 32u;
            add = 1;
        }

        return add;
    }

    /// <summary>
    /// Same setup for the second table, in k9 (start), k4 (end) and k8 (capacity 32), but it
    /// returns 1 whether or not the table was created.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal static unsafe int w()
    {
        bool add = true;
        if ((aa() == add))
        {
            System.IntPtr to = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            k9 = (delegate*<void>*)EncodePointer(to.ToPointer());
            k4 = k9;
            k8 = 32u;
        }

        return 1;
    }

    /// <summary>
    /// Handle of the module that defines pz; a(delegate*&lt;void*&gt;) resolves tokens in this
    /// module.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static System.ModuleHandle u()
    {
        return typeof(pz).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the numeric value of the function pointer as a metadata token, not an address. It
    /// resolves the token in pz's module with ResolveMethodHandle and returns the method's native
    /// entry point from GetFunctionPointer. A value that is not a valid method token for that
    /// module makes ResolveMethodHandle throw.
    /// </summary>
    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe delegate*<void*> a(delegate*<void*> to)
    {
        System.IntPtr add = default(System.IntPtr);
        System.RuntimeMethodHandle @aiw = default(System.RuntimeMethodHandle);
        System.ModuleHandle aix = u();

        // The pointer's bits are narrowed to int and used directly as the token.
        @aiw = aix.ResolveMethodHandle((int)(void*)to);
        add = @aiw.GetFunctionPointer();
        return (delegate*<void*>)(add.ToPointer());
    }
}
