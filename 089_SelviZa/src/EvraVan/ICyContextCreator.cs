/*
 * Declares a dual COM interface that exposes a read-only Challenge value and a GetContext call
 * which takes a response argument and returns a CyOpContext.
 */
#pragma warning disable 1591

namespace EvraVan
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ICyContextCreator Interface
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("82B77F72-69AB-4DD4-BC79-67EB9F411F75"), ComVisible(true)]
    public interface ICyContextCreator
    {
        object Challenge { get; }

        /// <summary>
        /// The response object is marshaled as a VARIANT passed by reference with In direction, and
        /// the returned CyOpContext is marshaled as a COM interface pointer.
        /// </summary>
        [DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CyOpContext GetContext([MarshalAs(UnmanagedType.Struct), In] ref object pChallengeResponse);
    }
}
#pragma warning restore 1591
