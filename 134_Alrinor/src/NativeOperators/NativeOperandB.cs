/*
 * Value type with native C++ class attributes whose static CopyFrom receives pointers to a
 * destination and a source instance.
 */
using System.Runtime.CompilerServices;

namespace NativeOperators {
    [NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct NativeOperandB {
        [SpecialName]
        public static unsafe void CopyFrom(
            NativeOperandB* destination,
            NativeOperandB* source
        ) {
        }
    }
}
