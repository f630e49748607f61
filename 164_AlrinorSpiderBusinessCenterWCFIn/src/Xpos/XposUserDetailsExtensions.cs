/*
 * Maps XposUserDetails, a set of four request and computation counters, between the WCF contract
 * model and the core model in both directions. Single objects map null to null. Lists map null to
 * null and otherwise convert each element in order. A core MultipleResult becomes a WCF
 * MultipleResult whose Entries is an array.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Xpos
{
    public static class XposUserDetailsExtensions
    {
        public static CoreModel.XposUserDetails ToCoreModel(this XposUserDetails wcfModel)
        {
            if (wcfModel == null)
                return null;

            // Each counter is copied to the property of the same name; a counter added to one
            // model but not listed here is left at its default after conversion.
            return new CoreModel.XposUserDetails
            {
                NumberOfCoordinateComputations = wcfModel.NumberOfCoordinateComputations,
                NumberOfRinexDataRequests = wcfModel.NumberOfRinexDataRequests,
                NumberOfCoordinateTransformations = wcfModel.NumberOfCoordinateTransformations,
                NumberOfVirtualRinexRequests = wcfModel.NumberOfVirtualRinexRequests
            };
        }

        public static IList<CoreModel.XposUserDetails> ToCoreModel(this IList<XposUserDetails> wcfModels)
        {
            // For example, a list [a, null] yields a new list [converted a, null], since the
            // single-item overload returns null for null.
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        public static XposUserDetails ToWcfModel(this CoreModel.XposUserDetails coreModel)
        {
            if (coreModel == null)
                return null;

            return new XposUserDetails
            {
                NumberOfCoordinateComputations = coreModel.NumberOfCoordinateComputations,
                NumberOfRinexDataRequests = coreModel.NumberOfRinexDataRequests,
                NumberOfCoordinateTransformations = coreModel.NumberOfCoordinateTransformations,
                NumberOfVirtualRinexRequests = coreModel.NumberOfVirtualRinexRequests
            };
        }

        public static IList<XposUserDetails> ToWcfModel(this IList<CoreModel.XposUserDetails> coreModels)
        {
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<XposUserDetails> ToWcfModel(this CoreModel.MultipleResult<CoreModel.XposUserDetails> coreModel)
        {
            // A null result gives null, while an empty Entries gives an empty array with
            // TotalCount unchanged.
            return coreModel != null
                ? new MultipleResult<XposUserDetails>
                  {
                      TotalCount = coreModel.TotalCount,
                      Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                  }
                : null;
        }
    }
}
