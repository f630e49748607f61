using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace f
{
    /// <summary>
    /// Groups the native input and output blocks of the ComputePoseOPK function.
    /// </summary>
    [NativeCppClass]
    internal struct ComputePoseOPK
    {
        /// <summary>
        /// Represents arguments for the ComputePoseOPK-function.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 296), NativeCppClass, UnsafeValueType]
        [CLSCompliant(false)]
        public struct Inputs { }

        /// <summary>
        /// Represents the computed output values from the ComputePoseOPK-function.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 104), NativeCppClass, UnsafeValueType]
        [CLSCompliant(false)]
        public struct Outputs { }
    }
}
