namespace Telerik.Reporting
{
    /// <summary>
    /// Indicates that the object is a data source.
    /// </summary>
    interface IDataSource
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        string Name { get; set; }
    }
}
