using Alrinor.Sprout.Data;

namespace Alrinor.Sprout.Data.Gml.Base.Infragml
{
	/// <summary>
	/// An opened InfraGML file that imports its content into a data context.
	/// </summary>
	internal interface IInfraGmlFile
	{
		ImportResult Import(DataContext dataContext);
	}
}
