/*
 * Declares only an empty class in the reporting namespace.
 */
namespace Alrinor.Sprout.Utility.Reporting
{
    using System.Runtime.CompilerServices;
    using Telerik.Reporting.Expressions;

    /// <summary>
    /// Internal by default, with no members or behavior.
    /// </summary>
    class NamespaceDoc
    {
    }
}
