namespace Telerik.Reporting
{
    /// <summary>
    /// Indicates that the object is an object data source.
    /// </summary>
    interface IObjectDataSource : ISimpleDataSource
    {
        /// <summary>
        /// Gets the data source.
        /// </summary>
        object DataSource { get; }
        
        /// <summary>
        /// Gets the data member.
        /// </summary>
        string DataMember { get; }
    }
}
