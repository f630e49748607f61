using System;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Licensing
{
    /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
    /// <exclude />
    public sealed class LicenseEvent : EventArgs
    {
        /// <summary>Specifies the license event kind.</summary>
        public enum LicenseEventKind
        {
            /// <summary>Specifies a product license is lost (not acquired or deallocated).</summary>
            ProductLicenseLost = 0
        }

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseEvent(LicenseEventKind kind)
        {
            // The kind is fixed at construction; nothing else in this class writes it.
            _kind = kind;
        }

        /// <summary>Gets the license event kind.</summary>
        public LicenseEventKind Kind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _kind; }
            // The private setter ignores the value it is given, so Kind always returns the value
            // passed to the constructor.
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { }
        }

        private LicenseEventKind _kind;
    }
}
