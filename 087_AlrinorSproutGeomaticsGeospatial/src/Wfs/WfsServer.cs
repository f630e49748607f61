/*
 * Talks to a Web Feature Service over HTTP GET and turns its XML answers into server state and
 * query results. Initialize must run first: it requests the capabilities document, picks a
 * serializer from the version attribute of the capabilities element, and hands the parsed object
 * to one of four version-specific parsers. Those parsers fill the title, description and fee
 * texts, the feature list, the bounding-box and sorting flags and the two operation addresses.
 * DescribeFeatureType and GetFeature then build query URLs from those addresses, the detected
 * version, the optional token and the stored credentials, and load each response as an XElement.
 * All three network methods log caught web, URI, XML, security and invalid-operation errors and
 * rethrow them wrapped in ServiceException.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Geomatics.Geospatial.Properties;
    using WfsV202 = Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202;
    using WfsV113 = Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113;
    using WfsV110 = Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110;
    using WfsV100 = Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100;

    /// <summary>
    /// Represents a single Web Feature Service (WFS).
    /// </summary>
    public sealed class WfsServer : ServiceServer
    {
        /// <summary>
        /// Address url for feature types description .
        /// </summary>
        private string describeFeatureTypeUrl;

        /// <summary>
        /// Backing field of GetFeature() service request address.
        /// </summary>
        private string getFeatureUrl;

        /// <summary>
        /// Backing field of Features property.
        /// </summary>
        private readonly IList<WfsFeature> features;

        /// <summary>
        /// Backing field of ImplementsBoundingBox property.
        /// </summary>
        private bool implementsBoundingBox;

        /// <summary>
        /// Backing field of ImplementsSorting property.
        /// </summary>
        private bool implementsSorting;

        /// <summary>
        /// Backing field fo WfsVersion property.
        /// </summary>
        private WfsVersion wfsVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="WfsServer"/> class.
        /// </summary>
        /// <param name="name">
        /// The <see cref="ServiceServer.Name"/> of the Web Feature Service.
        /// </param>
        /// <param name="address">
        /// The <see cref="ServiceServer.Address"/> of the Web Feature Service. 
        /// See class documentation for details about the address url.
        /// </param>
        public WfsServer(string name, string address)
            : this(name, address, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WfsServer"/> class.
        /// </summary>
        /// <param name="name">
        /// The <see cref="ServiceServer.Name"/> of the Web Feature Service.
        /// </param>
        /// <param name="address">
        /// The <see cref="ServiceServer.Address"/> of the Web Feature Service. 
        /// See class documentation for details about the address url.
        /// </param>
        /// <param name="userName">
        /// Optional. User authentification name.
        /// </param>
        /// <param name="password">
        /// Optional. User authentification password.
        /// </param>
        /// <exception cref="ArgumentException">
        /// Thrown if one or more arguments are not valid: e.g. user/password mismatch.
        /// </exception>
        public WfsServer(string name, string address, string userName, SecureString password)
            : base(name, address, userName, password)
        {
            // The list is created once and the field is readonly, so Features always hands out
            // this same instance. The Initialize parsers append to it, and callers holding it see
            // features added afterwards.
            this.features = new List<WfsFeature>();
        }

        #region Properties

        /// <summary>
        /// Gets the list of available <see cref="WfsFeature"/>s.	
        /// </summary>
        public IList<WfsFeature> Features
        {
            get
            {
                // Returns the live list rather than a copy, so any caller can add or remove
                // features, and the change is visible to this server and to every other holder of
                // the list.
                return this.features;
            }
        }

        /// <summary>
        /// Gets a value indicating if the Web Feature Service supports BoundingBox.
        /// </summary>
        public bool ImplementsBoundingBox
        {
            get
            {
                return this.implementsBoundingBox;
            }

            // Only the capability parsers in this class assign the flag. GetFeature reads it to
            // decide whether a bounding box may be sent to servers older than 2.0.
            private set
            {
                this.implementsBoundingBox = value;
            }
        }

        /// <summary>
        /// Gets a value indicating if the Web Feature Service supports sorting.
        /// </summary>
        public bool ImplementsSorting
        {
            get
            {
                return this.implementsSorting;
            }

            // Assigned only while a 2.0 capabilities document is read. For other versions it keeps
            // its previous value, which is false on a new instance, and GetFeature drops the sort
            // text whenever it is false.
            private set
            {
                this.implementsSorting = value;
            }
        }

        /// <summary>
        /// Gets the version of the Web Feature Service. 
        /// Same value as <see cref="WfsVersion"/> formatted as string,
        /// or an empty string if the version is unknown.
        /// </summary>
        public override string Version
        {
            get
            {
                // Maps the enum to the text sent as the VERSION query parameter; for example,
                // Version110 yields "1.1.0". Unknown and any value not listed fall through to
                // empty text, so requests carry an empty version in that case.
                switch (this.WfsVersion)
                {
                    case Wfs.WfsVersion.Version100:
                        return "1.0.0";
                    case Wfs.WfsVersion.Version110:
                        return "1.1.0";
                    case Wfs.WfsVersion.Version113:
                        return "1.1.3";
                    case Wfs.WfsVersion.Version200:
                        return "2.0.0";
                    case Wfs.WfsVersion.Version201:
                        return "2.0.1";
                    case Wfs.WfsVersion.Version202:
                        return "2.0.2";
                    case Wfs.WfsVersion.Unknown:
                        return String.Empty;
                }

                return string.Empty;
            } 
        }

        /// <summary>
        /// Gets the version of the Web Feature Service. 
        /// Same value as <see cref="Version"/> but as <see cref="Wfs.WfsVersion"/> enum value.
        /// </summary>
        public WfsVersion WfsVersion
        {
            get
            {
                return this.wfsVersion;
            }

            // Assigned by TryGetSerializer, which first resets it to Unknown, so each Initialize
            // call starts from an undetected version.
            private set
            {
                this.wfsVersion = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the description of the specified <see cref="WfsFeature"/> as XML.
        /// </summary>
        /// <param name="wfsFeature">
        /// The <see cref="WfsFeature"/> to get description for.
        /// </param>
        /// <returns>
        /// The description as XML.
        /// </returns>
        /// <exception cref="ServiceException">
        /// Thrown if the feature has no name or a service communication error occurs. Reasons for this
        /// exception are implementation/service specific and not covered in this document.
        /// Additional information might be available in <see cref="ServiceServer.Logger"/></exception>. 
        /// <exception cref="ArgumentNullException">Thrown if parameters is null.</exception>
        public XElement DescribeFeatureType(WfsFeature wfsFeature) 
        {
            // Both checks run before any network access. A null feature gives
            // ArgumentNullException, while a feature without a name is reported as a
            // ServiceException with an ArgumentNullException inside, the same as in GetFeature.
            if (wfsFeature == null)
            {
                throw new ArgumentNullException(Resources.ArgumentNull_WfsFeature);
            }

            if (string.IsNullOrEmpty(wfsFeature.Name))
            {
                throw new ServiceException("No feature name could be found in the specified neighbor files.", 
                                            new ArgumentNullException(Resources.ArgumentNull_WfsFeature));
            }

            XElement result = null;

            try
            {
                // -> "?SERVICE=WFS&VERSION=2.0.0&REQUEST=DescribeFeatureType&TYPENAME=typeName"
                System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
                // The VERSION value comes from the Version property, so it is empty text while the
                // detected version is Unknown.
                parameters.Add(Resources.SERVICE, "WFS");
                parameters.Add(Resources.VERSION, Version);
                parameters.Add(Resources.REQUEST, Resources.DescribeFeatureType);  
                
                // The token parameter is added only when a non-empty token is set, whether it was
                // given beforehand or stored by Initialize.
                if (!string.IsNullOrEmpty(this.Token))
                {
                    parameters.Add(Resources.token, Token);
                }

                string url;
                // describeFeatureTypeUrl is only filled by the Initialize parsers, so Initialize
                // must have run and found a GET address for DescribeFeatureType before this call.
                // If that address already names the operation, ignoring case, it is used as it
                // stands and no service, version, request or token parameter is added. Otherwise
                // CreateQueryString combines the address with them.
                if (this.describeFeatureTypeUrl.Contains(Resources.DescribeFeatureType, StringComparison.InvariantCultureIgnoreCase))
                {
                    url = this.describeFeatureTypeUrl;
                }
                else
                {
                    url = ServiceServer.CreateQueryString(this.describeFeatureTypeUrl, parameters);
                }

                // The feature name is appended after the resource text without escaping. A name
                // that makes the text an invalid URI raises UriFormatException, which the catch
                // below turns into a ServiceException.
                var request = WebRequest.Create(new Uri(url + Resources.WfsTypenames + wfsFeature.Name));
                // Uses the shared WebRequestTimeout from the base class, while GetFeature sets its
                // own fixed value.
                request.Timeout = WebRequestTimeout;
                // Credentials are attached only when the base class holds a NetworkCredential;
                // otherwise the request goes out without credentials.
                if (NetworkCredential != null)
                {
                    request.Credentials = NetworkCredential;
                }

                // The response, its stream and the reader are disposed in reverse order when the
                // block ends, whether the load succeeds or throws. DTDs in the response are
                // ignored rather than processed or rejected.
                using (var data = request.GetResponse())
                using (Stream stream = data.GetResponseStream())
                using (XmlReader reader =
                           stream == null
                               ? null
                               : XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                {
                    // No reader is created when the response stream is null, and the call then
                    // fails with the unknown-schema ServiceException.
                    if (reader == null)
                    {
                        throw new ServiceException(Resources.Error_Unknown_Schema);
                    }

                    // The whole response is loaded into memory, and any document that parses is
                    // returned as it is, including one that reports a service error.
                    result = XElement.Load(reader);
                    reader.Close();
                }
            }
            catch (XmlException x)
            {
                // Each caught failure is logged at debug level and rethrown as a ServiceException
                // that keeps the original as its inner exception. Malformed XML gets the
                // unknown-schema message, while the other four types keep their own message.
                // Exception types not listed here propagate unchanged.
                ServiceServer.Logger.Debug(x.Message);
                throw new ServiceException(Resources.Error_Unknown_Schema, x);
            }
            catch (UriFormatException ex)
            {
                ServiceServer.Logger.Debug(ex.Message);
                throw new ServiceException(ex.Message, ex);
            }
            catch (WebException we)
            {
                ServiceServer.Logger.Debug(we.Message);
                throw new ServiceException(we.Message, we);     
            }
            catch (SecurityException se)
            {
                ServiceServer.Logger.Debug(se.Message);
                throw new ServiceException(se.Message, se);
            }
            catch (InvalidOperationException x)
            {
                ServiceServer.Logger.Debug(x.Message);
                throw new ServiceException(x.Message, x);
            }

            // Reached only after XElement.Load succeeded, so the result is never null here.
            return result;
        }

        /// <summary>
        /// Gets the features described by the specified <see cref="WfsFeature"/>.
        /// </summary>
        /// <remarks>
        /// If the first response contains no features, the request is repeated once 
        /// without count and bounding box restrictions.
        /// </remarks>
        /// <param name="wfsFeature">
        /// The <see cref="WfsFeature"/> to get Features for.
        /// </param>
        /// <param name="sortBy">
        /// A String defining sorting. 
        /// WFS 1.0.0 -> sortBy=fieldName:A;fieldName:D
        /// WFS 1.1.0 -> sortBy=fieldName A,fieldName D
        /// </param>
        /// <param name="startIndex">
        /// the index of first record that is returned in the result set.
        /// </param>
        /// <param name="count">
        /// the maximum number of records that is returned in the result set.
        /// </param>
        /// <param name="southWestSelectionCorner">
        /// South west corner to calculate a bbox to indicate which features to return.
        /// Must be in WGS 1984 if this service support a bbox filter. 
        /// This is indicated by <see cref="ImplementsBoundingBox"/> being <see langword="true"/>.
        /// </param>
        /// <param name="northEastSelectionCorner">
        /// North east corner to calculate a bbox to indicate which features to return.
        /// Must be in WGS 1984 if this service support a bbox filter. 
        /// This is indicated by <see cref="ImplementsBoundingBox"/> being <see langword="true"/>.
        /// </param>
        /// <returns>
        /// A <see cref="XElement"/> containing the the requested features.
        /// </returns>
        /// <exception cref="ServiceException">
        /// Thrown if the feature has no name or a service communication error occurs. Reasons for this
        /// exception are implementation/service specific and not covered in this document.
        /// Additional information might be available in <see cref="ServiceServer.Logger"/></exception>. 
        /// <exception cref="ArgumentNullException">Thrown if parameter is null.</exception>
        public XElement GetFeature(
            WfsFeature wfsFeature, 
            string sortBy, 
            int startIndex, 
            int count, 
            IPoint3 southWestSelectionCorner, 
            IPoint3 northEastSelectionCorner)
        {
            // Same argument checks as DescribeFeatureType: a null feature gives
            // ArgumentNullException, and an unnamed one gives ServiceException, both before any
            // request is made.
            if (wfsFeature == null)
            {
                throw new ArgumentNullException(Resources.ArgumentNull_WfsFeature);
            }

            if (string.IsNullOrEmpty(wfsFeature.Name))
            {
                throw new ServiceException("No feature name could be found in the specified neighbor files.", 
                            new ArgumentNullException(Resources.ArgumentNull_WfsFeature));
            }

            XElement result = null;
            try
            {
                // The loop sends at most two requests. The first carries the count and
                // bounding-box restrictions. If its answer holds no usable element, the flag is
                // set and a second request without those restrictions is sent, and that answer is
                // returned whatever it contains. Every pass rebuilds the URL from the start.
                bool retryWithoutFilter = false;
                while (true)
                {
                    System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
                    parameters.Add(Resources.SERVICE, Resources.WFS);
                    parameters.Add(Resources.VERSION, Version);
                    parameters.Add(Resources.REQUEST, Resources.GetFeature);

                    // The token goes in only when it is non-empty, as in DescribeFeatureType.
                    if (!string.IsNullOrEmpty(Token))
                    {
                        parameters.Add(Resources.token, Token);
                    }

                    string url;
                    // When the GetFeature address already names GetFeature, it is used
                    // unchanged and the service, version and request parameters are not appended.
                    if (getFeatureUrl.Contains(Resources.GetFeature, StringComparison.InvariantCultureIgnoreCase))
                    {
                        url = getFeatureUrl;
                    }
                    else
                    {
                        url = ServiceServer.CreateQueryString(getFeatureUrl, parameters);
                    }

                    // The parameter name depends on the detected version, compared by the enum's
                    // underlying value: the TYPENAME resource below Version200 and the TYPENAMES
                    // resource from Version200 on. The feature name is concatenated without
                    // escaping.
                    url = string.Concat(
                        url,
                        Resources.Ampersand,
                        this.WfsVersion < Wfs.WfsVersion.Version200 ? Resources.TYPENAME : Resources.TYPENAMES,
                        Resources.EqualsSign,
                        wfsFeature.Name);

                    // The feature's SRS name is sent only to 1.1.0 and later. Features created by
                    // Initialize received their CRS entries through AddCrs while the capabilities
                    // were parsed.
                    string srsName = wfsFeature.GetSrsName();
                    if (!string.IsNullOrEmpty(srsName) && this.WfsVersion >= Wfs.WfsVersion.Version110)
                    {
                        url = string.Concat(url, Resources.SrsName, srsName);
                    }

                    // Sort text is passed through as given, so its syntax must already suit the
                    // server version, as the sortBy parameter describes. It is dropped when
                    // ImplementsSorting is false, and only the 2.0 parser can set that flag.
                    if (!string.IsNullOrEmpty(sortBy) && ImplementsSorting)
                    {
                        url = string.Concat(url, Resources.SortBy, sortBy);
                    }

                    // STARTINDEX is sent for 2.0 and later on both passes and is formatted with
                    // the invariant culture; for example, startIndex 20 adds STARTINDEX with the
                    // value 20. For older versions startIndex has no effect.
                    if (this.WfsVersion >= Wfs.WfsVersion.Version200)
                    {
                        url = string.Concat(url, Resources.Ampersand, "STARTINDEX", Resources.EqualsSign, startIndex.ToString(CultureInfo.InvariantCulture));
                    }

                    // Only the first pass restricts the result. The retry keeps the type, SRS,
                    // sort and start index but drops count and bounding box.
                    if (!retryWithoutFilter)
                    {
                        if (this.WfsVersion >= Wfs.WfsVersion.Version200)
                        {
                            // count is inserted through the CountFormat resource only for 2.0 and
                            // later, so it has no effect on older servers.
                            url = string.Format(Resources.CountFormat, url, Resources.COUNT, count);
                        }

                        // A bounding box is sent when the server reported BBOX support or speaks
                        // 2.0 or later, and only when both corners are given. If either corner is
                        // null, no spatial filter is added.
                        if ((ImplementsBoundingBox || this.WfsVersion >= Wfs.WfsVersion.Version200) &&
                            southWestSelectionCorner != null &&
                            northEastSelectionCorner != null)
                        {
                            // The X of each corner goes through ToLatitudeInUnit and the Y through
                            // ToLongitudeInUnit, both in decimal degrees. The results are
                            // formatted with the invariant culture, so decimal points never become
                            // commas, in the order south-west X, south-west Y, north-east X,
                            // north-east Y. A south-west corner with X 47 and Y 8 therefore
                            // supplies the first two values from 47 and 8.
                            url = string.Format(
                                CultureInfo.InvariantCulture,
                                Resources.BoundingBoxFormat,
                                url,
                                Resources.BBOX,
                                Alrinor.Sprout.Math.Units.UnitExtensions.ToLatitudeInUnit(southWestSelectionCorner.GetX(), AngularUnit.DecimalDegrees),
                                Alrinor.Sprout.Math.Units.UnitExtensions.ToLongitudeInUnit(southWestSelectionCorner.GetY(), AngularUnit.DecimalDegrees),
                                Alrinor.Sprout.Math.Units.UnitExtensions.ToLatitudeInUnit(northEastSelectionCorner.GetX(), AngularUnit.DecimalDegrees),
                                Alrinor.Sprout.Math.Units.UnitExtensions.ToLongitudeInUnit(northEastSelectionCorner.GetY(), AngularUnit.DecimalDegrees));
                        }
                    }

                    var request = WebRequest.Create(new Uri(url));
                    // This request uses a fixed timeout of 60000 ms, one minute, instead of
                    // WebRequestTimeout.
                    request.Timeout = 60000;
                    if (NetworkCredential != null)
                    {
                        request.Credentials = NetworkCredential;
                    }

                    using (var data = request.GetResponse())
                    using (var stream = data.GetResponseStream())
                    using (XmlReader reader =
                                stream == null ? null :
                                XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                    {
                        if (reader == null)
                        {
                            throw new ServiceException(Resources.Error_Unknown_Schema);
                        }

                        result = XElement.Load(reader);
                        reader.Close();

                        // On the retry the response is returned without inspection, so an empty
                        // collection or an error report reaches the caller as it is.
                        if (retryWithoutFilter)
                        {
                            return result;
                        }

                        // The first answer is kept when it has at least one child element whose
                        // local name differs, ignoring case, from the Error resource text. A root
                        // with no children, or one whose only child is such an Error element,
                        // triggers the retry.
                        if (result.HasElements &&
                            result.Elements().Any(element => !element.Name.LocalName.Equals(Resources.Error, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            return result;
                        }
                    }

                    // Reached only after an unusable first answer. The first response has already
                    // been disposed, so the next pass issues a new request.
                    retryWithoutFilter = true;
                }
            }
            catch (XmlException xmlE)
            {
                // Same mapping as in DescribeFeatureType: log at debug level, then wrap in
                // ServiceException with the original as inner exception, using the unknown-schema
                // message for malformed XML.
                ServiceServer.Logger.Debug(xmlE.Message);
                throw new ServiceException(Resources.Error_Unknown_Schema, xmlE);
            }
            catch (UriFormatException ex)
            {
                ServiceServer.Logger.Debug(ex.Message);
                throw new ServiceException(ex.Message, ex);
            }
            catch (WebException we)
            {
                ServiceServer.Logger.Debug(we.Message);
                throw new ServiceException(we.Message, we);
            }
            catch (SecurityException se)
            {
                ServiceServer.Logger.Debug(se.Message);
                throw new ServiceException(se.Message, se);
            }
            catch (InvalidOperationException x)
            {
                ServiceServer.Logger.Debug(x.Message);
                throw new ServiceException(x.Message, x);
            }
        }

        #endregion

        #region Server Initialization

        /// <summary>
        /// This represents the entry point for the WFS service bootstrapper. 
        /// </summary>
        /// <remarks>
        /// Parses WFS GetCapabilities documents of versions 1.0.0, 1.1.0, 1.1.3 and 2.0.0.
        /// </remarks>
        /// <returns>True if the service servers initializes correctly, otherwise false.</returns>
        /// <exception cref="ServiceException"> A service communication error has occurred..</exception>
        public override bool Initialize()
        {
            // Name and Address are checked before any request, and an empty or null value ends in
            // a ServiceException.
            if (string.IsNullOrEmpty(Name))
            {
                throw new ServiceException(Resources.Error_InvalidServerIdentifier, new ArgumentNullException(Name));
            }

            if (string.IsNullOrEmpty(Address))
            {
                throw new ServiceException(Resources.Error_InvalidServerAddress, new ArgumentNullException(Address));
            }

            try
            {
                // -> "?service=wfs&request=GetCapabilities";
                System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
                // No VERSION is sent, because the version is only known once the answer has been
                // read.
                parameters.Add(Resources.SERVICE, Resources.WFS);
                parameters.Add(Resources.REQUEST, Resources.GetCapabilities);

                Uri address;

                // An Address that already names GetCapabilities, ignoring case, is used verbatim.
                // Otherwise the service and request parameters are added through
                // CreateQueryString.
                if (this.Address.Contains(Resources.GetCapabilities, StringComparison.InvariantCultureIgnoreCase))
                {
                    address = new Uri(Address);
                }
                else
                {
                    address = new Uri(ServiceServer.CreateQueryString(Address, parameters));
                }

                var request = WebRequest.Create(address);
                request.Timeout = WebRequestTimeout;
                if (NetworkCredential != null)
                {
                    request.Credentials = NetworkCredential;
                }

                using (var data = request.GetResponse())
                using (Stream stream = data.GetResponseStream())
                using (XmlReader reader =
                           stream == null
                               ? null
                               : XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                {
                    // A null response stream yields no reader and ends in the unknown-schema
                    // ServiceException.
                    if (reader == null)
                    {
                        throw new ServiceException(Resources.Error_Unknown_Schema);
                    }

                    object serverInfo;
                    // TryGetSerializer reads forward to the capabilities element and sets
                    // WfsVersion. Three outcomes throw the unknown-schema error: an unsupported
                    // version value such as "3.0.0" returns false; a document that ends before any
                    // matching element carries a version returns true with a null serializer; and
                    // a version that is still Unknown.
                    if (!this.TryGetSerializer(reader, out var serializer))
                    {
                        throw new ServiceException(Resources.Error_Unknown_Schema);
                    }
                    else if (serializer == null)
                    {
                        throw new ServiceException(Resources.Error_Unknown_Schema);
                    }
                    else if (this.WfsVersion == Wfs.WfsVersion.Unknown)
                    {
                        throw new ServiceException(Resources.Error_Unknown_Schema);
                    }
                    else
                    {
                        // The reader is still at the capabilities element where TryGetSerializer
                        // stopped, so deserialization continues from there on the same stream
                        // instead of requesting the document again.
                        serverInfo = serializer.Deserialize(reader);
                        reader.Close();
                    }

                    if (serverInfo != null)
                    {
                        // The parsed object goes to the type-dispatching overload, and only after
                        // the capabilities are applied is a token looked up.
                        Initialize(serverInfo);

                        // A token found by TryGetToken is stored only when no token is set yet, so
                        // an existing token is never replaced.
                        if (this.TryGetToken(out var token) && string.IsNullOrEmpty(Token))
                        {
                            Token = token;
                        }
                    }
                }
            }
            catch (XmlException xmlE)
            {
                ServiceServer.Logger.Debug(xmlE.Message);
                throw new ServiceException(Resources.Error_Unknown_Schema, xmlE);
            }
            catch (UriFormatException ex)
            {
                ServiceServer.Logger.Debug(ex.Message);
                throw new ServiceException(ex.Message, ex);
            }
            catch (WebException we)
            {
                ServiceServer.Logger.Debug(we.Message);
                throw new ServiceException(we.Message, we);
            }
            catch (SecurityException se)
            {
                ServiceServer.Logger.Debug(se.Message);
                throw new ServiceException(se.Message, se);
            }
            catch (InvalidOperationException x)
            {
                ServiceServer.Logger.Debug(x.Message);
                throw new ServiceException(x.Message, x);
            }

            // Every failure path above throws, so whenever this method returns, it returns true.
            return true;
        }

        /// <summary>
        /// Initializes the WFSServer by calling other framework initializer methods depending
        /// on the nature of the underlying type of the object.
        /// </summary>
        /// <remarks>Called by the <see cref="Initialize()"/> method.</remarks>
        /// <param name="wfsCapabilitites">A special data XML file that contains WFS service specific information.</param>
        private void Initialize(object wfsCapabilitites)
        {
            // Tests the WfsV202, WfsV113, WfsV110 and WfsV100 capability types in that order and
            // calls the first parser whose type matches. An object of any other type leaves the
            // server unchanged.
            var genericV202XmlDescriptorType = wfsCapabilitites as WfsV202.WFS_CapabilitiesType;
            if (genericV202XmlDescriptorType != null)
            {
                this.Initialize(genericV202XmlDescriptorType);
                return;
            }

            var genericV113XmlDescriptorType = wfsCapabilitites as WfsV113.WFS_CapabilitiesType;
            if (genericV113XmlDescriptorType != null)
            {
                this.Initialize(genericV113XmlDescriptorType);
                return;
            }

            var genericV110XmlDescriptorType = wfsCapabilitites as WfsV110.WFS_CapabilitiesType;
            if (genericV110XmlDescriptorType != null)
            {
                this.Initialize(genericV110XmlDescriptorType);
                return;
            }

            var genericV100XmlDescriptorType = wfsCapabilitites as WfsV100.WFS_CapabilitiesType;
            if (genericV100XmlDescriptorType != null)
            {
                this.Initialize(genericV100XmlDescriptorType);
            }
        }

        /// <summary>
        /// Parses a 2.0 capabilities document, which TryGetSerializer produces for the version
        /// "2.0.0". It fills the service texts, takes the GET addresses for DescribeFeatureType and
        /// GetFeature, appends one WfsFeature per named feature type, and derives the bounding-box
        /// and sorting flags from the filter capabilities.
        /// </summary>
        private void Initialize(WfsV202.WFS_CapabilitiesType capabilities)
        {
            var serverId = capabilities.ServiceIdentification;
            if (serverId != null)
            {
                // Title parts are concatenated without a separator, and abstract parts are joined
                // with line breaks, after WhereNotNull filtering. When a part is not flagged as
                // specified, the text becomes empty; fees are copied only when specified.
                this.Title = serverId.TitleSpecified ? string.Join(string.Empty, serverId.Title.Select(lst => lst.Value).WhereNotNull()) : string.Empty;
                this.Description = serverId.AbstractSpecified ? string.Join(Environment.NewLine, serverId.Abstract.Select(lst => lst.Value).WhereNotNull()) : string.Empty;
                this.FeesInformation = serverId.FeesSpecified ? serverId.Fees : string.Empty;
            }

            var metadata = capabilities.OperationsMetadata;
            if (metadata != null)
            {
                var operations = metadata.Operation;
                if (operations != null)
                {
                    // Only operations with DCP entries, and DCP entries with an item, are
                    // considered. Each item is cast to HTTP, so an item of another type throws
                    // InvalidCastException.
                    foreach (var operation in operations.Where(operation => operation.DCP != null))
                    {
                        foreach (var requestHttpEntry in operation.DCP.Where(d1 => d1.Item != null))
                        {
                            var httpRequest = (WfsV202.HTTP)requestHttpEntry.Item;
                            // Items and ItemsElementName are parallel arrays. An entry is skipped
                            // unless both exist and have the same length, and index k then pairs
                            // each address with its element kind.
                            if (httpRequest.Items == null || 
                                httpRequest.ItemsElementName == null ||
                                httpRequest.Items.Length != httpRequest.ItemsElementName.Length)
                            {
                                continue;
                            }

                            // GetFeature URL will possibly be overwritten but we assume that all operations share 
                            // the same base URL, see http://www.opengeospatial.org/standards/wfs#download.
                            // This is the same approach as in http://www.gdal.org/frmt_wfs.html.
                            for (int k = 0; k < httpRequest.Items.Length; k++)
                            {
                                // Only Get entries with a non-empty href are taken, and every
                                // other kind is skipped. When an operation lists several such
                                // addresses, the last one wins. Operations other than
                                // DescribeFeatureType and GetFeature are read but not stored.
                                if (httpRequest.ItemsElementName[k] != WfsV202.ItemsChoiceType.Get)
                                {
                                    continue;
                                }

                                string href = ((WfsV202.OnlineResourceType)httpRequest.Items[k]).href;
                                if (string.IsNullOrEmpty(href))
                                {
                                    continue;
                                }

                                if (string.Equals(operation.name, Resources.DescribeFeatureType, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    describeFeatureTypeUrl = href;
                                }
                                else if (string.Equals(operation.name, Resources.GetFeature, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    getFeatureUrl = href;
                                }
                            }
                        }
                    }
                }
            }

            // Each named feature type becomes a WfsFeature appended to Features. The list is not
            // cleared first, so features from every parsed document accumulate on the same
            // instance. Unnamed types are skipped.
            var features = capabilities.FeatureTypeList;
            if (features != null) 
            {
                for (int i = 0; i < features.Length; i++)
                {
                    var f = features[i];
                    if (f.Name == null)
                    {
                        continue;
                    }

                    var g = new WfsFeature(f.Name);
                    // A missing title falls back to the feature name, so a type named roads with
                    // no title gets the title roads; a missing abstract gives empty text. The
                    // server-wide axis-order setting is copied to each feature.
                    g.Title = f.TitleSpecified ? string.Join(string.Empty, f.Title.Select(t => t.Value).WhereNotNull()) : f.Name;
                    g.Description = f.AbstractSpecified ? string.Join(Environment.NewLine, f.Abstract.Select(t => t.Value).WhereNotNull()) : string.Empty;
                    g.InversedWGS84AxisOrder = this.InvertAxisOrientation;

                    // The CRS arrays are parallel as well. DefaultCRS entries are added as the
                    // default (true), OtherCRS entries as alternatives (false), and any other kind
                    // is ignored.
                    if (f.ItemsSpecified && f.ItemsElementNameSpecified && f.Items.Length == f.ItemsElementName.Length)
                    {
                        for (int j = 0; j < f.Items.Length; j++)
                        {
                            if (f.ItemsElementName[j] == WfsV202.ItemsChoiceType1.DefaultCRS)
                            {
                                g.AddCrs(f.Items[j].ToString(), true);
                            }
                            else if (f.ItemsElementName[j] == WfsV202.ItemsChoiceType1.OtherCRS)
                            {
                                g.AddCrs(f.Items[j].ToString(), false);
                            }
                        }
                    }

                    this.Features.Add(g);
                }
            }

            // The filter capabilities are held untyped and cast here. When they are absent the
            // method ends, leaving both flags as they were.
            var filterCapabilitiesHolder = (WfsV202.Filter_Capabilities)capabilities.Filter_Capabilities;
            if (filterCapabilitiesHolder == null)
            {
                return;
            }

            var filterCapabilities = filterCapabilitiesHolder.Spatial_Capabilities;
            if (filterCapabilities != null)
            {
                var spatialOperators = filterCapabilities.SpatialOperators;
                if (spatialOperators != null)
                {
                    // The loop only tests for existence: the first spatial operator whose name
                    // matches the BBOX resource, ignoring case, sets ImplementsBoundingBox, and
                    // nothing here clears it.
                    foreach (var spatialOp in spatialOperators.Where(spatialOp => string.Equals(spatialOp.name, Resources.BBOX, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        this.ImplementsBoundingBox = true;
                        break;
                    }
                }
            }

            if (filterCapabilitiesHolder.Conformance != null)
            {
                var filterConformance = filterCapabilitiesHolder.Conformance;
                // ImplementsSorting follows the last conformance entry named like the
                // ImplementsQuery resource. It is true when that entry has AllowedValues and false
                // when it has none; with no such entry the flag is left unchanged.
                foreach (var domainType in filterConformance.Where(domainType => String.Equals(domainType.name, Resources.ImplementsQuery, StringComparison.InvariantCultureIgnoreCase)))
                {
                    this.ImplementsSorting = domainType.AllowedValues != null;
                }
            }
        }

        /// <summary>
        /// Parses 1.1.3 documents in the same steps as the 2.0 parser. Here title and abstract are
        /// single values, DCP items are already typed, the CRS kinds are DefaultSRS and OtherSRS,
        /// BBOX is recognised by enum value, and sorting is not read.
        /// </summary>
        private void Initialize(WfsV113.WFS_CapabilitiesType capabilities)
        {
            var serverId = capabilities.ServiceIdentification;
            if (serverId != null)
            {
                // Joining a one-element array returns that single value as text, and an
                // unspecified title or abstract gives empty text.
                this.Title = serverId.TitleSpecified ? string.Join(string.Empty, new[] { serverId.Title }) : string.Empty;
                this.Description = serverId.AbstractSpecified ? string.Join(Environment.NewLine, new[] { serverId.Abstract }) : string.Empty;
                this.FeesInformation = serverId.FeesSpecified ? serverId.Fees : string.Empty;
            }

            var metadata = capabilities.OperationsMetadata;
            if (metadata != null && metadata.Operation != null)
            {
                var operations = metadata.Operation;
                // The address rules match the 2.0 parser: the parallel arrays must match in
                // length, only non-empty GET addresses count, and the last match per operation
                // wins.
                for (int i = 0; i < operations.Length; i++)
                {
                    if (operations[i].DCP == null)
                    {
                        continue;
                    }

                    foreach (var requestHttpEntry in operations[i].DCP.Where(d1 => d1.Item != null))
                    {
                        var httpRequest = requestHttpEntry.Item;
                        if (httpRequest.Items == null ||
                            httpRequest.ItemsElementName == null ||
                            httpRequest.Items.Length != httpRequest.ItemsElementName.Length)
                        {
                            continue;
                        }

                        // GetFeature URL will possibly be overwritten but we assume that all operations share 
                        // the same base URL, see http://www.opengeospatial.org/standards/wfs#download.
                        // This is the same approach as in http://www.gdal.org/frmt_wfs.html.
                        for (int k = 0; k < httpRequest.Items.Length; k++)
                        {
                            if (httpRequest.ItemsElementName[k] != WfsV113.ItemsChoiceType.Get)
                            {
                                continue;
                            }

                            string href = ((WfsV113.OnlineResourceType)httpRequest.Items[k]).href;
                            if (string.IsNullOrEmpty(href))
                            {
                                continue;
                            }

                            if (string.Equals(operations[i].name, Resources.DescribeFeatureType, StringComparison.InvariantCultureIgnoreCase))
                            {
                                describeFeatureTypeUrl = href;
                            }
                            else if (string.Equals(operations[i].name, Resources.GetFeature, StringComparison.InvariantCultureIgnoreCase))
                            {
                                getFeatureUrl = href;
                            }
                        }
                    }
                }
            }

            var featureTypeList = capabilities.FeatureTypeList;
            if (featureTypeList != null)
            {
                var featureTypes = featureTypeList.FeatureType;
                if (featureTypes != null)
                {
                    for (int i = 0; i < featureTypes.Length; i++)
                    {
                        var f = featureTypes[i];
                        if (f.Name == null)
                        {
                            continue;
                        }

                        var g = new WfsFeature(f.Name);
                        g.Title = f.TitleSpecified ? string.Join(string.Empty, new[] { f.Title }) : f.Name;
                        g.Description = f.AbstractSpecified ? string.Join(Environment.NewLine, new[] { f.Abstract }) : string.Empty;
                        g.InversedWGS84AxisOrder = this.InvertAxisOrientation;

                        if (f.ItemsSpecified && f.ItemsElementNameSpecified && f.Items.Length == f.ItemsElementName.Length)
                        {
                            for (int j = 0; j < f.Items.Length; j++)
                            {
                                if (f.ItemsElementName[j] == WfsV113.ItemsChoiceType14.DefaultSRS)
                                {
                                    g.AddCrs(f.Items[j].ToString(), true);
                                }
                                else if (f.ItemsElementName[j] == WfsV113.ItemsChoiceType14.OtherSRS)
                                {
                                    g.AddCrs(f.Items[j].ToString(), false);
                                }
                            }
                        }

                        this.Features.Add(g);
                    }
                }
            }

            var filterCapabilities = capabilities.Filter_Capabilities;
            if (filterCapabilities != null && filterCapabilities.Spatial_Capabilities != null)
            {
                var spatialOperators = filterCapabilities.Spatial_Capabilities.SpatialOperators;
                if (spatialOperators != null)
                {
                    foreach (var spatialOp in spatialOperators)
                    {
                        // The first operator whose enum value is BBOX sets the flag, and no other
                        // value changes it.
                        if (spatialOp.name == WfsV113.SpatialOperatorNameType.BBOX)
                        {
                            this.ImplementsBoundingBox = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses 1.1.0 documents in the same steps as the 1.1.3 parser. Here each DCP item is cast
        /// to HTTP, the href is read straight from the typed item, and the filter capabilities
        /// arrive as object and are cast before use.
        /// </summary>
        private void Initialize(WfsV110.WFS_CapabilitiesType capabilities)
        {
            var serverId = capabilities.ServiceIdentification;
            if (serverId != null)
            {
                this.Title = serverId.TitleSpecified ? string.Join(string.Empty, new[] { serverId.Title }) : string.Empty;
                this.Description = serverId.AbstractSpecified ? string.Join(Environment.NewLine, new[] { serverId.Abstract }) : string.Empty;
                this.FeesInformation = serverId.FeesSpecified ? serverId.Fees : string.Empty;
            }

            var metadata = capabilities.OperationsMetadata;
            if (metadata != null && metadata.Operation != null)
            {
                var operations = metadata.Operation;
                for (int i = 0; i < operations.Length; i++)
                {
                    if (operations[i].DCP == null)
                    {
                        continue;
                    }

                    foreach (var requestHttpEntry in operations[i].DCP.Where(d1 => d1.Item != null))
                    {
                        var httpRequest = (WfsV110.HTTP)requestHttpEntry.Item;
                        if (httpRequest.Items == null ||
                            httpRequest.ItemsElementName == null ||
                            httpRequest.Items.Length != httpRequest.ItemsElementName.Length)
                        {
                            continue;
                        }

                        // GetFeature URL will possibly be overwritten but we assume that all operations share 
                        // the same base URL, see http://www.opengeospatial.org/standards/wfs#download.
                        // This is the same approach as in http://www.gdal.org/frmt_wfs.html.
                        for (int k = 0; k < httpRequest.Items.Length; k++)
                        {
                            // An entry is skipped unless it is a GET entry with a non-empty href,
                            // and the last qualifying address per operation is kept.
                            if (httpRequest.ItemsElementName[k] != WfsV110.ItemsChoiceType.Get ||
                                string.IsNullOrEmpty(httpRequest.Items[k].href))
                            {
                                continue;
                            }

                            if (string.Equals(operations[i].name, Resources.DescribeFeatureType, StringComparison.InvariantCultureIgnoreCase))
                            {
                                describeFeatureTypeUrl = httpRequest.Items[k].href;
                            }
                            else if (string.Equals(operations[i].name, Resources.GetFeature, StringComparison.InvariantCultureIgnoreCase))
                            {
                                getFeatureUrl = httpRequest.Items[k].href;
                            }
                        }
                    }
                }
            }

            var featureTypeList = capabilities.FeatureTypeList;
            if (featureTypeList != null)
            {
                var featureTypes = featureTypeList.FeatureType;
                if (featureTypes != null)
                {
                    for (int i = 0; i < featureTypes.Length; i++)
                    {
                        var f = featureTypes[i];
                        // Unnamed types are skipped by nesting rather than by continue. Title,
                        // description, axis order and SRS handling match the 1.1.3 parser.
                        if (f.Name != null)
                        {
                            var g = new WfsFeature(f.Name);
                            g.Title = f.TitleSpecified ? string.Join(string.Empty, new[] { f.Title }) : f.Name;
                            g.Description = f.AbstractSpecified ? string.Join(Environment.NewLine, new[] { f.Abstract }) : string.Empty;
                            g.InversedWGS84AxisOrder = this.InvertAxisOrientation;

                            if (f.ItemsSpecified && f.ItemsElementNameSpecified && f.Items.Length == f.ItemsElementName.Length)
                            {
                                for (int j = 0; j < f.Items.Length; j++)
                                {
                                    if (f.ItemsElementName[j] == WfsV110.ItemsChoiceType14.DefaultSRS)
                                    {
                                        g.AddCrs(f.Items[j].ToString(), true);
                                    }
                                    else if (f.ItemsElementName[j] == WfsV110.ItemsChoiceType14.OtherSRS)
                                    {
                                        g.AddCrs(f.Items[j].ToString(), false);
                                    }
                                }
                            }

                            this.Features.Add(g);
                        }
                    }
                }
            }

            object sc = capabilities.Filter_Capabilities;
            if (sc != null)
            {
                // The cast to the 1.1.0 filter type throws InvalidCastException for any other
                // type. A BBOX operator sets ImplementsBoundingBox, as in the other parsers.
                var spatialCapabilities = ((WfsV110.Filter_Capabilities)sc).Spatial_Capabilities;
                if (spatialCapabilities != null && spatialCapabilities.SpatialOperators != null)
                {
                    WfsV110.SpatialOperatorType[] spatialOperators = spatialCapabilities.SpatialOperators;
                    for (int i = 0; i < spatialOperators.Length; i++)
                    {
                        if (spatialOperators[i].name == WfsV110.SpatialOperatorNameType.BBOX)
                        {
                            this.ImplementsBoundingBox = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses 1.0.0 documents, whose layout differs. The service texts sit under Service, and
        /// the operation addresses sit under Capability.Request as parallel Items and
        /// ItemsElementName arrays, keyed by operation kind rather than by operation name.
        /// </summary>
        private void Initialize(WfsV100.WFS_CapabilitiesType capabilities)
        {
            var serverId = capabilities.Service;
            if (serverId != null)
            {
                this.Title = serverId.TitleSpecified ? string.Join(string.Empty, new[] { serverId.Title }) : string.Empty;
                this.Description = serverId.AbstractSpecified ? string.Join(Environment.NewLine, new[] { serverId.Abstract }) : string.Empty;
                this.FeesInformation = serverId.FeesSpecified ? serverId.Fees : string.Empty;
            }

            var capability = capabilities.Capability;
            // A missing Capability or Request leaves both addresses as they were.
            var request = capability != null ? capability.Request : null;
            if (request != null && 
                request.Items != null && 
                request.ItemsElementName != null &&
                request.Items.Length == request.ItemsElementName.Length)
            {
                // GetFeature URL will possibly be overwritten but we assume that all operations share 
                // the same base URL, see http://www.opengeospatial.org/standards/wfs#download.
                // This is the same approach as in http://www.gdal.org/frmt_wfs.html.
                for (int m = 0; m < request.Items.Length; m++)
                {
                    // For each DescribeFeatureType or GetFeature entry, every DCP with HTTP
                    // content is searched for GET entries. Each non-empty onlineResource
                    // overwrites the address, so the last one in document order is kept, and
                    // entries whose item has an unexpected type are skipped.
                    if (request.ItemsElementName[m] == WfsV100.ItemsChoiceType.DescribeFeatureType)
                    {
                        var requestDescription = request.Items[m] as WfsV100.DescribeFeatureTypeType;
                        if (requestDescription == null || requestDescription.DCPType == null)
                        {
                            continue;
                        }

                        foreach (var dcpType in requestDescription.DCPType.Where(d1 => d1.HTTP != null))
                        {
                            var httpItems = dcpType.HTTP;
                            for (int n = 0; n < httpItems.Length; n++)
                            {
                                var httpGetRequest = httpItems[n] as WfsV100.GetType;
                                if (httpGetRequest != null && !string.IsNullOrEmpty(httpGetRequest.onlineResource))
                                {
                                    this.describeFeatureTypeUrl = httpGetRequest.onlineResource;
                                }
                            }
                        }
                    }
                    else if (request.ItemsElementName[m] == WfsV100.ItemsChoiceType.GetFeature)
                    {
                        var requestFeature = request.Items[m] as WfsV100.GetFeatureTypeType;
                        if (requestFeature == null || requestFeature.DCPType == null)
                        {
                            continue;
                        }

                        foreach (var dcpType in requestFeature.DCPType.Where(d1 => d1.HTTP != null))
                        {
                            var httpItems = dcpType.HTTP;
                            for (int n = 0; n < httpItems.Length; n++)
                            {
                                var httpGetRequest = httpItems[n] as WfsV100.GetType;
                                if (httpGetRequest != null && !string.IsNullOrEmpty(httpGetRequest.onlineResource))
                                {
                                    this.getFeatureUrl = httpGetRequest.onlineResource;
                                }
                            }
                        }
                    }
                }
            }

            var featureTypeList = capabilities.FeatureTypeList;
            if (featureTypeList != null)
            {
                var featureTypes = featureTypeList.FeatureType;
                if (featureTypes != null)
                {
                    for (int i = 0; i < featureTypes.Length; i++)
                    {
                        var f = featureTypes[i];
                        if (f.Name != null)
                        {
                            var g = new WfsFeature(f.Name);
                            g.Title = f.TitleSpecified ? string.Join(string.Empty, new[] { f.Title }) : f.Name;
                            g.Description = f.AbstractSpecified ? string.Join(Environment.NewLine, new[] { f.Abstract }) : string.Empty;
                            g.InversedWGS84AxisOrder = this.InvertAxisOrientation;

                            // A 1.0.0 feature type carries a single SRS, which is added as a
                            // non-default CRS; an empty SRS adds none.
                            if (!string.IsNullOrEmpty(f.SRS))
                            {
                                g.AddCrs(f.SRS, false);
                            }

                            this.Features.Add(g);
                        }
                    }
                }
            }

            var filterCapabilitiesHolder = (WfsV100.Filter_Capabilities)capabilities.Filter_Capabilities;
            if (filterCapabilitiesHolder != null)
            {
                var filterCapabilities = filterCapabilitiesHolder.Spatial_Capabilities;
                if (filterCapabilities != null)
                {
                    var spatialOperators = filterCapabilities.Spatial_Operators;
                    if (spatialOperators != null)
                    {
                        // Unlike the other parsers, this assigns the result directly. The flag
                        // becomes false when the spatial operators contain no BBOX element, and
                        // true when they contain one.
                        this.ImplementsBoundingBox = spatialOperators.OfType<WfsV100.BBOX>().Any();
                    }
                }
            }
        }

        /// <summary>
        /// Determines the serializer matching the version of the capabilities document.
        /// </summary>
        /// <remarks>Only serializes the first version found in the XML file. All other are ignored</remarks>
        /// <param name="reader">The <see cref="XmlReader"/> that is used for getting the serializer instance.</param>
        /// <param name="serializer">The serializer of the appropriate schema version.</param>
        /// <returns>False if the capabilities document states an unsupported version, otherwise true.</returns>
        private bool TryGetSerializer(XmlReader reader, out XmlSerializer serializer)
        {    
            // Both outputs are reset first, so a scan that finds nothing leaves the serializer
            // null and WfsVersion Unknown.
            serializer = null;
            this.WfsVersion = Wfs.WfsVersion.Unknown;

            // The loop condition stays true for the whole scan, because each assignment of a known
            // version is followed at once by a return.
            while (this.WfsVersion == Wfs.WfsVersion.Unknown)
            {
                // Reaching the end of the document without a versioned capabilities element
                // returns true with a null serializer, which Initialize treats as an unknown
                // schema.
                if (!reader.Read())
                {
                    return true;
                }

                // Only elements that have attributes and whose qualified name ends with the
                // CapabilitiesQueryString resource text, ignoring case, are examined. The suffix
                // match also accepts names that carry a namespace prefix.
                if (reader.NodeType != XmlNodeType.Element ||
                    !reader.Name.EndsWith(Resources.CapabilitiesQueryString, StringComparison.OrdinalIgnoreCase) ||
                    !reader.HasAttributes)
                {
                    continue;
                }

                // Attributes are visited in document order, and the first one named version,
                // ignoring case, decides the result. The reader is left positioned on that
                // attribute.
                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);

                    if (!reader.Name.Equals("version", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // Values are compared exactly, so only "1.0.0", "1.1.0", "1.1.3" and "2.0.0"
                    // are accepted. Anything else, such as "2.0.2" or a value with surrounding
                    // spaces, makes the method return false.
                    string value = reader.Value;
                    if (value == "1.0.0")
                    {
                        this.WfsVersion = Wfs.WfsVersion.Version100;
                        serializer = new XmlSerializer(typeof(WfsV100.WFS_CapabilitiesType)); 
                        return true;
                    }

                    if (value == "1.1.0")
                    {
                        this.WfsVersion = Wfs.WfsVersion.Version110;
                        serializer = new XmlSerializer(typeof(WfsV110.WFS_CapabilitiesType));
                        return true;
                    }

                    if (value == "1.1.3")
                    {
                        this.WfsVersion = Wfs.WfsVersion.Version113;
                        serializer = new XmlSerializer(typeof(WfsV113.WFS_CapabilitiesType));
                        return true;
                    }

                    if (value == "2.0.0")
                    {
                        this.WfsVersion = Wfs.WfsVersion.Version200;
                        // Version 2.0.0 is read with the WfsV202 capability types, so
                        // Initialize(object) dispatches it to the 2.0 parser.
                        serializer = new XmlSerializer(typeof(WfsV202.WFS_CapabilitiesType));
                        return true;
                    }

                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
