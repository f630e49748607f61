/*
 * Serializable exception that adds no members to ModularityException.
 */
using System.ComponentModel.Composition;

namespace Alrinor.Sprout.Core.Modularity
{
    [System.Serializable]
    public sealed class ModuleCompositionException : ModularityException
    {
    }
}
