// Resource accessor of Alrinor.Sprout.Service.Clients (the part's Resource.Designer.cs was missing).
namespace Alrinor.Sprout.Service.Clients.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new ResourceManager("Alrinor.Sprout.Service.Clients.Properties.Resource", typeof(Resource).Assembly));

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        ///   Looks up a localized string similar to Autodesk BIM 360
        /// </summary>
        internal static string AUTODESK_BIM_360 => ResourceManager.GetString("AUTODESK_BIM_360", Culture);
        internal static string AutodeskBIM360_WebBrowserContent => ResourceManager.GetString("AutodeskBIM360_WebBrowserContent", Culture);
        internal static string AutodeskBIM360_WebBrowserHeader => ResourceManager.GetString("AutodeskBIM360_WebBrowserHeader", Culture);
        internal static string AutodeskBIM360_WebBrowserMessage => ResourceManager.GetString("AutodeskBIM360_WebBrowserMessage", Culture);
        internal static string BentleyWSG_AssetViewMessageAtleastOneFileNotDownloaded => ResourceManager.GetString("BentleyWSG_AssetViewMessageAtleastOneFileNotDownloaded", Culture);
        /// <summary>
        ///   Looks up a localized string similar to Invalid response from {0}: {1}.
        /// </summary>
        internal static string BentleyWSG_AuthenticateInvalidResponse => ResourceManager.GetString("BentleyWSG_AuthenticateInvalidResponse", Culture);
        internal static string BentleyWSG_AuthenticateLoginMessage => ResourceManager.GetString("BentleyWSG_AuthenticateLoginMessage", Culture);
        internal static string BentleyWSG_ConnectionClient_AuthenticateLoginMessage => ResourceManager.GetString("BentleyWSG_ConnectionClient_AuthenticateLoginMessage", Culture);
        internal static string BentleyWSG_ErrorMessageConnectionClient => ResourceManager.GetString("BentleyWSG_ErrorMessageConnectionClient", Culture);
        internal static string BentleyWSG_ErrorMessageGettingSAML => ResourceManager.GetString("BentleyWSG_ErrorMessageGettingSAML", Culture);
        internal static string Procore_AuthenticateLoginFailedMessage => ResourceManager.GetString("Procore_AuthenticateLoginFailedMessage", Culture);
        internal static string SmartNet_CreateRinex_AuthenticationErrorMessage => ResourceManager.GetString("SmartNet_CreateRinex_AuthenticationErrorMessage", Culture);
        internal static string SmartNet_CreateRinex_GeneralErrorMessage => ResourceManager.GetString("SmartNet_CreateRinex_GeneralErrorMessage", Culture);
        internal static string SmartNet_CreateRinex_QuotaExceededErrorMessage => ResourceManager.GetString("SmartNet_CreateRinex_QuotaExceededErrorMessage", Culture);
        internal static string SmartNet_CreateVrinex_AuthenticationErrorMessage => ResourceManager.GetString("SmartNet_CreateVrinex_AuthenticationErrorMessage", Culture);
        internal static string SmartNet_CreateVrinex_GeneralErrorMessage => ResourceManager.GetString("SmartNet_CreateVrinex_GeneralErrorMessage", Culture);
        internal static string SmartNet_CreateVrinex_NoNetworkDataErrorMessage => ResourceManager.GetString("SmartNet_CreateVrinex_NoNetworkDataErrorMessage", Culture);
        internal static string SmartNet_CreateVrinex_QuotaExceededErrorMessage => ResourceManager.GetString("SmartNet_CreateVrinex_QuotaExceededErrorMessage", Culture);
    }
}
