/*
 * Converts rover credential records between WCF and core types, with list and paged-result forms
 * that send each element through the single-record mapping. Most members, including NtripUserName
 * and NtripPassword, are copied as is. Status and Privileges go through their own conversion
 * overloads instead, so a change to either of those types needs a matching overload. Null input
 * maps to null, and the methods keep no state.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverCredentialExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverCredential ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredential wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.RoverCredential();

            // These nine members are assigned directly, so each must have an assignment-compatible
            // type on both classes.
            coreModel.UserId = wcfModel.UserId;
            coreModel.SbcUserName = wcfModel.SbcUserName;
            coreModel.NtripUserName = wcfModel.NtripUserName;
            coreModel.NtripPassword = wcfModel.NtripPassword;
            coreModel.GPUID1 = wcfModel.GPUID1;
            coreModel.GPUID2 = wcfModel.GPUID2;
            coreModel.DialInAuthentication = wcfModel.DialInAuthentication;
            coreModel.HostAddress = wcfModel.HostAddress;
            coreModel.Company = wcfModel.Company;
            // Status is converted, not assigned; its static type chooses the overload used, so
            // changing that type needs a matching ToCoreModel.
            coreModel.Status = wcfModel.Status.ToCoreModel();
            coreModel.EmailAddress = wcfModel.EmailAddress;
            // Privileges is converted the same way through its own overload, so the core record
            // gets core-typed privileges.
            coreModel.Privileges = wcfModel.Privileges.ToCoreModel();

            return coreModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverCredential> ToCoreModel(this IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredential> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Each credential maps through the single overload in input order; a null element
            // becomes a null entry rather than an exception.
            var models = wcfModels.Select(m => m.ToCoreModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredential ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverCredential coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredential();

            wcfModel.UserId = coreModel.UserId;
            wcfModel.SbcUserName = coreModel.SbcUserName;
            wcfModel.NtripUserName = coreModel.NtripUserName;
            wcfModel.NtripPassword = coreModel.NtripPassword;
            wcfModel.GPUID1 = coreModel.GPUID1;
            wcfModel.GPUID2 = coreModel.GPUID2;
            wcfModel.DialInAuthentication = coreModel.DialInAuthentication;
            wcfModel.HostAddress = coreModel.HostAddress;
            wcfModel.Company = coreModel.Company;
            // Status and Privileges are the two members converted back through ToWcfModel
            // overloads; the other ten are copied, as in ToCoreModel.
            wcfModel.Status = coreModel.Status.ToWcfModel();
            wcfModel.EmailAddress = coreModel.EmailAddress;
            wcfModel.Privileges = coreModel.Privileges.ToWcfModel();

            return wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredential> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverCredential> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            var models = coreModels.Select(m => m.ToWcfModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredential> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverCredential> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverCredential>();

            wcfModel.TotalCount = coreModel.TotalCount;
            // Entries must be non-null for Select. TotalCount is carried over as given, so it can
            // exceed the number of converted entries.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
