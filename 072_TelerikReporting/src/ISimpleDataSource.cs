namespace Telerik.Reporting
{
    using System.Collections.Generic;

    /// <summary>
    /// Indicates that the object is a simple data source.
    /// </summary>
    interface ISimpleDataSource : IDataSource
    {
        /// <summary>
        /// Lazy sequences; implementers may return an empty sequence instead of null, as
        /// SqlDataSource does for its parameters.
        /// </summary>
        IEnumerable<CalculatedField> CalculatedFields { get; }

        IEnumerable<DataSourceParameter> Parameters { get; }
    }
}
