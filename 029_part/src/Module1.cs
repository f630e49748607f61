/*
 * Connects native structs to managed objects and runs the module's load and unload steps. Helper
 * families store a GCHandle IntPtr in the first field of a native struct, then allocate, retarget,
 * read and free it, one family per target type. The load path puts an error message in such a
 * handle, raises the shared counter bg inside a constrained region and calls ew. On failure it
 * undoes the count and throws a ModuleLoadException carrying the stored message. Unload goes
 * through OnAppDomainUnloading, which acts once per unloadInProgress flag and calls ez when bg
 * reaches zero, while a depth-counted state object guards a monitor lock and gates allocation of
 * 32-entry encoded exit lists.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using b;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static at one address, so a pointer to it stays valid.
	/// ReadStateObjectFromHandle treats a non-null value here as the IntPtr of a GCHandle, and
	/// SetStateObject clears it to null before calling fl.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* stateHandle;

	/// <summary>
	/// Start of the encoded exit list. _initatexit_app_domain sets it to the EncodePointer result
	/// for a 256-byte block, so it has to go through DecodePointer before use.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End of the same list. It is set equal to the start, so the range between them is empty when
	/// the list is created.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Capacity in entries, set to 32: the 256-byte block divided by 8 bytes per function pointer.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Stays 0 until an unload starts. OnAppDomainUnloading swaps it to 1 with
	/// Interlocked.Exchange, so only the first caller does the unload work; ResetUnloadFlag puts it
	/// back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int unloadInProgress;

	[FixedAddressValueType]
	internal static Progress moduleLoadProgress;

	[FixedAddressValueType]
	internal static Progress initProgress;

	/// <summary>
	/// When this is 0, OnAppDomainUnloading returns without doing anything.
	/// </summary>
	[FixedAddressValueType]
	internal static int loadState;

	[FixedAddressValueType]
	internal static bool isRegistered;

	[FixedAddressValueType]
	internal static Progress unloadProgress;

	[FixedAddressValueType]
	internal static Progress exitProgress;

	/// <summary>
	/// Nesting count for the state object. IncrementLockDepth raises it, and DecrementLockDepth
	/// calls fn when it falls back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockDepth;

	/// <summary>
	/// These two kernel calls turn a pointer into an encoded form and back. A value stored with
	/// EncodePointer is only usable after DecodePointer.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	[DllImport("ucrtbase.dll", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* malloc(ulong p0);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void delete(void* p0, ulong p1);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__std_exception_copy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* @new(ulong p0);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void ReleaseSizedMemory(void* p0, ulong p1);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__std_exception_destroy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

	[DllImport("ucrtbase.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void free(void* p0);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("ucrtbase.dll", EntryPoint = "terminate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void terminate();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* _getFiberPtrId();

	[DllImport("ucrtbase.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _cexit();

	[DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void Sleep(uint p0);

	[DllImport("ucrtbase.dll", EntryPoint = "abort", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void _Init_thread_wait(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void _Init_thread_notify();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void _Init_thread_unlock();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern void _Init_thread_lock();

	[SecuritySafeCritical]
	internal unsafe static byte[] ReadByteArrayFromHandle(NativeAddress* handle)
	{
		// Reads the GCHandle IntPtr from the first pointer-sized field of the struct and casts its
		// target. A target of another type throws InvalidCastException, a null target gives null,
		// and a field zeroed by the free helper makes GCHandle.FromIntPtr throw.
		return (byte[])GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static byte[] ReadByteArrayFromHandleSafe(NativeAddress* handle)
	{
		// Same body as the read above, so both names give the same result.
		return (byte[])GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static NativeAddress* StoreByteArrayInHandle(NativeAddress* handle, byte[] value)
	{
		// Reuses the handle already stored in the struct and only retargets it. No new handle is
		// allocated and the struct's field stays unchanged, so AllocateByteArrayHandle must have
		// run first.
		GCHandle gcHandle = GCHandle.FromIntPtr(*(IntPtr*)handle);
		gcHandle.Target = value;
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeByteArrayHandle(NativeAddress* handle)
	{
		// Frees the handle, then zeroes 8 bytes of the field. A second free or a later read then
		// fails instead of reaching a freed handle.
		GCHandle.FromIntPtr(*(IntPtr*)handle).Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and writes its IntPtr into the struct.
	/// Whatever a store call later puts in it stays reachable until the free helper runs. The same
	/// pointer is returned so calls can be chained.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static NativeAddress* AllocateByteArrayHandle(NativeAddress* handle)
	{
		*(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static SelviZa.ApiFramework.Core.PropertyStream ReadPropertyStreamFromHandle(NativeCell* handle)
	{
		// The PropertyStream family follows the byte-array pattern: allocate once, retarget with
		// store, read by cast, then free and zero.
		return (SelviZa.ApiFramework.Core.PropertyStream)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static SelviZa.ApiFramework.Core.PropertyStream ReadPropertyStreamFromHandleSafe(NativeCell* handle)
	{
		return (SelviZa.ApiFramework.Core.PropertyStream)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeCell* StorePropertyStreamInHandle(NativeCell* handle, SelviZa.ApiFramework.Core.PropertyStream value)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(*(IntPtr*)handle);
		gcHandle.Target = value;
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreePropertyStreamHandle(NativeCell* handle)
	{
		GCHandle.FromIntPtr(*(IntPtr*)handle).Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeCell* AllocatePropertyStreamHandle(NativeCell* handle)
	{
		*(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static SelviZa.ApiFramework.Core.IVUniformIterator<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx> ReadUniformIteratorFromHandle(NativeLink* handle)
	{
		// Same handle pattern for an iterator of named values, kept in a NativeLink struct.
		return (SelviZa.ApiFramework.Core.IVUniformIterator<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx>)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static SelviZa.ApiFramework.Core.IVUniformIterator<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx> ReadUniformIteratorFromHandleSafe(NativeLink* handle)
	{
		return (SelviZa.ApiFramework.Core.IVUniformIterator<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx>)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeLink* StoreUniformIteratorInHandle(NativeLink* handle, SelviZa.ApiFramework.Core.IVUniformIterator<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx> value)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(*(IntPtr*)handle);
		gcHandle.Target = value;
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeUniformIteratorHandle(NativeLink* handle)
	{
		GCHandle.FromIntPtr(*(IntPtr*)handle).Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeLink* AllocateUniformIteratorHandle(NativeLink* handle)
	{
		*(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static SelviZa.LinearAlgebra.Transform ReadTransformFromHandle(NativeToken* handle)
	{
		// Same handle pattern for a Transform, kept in a NativeToken struct.
		return (SelviZa.LinearAlgebra.Transform)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static SelviZa.LinearAlgebra.Transform ReadTransformFromHandleSafe(NativeToken* handle)
	{
		return (SelviZa.LinearAlgebra.Transform)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeToken* StoreTransformInHandle(NativeToken* handle, SelviZa.LinearAlgebra.Transform value)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(*(IntPtr*)handle);
		gcHandle.Target = value;
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeTransformHandle(NativeToken* handle)
	{
		GCHandle.FromIntPtr(*(IntPtr*)handle).Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeToken* AllocateTransformHandle(NativeToken* handle)
	{
		*(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static SelviZa.PointCloudEngine.PointClouds.IRProperties3D ReadProperties3DFromHandle(NativeSlot* handle)
	{
		// Same handle pattern for IRProperties3D, kept in a NativeSlot struct.
		return (SelviZa.PointCloudEngine.PointClouds.IRProperties3D)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static SelviZa.PointCloudEngine.PointClouds.IRProperties3D ReadProperties3DFromHandleSafe(NativeSlot* handle)
	{
		return (SelviZa.PointCloudEngine.PointClouds.IRProperties3D)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeSlot* StoreProperties3DInHandle(NativeSlot* handle, SelviZa.PointCloudEngine.PointClouds.IRProperties3D value)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(*(IntPtr*)handle);
		gcHandle.Target = value;
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeProperties3DHandle(NativeSlot* handle)
	{
		GCHandle.FromIntPtr(*(IntPtr*)handle).Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeSlot* AllocateProperties3DHandle(NativeSlot* handle)
	{
		*(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return handle;
	}

	/// <summary>
	/// Reports the outcome through the first int of p instead of throwing: 0 before the call, 1 on
	/// success, 3 for the licensing exception and 2 for any other Exception. The licensing catch
	/// must come before the general one to be reached.
	/// </summary>
	internal unsafe static PceWrapper* InitializeAlrinorServices(PceWrapper* p)
	{
		*(int*)p = 0;
		try
		{
			SelviZa.ApiFramework.Servers.AlrinorServices.Initialize();
			*(int*)p = 1;
		}
		catch (SelviZa.Exceptions.LicensingException)
		{
			*(int*)p = 3;
		}
		catch (Exception)
		{
			*(int*)p = 2;
		}
		return p;
	}

	internal static void DoNothing()
	{
	}

	/// <summary>
	/// Wraps both the original load failure and the one raised while undoing it, so neither is
	/// lost. DecrementAndUninitialize passes null for nestedException when the thrown object is not
	/// an Exception.
	/// </summary>
	internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadFailure(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	/// <summary>
	/// Always throws. LoadLanguageSupportModule calls this overload with the message read from the
	/// error handle.
	/// </summary>
	internal static void ThrowModuleLoadFailure(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to the shared ModuleUninitializer instance; RegisterUnloadHandlers passes
	/// OnAppDomainUnloading here.
	/// </summary>
	internal static void RegisterUninitializeHandler(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		// True only when the stored reason value is 2 or greater; values 0 and 1 give false.
		return __scrt_native_dllmain_reason > 1u;
	}

	/// <summary>
	/// Returns 0 for any cookie; the argument is not read.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepCookieAlive(void* cookie)
	{
		GC.KeepAlive((object)2147483647);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldRunNativeShutdown()
	{
		// True in two cases: ee() holds while bf is false, or ef() holds while bl is false and the
		// native startup state is 0. RunExitCallbackAndShutdown clears bf and bl, so after it runs
		// the result depends only on ee(), ef() and the startup state.
		return (ee() && !bf) || (ef() && !bl && (int)__scrt_current_native_startup_state == 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsModuleReady()
	{
		return bd;
	}

	/// <summary>
	/// After this reset, OnAppDomainUnloading skips its work, because it needs loadState to be
	/// nonzero.
	/// </summary>
	internal static void ResetLoadState()
	{
		loadState = 0;
	}

	/// <summary>
	/// Lets a later OnAppDomainUnloading call win the Interlocked.Exchange again.
	/// </summary>
	internal static void ResetUnloadFlag()
	{
		unloadInProgress = 0;
	}

	internal static void ResetRegisteredFlag()
	{
		isRegistered = false;
	}

	/// <summary>
	/// Each progress reset casts 0 to the enum, which gives its zero value.
	/// </summary>
	internal static void ResetUnloadProgress()
	{
		unloadProgress = (Progress)0;
	}

	internal static void ResetModuleLoadProgress()
	{
		moduleLoadProgress = (Progress)0;
	}

	internal static void ResetExitProgress()
	{
		exitProgress = (Progress)0;
	}

	internal static void ResetInitProgress()
	{
		initProgress = (Progress)0;
	}

	[SecuritySafeCritical]
	internal unsafe static void FailInitializeDefaultAppDomain(LanguageSupport* value)
	{
		// The message is stored before ei runs. If the caller passes the same handle, a failure
		// reported by LoadLanguageSupportModule carries this text.
		StoreErrorMessageInHandle((NativeRef*)value, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ei();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadHandlers(LanguageSupport* value)
	{
		// The message naming this step is stored before registration, so a failure while adding
		// the handler is reported with it.
		StoreErrorMessageInHandle((NativeRef*)value, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUninitializeHandler(new EventHandler(OnAppDomainUnloading));
	}

	/// <summary>
	/// Both unload paths call this before deciding whether to call ez.
	/// </summary>
	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	[SecurityCritical]
	internal unsafe static int RunExitCallbackAndShutdown(void* cookie)
	{
		// Order matters. The exit callback runs first and bf is cleared. _cexit runs only when bi
		// is set, and the native startup state is then reset to 0 and bi cleared, so a second call
		// skips _cexit.
		_exit_callback();
		bf = false;
		if (bi)
		{
			_cexit();
			__scrt_current_native_startup_state = (__scrt_native_startup_state)0;
			bi = false;
		}

		bl = false;
		return 0;
	}

	[PrePrepareMethod]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnAppDomainUnloading(object A_0, EventArgs A_1)
	{
		// Both conditions must hold: loadState is nonzero, and this call is the one that changes
		// unloadInProgress from 0 to 1. Later calls see 1 and do nothing.
		if (loadState != 0 && Interlocked.Exchange(ref unloadInProgress, 1) == 0)
		{
			// The decrement comes before the callback, so isLast reflects this call alone. For
			// example, bg of 1 becomes 0, the callback runs, then ez runs; bg of 2 becomes 1 and
			// ez is skipped.
			bool isLast = Interlocked.Decrement(ref bg) == 0;
			RunAppExitCallback();
			if (isLast)
			{
				ez();
			}
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void DecrementAndUninitialize(LanguageSupport* value, Exception innerException)
	{
		try
		{
			// Mirrors OnAppDomainUnloading without the once-only guard, undoing the increment made
			// in LoadLanguageSupportModule.
			int num = ((Interlocked.Decrement(ref bg) == 0) ? 1 : 0);
			RunAppExitCallback();
			if ((byte)num != 0)
			{
				ez();
			}
		}
		catch (Exception nestedException)
		{
			// A failure here is rethrown together with innerException; the bare catch below covers
			// thrown objects that are not Exception.
			ThrowNestedLoadFailure(innerException, nestedException);
		}
		catch
		{
			ThrowNestedLoadFailure(innerException, null);
		}
	}

	[SecurityCritical]
	internal unsafe static LanguageSupport* EnsureLanguageSupportHandle(LanguageSupport* value)
	{
		// Allocates the error-message handle inside the struct and returns the same pointer;
		// FreeLanguageSupportHandle releases it.
		AllocateErrorMessageHandle((NativeRef*)value);
		return value;
	}

	[SecurityCritical]
	internal unsafe static void FreeLanguageSupportHandle(LanguageSupport* value)
	{
		FreeErrorMessageHandle((NativeRef*)value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void LoadLanguageSupportModule(LanguageSupport* value)
	{
		// Records whether bg was raised, so the catch blocks only undo a count that was actually
		// added.
		bool incremented = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// This is the default message. Later steps may overwrite it, and the catch reports
			// whatever the handle holds when the failure happens.
			StoreErrorMessageInHandle((NativeRef*)value, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The empty try with the increment in its finally, inside constrained regions, keeps
			// the increment and the setting of incremented from being split by a thread abort.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref bg);
				incremented = true;
			}
			// ew runs with the count already raised, and any throw from it lands in the catches
			// below.
			ew(value);
		}
		catch (Exception innerException)
		{
			// The count is undone first, then ModuleLoadException is thrown with the stored
			// message. If undoing throws, the nested exception from DecrementAndUninitialize
			// propagates instead.
			if (incremented)
			{
				DecrementAndUninitialize(value, innerException);
			}
			ThrowModuleLoadFailure(ReadErrorMessageFromHandle((NativeRef*)value), innerException);
		}
		catch
		{
			if (incremented)
			{
				DecrementAndUninitialize(value, null);
			}
			ThrowModuleLoadFailure(ReadErrorMessageFromHandle((NativeRef*)value), null);
		}
	}

	[SecuritySafeCritical]
	internal unsafe static string ReadErrorMessageFromHandle(NativeRef* handle)
	{
		// Plain cast of the handle target; while the target is still null this returns null.
		return (string)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static NativeRef* StoreErrorMessageInHandle(NativeRef* handle, string value)
	{
		// Retargets the existing error handle, so AllocateErrorMessageHandle or
		// EnsureLanguageSupportHandle must run first, since a zero field makes FromIntPtr throw.
		GCHandle gcHandle = GCHandle.FromIntPtr(*(IntPtr*)handle);
		gcHandle.Target = value;
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeErrorMessageHandle(NativeRef* handle)
	{
		GCHandle.FromIntPtr(*(IntPtr*)handle).Free();
		*(long*)handle = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static NativeRef* AllocateErrorMessageHandle(NativeRef* handle)
	{
		*(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType ReadStateObjectFromHandle()
	{
		// Rebuilds a GCHandle from the raw pointer and returns it boxed as ValueType; a null field
		// gives null instead of a handle.
		if (stateHandle != null)
		{
			return GCHandle.FromIntPtr(new IntPtr(stateHandle));
		}
		return null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetStateObject(object value)
	{
		// Clears the raw pointer before fl runs, so ReadStateObjectFromHandle returns null until a
		// new value is stored.
		stateHandle = null;
		fl(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasStateObject()
	{
		// Whether a state object exists is judged by fm() alone, not by stateHandle.
		return fm() != null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void IncrementLockDepth()
	{
		// The first increment creates a fresh lock object and restarts the count, leaving
		// lockDepth at 1. Each later call adds 1 on the same object.
		if (!HasStateObject())
		{
			SetStateObject(new object());
			lockDepth = 0;
		}
		lockDepth++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void DecrementLockDepth()
	{
		// Calls must pair with IncrementLockDepth: depth 2 goes to 1 and keeps the object, while 1
		// goes to 0 and calls fn.
		lockDepth--;
		if (lockDepth == 0)
		{
			fn();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterStateLock()
	{
		// Locks on the object fm returns. Enter and exit must pair on the same thread, as Monitor
		// requires.
		Monitor.Enter((object)fm());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitStateLock()
	{
		Monitor.Exit((object)fm());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterStateLock()
	{
		bool result = false;
		// Takes the lock only when a state object exists and reports whether it did, so the caller
		// knows whether to make the matching exit call.
		if (HasStateObject())
		{
			EnterStateLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitStateLock()
	{
		bool result = false;
		if (HasStateObject())
		{
			ExitStateLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IncrementAndCheckState()
	{
		// Raises the depth, which creates the object if needed, before checking, so the check sees
		// the object just made.
		IncrementLockDepth();
		return HasStateObject();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void DecrementStateDepth()
	{
		DecrementLockDepth();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		bool expected = true;
		int result = 0;
		// The list is set up only when the state check passes; otherwise result stays 0 and
		// nothing is allocated.
		if (IncrementAndCheckState() == expected)
		{
			// 256 bytes hold 32 function-pointer slots of 8 bytes. The pointer is stored encoded,
			// and cc gets the same value so start and end match. AllocHGlobal throws
			// OutOfMemoryException if the block cannot be allocated.
			IntPtr memory = Marshal.AllocHGlobal(256);
			bx = (delegate*<void>*)EncodePointer(memory.ToPointer());
			cc = bx;
			bz = 32ul;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		bool expected = true;
		// Unlike _initatexit_m, this returns 1 even when the state check fails and nothing is
		// allocated.
		if (IncrementAndCheckState() == expected)
		{
			IntPtr memory = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(memory.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32ul;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// The module that holds ThisModule is the one whose metadata tokens are resolved below.
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		// The incoming function-pointer value is read as a 32-bit metadata token and resolved
		// against this module. The method's native entry point is returned as a callable pointer.
		RuntimeMethodHandle methodHandle = GetThisModuleHandle().ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
