using System;

namespace Alrinor.Sprout.Licensing
{
    /// <summary>
    /// How a licence is held; <see cref="Licenses"/> masks the kind of licence itself.
    /// </summary>
    [Flags]
    public enum LicenseKind
    {
        None = 0,
        NodeLocked = 1,
        Floating = 2,
        Borrowed = 4,
        Licenses = NodeLocked | Floating | Borrowed
    }
}
