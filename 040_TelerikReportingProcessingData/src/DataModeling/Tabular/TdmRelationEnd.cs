namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    #region Using Directives


    using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

	#endregion

	/// <summary>
	/// Defines a Microsoft Tabular Cube (SSAS) relation end.
	/// </summary>
	/// <remarks>
	///	For more information the SSAS API consult this article:
	///	http://msdn2.microsoft.com/en-us/library/ms119911.aspx
	///	</remarks>
	internal class TdmRelationEnd : ITdmRelationEnd
	{
		#region ITdmRelationEnd Members

		/// <summary>
		/// Gets the name of the column.<see cref="ITdmRelationEnd.Column">More...</see>
		/// </summary>
		/// <value>The name of the column.</value>
		public string Column { get; set; }

		/// <summary>
		/// Gets the namespace of the relation end.<see cref="ITdmRelationEnd.Namespace">More...</see>
		/// </summary>
		/// <value>The namespace.</value>
		public string Namespace { get; set; }

		/// <summary>
		/// Gets the name of the table.<see cref="ITdmRelationEnd.Table">More...</see>
		/// </summary>
		/// <value>The name of the table.</value>
		public string Table { get; set; }

		#endregion
	}
}
