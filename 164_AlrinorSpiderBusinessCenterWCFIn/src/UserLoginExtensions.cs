/*
 * Copies login request data between the WCF and core UserLogin types. This covers user name,
 * password, browser and operating system with their versions, and the RememberMe and IsInteractive
 * flags. Each direction builds a new object and assigns the members one to one, with no validation
 * or transformation of any value, the password included. The list and MultipleResult overloads
 * delegate to the single-object mappers element by element.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class UserLoginExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.UserLogin ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLogin wcfModel)
        {
            // Null in gives null out; no member is checked, so empty or null user names and
            // passwords pass through unchanged.
            if (wcfModel == null) return null;
            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.UserLogin();
            coreModel.UserName = wcfModel.UserName;
            coreModel.Password = wcfModel.Password;
            coreModel.Browser = wcfModel.Browser;
            coreModel.BrowserVersion = wcfModel.BrowserVersion;
            coreModel.OperatingSystem = wcfModel.OperatingSystem;
            coreModel.OperatingSystemVersion = wcfModel.OperatingSystemVersion;
            coreModel.RememberMe = wcfModel.RememberMe;
            coreModel.IsInteractive = wcfModel.IsInteractive;
            return coreModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserLogin> ToCoreModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLogin> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Mirror of ToCoreModel; a member added to UserLogin has to be added to both methods to
        /// survive a round trip.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLogin ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserLogin coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLogin();
            wcfModel.UserName = coreModel.UserName;
            wcfModel.Password = coreModel.Password;
            wcfModel.Browser = coreModel.Browser;
            wcfModel.BrowserVersion = coreModel.BrowserVersion;
            wcfModel.OperatingSystem = coreModel.OperatingSystem;
            wcfModel.OperatingSystemVersion = coreModel.OperatingSystemVersion;
            wcfModel.RememberMe = coreModel.RememberMe;
            wcfModel.IsInteractive = coreModel.IsInteractive;
            return wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLogin> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserLogin> coreModels)
        {
            if (coreModels == null) return null;
            // The new list has the same length and order as the input, since Select maps element
            // by element and ToList keeps that order.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLogin> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UserLogin> coreModel) {
            if (coreModel == null) return null;
            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLogin>();
            wcfModel.TotalCount = coreModel.TotalCount;
            // TotalCount is copied as is rather than counted from Entries; Select throws
            // ArgumentNullException if Entries is null.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
