/*
 * Declares an empty internal class that has no members or behavior.
 */
namespace Alrinor.Sprout.Telemetry.Contracts
{
    internal class NamespaceDoc
    {
    }
}
