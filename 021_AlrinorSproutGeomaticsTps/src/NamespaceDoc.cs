using System.Reflection;

namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// The Geomatics.Tps namespace 
    /// </summary>
    /// <remarks>Everything related to the TPS such as Mode progression, device management and
    /// controlling + get information from the TPS controller.
    /// </remarks>
    [Obfuscation(Exclude = true)]
    internal class NamespaceDoc
    {
    }
}
