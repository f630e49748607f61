/*
 * Describes the user behind a session for WCF: identity and names, privileges, owned products,
 * client application metadata, license state and the active theme. Each enum-typed property is
 * excluded from the contract and carried instead by a matching int property whose getter and
 * setter cast to and from the enum, so the wire holds plain integers. The product indicators come
 * in two kinds: six HasSubscriptionStatus values sent as ints and three plain booleans.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// WCF data item for user data from Session
    /// </summary>
    [DataContract]
    public class UserFromSessionResult
    {
        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public int CredentialId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Privileges is sent only as this int. The setter casts without a range check, so any
        /// integer received is kept unchanged.
        /// </summary>
        [DataMember]
        public int PrivilegesNumeric
        {
            get => (int)Privileges;
            set => Privileges = (UserPrivileges)value;
        }

        [IgnoreDataMember]
        public UserPrivileges Privileges { get; set; }

        /// <summary>
        /// Each of the six product Numeric properties follows this pattern. Reading returns the
        /// enum as an int, and writing replaces the enum, so the numeric property and the enum
        /// property share one stored value.
        /// </summary>
        [DataMember]
        public int HasXposRinexDataProductNumeric
        {
            get => (int)HasXposRinexDataProduct;
            set => HasXposRinexDataProduct = (HasSubscriptionStatus)value;
        }

        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposRinexDataProduct { get; set; }

        [DataMember]
        public int HasXposRinexDataBasicProductNumeric
        {
            get => (int)HasXposRinexDataBasicProduct;
            set => HasXposRinexDataBasicProduct = (HasSubscriptionStatus)value;
        }


        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposRinexDataBasicProduct { get; set; }

        [DataMember]
        public int HasXposCCKinematicProductNumeric
        {
            get => (int)HasXposCCKinematicProduct;
            set => HasXposCCKinematicProduct = (HasSubscriptionStatus)value;
        }

        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposCCKinematicProduct { get; set; }

        [DataMember]
        public int HasXposCCStaticProductNumeric
        {
            get => (int)HasXposCCStaticProduct;
            set => HasXposCCStaticProduct = (HasSubscriptionStatus)value;
        }

        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposCCStaticProduct { get; set; }

        [DataMember]
        public int HasXposCTransformProductNumeric
        {
            get => (int)HasXposCTransformProduct;
            set => HasXposCTransformProduct = (HasSubscriptionStatus)value;
        }

        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposCTransformProduct { get; set; }

        [DataMember]
        public int HasXposVRinexProductNumeric
        {
            get => (int)HasXposVRinexProduct;
            set => HasXposVRinexProduct = (HasSubscriptionStatus)value;
        }

        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposVRinexProduct { get; set; }

        /// <summary>
        /// These three product indicators are plain booleans, unlike the HasSubscriptionStatus
        /// members above.
        /// </summary>
        [DataMember]
        public bool HasNetworkProcessingStatusProduct { get; set; }

        [DataMember]
        public bool HasRoverStatusProduct { get; set; }

        [DataMember]
        public bool HasSiteStatusProduct { get; set; }

        [DataMember]
        public int XposClientApplicationId { get; set; }

        /// <summary>
        /// XposMetaData is a reference-typed dictionary that is null unless the sender sets it, so
        /// readers must allow for null.
        /// </summary>
        [DataMember]
        public IDictionary<string, string> XposMetaData { get; set; }

        /// <summary>
        /// LicenseStatus is sent as this int and cast back on receipt with no validation.
        /// </summary>
        [DataMember]
        public int LicenseStatusNumeric
        {
            get => (int)LicenseStatus;
            set => LicenseStatus = (SbcClmLicenseStatus)value;
        }

        [IgnoreDataMember]
        public SbcClmLicenseStatus LicenseStatus { get; set; }

        [DataMember]
        public bool IsSmartNetLicenseAvailable { get; set; }

        /// <summary>
        /// ActiveTheme nests the full Theme contract, including its key-value dictionary, inside
        /// this result.
        /// </summary>
        [DataMember]
        public Theme ActiveTheme { get; set; }
    }
}
