/*
 * Labels a DataFieldMappingCollection in designers with counts like "(2 Mappings)" by supplying
 * the singular noun.
 */
using System.ComponentModel.Design.Serialization;
using Telerik.Reporting.Data;

namespace Telerik.Reporting
{
	internal class DataFieldMappingCollectionConverter : SimpleCollectionConverter<DataFieldMappingCollection>
	{
		protected override string GetSingleName()
		{
			return "Mapping";
		}
	}
}
