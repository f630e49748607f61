using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Native structure with 32 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer32 {
    /// <summary>
    /// The Size attribute sets the full native size; the single field only gives the struct
    /// content, and the rest is opaque.
    /// </summary>
    private long datapoint;

}

/// <summary>
/// Fixed size buffer with 33 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 33)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer33 {
    private long datapoint;

}

/// <summary>
/// Fixed size buffer with 35 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 35)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer35 {
    private long datapoint;

}

/// <summary>
/// Fixed size buffer with 36 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer36 {
    private long datapoint;

}

/// <summary>
/// Fixed size buffer with 38 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 38)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer38 {
    private long datapoint;

}

/// <summary>
/// Fixed size buffer with 39 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 39)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer39 {
    private long datapoint;

}

/// <summary>
/// Fixed size buffer with 40 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer40 {
    private long datapoint;

}

/// <summary>
/// Fixed size buffer with 43 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 43)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer43 {
    private long datapoint;

}

/// <summary>
/// Fixed size buffer with 44 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer44 {
    private long datapoint;

}

/// <summary>
/// Fixed size buffer with 45 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 45)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer45 {
    private long datapoint;

}

/// <summary>
/// Fixed size buffer with 47 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 47)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer47 {
    private long datapoint;

}

/// <summary>
/// Fixed size buffer with 54 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 54)]
[UnsafeValueType]
[NativeCppClass]
internal struct FixedBuffer54 {
    private long datapoint;

}

/// <summary>
/// Native structure with 28 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeStruct28A {
    /// <summary>
    /// Only Size fixes the layout; the int field does not describe the native members.
    /// </summary>
    private int datapoint;

}

/// <summary>
/// Native structure with 20 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeStruct20 {
    private int datapoint;

}

/// <summary>
/// Native structure with 28 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeStruct28B {
    private int datapoint;

}

/// <summary>
/// Native structure with 12 bytes
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeStruct12 {
    private int datapoint;

}

/// <summary>
/// An opaque placeholder; managed code never reads the contents, it only passes the value through
/// at the declared size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct EHExceptionRecord {
    private long __PlaceHolder;

}

/// <summary>
/// Size 8 matches one pointer-sized slot; these interface structs are used only through pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICLRRuntimeHost {
    private long __PlaceHolder;

}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICorRuntimeHost {
    private long __PlaceHolder;

}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IUnknown {
    private long __PlaceHolder;

}

/// <summary>
/// Size 16 fits two pointer-sized members.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS {
    private long __PlaceHolder;

}

/// <summary>
/// Native structure _GUID
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct _GUID {
    /// <summary>
    /// The size of 16 bytes has to stay as it is for native code that reads or writes this
    /// structure.
    /// </summary>
    private int datapoint;

}

/// <summary>
/// Native structure _OVERLAPPED
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct _OVERLAPPED {
    private long datapoint;

}

/// <summary>
/// Native structure _PROCESS_INFORMATION
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct _PROCESS_INFORMATION {
    private long datapoint;

}

/// <summary>
/// Native structure _SECURITY_ATTRIBUTES
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct _SECURITY_ATTRIBUTES {
    private long datapoint;

}

/// <summary>
/// Native structure _STARTUPINFOA
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct _STARTUPINFOA {
    private long datapoint;

}

/// <summary>
/// Native structure __s_GUID
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct __s_GUID {
    private int datapoint;

}

/// <summary>
/// Native structure __std_exception_data
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct __std_exception_data {
    private long datapoint;

}

/// <summary>
/// Native structure _iobuf
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct _iobuf {
    private long datapoint;

}

/// <summary>
/// Native structure _s__CatchableType
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct _s__CatchableType {
    private int datapoint;

}

/// <summary>
/// Native structure _s__RTTIBaseClassDescriptor
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct _s__RTTIBaseClassDescriptor {
    private int datapoint;

}

/// <summary>
/// Native structure _s__RTTIClassHierarchyDescriptor
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor {
    private int datapoint;

}

/// <summary>
/// Native structure _s__RTTICompleteObjectLocator2
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2 {
    private int datapoint;

}

/// <summary>
/// Native structure _s__ThrowInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct _s__ThrowInfo {
    private int datapoint;

}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeStruct8A {
    private long __PlaceHolder;

}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeStruct8B {
    private long __PlaceHolder;

}

namespace b {
    /// <summary>
    /// Opaque 8-byte native type; its layout is defined entirely by Size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct LanguageSupport {
        private long __PlaceHolder;

    }
}
namespace API {
    /// <summary>
    /// Opaque 16-byte native type; the managed field only gives the struct content.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct BaseC {
        private long __PlaceHolder;

    }
}
namespace NativeCoordinateTypes {
    /// <summary>
    /// The parameter structs below are opaque 16-byte native types; keep Size in step with the
    /// native definitions.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct Affine2dTrfParamC {
        private long __PlaceHolder;

    }
}
namespace NativeCoordinateTypes {
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct AffineCol3dTrfParamC {
        private long __PlaceHolder;

    }
}
namespace NativeCoordinateTypes {
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct Approx1dTrfParamC {
        private long __PlaceHolder;

    }
}
