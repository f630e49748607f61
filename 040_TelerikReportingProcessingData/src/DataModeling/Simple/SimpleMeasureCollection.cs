namespace Telerik.Reporting.Processing.Data.DataModeling.Simple
{
    #region Using Directives

    using System.Collections.ObjectModel;

    #endregion

	/// <summary>
	/// Represents measure collection.
	/// </summary>
	internal class SimpleMeasureCollection : Collection<SimpleMeasure>
	{
    }
}
