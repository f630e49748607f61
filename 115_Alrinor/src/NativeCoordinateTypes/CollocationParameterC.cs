/*
 * A fixed-size value type for a collocation parameter, whose contents are reset by a native call
 * on its pointer.
 */
namespace NativeCoordinateTypes
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The explicit Size pads the struct to 16 bytes, though its single field takes only eight.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct CollocationParameterC
    {
        private long storage;

        /// <summary>
        /// Hands the pointer straight to the native reset with no null check of its own.
        /// </summary>
        public static unsafe void Reset(CollocationParameterC* collocationParameter)
        {
            Module1.ResetCollocationParameter(collocationParameter);
        }
    }
}
