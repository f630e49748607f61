/*
 * Declares an empty internal class in this namespace.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media
{
    internal class NamespaceDoc
    {
    }
}
