namespace Alrinor.Sprout.Geomatics.Geospatial.Properties {
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to The WFS feature must not be null.
        /// </summary>
        public static string ArgumentNull_WfsFeature {
            get {
                return ResourceManager.GetString("ArgumentNull_WfsFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BBOX.
        /// </summary>
        public static string BBOX {
            get {
                return ResourceManager.GetString("BBOX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to COUNT.
        /// </summary>
        public static string COUNT {
            get {
                return ResourceManager.GetString("COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}&amp;{1}={2}.
        /// </summary>
        public static string CountFormat {
            get {
                return ResourceManager.GetString("CountFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}&amp;{1}={2},{3},{4},{5}.
        /// </summary>
        public static string BoundingBoxFormat {
            get {
                return ResourceManager.GetString("BoundingBoxFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Capabilities.
        /// </summary>
        public static string CapabilitiesQueryString {
            get {
                return ResourceManager.GetString("CapabilitiesQueryString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DescribeFeatureType.
        /// </summary>
        public static string DescribeFeatureType {
            get {
                return ResourceManager.GetString("DescribeFeatureType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GetCapabilities.
        /// </summary>
        public static string GetCapabilities {
            get {
                return ResourceManager.GetString("GetCapabilities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GetFeature.
        /// </summary>
        public static string GetFeature {
            get {
                return ResourceManager.GetString("GetFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to REQUEST.
        /// </summary>
        public static string REQUEST {
            get {
                return ResourceManager.GetString("REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SERVICE.
        /// </summary>
        public static string SERVICE {
            get {
                return ResourceManager.GetString("SERVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VERSION.
        /// </summary>
        public static string VERSION {
            get {
                return ResourceManager.GetString("VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WFS.
        /// </summary>
        public static string WFS {
            get {
                return ResourceManager.GetString("WFS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TYPENAME.
        /// </summary>
        public static string TYPENAME {
            get {
                return ResourceManager.GetString("TYPENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TYPENAMES.
        /// </summary>
        public static string TYPENAMES {
            get {
                return ResourceManager.GetString("TYPENAMES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;SRSNAME=.
        /// </summary>
        public static string SrsName {
            get {
                return ResourceManager.GetString("SrsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;SORTBY=.
        /// </summary>
        public static string SortBy {
            get {
                return ResourceManager.GetString("SortBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;TYPENAME=.
        /// </summary>
        public static string WfsTypenames {
            get {
                return ResourceManager.GetString("WfsTypenames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ImplementsQuery.
        /// </summary>
        public static string ImplementsQuery {
            get {
                return ResourceManager.GetString("ImplementsQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to token.
        /// </summary>
        public static string token {
            get {
                return ResourceManager.GetString("token", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;.
        /// </summary>
        public static string Ampersand {
            get {
                return ResourceManager.GetString("Ampersand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to =.
        /// </summary>
        public static string EqualsSign {
            get {
                return ResourceManager.GetString("EqualsSign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The web response holds no bytes.
        /// </summary>
        public static string Debug_WebResponseZeroBytes {
            get {
                return ResourceManager.GetString("Debug_WebResponseZeroBytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The server address is invalid.
        /// </summary>
        public static string ErrorInvalidServerAddress {
            get {
                return ResourceManager.GetString("ErrorInvalidServerAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The server name is invalid.
        /// </summary>
        public static string ErrorInvalidServerName {
            get {
                return ResourceManager.GetString("ErrorInvalidServerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The server address is invalid.
        /// </summary>
        public static string Error_InvalidServerAddress {
            get {
                return ResourceManager.GetString("Error_InvalidServerAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The server identifier is invalid.
        /// </summary>
        public static string Error_InvalidServerIdentifier {
            get {
                return ResourceManager.GetString("Error_InvalidServerIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The server address is invalid.
        /// </summary>
        public static string ExceptionInvalidAddress {
            get {
                return ResourceManager.GetString("ExceptionInvalidAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The server name is invalid.
        /// </summary>
        public static string ExceptionInvalidName {
            get {
                return ResourceManager.GetString("ExceptionInvalidName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The layer cannot be queried.
        /// </summary>
        public static string Error_Common_NotQueryable {
            get {
                return ResourceManager.GetString("Error_Common_NotQueryable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The service address is not set.
        /// </summary>
        public static string Service_Address_IsNotSet {
            get {
                return ResourceManager.GetString("Service_Address_IsNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The service name is not set.
        /// </summary>
        public static string Service_Name_IsNotSet {
            get {
                return ResourceManager.GetString("Service_Name_IsNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The tile source must not be null.
        /// </summary>
        public static string TileSourceCannotBeNull {
            get {
                return ResourceManager.GetString("TileSourceCannotBeNull", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The catalogue server has no name.
        /// </summary>
        public static string Error_CswReadNoName {
            get {
                return ResourceManager.GetString("Error_CswReadNoName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The catalogue server has no address.
        /// </summary>
        public static string Error_CswReadNoAddress {
            get {
                return ResourceManager.GetString("Error_CswReadNoAddress", resourceCulture);
            }
        }
    }
}
