namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    #region Using Directives

    using System.Collections.ObjectModel;

	#endregion

	/// <summary>
	/// Represents dimension relation collection.
	/// </summary>
	internal class TdmRelationCollection : Collection<TdmRelation>
	{
	}
}
