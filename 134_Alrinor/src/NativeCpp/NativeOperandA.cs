/*
 * Value type marked with native C++ class attributes, exposing a static CopyFrom that takes
 * destination and source pointers.
 */
using System.Runtime.CompilerServices;

namespace NativeCpp {
    [Microsoft.VisualC.DebugInfoInPDB]
    [NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct NativeOperandA {
        [SpecialName]
        public static unsafe void CopyFrom(
            NativeOperandA* destination,
            NativeOperandA* source
        ) {
        }
    }
}
