using System;
using System.ComponentModel;

namespace Telerik.Reporting.Processing
{
    /// <summary>
    /// Provides methods for retrieving a row from the result set.
    /// </summary>
    public interface IDataObject
    {
        /// <summary>
        /// Provides indexer for accessing the object by name.
        /// </summary>
        /// <param name="member">A string value that represents the name of an object.</param>
        /// <returns>Object, that is the value in the named member.</returns>
        object this[string member] { get; }

        /// <summary>
        /// Gets the raw value of the wrapped element.
        /// </summary>
        /// <returns>Object that represents the raw value.</returns>
        object RawData { get; }

        /// <summary>
        /// Gets the object's value by name.
        /// </summary>
        /// <param name="member">String that represents the object's name.</param>
        /// <param name="value">Object indentified with the specified name.</param>
        /// <returns>True, if the object has been successfully identified.</returns>
        bool TryGetValue(string member, out object value);

        /// <summary>
        /// Gets a collection of PropertyDescriptor objects that represent the properties.
        /// </summary>
        /// <returns>A PropertyDescriptorCollection that contains the properties.</returns>
        PropertyDescriptorCollection GetProperties();
    }
}
