/*
 * Declares a static pointer-to-pointer Assign entry point for NativeValue values.
 */
namespace Native
{
    internal struct NativeValue
    {
        public static unsafe void Assign(NativeValue* target, NativeValue* source)
        {
        }
    }
}
