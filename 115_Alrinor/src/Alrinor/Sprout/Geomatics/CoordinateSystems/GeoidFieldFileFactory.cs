/*
 * Creates a new GeoidFieldFile for a full file name, behind the IGeoidFieldFileFactory contract
 * that Assembly.Initialize registers.
 */
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems;

internal class GeoidFieldFileFactory : IGeoidFieldFileFactory
{
    #region IGeoidFieldFileFactory Members
    public virtual IGeoidFieldFile Create(string fullFileName)
    {
        return new GeoidFieldFile(fullFileName);
    }
    #endregion
}
