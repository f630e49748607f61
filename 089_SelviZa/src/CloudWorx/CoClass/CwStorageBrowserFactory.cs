/*
 * Creates CwStorageBrowser instances for COM clients after a license check in the constructor.
 * CreateBrowser passes the source through unchanged, so an invalid source surfaces as the
 * browser's ArgumentException.
 */
using SelviZa.CloudWorx.Interface;
using System.Runtime.InteropServices;
using System.Reflection;
using SelviZa.Licensing;
using System.ComponentModel;

namespace SelviZa.CloudWorx.CoClass
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    [LicenseProvider(typeof(AuthorizationComponent))]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ICwStorageBrowserFactory))]
    public class CwStorageBrowserFactory : CwFactory, ICwStorageBrowserFactory, IModuleLicensing
    {
        public CwStorageBrowserFactory()
        {
            //Check Licensing
            LicenseManager.CurrentContext = LicenseUtilities.License;
            // The license context is set first so that Validate checks against it. Validate throws
            // LicenseException when no valid license is granted, and the returned license is
            // disposed at once.
            using (LicenseManager.Validate(GetType(), this))
            {
            }
        }

        public const string ClassName = "StorageBrowser";
        public string LicenseModuleName
        {
            get { return "CWSDK"; }
        }

        protected override string GetName()
        {
            return ClassName;
        }

        #region ICwStorageBrowserFactory Members
        public ICwStorageBrowser CreateBrowser(string source)
        {
            CwStorageBrowser browser = new CwStorageBrowser(source);
            return browser;
        }
        #endregion
    }
}
