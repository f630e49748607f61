using System;

namespace Telerik.Reporting.Processing.Data
{
    /// <summary>
    /// Defines functionality for resolving type information.
    /// </summary>
    interface ITypeProviderService
    {
        /// <summary>
        /// Gets the Type object, that corresponds to the specified name.
        /// </summary>
        /// <param name="name">The name of the type to get.</param>
        /// <returns>Type object being resolved.</returns>
        Type GetType(string name);
    }
}
