using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// This interface provides an interface for adding name of code table that will be kept even when the project is closed
    /// </summary>
    public interface IGlobalCodeTableRegister
    {
        /// <summary>
        /// Gets the name of code table that will be not cleaned up when project gets closed
        /// </summary>
        IEnumerable<string> CodeTableNames { get; }
    }
}
