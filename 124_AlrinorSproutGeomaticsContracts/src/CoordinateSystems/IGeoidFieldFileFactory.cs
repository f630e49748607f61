namespace Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems
{
	// Opens a geoid field file by name; 115's GeoidFieldFileFactory implements it and its Assembly.Initialize registers it.
	public interface IGeoidFieldFileFactory
	{
		IGeoidFieldFile Create(string fullFileName);
	}
}
