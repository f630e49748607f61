/*
 * Creates a new CscsFieldFile for a full file name, behind the ICscsFieldFileFactory contract that
 * Assembly.Initialize registers.
 */
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems;

internal class CscsFieldFileFactory : ICscsFieldFileFactory
{
    #region ICscsFieldFileFactory Members
    public virtual ICscsFieldFile Create(string fullFileName)
    {
        return new CscsFieldFile(fullFileName);
    }
    #endregion
}
