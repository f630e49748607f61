namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    /// <summary>
    /// A measure whose value comes from its Expression.
    /// </summary>
    interface ISimpleCalculatedMeasure : ISimpleMeasure
    {
    }
}
