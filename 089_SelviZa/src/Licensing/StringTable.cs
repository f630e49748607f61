using System;
using SelviZa.Exceptions;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;

namespace SelviZa.Licensing
{
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.0.0.0"), DebuggerNonUserCode()]
    internal sealed class StringTable {
        
        private static ResourceManager _resourceManager;
        
        private static CultureInfo _resourceCulture;
        
        private static CultureInfo _debugCulture;
        
        private StringTable() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo CultureForDebug {
            get {
                if ((_debugCulture == null))
                    return new CultureInfo(String.Empty);
                return _debugCulture;
            }
            set {
                _debugCulture = value;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    ResourceManager temp = new ResourceManager("SelviZa.Licensing.StringTable", typeof(StringTable).Assembly);
					_resourceManager = temp;
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                if ((_resourceCulture == null))
                    return CultureInfo.CurrentUICulture;
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        #region Resource object definition(s)

        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "BadToken".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple BadToken {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "BadToken");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "ExceedBuildLimitDate".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple ExceedBuildLimitDate {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "ExceedBuildLimitDate");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "KeyDeleteFailed".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple KeyDeleteFailed {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "KeyDeleteFailed");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "LicenseCreationFailure".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple LicenseCreationFailure {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "LicenseCreationFailure");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "LicenseCreationFailureReason".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple LicenseCreationFailureReason {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "LicenseCreationFailureReason");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "LicenseExpiredSimple".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple LicenseExpiredSimple {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "LicenseExpiredSimple");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "LicenseFileNotExist".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple LicenseFileNotExist {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "LicenseFileNotExist");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "LicenseFileNotFound".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple LicenseFileNotFound {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "LicenseFileNotFound");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "LicenseFolder".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple LicenseFolder {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "LicenseFolder");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "LicenseInvalidSimple".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple LicenseInvalidSimple {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "LicenseInvalidSimple");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "NotPrivilegedAssembly".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple NotPrivilegedAssembly {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NotPrivilegedAssembly");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "PCELicenseContact".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple PCELicenseContact {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "PCELicenseContact");
            }
        }
        
        /// <summary>
        ///   Looks up a ResourceInfo Tuple definition for resource name "StrongNameTokenMissing".
        /// </summary>
        internal static SelviZa.Exceptions.ResourceInfoTuple StrongNameTokenMissing {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "StrongNameTokenMissing");
            }
        }
        
        #endregion

        #region String format method(s)
        
        /// <summary>
        /// Helper method used to format strings.
        /// </summary>
        /// <param name="resourceId"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        internal static string Format(string resourceId, params object[] args)
        {
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }
        
        /// <summary>
        /// Helper method used to format strings for Debug.
        /// </summary>
        /// <param name="resourceId"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        internal static string FormatDebug(string resourceId, params object[] args)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License seems to have been tampered. Please re-install again or call Customer Care..
        /// </summary>
        internal static string BadTokenFormat() {
            return string.Format(Culture, ResourceManager.GetString(BadToken.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License seems to have been tampered. Please re-install again or call Customer Care..
        /// </summary>
        internal static string BadTokenFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(BadToken.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License seems to have been tampered. Please re-install again or call Customer Care..
        /// </summary>
        internal static string BadTokenFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(BadToken.ResourceId, CultureForDebug));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license is not valid any more because the software was built on a later date..
        /// </summary>
        internal static string ExceedBuildLimitDateFormat() {
            return string.Format(Culture, ResourceManager.GetString(ExceedBuildLimitDate.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license is not valid any more because the software was built on a later date..
        /// </summary>
        internal static string ExceedBuildLimitDateFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(ExceedBuildLimitDate.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license is not valid any more because the software was built on a later date..
        /// </summary>
        internal static string ExceedBuildLimitDateFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(ExceedBuildLimitDate.ResourceId, CultureForDebug));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cleanup key failed..
        /// </summary>
        internal static string KeyDeleteFailedFormat() {
            return string.Format(Culture, ResourceManager.GetString(KeyDeleteFailed.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cleanup key failed..
        /// </summary>
        internal static string KeyDeleteFailedFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(KeyDeleteFailed.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cleanup key failed..
        /// </summary>
        internal static string KeyDeleteFailedFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(KeyDeleteFailed.ResourceId, CultureForDebug));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License creation failure: detailed license creation failure information \n{0}.
        /// </summary>
        internal static string LicenseCreationFailureFormat(object arg0) {
            return string.Format(Culture, ResourceManager.GetString(LicenseCreationFailure.ResourceId, Culture), arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License creation failure: detailed license creation failure information \n{0}.
        /// </summary>
        internal static string LicenseCreationFailureFormat(CultureInfo overrideCulture, object arg0) {
            return string.Format(overrideCulture, ResourceManager.GetString(LicenseCreationFailure.ResourceId, overrideCulture), arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License creation failure: detailed license creation failure information \n{0}.
        /// </summary>
        internal static string LicenseCreationFailureFormatDebug(object arg0) {
            return string.Format(CultureForDebug, ResourceManager.GetString(LicenseCreationFailure.ResourceId, CultureForDebug), arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License creation failure {0}: {1}.
        /// </summary>
        internal static string LicenseCreationFailureReasonFormat(object arg0, object arg1) {
            return string.Format(Culture, ResourceManager.GetString(LicenseCreationFailureReason.ResourceId, Culture), arg0, arg1);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License creation failure {0}: {1}.
        /// </summary>
        internal static string LicenseCreationFailureReasonFormat(CultureInfo overrideCulture, object arg0, object arg1) {
            return string.Format(overrideCulture, ResourceManager.GetString(LicenseCreationFailureReason.ResourceId, overrideCulture), arg0, arg1);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License creation failure {0}: {1}.
        /// </summary>
        internal static string LicenseCreationFailureReasonFormatDebug(object arg0, object arg1) {
            return string.Format(CultureForDebug, ResourceManager.GetString(LicenseCreationFailureReason.ResourceId, CultureForDebug), arg0, arg1);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license is now expired..
        /// </summary>
        internal static string LicenseExpiredSimpleFormat() {
            return string.Format(Culture, ResourceManager.GetString(LicenseExpiredSimple.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license is now expired..
        /// </summary>
        internal static string LicenseExpiredSimpleFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(LicenseExpiredSimple.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license is now expired..
        /// </summary>
        internal static string LicenseExpiredSimpleFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(LicenseExpiredSimple.ResourceId, CultureForDebug));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to locate {0}.
        /// </summary>
        internal static string LicenseFileNotExistFormat(object arg0) {
            return string.Format(Culture, ResourceManager.GetString(LicenseFileNotExist.ResourceId, Culture), arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to locate {0}.
        /// </summary>
        internal static string LicenseFileNotExistFormat(CultureInfo overrideCulture, object arg0) {
            return string.Format(overrideCulture, ResourceManager.GetString(LicenseFileNotExist.ResourceId, overrideCulture), arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to locate {0}.
        /// </summary>
        internal static string LicenseFileNotExistFormatDebug(object arg0) {
            return string.Format(CultureForDebug, ResourceManager.GetString(LicenseFileNotExist.ResourceId, CultureForDebug), arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not find license file..
        /// </summary>
        internal static string LicenseFileNotFoundFormat() {
            return string.Format(Culture, ResourceManager.GetString(LicenseFileNotFound.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not find license file..
        /// </summary>
        internal static string LicenseFileNotFoundFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(LicenseFileNotFound.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not find license file..
        /// </summary>
        internal static string LicenseFileNotFoundFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(LicenseFileNotFound.ResourceId, CultureForDebug));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License folder:.
        /// </summary>
        internal static string LicenseFolderFormat() {
            return string.Format(Culture, ResourceManager.GetString(LicenseFolder.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License folder:.
        /// </summary>
        internal static string LicenseFolderFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(LicenseFolder.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License folder:.
        /// </summary>
        internal static string LicenseFolderFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(LicenseFolder.ResourceId, CultureForDebug));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license is invalid..
        /// </summary>
        internal static string LicenseInvalidSimpleFormat() {
            return string.Format(Culture, ResourceManager.GetString(LicenseInvalidSimple.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license is invalid..
        /// </summary>
        internal static string LicenseInvalidSimpleFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(LicenseInvalidSimple.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The license is invalid..
        /// </summary>
        internal static string LicenseInvalidSimpleFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(LicenseInvalidSimple.ResourceId, CultureForDebug));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized caller..
        /// </summary>
        internal static string NotPrivilegedAssemblyFormat() {
            return string.Format(Culture, ResourceManager.GetString(NotPrivilegedAssembly.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized caller..
        /// </summary>
        internal static string NotPrivilegedAssemblyFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(NotPrivilegedAssembly.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized caller..
        /// </summary>
        internal static string NotPrivilegedAssemblyFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotPrivilegedAssembly.ResourceId, CultureForDebug));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please re-install again or call Customer Care..
        /// </summary>
        internal static string PCELicenseContactFormat() {
            return string.Format(Culture, ResourceManager.GetString(PCELicenseContact.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please re-install again or call Customer Care..
        /// </summary>
        internal static string PCELicenseContactFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(PCELicenseContact.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please re-install again or call Customer Care..
        /// </summary>
        internal static string PCELicenseContactFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(PCELicenseContact.ResourceId, CultureForDebug));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Token signing is missing..
        /// </summary>
        internal static string StrongNameTokenMissingFormat() {
            return string.Format(Culture, ResourceManager.GetString(StrongNameTokenMissing.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Token signing is missing..
        /// </summary>
        internal static string StrongNameTokenMissingFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(StrongNameTokenMissing.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Token signing is missing..
        /// </summary>
        internal static string StrongNameTokenMissingFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(StrongNameTokenMissing.ResourceId, CultureForDebug));
        }
        #endregion
    }
}
