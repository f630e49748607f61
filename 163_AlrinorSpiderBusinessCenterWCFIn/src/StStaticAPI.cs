/*
 * Defines the WCF data contracts that the business center service exchanges with clients: regions,
 * report aggregation input, rover connection logs and queries, rover credentials, login results
 * and service package definitions. Every class carries [DataContract], so only members tagged
 * [DataMember] cross the wire, each under its property name. Typed status and kind properties are
 * hidden with [IgnoreDataMember] and exposed through an int-valued "Numeric" twin that casts to
 * and from them. The twin and the typed property therefore share one stored value. The service
 * package types form a hierarchy under an abstract base, whose KnownType attributes let the
 * serializer accept a derived instance where the base type is declared. Several responses pair a
 * list with a separate total count.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.ServiceModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// A region as sent to clients: its name and description, an optional shape file name, its
    /// type, polygon status and ISO code, the products it is assigned to, and its geography as WKB
    /// bytes.
    /// </summary>
    [DataContract]
    public class Region
    {
        /// <summary>
        /// A const is not a data member, so it is never serialized. Its value is compiled into any
        /// code that uses it, so changing the string means rebuilding that code.
        /// </summary>
        public const string CannotDeleteRegion = "CannotDeleteRegion";

        /// <summary>
        /// Gets or sets the Id for the Region as given per database internal workings.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the Name of the Region to be created
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets an Optional Description of the Region. If desired.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the FileName of the underlying SHP File, if defined.
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the Type of Region as indicated when creating the Region.
        /// </summary>
        [DataMember]
        public int RegionTypeNumeric
        {
            // RegionTypeNumeric keeps no state of its own: the getter reads RegionType and the
            // setter writes it. Setting RegionTypeNumeric to 2 stores (RegionType)2, and reading
            // it back returns 2.
            get { return (int)this.RegionType; }
            // The cast has no range check in this code, so whatever int a client sends becomes the
            // RegionType.
            set { this.RegionType = (RegionType)value; }
        }

        /// <summary>
        /// Left out of the contract so that only the int form travels. Renaming RegionTypeNumeric
        /// changes the wire name that clients bind to.
        /// </summary>
        [IgnoreDataMember]
        public RegionType RegionType { get; set; }

        /// <summary>
        /// Gets or sets the Iso2Code.
        /// </summary>
        [DataMember]
        public string Iso2Code { get; set; }

        /// <summary>
        /// IList of Products a Region is assigned to
        /// </summary>
        [DataMember]
        public IList<Product> Products { get; set; }

        /// <summary>
        /// Gets or sets the Status for Availability of computation of the Region
        /// 
        /// this is a convinience adapter to be able to return int valued Status information to WCF clients.
        /// </summary>
        [DataMember]
        public int PolygonStatusNumeric
        {
            // Same pairing as RegionTypeNumeric: PolygonStatus holds the value, and this property
            // is its int view on the wire.
            get { return (int)this.PolygonStatus; }
            set { this.PolygonStatus = (PolygonStatus)value; }
        }

        [IgnoreDataMember]
        public PolygonStatus PolygonStatus { get; set; }

        /// <summary>
        /// Gets or sets the Well Known Binary (WKB) representation of the geography
        /// </summary>
        [DataMember]
        public byte[] WcfGeography { get; set; }
    }

    /// <summary>
    /// Request for a report aggregate: a date range, a header, the lines to aggregate, two filter
    /// strings and an operation id. UserId is nullable, so a request can omit it, while
    /// CredentialId is a plain int that is 0 when not set. Nothing here checks that StartDate comes
    /// before EndDate.
    /// </summary>
    [DataContract]
    public class ReportAggregateInput
    {
        /// <summary>
        /// DateTimeOffset keeps its UTC offset, so the caller's offset travels with the date
        /// instead of being normalized here.
        /// </summary>
        [DataMember]
        public DateTimeOffset StartDate { get; set; }

        [DataMember]
        public DateTimeOffset EndDate { get; set; }

        [DataMember]
        public string Header { get; set; }

        /// <summary>
        /// A list member that is missing from the payload stays null after deserialization, so
        /// consumers cannot assume Lines is non-null.
        /// </summary>
        [DataMember]
        public IList<ReportAggregateInputLine> Lines { get; set; }

        [DataMember]
        public int? UserId { get; set; }

        [DataMember]
        public int CredentialId { get; set; }

        [DataMember]
        public string SearchCriteria { get; set; }

        [DataMember]
        public string SyntaxFilterCriteria { get; set; }

        /// <summary>
        /// An identifier supplied by the caller; this class assigns no value of its own.
        /// </summary>
        [DataMember]
        public Guid CancellationOperationId { get; set; }
    }

    /// <summary>
    /// One entry of ReportAggregateInput.Lines. All four fields are strings, and this class
    /// requires none of them.
    /// </summary>
    [DataContract]
    public class ReportAggregateInputLine
    {
        [DataMember]
        public string SubscriptionId { get; set; }

        [DataMember]
        public string ArticleNumber { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Company { get; set; }
    }

    /// <summary>
    /// One rover connection: who connected and with which credential, when the connection started,
    /// the rover's position and the events recorded on it. RoverConnectionQueryResponse returns a
    /// list of these.
    /// </summary>
    [DataContract]
    public class RoverConnection
    {
        [DataMember]
        public string ConnectionId { get; set; }

        [DataMember]
        public string SubscriptionId { get; set; }

        [DataMember]
        public int CredentialId { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string CredentialUsername { get; set; }

        [DataMember]
        public int SbcUserId { get; set; }

        [DataMember]
        public bool HasDetailedConnectionLog { get; set; }

        [DataMember]
        public DateTimeOffset StartTime { get; set; }

        /// <summary>
        /// Latitude and longitude are plain doubles with no range check in this class.
        /// </summary>
        [DataMember]
        public double RoverLatitude { get; set; }

        [DataMember]
        public double RoverLongitude { get; set; }

        /// <summary>
        /// Stays null when the payload omits it, the same as any other list member here.
        /// </summary>
        [DataMember]
        public IList<RoverConnectionEvent> Events { get; set; }
    }

    /// <summary>
    /// One event on a rover connection, with EventTypeId giving its kind. The class holds the union
    /// of all per-kind fields in one flat shape. The summaries name the event that each field
    /// belongs to, and value-typed fields that an event leaves unset stay 0.
    /// </summary>
    [DataContract]
    public class RoverConnectionEvent
    {
        [DataMember]
        public DateTimeOffset Time { get; set; }

        [DataMember]
        public int EventTypeId { get; set; }

        /// <summary>
        /// InitReset
        /// </summary>
        [DataMember]
        public string TargetCoordinateSystemName { get; set; }

        /// <summary>
        /// InitReset
        /// </summary>
        [DataMember]
        public int TargetCoordinateSystemId { get; set; }

        /// <summary>
        /// InitReset
        /// </summary>
        [DataMember]
        public int GridId { get; set; }

        /// <summary>
        /// Both are plain ints, and this code fixes no unit for them.
        /// </summary>
        [DataMember]
        public int DisconnectTime { get; set; }

        [DataMember]
        public int Distance { get; set; }

        /// <summary>
        /// Client Host Error
        /// </summary>
        [DataMember]
        public string RoverClientHostInfo { get; set; }

        /// <summary>
        /// Subscription limit reached
        /// </summary>
        [DataMember]
        public string RejectedClients { get; set; }

        /// <summary>
        /// Client Connected
        /// </summary>
        [DataMember]
        public string DeviceToken { get; set; }

        /// <summary>
        /// Subscription limit reached
        /// </summary>
        [DataMember]
        public int RoverCount { get; set; }
    }

    /// <summary>
    /// A lookup entry pairing an int id with display text and a flag marking rover notifications.
    /// </summary>
    [DataContract]
    public class RoverConnectionEventType
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public bool IsRoverNotification { get; set; }
    }

    /// <summary>
    /// Filter and paging input for a rover connection query. The two arrays may arrive null or
    /// empty when the client does not send them. Offset and Limit have no bounds check here, so
    /// zero or negative values reach the service unchanged.
    /// </summary>
    [DataContract]
    public class RoverConnectionQueryRequest
    {
        [DataMember]
        public DateTimeOffset From { get; set; }

        [DataMember]
        public DateTimeOffset To { get; set; }

        [DataMember]
        public string[] NetworkServerHostnames { get; set; }

        [DataMember]
        public int[] EventTypes { get; set; }

        [DataMember]
        public bool OnlyErrorEventTypes { get; set; }

        [DataMember]
        public int Offset { get; set; }

        [DataMember]
        public int Limit { get; set; }
    }

    /// <summary>
    /// TotalCount is carried separately from Data and is a long, so it need not equal the number of
    /// entries in Data.
    /// </summary>
    [DataContract]
    public class RoverConnectionQueryResponse
    {
        [DataMember]
        public IList<RoverConnection> Data { get; set; }

        [DataMember]
        public long TotalCount { get; set; }
    }

    /// <summary>
    /// Date range plus a time zone name given as a plain string; this class neither parses nor
    /// validates it.
    /// </summary>
    [DataContract]
    public class RoverConnectionQuerySummaryRequest
    {
        [DataMember]
        public DateTimeOffset From { get; set; }

        [DataMember]
        public string TimeZone { get; set; }

        [DataMember]
        public DateTimeOffset To { get; set; }
    }

    /// <summary>
    /// One day of a connection summary. ErrorEventCount is a uint, so it can never be negative, and
    /// it is 0 when not set.
    /// </summary>
    [DataContract]
    public class RoverConnectionQuerySummaryResponseDay
    {
        [DataMember]
        public DateTimeOffset Date { get; set; }

        [DataMember]
        public TimeSpan ConnectionDuration { get; set; }

        [DataMember]
        public uint ErrorEventCount { get; set; }
    }

    /// <summary>
    /// A rover credential as passed to WCF clients: the linked user, NTRIP login, device ids,
    /// dial-in data, host address, company and email. Status and Privileges follow the numeric-twin
    /// pattern, so only StatusNumeric and PrivilegesNumeric are serialized. UserId is nullable, so
    /// a credential can travel without a user id.
    /// </summary>
    [DataContract]
    public class RoverCredential
    {
        /// <summary>
        /// Gets or sets the User Id corresponding to this Rover Credential
        /// </summary>
        [DataMember]
        public int? UserId { get; set; }

        /// <summary>
        /// Gets or sets the SBC Login user name corresponding to this Rover Credential
        /// </summary>
        [DataMember]
        public string SbcUserName { get; set; }

        /// <summary>
        /// Gets or sets the NtripUserName for use by a Rover client
        /// </summary>
        [DataMember]
        public string NtripUserName { get; set; }

        /// <summary>
        /// Gets or sets the NtripPassword for use by a Rover client
        /// </summary>
        [DataMember]
        public string NtripPassword { get; set; }

        /// <summary>
        /// Gets or sets the GPUID1 of the device authorized to connect to the network.
        /// </summary>
        [DataMember]
        public string GPUID1 { get; set; }

        /// <summary>
        /// Gets or sets the GPUID2 of the device authorized to connect to the network.
        /// </summary>
        [DataMember]
        public string GPUID2 { get; set; }

        /// <summary>
        /// Gets or sets the DialInAuthentication for use via DialIn clients
        /// </summary>
        [DataMember]
        public string DialInAuthentication { get; set; }

        /// <summary>
        /// Gets or sets the HostAddress where the Used should be taken to.
        /// </summary>
        [DataMember]
        public string HostAddress { get; set; }

        /// <summary>
        /// Gets or sets the Company name of the user the credentails created for
        /// </summary>
        [DataMember]
        public string Company { get; set; }

        /// <summary>
        /// Gets or sets the Status numeric for use with WCF.
        /// </summary>
        [DataMember]
        public int StatusNumeric
        {
            get
            {
                // Reads through to Status; this property holds no value of its own.
                return (int)this.Status;
            }

            set
            {
                // Writes through with a bare cast and no check in this code, so the client's int
                // alone decides Status.
                this.Status = (UserStatus)value;
            }
        }

        [IgnoreDataMember]
        public UserStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the EmailAddress for user of this Credentials created for
        /// </summary>
        [DataMember]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the Privileges numeric for use with WCF.
        /// </summary>
        [DataMember]
        public int PrivilegesNumeric
        {
            get
            {
                // Same read-through as StatusNumeric, here over Privileges.
                return (int)this.Privileges;
            }

            set
            {
                // Bare cast into Privileges, with no check here.
                this.Privileges = (UserPrivileges)value;
            }
        }

        [IgnoreDataMember]
        public UserPrivileges Privileges { get; set; }
    }

    /// <summary>
    /// A page of credentials together with a TotalCount, which is an int here, unlike the long used
    /// for rover connections.
    /// </summary>
    [DataContract]
    public class RoverCredentialQueryResult
    {
        [DataMember]
        public IList<RoverCredential> Credentials { get; set; }

        [DataMember]
        public int TotalCount { get; set; }
    }

    /// <summary>
    /// One error log entry, tying an event time and type to the start time of the connection it
    /// happened on and to the consumer's user name.
    /// </summary>
    [DataContract]
    public class RoverErrorLogEvent
    {
        [DataMember]
        public DateTimeOffset ConnectionStartTime { get; set; }

        [DataMember]
        public DateTimeOffset EventTime { get; set; }

        [DataMember]
        public int EventTypeId { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public bool IsRoverNotification { get; set; }

        [DataMember]
        public string ConsumerUsername { get; set; }
    }

    /// <summary>
    /// Date range plus a Language string. This class does not interpret the language.
    /// </summary>
    [DataContract]
    public class RoverErrorLogEventsRequest
    {
        [DataMember]
        public DateTimeOffset From { get; set; }

        [DataMember]
        public DateTimeOffset To { get; set; }

        [DataMember]
        public string Language { get; set; }
    }

    /// <summary>
    /// Carries only the event list, with no total count, unlike the paged responses in this file.
    /// </summary>
    [DataContract]
    public class RoverErrorLogEventsResponse
    {
        [DataMember]
        public IList<RoverErrorLogEvent> Events { get; set; }
    }

    /// <summary>
    /// Two separate string arrays; either may be null or empty, and this class does not relate them
    /// to each other.
    /// </summary>
    [DataContract]
    public class SapInconsistencyResult
    {
        [DataMember]
        public string[] NotExisting { get; set; }

        [DataMember]
        public string[] Duplicated { get; set; }
    }

    /// <summary>
    /// A nonce and a certificate, both passed as strings.
    /// </summary>
    [DataContract]
    public class SBCAuthorizationSmartRoverRequestDto
    {
        [DataMember]
        public string Nonce { get; set; }

        [DataMember]
        public string Certificate { get; set; }
    }

    /// <summary>
    /// Has the same Nonce and Certificate fields as the request, plus ErrorReason, SmartRoverType
    /// and Signature, all strings.
    /// </summary>
    [DataContract]
    public class SBCAuthorizationSmartRoverResponseDto
    {
        [DataMember]
        public string ErrorReason { get; set; }

        [DataMember]
        public string SmartRoverType { get; set; }

        [DataMember]
        public string Nonce { get; set; }

        [DataMember]
        public string Certificate { get; set; }

        [DataMember]
        public string Signature { get; set; }
    }

    /// <summary>
    /// Login result: user identity, session token, language, privileges, product flags,
    /// distribution channel and dealer, license status, theme and shop flag. The three
    /// Has...StatusProduct flags are plain bools. The six HasXpos...Product members instead use
    /// HasSubscriptionStatus through int twins, so they can carry more than two states.
    /// </summary>
    [DataContract]
    public class SbcLoginResult
    {
        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public int CredentialId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string UserDisplayName { get; set; }

        /// <summary>
        /// Int twin of Privileges, written with a bare cast like the other twins.
        /// </summary>
        [DataMember]
        public int PrivilegesNumeric
        {
            get
            {
                return (int)this.Privileges;
            }

            set
            {
                this.Privileges = (UserPrivileges)value;
            }
        }

        [IgnoreDataMember]
        public UserPrivileges Privileges { get; set; }

        [DataMember]
        public string Language { get; set; }

        /// <summary>
        /// A plain string field; this class neither creates nor checks the token.
        /// </summary>
        [DataMember]
        public string SessionToken { get; set; }

        [DataMember]
        public bool IsSmartNetLicenseAvailable { get; set; }

        [DataMember]
        public bool HasSiteStatusProduct { get; set; }

        [DataMember]
        public bool HasRoverStatusProduct { get; set; }

        [DataMember]
        public bool HasNetworkProcessingStatusProduct { get; set; }

        /// <summary>
        /// DistributionChannelId and DealerId are nullable and travel beside their names. Nothing
        /// here keeps each id and its name consistent.
        /// </summary>
        [DataMember]
        public int? DistributionChannelId { get; set; }

        [DataMember]
        public string DistributionChannelName { get; set; }

        [DataMember]
        public int? DealerId { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        /// <summary>
        /// Int twin of ClmLicenseStatus; it reads and writes through with casts.
        /// </summary>
        [DataMember]
        public int ClmLicenseStatusNumeric
        {
            get
            {
                return (int)this.ClmLicenseStatus;
            }

            set
            {
                this.ClmLicenseStatus = (SbcClmLicenseStatus)value;
            }
        }

        [IgnoreDataMember]
        public SbcClmLicenseStatus ClmLicenseStatus { get; set; }

        /// <summary>
        /// The six HasXpos...ProductNumeric properties below share one shape: an int on the wire,
        /// cast to and from HasSubscriptionStatus. Each has its own backing property, so every
        /// product status is set independently.
        /// </summary>
        [DataMember]
        public int HasXposRinexDataProductNumeric
        {
            get
            {
                return (int)this.HasXposRinexDataProduct;
            }

            set
            {
                this.HasXposRinexDataProduct = (HasSubscriptionStatus)value;
            }
        }

        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposRinexDataProduct { get; set; }

        [DataMember]
        public int HasXposRinexDataBasicProductNumeric
        {
            get
            {
                return (int)this.HasXposRinexDataBasicProduct;
            }

            set
            {
                this.HasXposRinexDataBasicProduct = (HasSubscriptionStatus)value;
            }
        }

        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposRinexDataBasicProduct { get; set; }

        [DataMember]
        public int HasXposCCKinematicProductNumeric
        {
            get
            {
                return (int)this.HasXposCCKinematicProduct;
            }

            set
            {
                this.HasXposCCKinematicProduct = (HasSubscriptionStatus)value;
            }
        }

        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposCCKinematicProduct { get; set; }

        [DataMember]
        public int HasXposCCStaticProductNumeric
        {
            get
            {
                return (int)this.HasXposCCStaticProduct;
            }

            set
            {
                this.HasXposCCStaticProduct = (HasSubscriptionStatus)value;
            }
        }

        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposCCStaticProduct { get; set; }

        [DataMember]
        public int HasXposCTransformProductNumeric
        {
            get
            {
                return (int)this.HasXposCTransformProduct;
            }

            set
            {
                this.HasXposCTransformProduct = (HasSubscriptionStatus)value;
            }
        }

        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposCTransformProduct { get; set; }

        [DataMember]
        public int HasXposVRinexProductNumeric
        {
            get
            {
                return (int)this.HasXposVRinexProduct;
            }

            set
            {
                this.HasXposVRinexProduct = (HasSubscriptionStatus)value;
            }
        }

        [IgnoreDataMember]
        public HasSubscriptionStatus HasXposVRinexProduct { get; set; }

        /// <summary>
        /// Sent directly as Theme, with no int twin, so Theme's own contract decides its wire form.
        /// </summary>
        [DataMember]
        public Theme ActiveTheme { get; set; }

        [DataMember]
        public bool HasArticlesInTheShop { get; set; }
    }

    /// <summary>
    /// Logo image as an encoded string, plus a flag for high resolution.
    /// </summary>
    [DataContract]
    public class SbcLogoResult
    {
        [DataMember]
        public string ImageEncoded { get; set; }

        [DataMember]
        public bool IsHighResolution { get; set; }
    }

    /// <summary>
    /// Input for creating a service package: the base fields plus int arrays for products and
    /// regions, and a quota code. KnownType(ServicePackageEditDto) lets DataContractSerializer read
    /// an edit payload where this type is declared, since the edit type derives from it.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ServicePackageEditDto))]
    public class ServicePackageCreateDto : ServicePackageDtoBase
    {
        [DataMember]
        public int[] Products { get; set; }

        [DataMember]
        public int[] RegionsIds { get; set; }

        [DataMember]
        public int QuotaCodeNumeric
        {
            get
            {
                return (int)this.QuotaCode;
            }

            set
            {
                // Bare cast of the client's int into QuotaCode, with no check here.
                this.QuotaCode = (QuotaCode)value;
            }
        }

        [IgnoreDataMember]
        public QuotaCode QuotaCode { get; set; }
    }

    /// <summary>
    /// Abstract, so only derived types are instantiated. The two KnownType attributes let the
    /// serializer map an index or create DTO onto a member declared as this base. The serializer
    /// writes these base members before the members of a derived class.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ServicePackageIndexDto))]
    [KnownType(typeof(ServicePackageCreateDto))]
    public abstract class ServicePackageDtoBase
    {
        /// <summary>
        /// Int twin of the package Status, cast in both directions.
        /// </summary>
        [DataMember]
        public int StatusNumeric
        {
            get
            {
                return (int)this.Status;
            }

            set
            {
                this.Status = (ServicePackageStatus)value;
            }
        }

        [IgnoreDataMember]
        public ServicePackageStatus Status { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ArticleNumber { get; set; }

        /// <summary>
        /// Int twin of Lifetime, cast in both directions.
        /// </summary>
        [DataMember]
        public int LifetimeNumeric
        {
            get
            {
                return (int)this.Lifetime;
            }

            set
            {
                this.Lifetime = (ServicePackageLifetime)value;
            }
        }

        [IgnoreDataMember]
        public ServicePackageLifetime Lifetime { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Pricing { get; set; }

        /// <summary>
        /// Raw picture bytes; this class fixes no image format.
        /// </summary>
        [DataMember]
        public byte[] Picture { get; set; }

        [DataMember]
        public bool AutoSubscription { get; set; }

        /// <summary>
        /// QuotaOverRun and EnableQuotaAggregation are independent bools; nothing in this class
        /// stops both from being true.
        /// </summary>
        [DataMember]
        public bool QuotaOverRun { get; set; }

        /// <summary>
        /// A long, so the limit can exceed the int range used by the count fields.
        /// </summary>
        [DataMember]
        public long QuotaLimit { get; set; }

        [DataMember]
        public int RegionsPerSubscription { get; set; }

        [DataMember]
        public bool EnableQuotaAggregation { get; set; }

        [DataMember]
        public bool EnableSmartRoverConnection { get; set; }

        [DataMember]
        public bool IsEnterprise { get; set; }

        /// <summary>
        /// Int twin of RestrictionType, cast in both directions.
        /// </summary>
        [DataMember]
        public int RestrictionTypeNumeric
        {
            get
            {
                return (int)this.RestrictionType;
            }

            set
            {
                this.RestrictionType = (ServicePackageRestrictionType)value;
            }
        }

        [IgnoreDataMember]
        public ServicePackageRestrictionType RestrictionType { get; set; }

        /// <summary>
        /// Declared as IEnumerable&lt;int&gt;, so it may be null when not sent.
        /// </summary>
        [DataMember]
        public IEnumerable<int> DistributionChannelIds { get; set; }

        [DataMember]
        public int MaxConsumers { get; set; }

        /// <summary>
        /// Nullable, unlike MaxConsumers, so a package can leave this limit unset rather than
        /// sending 0.
        /// </summary>
        [DataMember]
        public int? MaxSimultaneousConsumerConnections { get; set; }
    }

    /// <summary>
    /// The create shape plus the Id of the package to change.
    /// </summary>
    [DataContract]
    public class ServicePackageEditDto : ServicePackageCreateDto
    {
        [DataMember]
        public int Id { get; set; }
    }

    /// <summary>
    /// A service package as listed: the base fields plus its Id, member products, regions and
    /// quota.
    /// </summary>
    [DataContract]
    public class ServicePackageIndexDto : ServicePackageDtoBase
    {
        /// <summary>
        /// Error code strings for service package operations. As consts they are not serialized,
        /// and their values are compiled into the code that uses them.
        /// </summary>
        public const string CannotDeleteServicePackage = "CannotDeleteServicePackage";
        public const string CannotChangeRestrictionType = "CannotChangeRestrictionType";
        public const string CannotChangeNumberOfRegionsPerSubscription = "CannotChangeNumberOfRegionsPerSubscription";
        public const string CannotChangeIsEnterprise = "CannotChangeIsEnterprise";
        public const string CannotChangeMaxConsumers = "CannotChangeMaxConsumers";
        public const string MaxConsumersNegative = "MaxConsumersNegative";
        public const string MaxSimultaneousConsumerConnectionsNotInRange = "MaxSimultaneousConsumerConnectionsNotInRange";
        public const string CannotChangeMaxSimultaneousConsumerConnections = "CannotChangeMaxSimultaneousConsumerConnections";
        public const string CannotChangeRegionList = "CannotChangeRegionList";
        public const string RegionsCountTooBig = "RegionsCountTooBig";
        public const string CantSelectBothOverrunAndAggregate = "CanSelectBothOverrunAndAggregate";
        public const string ArticleMustHaveSomeSalesOrgAssigned = "ArticleMustHaveSomeSalesOrgAssigned";
        public const string NoQuotaCode = "NoQuotaCode";
        public const string NoRTKProduct = "NoRTKProduct";
        public const string NoXposProduct = "NoXposProduct";
        public const string ConsumtionLimitCanNotBeZero = "ConsumtionLimitCanNotBeZero";
        public const string CannotChangeQuota = "CannotChangeQuota";

        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Product members of the package; may be null when not sent.
        /// </summary>
        [DataMember]
        public IList<ServicePackageIndexMember> Members { get; set; }

        [DataMember]
        public IList<Region> Regions { get; set; }

        [DataMember]
        public Quota Quota { get; set; }
    }

    /// <summary>
    /// One product inside a package listing: its name, host name, metadata, color code, and type
    /// and status as int twins.
    /// </summary>
    [DataContract]
    public class ServicePackageIndexMember
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductHostName { get; set; }

        [DataMember]
        public string ProductMetadata { get; set; }

        [DataMember]
        public int ProductTypeNumeric
        {
            get
            {
                // Reads through to ProductType; this property holds no value of its own.
                return (int)this.ProductType;
            }

            set
            {
                // Bare cast into ProductType, with no check here.
                this.ProductType = (ProductType)value;
            }
        }

        [IgnoreDataMember]
        public ProductType ProductType { get; set; }

        [DataMember]
        public int StatusNumeric
        {
            get
            {
                return (int)this.Status;
            }

            set
            {
                // Bare cast into the product Status, with no check here.
                this.Status = (ProductStatus)value;
            }
        }

        [IgnoreDataMember]
        public ProductStatus Status { get; set; }

        [DataMember]
        public string ColorCode { get; set; }
    }

    /// <summary>
    /// The packages linked to a product, with a separate TotalCount that need not match the list's
    /// length.
    /// </summary>
    [DataContract]
    public class ServicePackagesOfProduct
    {
        [DataMember]
        public IList<ServicePackageIndexDto> ServicePackages { get; set; }

        [DataMember]
        public int TotalCount { get; set; }
    }
}
