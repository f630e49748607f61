// Stand-in for the native string (std::string) that the C++/CLI dongle migration module hands to
// its managed exception factory. Only its layout size matters to the callers: a 16-byte buffer,
// then the length and the capacity.
using System.Runtime.InteropServices;

namespace Bririvo.Licensing.Clm.DongleMigration
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    public struct NativeString
    {
    }
}
