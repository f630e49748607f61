/*
 * Exposes localized display strings as static read-only properties, each resolved afresh on every
 * get. A getter passes a numeric id to ResourceKeys.KeyLookup.GetString to get a resource name,
 * then asks the class's ResourceManager for that name in resourceCulture. The getters reach that
 * same pair of calls by several equivalent routes: either directly, or through the object-typed
 * helpers GetResourceObject, GetResourceManager and GetResourceString at the end of the class,
 * which only forward and cast. Nothing here holds state beyond the shared ResourceManager and
 * resourceCulture, so the properties can be read in any order.
 */
namespace Alrinor.Sprout.Dom.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The most common route runs as follows. GetResourceObject turns the id into a resource
        /// name, GetResourceManager supplies the manager boxed as object, and GetResourceString
        /// unboxes both and calls ResourceManager.GetString. When the name has no entry in the
        /// resources the result is null rather than an exception, so callers that format or compare
        /// the text should allow for null.
        /// </summary>
        public static string TPSTraverseBalanceMethod_NoDistribution {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x24716), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Only the id tells one getter apart from the next. Changing it silently points the
        /// property at a different resource name, and nothing here checks that the name matches the
        /// property.
        /// </summary>
        public static string TPSTraverseBalanceMethod_None {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x24768), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Each enum-style group has its own _Undefined getter with a distinct id, so these labels
        /// are separate resource entries that can be translated independently of the plain
        /// Undefined property further down.
        /// </summary>
        public static string TPSTraverseBalanceMethod_Undefined {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x247A6), resourceCulture)));
            }
        }
        
        /// <summary>
        /// This getter skips GetResourceString and calls GetString on the ResourceManager property
        /// itself. The string cast is needed because GetResourceObject is typed object. The result
        /// is the same as the helper route.
        /// </summary>
        public static string TPSTraverseParameter {
            get {
                return ResourceManager.GetString(((string)(GetResourceObject(0x247EE))), resourceCulture);
            }
        }
        
        /// <summary>
        /// The ResourceManager property is passed in directly instead of going through
        /// GetResourceManager. Both give the same instance, so the two forms are interchangeable.
        /// </summary>
        public static string TPSTraverseResult {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(0x2481A), resourceCulture)));
            }
        }
        
        /// <summary>
        /// This calls ResourceKeys.KeyLookup.GetString directly, which is exactly what
        /// GetResourceObject does internally. Inlining the lookup here or routing it through the
        /// helper changes nothing.
        /// </summary>
        public static string TPSTraverseSetup {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x24840), resourceCulture)));
            }
        }
        
        public static string TPSTraverseSetupResult {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x24864), resourceCulture)));
            }
        }
        
        public static string TrackingStatus_MaxCoverage {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(0x24894), resourceCulture)));
            }
        }
        
        public static string TrackingStatus_Tracked {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x248CC), resourceCulture)));
            }
        }
        
        /// <summary>
        /// This combines both shortcuts, the manager property and the direct key lookup, and still
        /// ends in the same GetString call with resourceCulture.
        /// </summary>
        public static string TrackingStatus_Unknown {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetString(0x248FC), resourceCulture)));
            }
        }
        
        public static string TrackingStatus_Used {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x2492C), resourceCulture)));
            }
        }
        
        /// <summary>
        /// This id lies well outside the ascending run used by the neighbouring getters. The ids
        /// are not derived from property position, so moving or sorting properties keeps every
        /// lookup intact as long as each id stays with its property.
        /// </summary>
        public static string Transformation {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x3EBC), resourceCulture)));
            }
        }
        
        public static string TransformationModelKind_BursaWolf {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x24956), resourceCulture)));
            }
        }
        
        public static string TransformationModelKind_Molodensky {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x2499C), resourceCulture)));
            }
        }
        
        /// <summary>
        /// The boxed manager is cast back to System.Resources.ResourceManager and GetString is
        /// called on it, doing inline what GetResourceString does.
        /// </summary>
        public static string TransformationModelKind_Undefined {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetResourceObject(0x249E4))), resourceCulture);
            }
        }
        
        public static string TransformationParam {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetResourceObject(0x3796))), resourceCulture);
            }
        }
        
        public static string TransformationSet {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetResourceObject(0x24A2A))), resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter only returns display text. Nothing here maps the label to a value, so
        /// renaming or translating the resource entry cannot change how a transformation set
        /// behaves.
        /// </summary>
        public static string TransformationSetKind_Complete {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetString(0x24A50), resourceCulture)));
            }
        }
        
        public static string TransformationSetKind_Interpolate {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetResourceObject(0x24A90))), resourceCulture);
            }
        }
        
        public static string TransformationSetKind_Local {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x24AD6), resourceCulture)));
            }
        }
        
        public static string TransformationSetKind_None {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(0x24B10), resourceCulture)));
            }
        }
        
        public static string TransformationSetKind_OneStep {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(0x24B48), resourceCulture)));
            }
        }
        
        public static string TransformationSetKind_PZ90 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x24B86), resourceCulture)));
            }
        }
        
        public static string TransformationSetKind_Stepwise {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x24BBE), resourceCulture)));
            }
        }
        
        public static string TransformationSetKind_Strict {
            get {
                return ResourceManager.GetString(((string)(GetResourceObject(0x24BFE))), resourceCulture);
            }
        }
        
        public static string TransformationSetKind_TwoStep {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x24C3A), resourceCulture)));
            }
        }
        
        public static string TransformationSetKind_Undefined {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(0x24C78), resourceCulture)));
            }
        }
        
        public static string TransformationSetKind_WGS84 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x24CBA), resourceCulture)));
            }
        }
        
        public static string TransverseMercator {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x24CF4), resourceCulture)));
            }
        }
        
        public static string TransverseMercatorSRS {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetString(0x24D1C), resourceCulture)));
            }
        }
        
        public static string Triangle {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetString(0x24D4A), resourceCulture)));
            }
        }
        
        public static string TriangleFan {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x24D5E), resourceCulture)));
            }
        }
        
        public static string TriangleList {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x24D78), resourceCulture)));
            }
        }
        
        public static string TriangleStrip {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x24D94), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Like every getter here, this one reads the resource on each access and caches nothing. A
        /// change to resourceCulture therefore takes effect on the next read.
        /// </summary>
        public static string TroposphericModel_Automatic {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(0x24DB2), resourceCulture)));
            }
        }
        
        public static string TroposphericModel_Computed {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(0x24DEC), resourceCulture)));
            }
        }
        
        public static string TroposphericModel_EssenAndFroome {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x24E24), resourceCulture)));
            }
        }
        
        public static string TroposphericModel_Hopfield {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x24E68), resourceCulture)));
            }
        }
        
        public static string TroposphericModel_NoModel {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(0x24EA0), resourceCulture)));
            }
        }
        
        public static string TroposphericModel_Saastamoinen {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetString(0x24ED6), resourceCulture)));
            }
        }
        
        public static string TroposphericModel_SimplifiedHopfield {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetResourceObject(0x24F16))), resourceCulture);
            }
        }
        
        public static string TroposphericModel_UNBabc {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x24F62), resourceCulture)));
            }
        }
        
        public static string TroposphericModel_VMF {
            get {
                return ResourceManager.GetString(((string)(GetResourceObject(0x24F96))), resourceCulture);
            }
        }
        
        /// <summary>
        /// This is another id outside the ascending sequence. It is resolved the same way, through
        /// GetResourceObject and GetResourceString, and must stay exactly as written because the
        /// lookup table alone decides which name it yields.
        /// </summary>
        public static string TTest {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x98F2), resourceCulture)));
            }
        }
        
        /// <summary>
        /// This is the generic Undefined label. It is separate from the group-specific _Undefined
        /// getters, each of which has its own id and so its own resource name.
        /// </summary>
        public static string Undefined {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetString(0x24FC4), resourceCulture)));
            }
        }
        
        /// <summary>
        /// The URLExpression_ getters only return localized text. Nothing in this class parses,
        /// expands or validates a URL expression.
        /// </summary>
        public static string URLExpression_DayOfMonth {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x24FDA), resourceCulture)));
            }
        }
        
        public static string URLExpression_DayOfWeek {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x2500E), resourceCulture)));
            }
        }
        
        public static string URLExpression_DayOfYear {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x25040), resourceCulture)));
            }
        }
        
        public static string URLExpression_GPSWeek {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetResourceObject(0x25072))), resourceCulture);
            }
        }
        
        public static string URLExpression_HourRinex2 {
            get {
                return ResourceManager.GetString(((string)(GetResourceObject(0x250A0))), resourceCulture);
            }
        }
        
        /// <summary>
        /// The UpperCase variant has its own id, so its text is a separate resource entry. It is
        /// not produced by upper-casing the URLExpression_HourRinex2 string.
        /// </summary>
        public static string URLExpression_HourRinex2_UpperCase {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x250D4), resourceCulture)));
            }
        }
        
        public static string URLExpression_HourRinex3 {
            get {
                return ResourceManager.GetString(((string)(GetResourceObject(0x2511C))), resourceCulture);
            }
        }
        
        /// <summary>
        /// Here the lookup result goes straight into the string parameter of GetString without a
        /// cast. That compiles only because ResourceKeys.KeyLookup.GetString returns string; the
        /// other getters pass the same result through object-typed parameters.
        /// </summary>
        public static string URLExpression_Minutes {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(ResourceKeys.KeyLookup.GetString(0x25150), resourceCulture);
            }
        }
        
        public static string URLExpression_Month {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x2517E), resourceCulture)));
            }
        }
        
        public static string URLExpression_YearWithCentury {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x251A8), resourceCulture)));
            }
        }
        
        public static string URLExpression_YearWithoutCentury {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x251E6), resourceCulture)));
            }
        }
        
        /// <summary>
        /// The short Utm label and the longer TransverseMercator labels above are distinct resource
        /// entries, each with its own id.
        /// </summary>
        public static string Utm {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(0x2522A), resourceCulture)));
            }
        }
        
        public static string ValidAreaKind_GlobalNetwork {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x25234), resourceCulture)));
            }
        }
        
        public static string ValidAreaKind_LocalNetwork {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x2526E), resourceCulture)));
            }
        }
        
        public static string ValidAreaKind_SingleStation {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x252A6), resourceCulture)));
            }
        }
        
        public static string ValidAreaKind_Unknown {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x252E0), resourceCulture)));
            }
        }
        
        public static string VerticalAlignment {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x2530E), resourceCulture)));
            }
        }
        
        public static string VerticalAlignmentSegment {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x25334), resourceCulture)));
            }
        }
        
        public static string VerticalArcSegment {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x25368), resourceCulture)));
            }
        }
        
        public static string VerticalCurveSegment {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceObject(0x25390), resourceCulture)));
            }
        }
        
        /// <summary>
        /// This follows the same direct pattern as TPSTraverseParameter: the ResourceManager
        /// property is used, and the boxed name from GetResourceObject is cast to string.
        /// </summary>
        public static string VerticalLineSegment {
            get {
                return ResourceManager.GetString(((string)(GetResourceObject(0x253BC))), resourceCulture);
            }
        }
        
        public static string VerticalParabolicArcSegment {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetResourceObject(0x253E6))), resourceCulture);
            }
        }
        
        /// <summary>
        /// The current and deprecated ellipsoid names use two different ids. They resolve to
        /// separate resource entries, so each culture can give them different text.
        /// </summary>
        public static string WGS84Ellipsoid_Name {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetString(0x25420), resourceCulture)));
            }
        }
        
        public static string WGS84Ellipsoid_Name_Deprecated {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetResourceObject(0x2544A))), resourceCulture);
            }
        }

        /// <summary>
        /// Converts a numeric id into a resource name by delegating to
        /// ResourceKeys.KeyLookup.GetString, and returns the name boxed as object. Getters either
        /// cast it back to string or pass it on to GetResourceString. If the lookup yields null,
        /// the later ResourceManager.GetString call throws ArgumentNullException, because a null
        /// name is rejected.
        /// </summary>
        internal static object GetResourceObject(int id)
        {
            return ResourceKeys.KeyLookup.GetString(id);
        }

        /// <summary>
        /// Unboxes the manager and culture and performs the actual lookup. Because of the casts, an
        /// argument of the wrong type throws InvalidCastException here rather than in the getter. A
        /// null culture passes through, and ResourceManager.GetString then uses the current UI
        /// culture. A missing name gives null, which the getter casts to string unchanged.
        /// </summary>
        internal static object GetResourceString(object manager, object key, object culture)
        {
            return ((global::System.Resources.ResourceManager)manager).GetString((string)key, (global::System.Globalization.CultureInfo)culture);
        }

        /// <summary>
        /// Returns the shared ResourceManager boxed as object so that getters can hand it to
        /// GetResourceString or cast it back. It adds no caching of its own, so each call reads the
        /// property again.
        /// </summary>
        internal static object GetResourceManager()
        {
            return ResourceManager;
        }
    }
}
