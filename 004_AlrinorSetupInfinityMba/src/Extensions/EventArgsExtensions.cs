using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;

namespace Alrinor.Setup.Infinity.Mba.Extensions
{
    /// <summary>
    /// Class extending the strongly typed Wix EventArgs classes with methods of general usage:
    /// </summary>
    internal static class EventArgsExtensions
    {
        /// <summary>
        /// extension method to work around a wix bug:
        /// 
        /// detection of extensions passes the Id of the extension in the Id-field
        /// all other cases (detection of normal packages, all planning) tpasses the Id in the Package-ID field in the event arg
        /// </summary>
        /// <param name="e"></param>
        /// <param name="packageId"></param>
        /// <returns>true id the event arg specifies the package</returns>
        public static bool IsPackageId(this DetectPackageCompleteEventArgs e, string packageId)
        {
            // Ordinal comparison, so case and culture are not ignored and "PkgA" does not match
            // "pkga". Both overloads read only PackageId, so ids passed in the Id field are not
            // checked here.
            return e.PackageId.Equals(packageId, StringComparison.Ordinal);
        }

        /// <summary>
        /// extension method to work around a wix bug:
        /// 
        /// detection of extensions passes the Id of the extension in the Id-field
        /// all other cases (detection of normal packages, all planning) tpasses the Id in the Package-ID field in the event arg
        /// </summary>
        /// <param name="e"></param>
        /// <param name="packageId"></param>
        /// <returns>true id the event arg specifies the package</returns>
        public static bool IsPackageId(this PlanPackageBeginEventArgs e, string packageId)
        {
            // Same ordinal rule as the detection overload. A null packageId returns false, but a
            // null e.PackageId throws NullReferenceException.
            return e.PackageId.Equals(packageId, StringComparison.Ordinal);
        }
    }
}
