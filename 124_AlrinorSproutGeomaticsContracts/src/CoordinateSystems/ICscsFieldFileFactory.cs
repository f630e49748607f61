namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Opens a CSCS field file by name; 115's CscsFieldFileFactory implements it and its Assembly.Initialize registers it.
	public interface ICscsFieldFileFactory
	{
		ICscsFieldFile Create(string fullFileName);
	}
}
