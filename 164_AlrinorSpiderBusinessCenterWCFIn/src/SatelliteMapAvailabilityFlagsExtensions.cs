/*
 * Converts the satellite map availability flags enum between its WCF and core forms with a raw
 * numeric cast, singly or for each element of a list. No paged overload is defined here.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SatelliteMapAvailabilityFlagsExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.SatelliteMapAvailabilityFlags ToCoreModel(this SatelliteMapAvailabilityFlags wcfModel)
        {
            // The numeric value crosses over unchanged, so combined bits survive: a value of 1|4 =
            // 5 maps to 5 on the other side, whether or not both enums name those bits.
            return (Alrinor.Spider.BusinessCenter.Core.Model.SatelliteMapAvailabilityFlags)wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.SatelliteMapAvailabilityFlags> ToCoreModel(this IList<SatelliteMapAvailabilityFlags> wcfModels)
        {
            // A null list gives null, and otherwise each element is cast in order into a new list.
            return wcfModels == null ? null : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SatelliteMapAvailabilityFlags ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.SatelliteMapAvailabilityFlags coreModel)
        {
            // Uses the same numeric cast in reverse, so the two enums must share bit values for
            // the meanings to line up.
            return (SatelliteMapAvailabilityFlags)coreModel;
        }

        public static IList<SatelliteMapAvailabilityFlags> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.SatelliteMapAvailabilityFlags> coreModels)
        {
            return coreModels == null ? null : coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
