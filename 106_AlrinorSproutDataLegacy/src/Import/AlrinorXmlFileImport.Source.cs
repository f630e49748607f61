using System;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;

namespace Alrinor.Sprout.Data.Legacy.Import
{
    internal sealed partial class AlrinorXmlFileImport : AlrinorXmlFile
    {
        /// <summary>
        /// The kind of data that the root's Source attribute names (a <see cref="coordinateSourceType"/> name, e.g. "GsiTps");
        /// a name that is none of them gives a value outside the enum, which Import turns away.
        /// </summary>
        private static coordinateSourceType GetSourceType(string source)
        {
            coordinateSourceType sourceType;
            return Enum.TryParse(source, true, out sourceType) && Enum.IsDefined(typeof(coordinateSourceType), sourceType) ? sourceType : (coordinateSourceType)(-1);
        }
    }
}
