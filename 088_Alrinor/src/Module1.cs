/*
 * Sets up tables for exit callbacks. Each table is a 256-byte unmanaged block. Its start address
 * is passed through EncodePointer and stored as both the begin and the end pointer, with a
 * capacity of 32. Setup happens only when CanUseExitTable reports the runtime ready, and the
 * app-domain variant reports success either way. ResolveMethodPointer turns a metadata token into
 * a callable function pointer through this module's handle.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable CA1031 // Do not catch general exception types
#pragma warning disable RCS1090 // Add call to 'ConfigureAwait'.
#pragma warning disable IDE0067

internal unsafe partial class Module1 {

    /// <summary>
    /// Gets the same encoded value as the begin pointer when the table is created, so a fresh table
    /// holds no entries.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Capacity in entries, set to 32 for a fresh table.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    public static extern void* EncodePointer(void* _Ptr);

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanUseExitTable() {
        // The runtime check runs first; the result comes only from _manager_loaded_and_running.
        _verify_runtime_is_properly_loaded();
        return _manager_loaded_and_running();
    }

    [DebuggerStepThrough]
    [SecurityCritical]    
    internal static void ResetExitState() {
        _throw_runtime_error_on_mixed();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static int _initatexit_m()
    {
        bool flag = CanUseExitTable();
        int result;
        if (flag)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_m = __onexitbegin_m;
            // 32 slots fit the 256-byte block because each function pointer takes 8 bytes in a
            // 64-bit process: 32 × 8 = 256.
            __exit_list_size_m = 32UL;
            result = 1;
        }
        else
        {
            // A runtime that is not ready leaves every table field untouched and reports 0.
            result = 0;
        }
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static int _initatexit_app_domain() {
        if (CanUseExitTable()) {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)Module1.EncodePointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32UL;
        }
        // Returns 1 even when no table was created, unlike _initatexit_m, which returns 0 in that
        // case.
        return 1;
    }

    internal static void RegisterExitHandler() {
        _atexit_m((delegate*<void>)(&taskexit));
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle() {
        return typeof(ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        ModuleHandle handle = GetThisModuleHandle();
        // The incoming pointer is never called. Its value is narrowed to an int and used as a
        // method token, which the module handle resolves to a method.
        RuntimeMethodHandle runtimeMethodHandle = handle.ResolveMethodHandle((int)(nint)methodToken);
        IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
