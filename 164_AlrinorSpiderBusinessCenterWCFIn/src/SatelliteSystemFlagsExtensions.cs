/*
 * Converts the satellite system flags enum between its WCF and core forms with a numeric cast,
 * singly or for each element of a list.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SatelliteSystemFlagsExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.SatelliteSystemFlags ToCoreModel(this SatelliteSystemFlags wcfModel)
        {
            // The cast keeps the raw number, not the member name: a value of 2|8 = 10 stays 10,
            // and an undefined value passes through unchanged.
            return (Alrinor.Spider.BusinessCenter.Core.Model.SatelliteSystemFlags)wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.SatelliteSystemFlags> ToCoreModel(this IList<SatelliteSystemFlags> wcfModels)
        {
            // A null list returns null; an empty list returns a new empty list.
            return wcfModels == null ? null : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SatelliteSystemFlags ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.SatelliteSystemFlags coreModel)
        {
            return (SatelliteSystemFlags)coreModel;
        }

        public static IList<SatelliteSystemFlags> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.SatelliteSystemFlags> coreModels)
        {
            return coreModels == null ? null : coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
