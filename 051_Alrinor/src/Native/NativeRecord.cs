/*
 * Declares a static pointer-to-pointer Copy entry point for NativeRecord values.
 */
namespace Native
{
    internal struct NativeRecord
    {
        public static unsafe void Copy(NativeRecord* target, NativeRecord* source)
        {
        }
    }
}
