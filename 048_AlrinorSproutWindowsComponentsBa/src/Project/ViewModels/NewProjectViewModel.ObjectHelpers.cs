/*
 * Static helpers that each cast untyped object arguments to a concrete type and read or write a
 * single member, so callers can reach project metadata, project and coordinate settings, and
 * information and location view models through plain object parameters. Getters take the source
 * instance and return the member's value; setters take the target instance first and the new value
 * second. A wrong argument type throws InvalidCastException at the cast, and a null instance
 * throws NullReferenceException at the member access. The methods keep no state, so they can be
 * called in any order.
 */
using System.DirectoryServices.AccountManagement;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    public sealed partial class NewProjectViewModel : Conductor<Screen>.Collection.AllActive, IHandle<GlobalCatalogChangedEventArgs>
    {
        /// <summary>
        /// Returns the Tags value typed as object, so reference values pass through without
        /// conversion and the caller must cast back.
        /// </summary>
        internal static object GetMetadataTags(object a)
        {
            return ((IProjectMetadata)a).Tags;
        }

        internal static object GetMetadataCustomerId(object a)
        {
            return ((IProjectMetadata)a).CustomerId;
        }

        /// <summary>
        /// The value is cast with (string), so null is stored as null while a non-string object
        /// throws instead of being converted.
        /// </summary>
        internal static void SetInformationCustomerId(object a, object b)
        {
            ((ProjectInformationViewModel)a).CustomerId = (string)b;
        }

        internal static object GetMetadataCustomerContactPerson(object a)
        {
            return ((IProjectMetadata)a).CustomerContactPerson;
        }

        internal static void SetInformationCustomerContactPerson(object a, object b)
        {
            ((ProjectInformationViewModel)a).CustomerContactPerson = (string)b;
        }

        internal static object GetMetadataCustomerContactNumber(object a)
        {
            return ((IProjectMetadata)a).CustomerContactNumber;
        }

        internal static void SetInformationCustomerContactNumber(object a, object b)
        {
            ((ProjectInformationViewModel)a).CustomerContactNumber = (string)b;
        }

        internal static object GetMetadataCustomerEmail(object a)
        {
            return ((IProjectMetadata)a).CustomerEmail;
        }

        internal static void SetInformationCustomerEmail(object a, object b)
        {
            ((ProjectInformationViewModel)a).CustomerEmail = (string)b;
        }

        internal static object GetMetadataCustomerSkype(object a)
        {
            return ((IProjectMetadata)a).CustomerSkype;
        }

        internal static void SetInformationCustomerSkype(object a, object b)
        {
            ((ProjectInformationViewModel)a).CustomerSkype = (string)b;
        }

        internal static object GetMetadataCustomerWebsite(object a)
        {
            return ((IProjectMetadata)a).CustomerWebsite;
        }

        internal static void SetInformationCustomerWebsite(object a, object b)
        {
            ((ProjectInformationViewModel)a).CustomerWebsite = (string)b;
        }

        /// <summary>
        /// Takes the view model itself rather than a key or id, so the instance passed in becomes
        /// the selection.
        /// </summary>
        internal static void SetInformationSelectedCodeTable(object a, object b)
        {
            ((ProjectInformationViewModel)a).SelectedCodeTable = (CodeTableViewModel)b;
        }

        /// <summary>
        /// Returns bool directly rather than object, so the value is not boxed; the same holds for
        /// every other bool or enum getter here.
        /// </summary>
        internal static bool GetReload(object a)
        {
            return ((GlobalCatalogEventArgs)a).Reload;
        }

        /// <summary>
        /// Reads from the ProjectSettings class, while the coordinate getters below cast to the
        /// ICoordinateSystemSettings interface, so this result can be fed straight into them.
        /// </summary>
        internal static object GetCoordinateSystemSettings(object a)
        {
            return ((ProjectSettings)a).CoordinateSystemSettings;
        }

        internal static CoordinateOrder GetCoordinateOrder(object a)
        {
            return ((ICoordinateSystemSettings)a).CoordinateOrder;
        }

        /// <summary>
        /// The value is cast to EnumValue, so it must already be an EnumValue instance and not a
        /// raw enum or integer.
        /// </summary>
        internal static void SetSelectedEnumItem(object a, object b)
        {
            ((EnumViewModel)a).SelectedItem = (EnumValue)b;
        }

        internal static bool GetShowLocalCartesian(object a)
        {
            return ((ICoordinateSystemSettings)a).ShowLocalCartesian;
        }

        internal static bool GetShowLocalGeodetic(object a)
        {
            return ((ICoordinateSystemSettings)a).ShowLocalGeodetic;
        }

        internal static bool GetShowWGS84Cartesian(object a)
        {
            return ((ICoordinateSystemSettings)a).ShowWGS84Cartesian;
        }

        internal static bool GetShowWGS84Geodetic(object a)
        {
            return ((ICoordinateSystemSettings)a).ShowWGS84Geodetic;
        }

        /// <summary>
        /// The axis flags are read from ProjectSettings, not from the coordinate settings object
        /// returned above.
        /// </summary>
        internal static bool GetReverseEastAxis(object a)
        {
            return ((ProjectSettings)a).ReverseEastAxis;
        }

        internal static bool GetReverseNorthAxis(object a)
        {
            return ((ProjectSettings)a).ReverseNorthAxis;
        }

        internal static object GetMetadataProjectOwner(object a)
        {
            return ((IProjectMetadata)a).ProjectOwner;
        }

        internal static object GetMetadataSurveyorNumber(object a)
        {
            return ((IProjectMetadata)a).SurveyorNumber;
        }

        internal static object GetMetadataComments(object a)
        {
            return ((IProjectMetadata)a).Comments;
        }

        internal static void SetInformationComments(object a, object b)
        {
            ((ProjectInformationViewModel)a).Comments = (string)b;
        }

        internal static void SetInformationTags(object a, object b)
        {
            ((ProjectInformationViewModel)a).Tags = (string)b;
        }

        /// <summary>
        /// NLog names the logger after the class that declares the calling method, which here is
        /// NewProjectViewModel, wherever this helper is invoked from.
        /// </summary>
        internal static object GetCurrentClassLogger()
        {
            return NLog.LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Enabling is kept separate from construction, so validation takes effect only after this
        /// call.
        /// </summary>
        internal static void EnableValidation(object a)
        {
            ((ValidationContext)a).EnableValidation();
        }

        /// <summary>
        /// Caliburn's Refresh raises a change notification for all properties at once, so bound
        /// views re-read every value.
        /// </summary>
        internal static void RefreshProperties(object a)
        {
            ((PropertyChangedBase)a).Refresh();
        }

        internal static object GetLocationName(object a)
        {
            return ((ProjectLocationViewModel)a).LocationName;
        }

        /// <summary>
        /// Resolves the account the current thread runs as through a directory lookup, so it can be
        /// slow or throw when the principal store cannot be reached.
        /// </summary>
        internal static object GetCurrentUserPrincipal()
        {
            return UserPrincipal.Current;
        }

        /// <summary>
        /// DisplayName belongs to the Principal base class, so this cast accepts any principal,
        /// while the email and phone getters below require a UserPrincipal.
        /// </summary>
        internal static object GetDisplayName(object a)
        {
            return ((Principal)a).DisplayName;
        }

        internal static object GetEmailAddress(object a)
        {
            // Directory attributes that are not set come back as null, so callers must allow for a
            // missing address.
            return ((UserPrincipal)a).EmailAddress;
        }

        internal static object GetVoiceTelephoneNumber(object a)
        {
            return ((UserPrincipal)a).VoiceTelephoneNumber;
        }

        internal static object GetSurveyorName(object a)
        {
            return ((ProjectInformationViewModel)a).SurveyorName;
        }

        internal static object GetSurveyorEmail(object a)
        {
            return ((ProjectInformationViewModel)a).SurveyorEmail;
        }

        /// <summary>
        /// Returns the CoordinateDisplay enum unboxed, matching GetCoordinateOrder, unlike the
        /// object-typed metadata getters.
        /// </summary>
        internal static CoordinateDisplay GetCoordinateDisplay(object a)
        {
            return ((ICoordinateSystemSettings)a).CoordinateDisplay;
        }
    }
}
