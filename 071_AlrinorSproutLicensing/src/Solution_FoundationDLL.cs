using System;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using Alrinor.Sprout.Licensing.Properties;
using Bririvo.Utilities.Framework;
using NLog;

namespace Alrinor.Sprout.Licensing
{
#pragma warning disable 1591

    /// <summary>
    /// A class defining a software feature (or functional component in general).
    /// </summary>
    public sealed partial class FeatureDefinition
    {
        #region Fields
        private string name;
        /// <summary>
        /// Stored as a string although one constructor receives a DateTime.
        /// </summary>
        private string versionDate;

        private string displayName;
        /// <summary>
        /// Set only through SetClmHandle; neither constructor assigns it, so it starts as null.
        /// </summary>
        private Bririvo.Licensing.Clm.IClmHandle clmHandle;
        #endregion

        #region (De)Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureDefinition"/>.
        /// class.
        /// </summary>
        /// <param name="name">Feature name.</param>
        /// <param name="versionDate">Feature version date.</param>
        /// <param name="displayName">Display name.</param>
        internal FeatureDefinition(string name, DateTime versionDate, string displayName)
            : this(name, LicenseManager.ToVersionDateString(versionDate), displayName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureDefinition" /> 
        /// class.
        /// </summary>
        /// <param name="name">Feature name.</param>
        /// <param name="versionDate">Feature version date.</param>
        /// <param name="displayName">Display name.</param>
        internal FeatureDefinition(string name, string versionDate, string displayName)
        {
            this.name = name;
            this.versionDate = versionDate;
            this.displayName = displayName;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            get { return this.displayName; }
            // Private, so the display name is fixed by the class itself and cannot be changed by
            // callers in the same assembly.
            private set { this.displayName = value; }
        }

        /// <summary>
        /// Gets feature name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            private set { this.name = value; }
        }

        /// <summary>
        /// Gets feature version date.
        /// </summary>
        public string VersionDate
        {
            get { return this.versionDate; }
            private set { this.versionDate = value; }
        }
        #endregion

        #region Methods
        internal Bririvo.Licensing.Clm.IClmHandle GetClmHandle()
        {
            return this.clmHandle;
        }

        /// <summary>
        /// Overwrites any handle stored earlier; no check is made that the value is null or that a
        /// handle is already present.
        /// </summary>
        internal void SetClmHandle(Bririvo.Licensing.Clm.IClmHandle value)
        {
            this.clmHandle = value;
        }

        internal void Attach(Bririvo.Licensing.Clm.IClm clm)
        {
        }

        internal void Detach(Bririvo.Licensing.Clm.IClm clm)
        {
        }
        #endregion
    }

    /// <summary>
    /// Class holding license feature information.
    /// </summary>
    public sealed partial class FeatureInfo
    {
        #region Fields
        /// <summary>
        /// Readonly, so it can only be assigned by a field initializer or the constructor; the
        /// internal ActivationId setter cannot change it.
        /// </summary>
        private readonly string activationId;
        private LicenseKind licenseKind;
        /// <summary>
        /// Nullable so that a date can be left unset instead of holding DateTime.MinValue.
        /// </summary>
        private DateTime? definedDate;
        private string entitlementId;
        private DateTime? expirationDate;
        /// <summary>
        /// Readonly like activationId; the FeatureDefinition property setter leaves it unchanged,
        /// so the definition passed to the constructor is the only way to set it.
        /// </summary>
        private readonly FeatureDefinition featureDefinition;
        /// <summary>
        /// Nullable like the other dates, so an absent software date stays null rather than
        /// becoming a default DateTime.
        /// </summary>
        private DateTime? featureVersion;
        private string fno_url;
        private string hostName;
        private string licenseModel;
        private string licenseType;
        private string notice;
        private string product;
        private string versionLimit;
        #endregion

        #region (De) Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureInfo"/> class.
        /// </summary>
        /// <param name="featureDefinition">feature definition this license feature
        /// is based on.</param>
        internal FeatureInfo(FeatureDefinition featureDefinition)
        {
            this.featureDefinition = featureDefinition;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a unique identifier that identifies this license feature
        /// activation.<para>This identifier can be used in client code to activate
        /// or de-activate a software feature.</para>
        /// </summary>
        public string ActivationId
        {
            get { return this.activationId; }
            // Returns without storing the value, so assignments through this setter have no effect
            // on ActivationId.
            internal set { return; }
        }

        /// <summary>
        /// Gets the kind of the software license.
        /// </summary>
        public LicenseKind LicenseKind
        {
            get
            {
                return this.licenseKind;
            }
            // Internal, so only code in this assembly can record the license kind; outside callers
            // see a read-only property.
            internal set { this.licenseKind = value; }
        }

        /// <summary>
        /// Gets date and time when the feature was defined.
        /// </summary>
        /// <value>The defined date.</value>
        public DateTime? DefinedDate
        {
            get { return this.definedDate; }
            internal set { this.definedDate = value; }
        }

        /// <summary>
        /// Gets entitlement ID.
        /// </summary>
        public string EntitlementId
        {
            get { return this.entitlementId; }
            internal set { this.entitlementId = value; }
        }

        /// <summary>
        /// Gets date and time when license expires.
        /// </summary>
        public DateTime? ExpirationDate
        {
            get { return this.expirationDate; }
            internal set { this.expirationDate = value; }
        }

        /// <summary>
        /// Gets feature definition this license feature is based on.
        /// </summary>
        public FeatureDefinition FeatureDefinition
        {
            get { return this.featureDefinition; }
            // Discards the value; featureDefinition is readonly and cannot be reassigned outside
            // the constructor.
            private set { return; }
        }

        /// <summary>
        /// Gets date and time of the software the license was defined for.
        /// </summary>
        /// <value>The feature version.</value>
        public DateTime? FeatureVersion
        {
            get { return this.featureVersion; }
            internal set { this.featureVersion = value; }
        }

        /// <summary>
        /// Gets URL to feature node online license server.
        /// </summary>
        public string FnoUrl
        {
            get { return this.fno_url; }
            internal set { this.fno_url = value; }
        }

        /// <summary>
        /// Gets name of the host this license is defined on.
        /// </summary>
        public string HostName
        {
            get { return this.hostName; }
            internal set { this.hostName = value; }
        }

        /// <summary>
        /// Gets the software license model.
        /// </summary>
        public string LicenseModel
        {
            get { return this.licenseModel; }
            internal set { this.licenseModel = value; }
        }

        /// <summary>
        /// Gets license type (e.g. "permanent" or "floating" license).
        /// </summary>
        public string LicenseType
        {
            get { return this.licenseType; }
            internal set { this.licenseType = value; }
        }

        /// <summary>
        /// Gets notice text containing information about the user the license is
        /// defined for.
        /// </summary>
        public string Notice
        {
            get { return this.notice; }
            internal set { this.notice = value; }
        }

        /// <summary>
        /// Gets the name of the product the license feature is defined for.
        /// </summary>
        public string Product
        {
            get { return this.product; }
            internal set { this.product = value; }
        }

        /// <summary>
        /// Gets the version limit (valid to date and time) of the software.
        /// </summary>
        public string VersionLimit
        {
            get { return this.versionLimit; }
            internal set { this.versionLimit = value; }
        }
        #endregion
    }

    /// <summary>
    /// Static class holding a series of license feature definitions.
    /// </summary>
    public static partial class Features
    {
        /// <summary>
        /// Date of last modification to feature definitions.
        /// </summary>
        public static readonly DateTime FeatureVersionDate = new DateTime(2014, 1, 28);

        /// <Maintenance>
        /// Maintenance license feature.
        /// </Maintenance>
        public static readonly FeatureDefinition Maintenance;
        /// <ImportExport_SmartWorx>
        /// ImportExport_SmartWorx license feature.
        /// </ImportExport_SmartWorx>
        public static readonly FeatureDefinition ImportExport_SmartWorx;
        /// <Adjustment3D>
        /// Adjustment3D license feature.
        /// </Adjustment3D>
        public static readonly FeatureDefinition Adjustment3D;
        /// <SurfaceVolumes>
        /// SurfaceVolumes license feature.
        /// </SurfaceVolumes>
        public static readonly FeatureDefinition SurfaceVolumes;
        /// <Processing_TPS>
        /// Processing_TPS license feature.
        /// </Processing_TPS>
        public static readonly FeatureDefinition Processing_TPS;
        /// <Base>
        /// Base license feature.
        /// </Base>
        public static readonly FeatureDefinition Base;
        /// <Adjustment1D>
        /// Adjustment1D license feature.
        /// </Adjustment1D>
        public static readonly FeatureDefinition Adjustment1D;
        /// <Scanning>
        /// Scanning license feature.
        /// </Scanning>
        public static readonly FeatureDefinition Scanning;
        /// <ImportExport_LandXML>
        /// ImportExport_LandXML license feature.
        /// </ImportExport_LandXML>
        public static readonly FeatureDefinition ImportExport_LandXML;
        /// <Processing_GNSS>
        /// Processing_GNSS license feature.
        /// </Processing_GNSS>
        public static readonly FeatureDefinition Processing_GNSS;
        /// <summary>
        /// Runs once, on first access to any member of Features. FeatureVersionDate is assigned by
        /// its field initializer before this body runs, so every definition below receives the same
        /// date.
        /// </summary>
        static Features()
        {
            // All definitions share FeatureVersionDate, so changing that one field changes the
            // version date of every feature at once.
            Maintenance = new FeatureDefinition(Resources.Feature_Maintenance,
                                      FeatureVersionDate,
                                      Resources.FeatureDisplayName_Maintenance);
            ImportExport_SmartWorx = new FeatureDefinition(Resources.Feature_ImportExport_SmartWorx,
                                      FeatureVersionDate,
                                      Resources.FeatureDisplayName_ImportExport_SmartWorx);
            Adjustment3D = new FeatureDefinition(Resources.Feature_Adjustment3D,
                                      FeatureVersionDate,
                                      Resources.FeatureDisplayName_Adjustment3D);
            SurfaceVolumes = new FeatureDefinition(Resources.Feature_SurfaceVolumes,
                                      FeatureVersionDate,
                                      Resources.FeatureDisplayName_SurfaceVolumes);
            Processing_TPS = new FeatureDefinition(Resources.Feature_Processing_TPS,
                                      FeatureVersionDate,
                                      Resources.FeatureDisplayName_Processing_TPS);
            Base = new FeatureDefinition(Resources.Feature_Base,
                                      FeatureVersionDate,
                                      Resources.FeatureDisplayName_Base);
            Adjustment1D = new FeatureDefinition(Resources.Feature_Adjustment1D,
                                      FeatureVersionDate,
                                      Resources.FeatureDisplayName_Adjustment1D);
            Scanning = new FeatureDefinition(Resources.Feature_Scanning,
                                      FeatureVersionDate,
                                      Resources.FeatureDisplayName_Scanning);
            ImportExport_LandXML = new FeatureDefinition(Resources.Feature_ImportExport_LandXML,
                                      FeatureVersionDate,
                                      Resources.FeatureDisplayName_ImportExport_LandXML);

            // This definition is built from the Processing_TPS resource name and an empty display
            // name rather than from resources of its own.
            Processing_GNSS = new FeatureDefinition(Resources.Feature_Processing_TPS,
                                                    FeatureVersionDate,
                                                    string.Empty);
        }
    }

#pragma warning restore 1591
}
