/*
 * Holds a private static flag and an internal static Initialize method whose body does nothing.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace RuntimeSupport
{
    internal class InitializationGuard
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }
    }
}
