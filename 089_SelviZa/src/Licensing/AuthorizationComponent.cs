/*
 * Serves as a component license provider: GetLicense checks the caller, then checks a module
 * through LicenseUtilities, and returns a new TimeBombedLicense once those checks return.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;
using System.Security;
using SelviZa.Exceptions;

namespace SelviZa.Licensing
{
    [Obfuscation(Exclude=true)]
    public class AuthorizationComponent : LicenseProvider
    {
        public override License GetLicense(LicenseContext context,
                                           Type type,
                                           object instance,
                                           bool allowExceptions)
        {
            LicenseUtilities.ValidateCaller();

            // An IModuleLicensing instance is checked under its own module name. Other instances
            // are checked against PCECORE, but only when the PceLicense version is above 1.
            if (instance is IModuleLicensing)
            {
                IModuleLicensing module = instance as IModuleLicensing;
                LicenseUtilities.ValidateModule(module.LicenseModuleName);
            }
            else
            {
                if (LicenseUtilities.PceLicense.Version > 1)
                {
                    LicenseUtilities.ValidateModule("PCECORE");
                }
            }

            // Each call returns a new instance. Its key is a fixed string, and Dispose releases
            // nothing.
            return new TimeBombedLicense();
        }
    }

    public class TimeBombedLicense : License
    {
        public TimeBombedLicense() { }

        public override void Dispose() { }

        public override string LicenseKey
        {
            get { return "LicenseKey"; }
        }
    }
}
