namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Provides metadata about a registered value object.
    /// </summary>
    internal interface IObjectMetadata : IMetadata
    {
        object Value { get; }
    }
}
