/*
 * Declares an empty class in the contracts namespace, with no members.
 */
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Pcl.Contracts
{
    /// <summary>
    /// With no access modifier, this class is internal to its assembly.
    /// </summary>
    class NamespaceDoc
    {

    }
}
