/*
 * Converts live view permission sets between the WCF and core types. The single-item methods
 * assign the two rover name members directly and hand AccessibleChannels to its own converter. The
 * list and paged MultipleResult overloads apply them per element and give null for null input.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class LiveViewPermissionsExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.LiveViewPermissions ToCoreModel(this LiveViewPermissions wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            return new Alrinor.Spider.BusinessCenter.Core.Model.LiveViewPermissions
                       {
                           AccessibleChannels = wcfModel.AccessibleChannels.ToCoreModel(),
                           RoverUsernames = wcfModel.RoverUsernames,
                           RoverCredentialNames = wcfModel.RoverCredentialNames
                       };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.LiveViewPermissions> ToCoreModel(this IList<LiveViewPermissions> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Eager ToList yields a separate list in the original order; null elements become
            // null.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static LiveViewPermissions ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.LiveViewPermissions coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            return new LiveViewPermissions
                       {
                           AccessibleChannels = coreModel.AccessibleChannels.ToWcfModel(),
                           RoverUsernames = coreModel.RoverUsernames,
                           RoverCredentialNames = coreModel.RoverCredentialNames
                       };
        }

        public static IList<LiveViewPermissions> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.LiveViewPermissions> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Null list gives null; otherwise every element passes through the single-item
            // ToWcfModel.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<LiveViewPermissions> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.LiveViewPermissions> coreModel)
        {
            // TotalCount is copied verbatim and need not match Entries.Length. Entries must be
            // set, since Select is applied to it without a check.
            return coreModel == null ? null : new MultipleResult<LiveViewPermissions>
                                  {
                                      TotalCount = coreModel.TotalCount,
                                      Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                                  };
        }
    }
}
