using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace f
{
    /// <summary>
    /// Groups the native input and output blocks of the ComputeOmegaPhiKappa function.
    /// </summary>
    [NativeCppClass]
    internal struct ComputeOmegaPhiKappaNative
    {
        /// <summary>
        /// Represents lots of unmanaged arguments for the ComputeOmegaPhiKappa-function.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 200), NativeCppClass, UnsafeValueType]
        [CLSCompliant(false)]
        public struct Inputs { }

        /// <summary>
        /// Represents the computed output values from the ComputeOmegaPhiKappa-function.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass, UnsafeValueType]
        [CLSCompliant(false)]
        public struct Outputs { }
    }
}
