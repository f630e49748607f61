/*
 * Specializes the generic collection converter for calculated field collections by giving it a
 * singular label.
 */
namespace Telerik.Reporting
{
    using Telerik.Reporting.Data;

    internal class CalculatedFieldCollectionConverter : SimpleCollectionConverter<CalculatedFieldCollection>
	{
		protected override string GetSingleName()
		{
			return "Calculated field";
		}
	}
}
