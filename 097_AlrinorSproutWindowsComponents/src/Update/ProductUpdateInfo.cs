using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Update
{
    /// <summary>
    /// Encapsulates the information of the latest version available for the given product
    /// </summary>
    public class ProductUpdateInfo : IProductUpdateInfo
    {
        #region Fields

        private readonly string docId;
        private readonly Version currentVersion;
        private readonly string entitlementId;
        private readonly Version latestVersion;
        private readonly string longDescription;
        private readonly DateTime maintenanceDate;
        private readonly Uri myWorldUri;
        private readonly DateTime releaseDate;
        private readonly string releaseNotesId;
        private readonly Uri salesUri;
        private readonly string shortDescription;
        private readonly bool hasUpdateInformation;
        /// <summary>
        /// This is the only mutable state. Callers set it after downloading the release notes, and
        /// nothing in this class reads or clears it.
        /// </summary>
        private string releaseNotesTempFileName;

        #endregion Fields

        #region Constructor

        public ProductUpdateInfo(
            string entitlementId,
            Version currentVersion,
            string shortDescription,
            string longDescription,
            Version latestAvailableVersion,
            DateTime maintenanceDate,
            DateTime releaseDate,
            string docId,
            string releaseNotesId,
            Uri myWorldUri,
            Uri salesUri )
        {
            this.entitlementId = entitlementId;
            this.currentVersion = currentVersion;
            this.shortDescription = shortDescription;
            this.longDescription = longDescription;
            this.latestVersion = latestAvailableVersion;
            this.maintenanceDate = maintenanceDate;
            this.releaseDate = releaseDate;
            this.docId = docId;
            this.releaseNotesId = releaseNotesId;
            this.myWorldUri = myWorldUri;
            this.salesUri = salesUri;
            // This constructor always marks the information as present, whatever values are
            // passed.
            this.hasUpdateInformation = true;
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ProductUpdateInfo"/> class.
        /// </summary>
        /// <param name="entitlementId">The entitlement id.</param>
        /// <param name="currentVersion">The current version.</param>
        /// <param name="xdocument">The xdocument.</param>
        public ProductUpdateInfo( string entitlementId, Version currentVersion, XDocument xdocument )
        {
            this.entitlementId = entitlementId;
            this.currentVersion = currentVersion;
            // Only the exact lowercase text "true" sets the flag, so "True" or "1" read as false.
            // A document without a root also yields false, because the lookup then returns null.
            this.hasUpdateInformation = string.Equals( (string)GetElementValue( xdocument, "hasUpdateInformation" ), "true" );
            this.shortDescription = (string)GetElementValue( xdocument, "shortDescription" );
            this.longDescription = (string)GetElementValue( xdocument, "longDescription" );
            string latestVersion = (string)GetElementValue( xdocument, "latestVersion" );
            // An empty or absent value leaves LatestVersion null, which makes IsMajorUpdate,
            // IsMinorUpdate and HasUpdate all return false. A non-empty value that is not a valid
            // version throws from the Version constructor.
            if ( !string.IsNullOrEmpty( latestVersion ) )
            {
                this.latestVersion = new Version( latestVersion );
            }
            DateTime tempMaintenanceDate;
            // Parses with the current culture, so the same feed text can give different dates on
            // differently configured machines. On failure the field keeps DateTime.MinValue.
            if ( DateTime.TryParse(
                (string)GetElementValue( xdocument, "maintenanceDate" ), out tempMaintenanceDate ) )
            {
                this.maintenanceDate = tempMaintenanceDate;
            }
            DateTime tempReleaseDate;
            if ( DateTime.TryParse( (string)GetElementValue( xdocument, "releaseDate" ), out tempReleaseDate ) )
            {
                this.releaseDate = tempReleaseDate;
            }
            this.docId = (string)GetElementValue( xdocument, "docId" );
            this.releaseNotesId = (string)GetElementValue( xdocument, "releaseNotes" );
            // These links come from the product branding, not from the feed, so they are set even
            // when the feed carries no update information.
            this.myWorldUri = new Uri( Product.MajorUpdateUrl );
            // The sales URL is a format string whose {0} receives the UI language code, for
            // example "de" for a German UI.
            this.salesUri =
                new Uri(
                    string.Format(
                        Product.SalesSupportNetworkUrl,
                        CultureInfo.CurrentUICulture.TwoLetterISOLanguageName ) );
        }

        /// <summary>
        /// Throws XmlException when the root exists but has no child element with this name, so
        /// every element read by the XML constructor must be present in the feed, even if it is
        /// empty. Returns null only when the document has no root. Found values are trimmed, so "
        /// 2.1 " is read as "2.1".
        /// </summary>
        private static string GetElementValue( object doc, object elemName )
        {
            if ( ( (XDocument)doc ).Root != null )
            {
                var element = ( ( (XDocument)doc ).Root ).Element( (string)elemName );
                if ( element != null )
                {
                    var sAttrValue = ( (string)element.Value ).Trim();
                    return sAttrValue;
                }
                throw new XmlException( string.Format( "Elementname {0} not found", elemName ) );
            }

            return null;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Get the date the ending the current maintenance agreement.
        /// </summary>
        public DateTime MaintenanceDate
        {
            get { return this.maintenanceDate; }
        }

        /// <summary>
        /// Get the currently installed version of the product
        /// </summary>
        public Version CurrentVersion
        {
            get { return this.currentVersion; }
        }

        /// <summary>
        /// Get the associated multilingual help.
        /// </summary>
        public string DocId
        {
            get { return this.docId; }
        }

        /// <summary>
        /// Get the entitlement id
        /// </summary>
        public string EntitlementId
        {
            get { return this.entitlementId; }
        }

        /// <summary>
        /// Gets a value indicating whether the product version (<see cref="Version"/>)
        /// has a major update (<see cref="LatestVersion"/>) available.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the product version (<see cref="Version"/>) has a major update (<see cref="LatestVersion"/>) available . otherwise, <c>false</c>.
        /// </value>
        public bool IsMajorUpdate
        {
            // The installed version must be non-null whenever LatestVersion is set, otherwise this
            // getter throws. A larger major version counts as a major update. With equal majors, a
            // larger minor version also counts: with 2.1 installed, 2.3 and 3.0 both give true and
            // 1.9 gives false. Build and revision numbers are ignored here.
            get
            {
                if ( null != this.latestVersion )
                {
                    if ( this.latestVersion.Major != this.currentVersion.Major )
                    {
                        if ( this.latestVersion.Major > this.currentVersion.Major )
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if ( this.latestVersion.Minor > this.currentVersion.Minor )
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the product <see cref="Version"/> has a minor update  (<see cref="LatestVersion"/>) available.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the product version (<see cref="Version"/>) has a minor update  (<see cref="LatestVersion"/>) available; otherwise, <c>false</c>.
        /// </value>
        public bool IsMinorUpdate
        {
            // This compares the whole version, including build and revision, but only within the
            // same major. With 2.1.0 installed, 2.1.5 gives true and 3.0 gives false. With 2.1
            // installed, 2.3 makes both this and IsMajorUpdate true.
            get
            {
                if ( null != this.latestVersion )
                {
                    if ( this.latestVersion.Major == this.currentVersion.Major )
                    {
                        return latestVersion > currentVersion;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ProductUpdateInfo"/>
        /// has an update version available.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the update version available is newer than the installed version; otherwise, <c>false</c>.
        /// </value>
        public bool HasUpdate
        {
            // When LatestVersion is null the comparison gives false, because any version compares
            // greater than null. The installed version must not be null, or the operator throws.
            get { return this.currentVersion < this.LatestVersion; }
        }

		/// <summary>
		/// Gets a value indicating whether this <see cref="ProductUpdateInfo"/>
		/// has update information available.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the update information available; otherwise, <c>false</c>.
		/// </value>
		public bool HasUpdateInformation
		{
			get { return this.hasUpdateInformation; }
		}

        /// <summary>
        /// Get the version info of the latest version available for
        /// the product.
        /// </summary>
        public Version LatestVersion
        {
            get { return this.latestVersion; }
        }

        /// <summary>
        /// Get the long description.
        /// </summary>
        public string LongDescription
        {
            get { return this.longDescription; }
        }

        /// <summary>
        /// Get the resource for the product my world page.
        /// </summary>
        public Uri MyWorldUri
        {
            get { return this.myWorldUri; }
        }

        /// <summary>
        /// Get the date of the release.
        /// </summary>
        public DateTime ReleaseDate
        {
            get { return this.releaseDate; }
        }

        /// <summary>
        /// Get the release notes topic ID.
        /// </summary>
        public string ReleaseNotesId
        {
            get { return this.releaseNotesId; }
        }

        /// <summary>
        /// Get the sales support network resource
        /// </summary>
        public Uri SalesUri
        {
            get { return this.salesUri; }
        }

        /// <summary>
        /// Get the short description.
        /// </summary>
        public string ShortDescription
        {
            get { return this.shortDescription; }
        }

        #endregion Properties

        /// <summary>
        /// Get and set the temp file downloaded for the release notes
        /// </summary>
        public string ReleaseNotesTempFile
        {
            get { return this.releaseNotesTempFileName; }
            set { this.releaseNotesTempFileName = value; }
        }
    }
}
