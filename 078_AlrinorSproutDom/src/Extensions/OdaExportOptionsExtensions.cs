/*
 * Picks the DWG version for an export, substituting AC1021 when the options leave the version
 * Unknown, and throws when no options are given.
 */
using System;
using Alrinor.Sprout.Dom.Data;

namespace Alrinor.Sprout.Dom.Extensions
{
    public static class OdaExportOptionsExtensions
    {
        public static DwgVersion GetCompatibleDwgVersion(this IOdaExportOptions odaExportOptions)
        {
            if (odaExportOptions == null)
            {
                throw new ArgumentNullException("odaExportOptions");
            }
            if (odaExportOptions.Version == DwgVersion.Unknown)
            {
                return DwgVersion.AC1021;
            }
            return odaExportOptions.Version;
        }
    }
}
