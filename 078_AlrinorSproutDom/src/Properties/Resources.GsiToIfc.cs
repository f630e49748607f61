/*
 * Supplies display texts as public static read-only properties of Resources, each fetched on
 * demand from ResourceManager for the culture held in resourceCulture. Every getter first turns
 * its own integer argument into a resource key, through either GetResourceObject or
 * ResourceKeys.KeyLookup.GetKey. It then reads the text either through GetResourceString followed
 * by an outer cast, or by calling ResourceManager.GetString directly. Nothing is cached and
 * nothing is written, so the properties can be read in any order and share only ResourceManager,
 * resourceCulture and the two key sources.
 */
namespace Alrinor.Sprout.Dom.Properties {
    public partial class Resources {
        
        /// <summary>
        /// A getter body runs anew on each read and keeps nothing, so every access repeats the key
        /// lookup and the resource call. If resourceCulture changes between two reads, the second
        /// read passes the new value.
        /// </summary>
        public static string GsiCodingStoreKind_Undefined {
            get {
                // The raw object from GetResourceObject goes uncast into GetResourceString
                // together with ResourceManager and resourceCulture, and only the returned value
                // is cast. That outer cast passes a null through unchanged and could only throw
                // InvalidCastException on a non-string object.
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(117424), resourceCulture)));
            }
        }
        
        /// <summary>
        /// The GsiContentKind_ run starts here. Numbered names such as Annotation1 to Annotation4
        /// each pass a separate integer, so the digit in the name plays no part in which key is
        /// built.
        /// </summary>
        public static string GsiContentKind_Annotation1 {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(117484), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_Annotation2 {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(117540), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_Annotation3 {
            get {
                // This getter bypasses GetResourceString: the key object is cast to string first
                // and handed straight to ResourceManager.GetString. Any handling placed in
                // GetResourceString does not apply to this text, and a key that is not a string
                // fails at this inner cast.
                return ResourceManager.GetString((string)GetResourceObject(117596), resourceCulture);
            }
        }
        
        /// <summary>
        /// Annotation4 returns to the GetResourceString path, so among the four Annotation
        /// properties only Annotation3 skips that helper.
        /// </summary>
        public static string GsiContentKind_Annotation4 {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(117652), resourceCulture)));
            }
        }
        
        /// <summary>
        /// CodeAttribute1 to CodeAttribute8 mix both key sources and both read paths. Numbers 1, 2
        /// and 7 use GetResourceObject with GetResourceString; 3 and 4 cast GetResourceObject's
        /// result and call GetString directly; 5 and 6 use KeyLookup.GetKey with GetResourceString;
        /// 8 passes GetKey's result straight to GetString.
        /// </summary>
        public static string GsiContentKind_CodeAttribute1 {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(117708), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_CodeAttribute2 {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(117770), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_CodeAttribute3 {
            get {
                // Because the cast sits inside the argument list, a non-string key fails before
                // ResourceManager is called at all. This is earlier than in the GetResourceString
                // form, where the raw object is handed on first.
                return ResourceManager.GetString((string)GetResourceObject(117832), resourceCulture);
            }
        }
        
        public static string GsiContentKind_CodeAttribute4 {
            get {
                return ResourceManager.GetString((string)GetResourceObject(117894), resourceCulture);
            }
        }
        
        public static string GsiContentKind_CodeAttribute5 {
            get {
                // KeyLookup.GetKey supplies the key here instead of GetResourceObject. Its result
                // goes to GetResourceString uncast, and the outer cast then treats the returned
                // value just as in the GetResourceObject form.
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(117956), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_CodeAttribute6 {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(118018), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_CodeAttribute7 {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(118080), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_CodeAttribute8 {
            get {
                // GetKey's result goes into GetString with no cast, which compiles only because
                // GetKey yields a string or a type implicitly convertible to string.
                // GetResourceString is not called, so a missing entry reaches the caller under
                // GetString's own rules alone.
                return ResourceManager.GetString(ResourceKeys.KeyLookup.GetKey(118142), resourceCulture);
            }
        }
        
        /// <summary>
        /// CodeId follows the numbered CodeAttribute names and uses a GetKey key with
        /// GetResourceString. That matches CodeAttribute5 and CodeAttribute6 rather than
        /// CodeAttribute7 just above it.
        /// </summary>
        public static string GsiContentKind_CodeId {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(118204), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Easting takes its key from GetResourceObject, while Northing further down uses
        /// KeyLookup.GetKey. A change to one key source can therefore alter one coordinate label
        /// without touching the other.
        /// </summary>
        public static string GsiContentKind_Easting {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(118250), resourceCulture)));
            }
        }
        
        /// <summary>
        /// ExtendedTimeFormat reads through the direct cast-and-GetString path, while
        /// SimpleTimeFormat below uses KeyLookup.GetKey with GetResourceString, so the two
        /// time-format labels do not share a lookup route.
        /// </summary>
        public static string GsiContentKind_ExtendedTimeFormat {
            get {
                return ResourceManager.GetString((string)GetResourceObject(118298), resourceCulture);
            }
        }
        
        /// <summary>
        /// Height and HeightDifference are separate entries that also differ in route. Height goes
        /// through GetResourceString, and HeightDifference calls GetString directly with a cast
        /// key.
        /// </summary>
        public static string GsiContentKind_Height {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(118368), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_HeightDifference {
            get {
                return ResourceManager.GetString((string)GetResourceObject(118414), resourceCulture);
            }
        }
        
        /// <summary>
        /// HorizontalAngle uses the direct route, whereas VerticalAngle near the end of this family
        /// goes through GetResourceString.
        /// </summary>
        public static string GsiContentKind_HorizontalAngle {
            get {
                return ResourceManager.GetString((string)GetResourceObject(118480), resourceCulture);
            }
        }
        
        /// <summary>
        /// HorizontalDistance gets its key from KeyLookup.GetKey and SlopeDistance from
        /// GetResourceObject. Both then read through GetResourceString, so that helper's handling
        /// covers both distance labels.
        /// </summary>
        public static string GsiContentKind_HorizontalDistance {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(118544), resourceCulture)));
            }
        }
        
        /// <summary>
        /// InstrumentHeight and InstrumentType both use GetResourceObject keys with
        /// GetResourceString, unlike ReflectorHeight, which takes the GetKey and direct GetString
        /// route.
        /// </summary>
        public static string GsiContentKind_InstrumentHeight {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(118614), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_InstrumentType {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(118680), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_Northing {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(118742), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_Orientation {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(118792), resourceCulture)));
            }
        }
        
        /// <summary>
        /// PointId, Ppm and ReflectorConstant are a run of three direct GetString calls with cast
        /// keys. TotalPpm below reads through GetResourceString, so Ppm and TotalPpm can differ in
        /// any handling that helper adds.
        /// </summary>
        public static string GsiContentKind_PointId {
            get {
                return ResourceManager.GetString((string)GetResourceObject(118848), resourceCulture);
            }
        }
        
        public static string GsiContentKind_Ppm {
            get {
                return ResourceManager.GetString((string)GetResourceObject(118896), resourceCulture);
            }
        }
        
        public static string GsiContentKind_ReflectorConstant {
            get {
                return ResourceManager.GetString((string)GetResourceObject(118936), resourceCulture);
            }
        }
        
        /// <summary>
        /// ReflectorHeight has the same shape as CodeAttribute8: the key from GetKey goes uncast
        /// into GetString, with no inner or outer cast.
        /// </summary>
        public static string GsiContentKind_ReflectorHeight {
            get {
                return ResourceManager.GetString(ResourceKeys.KeyLookup.GetKey(119004), resourceCulture);
            }
        }
        
        /// <summary>
        /// RowId uses the direct route with a cast GetResourceObject key, like PointId above.
        /// </summary>
        public static string GsiContentKind_RowId {
            get {
                return ResourceManager.GetString((string)GetResourceObject(119068), resourceCulture);
            }
        }
        
        public static string GsiContentKind_SimpleTimeFormat {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(119112), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_SlopeDistance {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(119178), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_TotalPpm {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(119238), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Each family has its own Undefined property with its own integer argument:
        /// GsiCodingStoreKind, GsiContentKind, GsiFormatKind, GsiVersionKind, HeightKind and
        /// Hemisphere. All six read through GetResourceString, and two of them, GsiFormatKind and
        /// Hemisphere, get their keys from GetKey.
        /// </summary>
        public static string GsiContentKind_Undefined {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(119288), resourceCulture)));
            }
        }
        
        public static string GsiContentKind_VerticalAngle {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(119340), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Of the four GsiFormatKind_ properties, LevelMeasurements and Points call GetString
        /// directly with cast keys. Measurements and Undefined use KeyLookup.GetKey with
        /// GetResourceString.
        /// </summary>
        public static string GsiFormatKind_LevelMeasurements {
            get {
                return ResourceManager.GetString((string)GetResourceObject(119400), resourceCulture);
            }
        }
        
        public static string GsiFormatKind_Measurements {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(119466), resourceCulture)));
            }
        }
        
        public static string GsiFormatKind_Points {
            get {
                return ResourceManager.GetString((string)GetResourceObject(119522), resourceCulture);
            }
        }
        
        public static string GsiFormatKind_Undefined {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(119566), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Declaration order follows the names alphabetically, which is why Version16 comes before
        /// Version8: the character 1 sorts before 8. Order has no effect on behaviour. Version16
        /// uses a GetResourceObject key and Version8 a GetKey key, both read through
        /// GetResourceString.
        /// </summary>
        public static string GsiVersionKind_Undefined {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(119616), resourceCulture)));
            }
        }
        
        public static string GsiVersionKind_Version16 {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(119668), resourceCulture)));
            }
        }
        
        public static string GsiVersionKind_Version8 {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(119720), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Ellipsoidal uses a GetKey key and Orthometric a GetResourceObject key. Both read through
        /// GetResourceString, so that helper's handling applies to every HeightKind_ text.
        /// </summary>
        public static string HeightKind_Ellipsoidal {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(119770), resourceCulture)));
            }
        }
        
        public static string HeightKind_Orthometric {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(119818), resourceCulture)));
            }
        }
        
        public static string HeightKind_Undefined {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(119866), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Helmert2D, Helmert3D, HelmertXYH and Hybrid3D carry no family prefix, yet they sit in
        /// the same alphabetical run as the prefixed names. Position in the file reflects sorting
        /// by name, not grouping by meaning.
        /// </summary>
        public static string Helmert2D {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(119910), resourceCulture)));
            }
        }
        
        public static string Helmert3D {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(119932), resourceCulture)));
            }
        }
        
        public static string HelmertXYH {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(119954), resourceCulture)));
            }
        }
        
        /// <summary>
        /// North and South take GetResourceObject keys and Undefined a GetKey key; all three read
        /// through GetResourceString.
        /// </summary>
        public static string Hemisphere_North {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(119978), resourceCulture)));
            }
        }
        
        public static string Hemisphere_South {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(120014), resourceCulture)));
            }
        }
        
        public static string Hemisphere_Undefined {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(120050), resourceCulture)));
            }
        }
        
        /// <summary>
        /// HorizontalAlignment and HorizontalAlignmentSegment are two separate entries even though
        /// one name extends the other. The first uses a GetKey key and the second a
        /// GetResourceObject key, while HorizontalCurveSegment takes the direct GetString route.
        /// </summary>
        public static string HorizontalAlignment {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(120094), resourceCulture)));
            }
        }
        
        public static string HorizontalAlignmentSegment {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(120136), resourceCulture)));
            }
        }
        
        public static string HorizontalCurveSegment {
            get {
                return ResourceManager.GetString((string)GetResourceObject(120192), resourceCulture);
            }
        }
        
        /// <summary>
        /// Hybrid3D comes after the Horizontal names only because of the alphabetical order. It
        /// uses the GetResourceObject and GetResourceString route, like Helmert2D.
        /// </summary>
        public static string Hybrid3D {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(120240), resourceCulture)));
            }
        }
        
        /// <summary>
        /// The IfcPhysicalQuantity_ run is the largest family here and mixes all the shapes seen
        /// above. AbsorbedDose starts it on the direct GetString route with a cast key.
        /// </summary>
        public static string IfcPhysicalQuantity_AbsorbedDose {
            get {
                return ResourceManager.GetString((string)GetResourceObject(120260), resourceCulture);
            }
        }
        
        public static string IfcPhysicalQuantity_Acceleration {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(120328), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_AmountOfSubstance {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(120396), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_AngularVelocity {
            get {
                return ResourceManager.GetString((string)GetResourceObject(120474), resourceCulture);
            }
        }
        
        /// <summary>
        /// Area and AreaDensity are independent entries with their own arguments, so editing one
        /// leaves the other unchanged; both go through GetResourceObject and GetResourceString.
        /// </summary>
        public static string IfcPhysicalQuantity_Area {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(120548), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_AreaDensity {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(120600), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_CompoundPlaneAngle {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(120666), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_Curvature {
            get {
                return ResourceManager.GetString((string)GetResourceObject(120746), resourceCulture);
            }
        }
        
        public static string IfcPhysicalQuantity_DoseEquivalent {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(120808), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_DynamicViscosity {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(120880), resourceCulture)));
            }
        }
        
        /// <summary>
        /// In the Electric series, Capacitance and Conductance get their keys from
        /// KeyLookup.GetKey, while Charge, Current, Resistance and ElectricvVoltage use
        /// GetResourceObject. All six read through GetResourceString.
        /// </summary>
        public static string IfcPhysicalQuantity_ElectricCapacitance {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(120956), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_ElectricCharge {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(121038), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_ElectricConductance {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(121110), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_ElectricCurrent {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(121192), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_ElectricResistance {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(121266), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_ElectricvVoltage {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(121346), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_Energy {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(121422), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Force takes a GetKey key, while its neighbours Energy and Frequency take
        /// GetResourceObject keys; all three pass through GetResourceString.
        /// </summary>
        public static string IfcPhysicalQuantity_Force {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(121478), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_Frequency {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(121532), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_HeatFluxDensity {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(121594), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_HeatingValue {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(121668), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_Illuminance {
            get {
                return ResourceManager.GetString((string)GetResourceObject(121736), resourceCulture);
            }
        }
        
        public static string IfcPhysicalQuantity_Inductance {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(121802), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_IntegerCountRate {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(121866), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_IonConcentration {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(121942), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_IsothermalMoistureCapacity {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(122018), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_KinematicViscosity {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(122114), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Length passes GetKey's result straight to GetString, so this property never calls
        /// GetResourceString.
        /// </summary>
        public static string IfcPhysicalQuantity_Length {
            get {
                return ResourceManager.GetString(ResourceKeys.KeyLookup.GetKey(122194), resourceCulture);
            }
        }
        
        public static string IfcPhysicalQuantity_LinearForce {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(122250), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_LinearMoment {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(122316), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_LinearStiffness {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(122384), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_LinearVelocity {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(122458), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_LuminousFlux {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(122530), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_LuminousIntensity {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(122598), resourceCulture)));
            }
        }
        
        /// <summary>
        /// LuminousIntensityDistribution uses the direct cast route, unlike LuminousFlux and
        /// LuminousIntensity just above it, which go through GetResourceString.
        /// </summary>
        public static string IfcPhysicalQuantity_LuminousIntensityDistribution {
            get {
                return ResourceManager.GetString((string)GetResourceObject(122676), resourceCulture);
            }
        }
        
        public static string IfcPhysicalQuantity_MagneticFlux {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(122778), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_MagneticFluxDensity {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(122846), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Mass and MassDensity both draw their keys from GetKey, but Mass reads through
        /// GetResourceString with an outer cast, while MassDensity calls GetString directly.
        /// </summary>
        public static string IfcPhysicalQuantity_Mass {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(122928), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_MassDensity {
            get {
                return ResourceManager.GetString(ResourceKeys.KeyLookup.GetKey(122980), resourceCulture);
            }
        }
        
        public static string IfcPhysicalQuantity_MassFlowRate {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(123046), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_MassPerLength {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(123114), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_ModulusOfElasticity {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(123184), resourceCulture)));
            }
        }
        
        /// <summary>
        /// The three subgrade-reaction entries all use GetResourceString. The Linear and plain
        /// forms take GetKey keys, and the Rotational form takes a GetResourceObject key.
        /// </summary>
        public static string IfcPhysicalQuantity_ModulusOfLinearSubgradeReaction {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(123266), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_ModulusOfRotationalSubgradeReaction {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(123372), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_ModulusOfSubgradeReaction {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(123486), resourceCulture)));
            }
        }
        
        /// <summary>
        /// MoistureDiffusivity and MomentOfInertia call GetString directly with cast keys, while
        /// MolecularWeight between them reads through GetResourceString.
        /// </summary>
        public static string IfcPhysicalQuantity_MoistureDiffusivity {
            get {
                return ResourceManager.GetString((string)GetResourceObject(123580), resourceCulture);
            }
        }
        
        public static string IfcPhysicalQuantity_MolecularWeight {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(123662), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_MomentOfInertia {
            get {
                return ResourceManager.GetString((string)GetResourceObject(123736), resourceCulture);
            }
        }
        
        /// <summary>
        /// Ph and PlaneAngle pass GetKey keys straight to GetString, while PlanarForce between them
        /// uses GetResourceObject with GetResourceString.
        /// </summary>
        public static string IfcPhysicalQuantity_Ph {
            get {
                return ResourceManager.GetString(ResourceKeys.KeyLookup.GetKey(123810), resourceCulture);
            }
        }
        
        public static string IfcPhysicalQuantity_PlanarForce {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(123858), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_PlaneAngle {
            get {
                return ResourceManager.GetString(ResourceKeys.KeyLookup.GetKey(123924), resourceCulture);
            }
        }
        
        public static string IfcPhysicalQuantity_Power {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(123988), resourceCulture)));
            }
        }
        
        /// <summary>
        /// Pressure gets its key from GetKey and reads through GetResourceString; Power and
        /// RadioActivity on either side use GetResourceObject keys instead.
        /// </summary>
        public static string IfcPhysicalQuantity_Pressure {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(124042), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_RadioActivity {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(124102), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_RotationalFrequency {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(124172), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_RotationalMass {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(124254), resourceCulture)));
            }
        }
        
        /// <summary>
        /// RotationalStiffness is the only one of the three Rotational entries on the direct cast
        /// route; Frequency and Mass go through GetResourceString.
        /// </summary>
        public static string IfcPhysicalQuantity_RotationalStiffness {
            get {
                return ResourceManager.GetString((string)GetResourceObject(124326), resourceCulture);
            }
        }
        
        /// <summary>
        /// The order here ignores case: SectionaAreaIntegral comes before SectionModulus because a
        /// sorts before m. A strict ordinal order would reverse them, since the capital M sorts
        /// before the lowercase a.
        /// </summary>
        public static string IfcPhysicalQuantity_SectionaAreaIntegral {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(124408), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_SectionModulus {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(124492), resourceCulture)));
            }
        }
        
        public static string IfcPhysicalQuantity_ShearModulus {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(124564), resourceCulture)));
            }
        }
        
        /// <summary>
        /// SolidAngle closes the list through GetResourceObject and GetResourceString. A new
        /// property needs a key source, an integer argument and a read path, and the path chosen
        /// decides whether GetResourceString's handling applies to the new text.
        /// </summary>
        public static string IfcPhysicalQuantity_SolidAngle {
            get {
                return ((string)(GetResourceString(ResourceManager, GetResourceObject(124632), resourceCulture)));
            }
        }
    }
}
