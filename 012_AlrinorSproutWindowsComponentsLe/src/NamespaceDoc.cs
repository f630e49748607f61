/*
 * Empty class with a public no-argument constructor and no other members.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Components.Level
{
    class NamespaceDoc
    {
        public NamespaceDoc()
        {
        }
    }
}
