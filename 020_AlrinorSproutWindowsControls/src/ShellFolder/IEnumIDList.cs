/*
 * COM import of the shell's item-ID-list enumerator. PreserveSig makes each method return its
 * HRESULT as an int rather than throw, so callers must check it: 0 is S_OK, 1 is S_FALSE.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Alrinor.Sprout.Windows.Controls.ShellFolder
{
    [ComImport]
    [Guid("000214F2-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IEnumIDList
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Next(int celt, out IntPtr rgelt, out int pceltFetched);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Skip(int celt);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Reset();

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Clone(out IEnumIDList ppenum);
    }
}
