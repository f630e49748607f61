/*
 * Declares the adjustment settings as typed properties and exposes a shared Default instance. All
 * but two of the properties carry a user-scope marker and a default written as text. The class
 * attribute names SproutConfigurationProvider as the settings provider. Every constructor hands
 * PersistenceSettingBase a catalog, a read-only flag and ConfigurationProperties. Default is built
 * once in the static constructor with a null catalog and writable. Callers that need a
 * catalog-bound or read-only copy use the public constructor instead. CRS and LocalEllipsoid carry
 * no setting attributes, so no default is declared for them here.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom.Adjustment;
using CS = Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Utility;
using System.Configuration;

namespace Alrinor.Sprout.Persistence.Settings
{
    /// <summary>
    /// SettingsProviderAttribute from System.Configuration names the provider type for this class's
    /// settings, so every attributed property below is associated with SproutConfigurationProvider
    /// and not with a provider chosen elsewhere.
    /// </summary>
    [System.Configuration.SettingsProvider(typeof(SproutConfigurationProvider))]
    public sealed class AdjustmentSettings : PersistenceSettingBase
    {
        /// <summary>
        /// MethodImplOptions.NoInlining makes the JIT keep this method as its own call instead of
        /// folding it into callers. The same attribute appears on every constructor and accessor in
        /// the class. It changes no values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static AdjustmentSettings()
        {
            // The runtime runs a static constructor once, before the first access to Default or
            // the first instance is created, so Default is never read unset. The property is
            // get-only, so this is its only assignment, and every reader shares this one object.
            Default = new AdjustmentSettings();
        }

        #region Construction

        /// <summary>
        /// Use this overload for an instance tied to a specific catalog. The readOnly flag and the
        /// catalog are passed straight to the base class together with the shared
        /// ConfigurationProperties, so every instance describes the same set of settings.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AdjustmentSettings(IPersistenceCatalog persistenceCatalog, bool readOnly)
			: base(persistenceCatalog, readOnly, ConfigurationProperties)
		{
		}

        /// <summary>
        /// Private, so only the static constructor can reach it. It passes a null catalog and
        /// readOnly false, which makes Default differ from catalog-bound instances only in those
        /// two arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private AdjustmentSettings()
            : base(null, false, ConfigurationProperties)
        {
        }
        #endregion Construction

        #region Singleton
        /**
         * Provides a shared instance of these settings.
         */
        public static AdjustmentSettings Default { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; }
        #endregion Singleton

        #region Descriptor (Default Settings as Properties)

         /// <summary>
         /// The attributes are listed in a different order here than on the other properties.
         /// Attribute order has no effect in C#. As on every attributed property, the default is
         /// text that must read back as the property's type, here the integer 10.
         /// </summary>
         [SettingKind(SettingKind.UserScope)]
         [UserScopedSetting]
         [DefaultSettingValue("10")]
         public int AbsoluteErrorEllipseScaleFactor { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// This default and the zenith-angle default below are long decimal strings stored as
         /// text. They are parsed as double, so digits beyond double precision are dropped. Edit
         /// the text, not a computed value, to change the default.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.000024240684055476799679495705117897")]
         public double AbsoluteStandardDeviationDirection { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// The default text uses a period as the decimal separator. The same holds for every
         /// fractional default in this class.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.01")]
         public double AbsoluteStandardDeviationDistance { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Absolute part of the GNSS baseline deviation. Its relative counterpart,
         /// RelativeStandardDeviationGNSSBaseline, is a separate setting with its own default of 1.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.005")]
         public double AbsoluteStandardDeviationGNSSBaseline { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// The default text here is exactly twice that of AbsoluteStandardDeviationDirection,
         /// digit for digit. Changing one does not change the other.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.000048481368110953599358991410235795")]
         public double AbsoluteStandardDeviationZenithAngle { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// An enum default is stored as the member name. If a member of AposterioriUsage is
         /// renamed, this string no longer matches any member, so the two must change together.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Use")]
         public AposterioriUsage AposterioriUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Written as 10.0 because the property is double, unlike the integer default 10 on
         /// AbsoluteErrorEllipseScaleFactor.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("10.0")]
         public double AprioriGNSS { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// The default names a DimensionKind member by its text. Like every enum default here, it
         /// must match a member name exactly.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("XYZ")]
         public DimensionKind DimensionKind { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Pairs with TPSCentringAndHeightErrorUsage further down. Both are
         /// CentringAndHeightErrorUsage with the same default, but they are stored independently,
         /// so changing one leaves the other as it is.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Individual")]
         public CentringAndHeightErrorUsage GNSSCentringAndHeightErrorUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Same type and default as TPSStandardDeviationUsage, stored as a separate setting.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Individual")]
         public StandardDeviationUsage GNSSStandardDeviationUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// This and the three GNSS centring and height values that follow all default to 0.0. The
         /// reference and rover values are separate properties with no link between them in this
         /// class.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double GNSSReferenceCentringError { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double GNSSReferenceHeightError { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double GNSSRoverCentringError { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double GNSSRoverHeightError { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Double default 0.0001, parsed from text. It sits alongside MaxIterationCount, an int
         /// with default 3. The two are independent settings, and this class does not check one
         /// against the other.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0001")]
         public double IterationCriteria { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// The default is the KnownStationStochasticsKind member named Constraints, given by name
         /// as text.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Constraints")]
         public KnownStationStochasticsKind KnownStationStochasticsKind { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// The default is the LevelOfSignificance member name given here. PowerOfTest below
         /// follows the same pattern with its own enum.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Alpha50")]
         public LevelOfSignificance LevelOfSignificance { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Int setting. The text must parse as a whole number, so a value such as 3.0 would not
         /// fit this type.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("3")]
         public int MaxIterationCount { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Enum default given by member name, independent of LevelOfSignificance above.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Beta80")]
         public PowerOfTest PowerOfTest { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Value and switch are split: this double holds the coefficient, while
         /// RefractionCoefficientCorrectionUsage holds a ParameterUsage defaulting to Ignore. The
         /// value is kept even when the switch says Ignore.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.13")]
         public double RefractionCoefficientCorrection { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Ignore")]
         public ParameterUsage RefractionCoefficientCorrectionUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Written as 0 without a decimal point. It still reads as a double because the property
         /// type decides the conversion.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0")]
         public double RelativeStandardDeviationDistance { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Integer-looking text 1 becomes the double 1.0.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("1")]
         public double RelativeStandardDeviationGNSSBaseline { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// No setting attributes, so no user-scope marker or default is declared for this
         /// property, unlike its neighbours. Its value lives only on the instance, as an ordinary
         /// auto-property.
         /// </summary>
         public CoordinateReferenceSystem CRS { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Like CRS, a plain auto-property with no setting attributes. The ellipsoid's name, axis
         /// and flattening below are declared as separate attributed settings, and nothing in this
         /// class copies between them and this object.
         /// </summary>
         public CS.Ellipsoid LocalEllipsoid { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("")]
         public string LocalEllipsoidName { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// The text NaN parses to double.NaN. Every comparison with NaN, including equality with
         /// itself, is false, so readers must test it with double.IsNaN. The same applies to
         /// Flattening.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("NaN")]
         public double SemiMajorAxis { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Same NaN default as SemiMajorAxis. The two properties are independent, so one can hold
         /// a number while the other is still NaN.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("NaN")]
         public double Flattening { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Enum default by name, as with CoordinateSystem and HeightKind below.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Local")]
         public GeodeticDatumKind GeodeticDatum { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Grid")]
         public CoordinateSystemKind CoordinateSystem { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Orthometric")]
         public HeightKind HeightKind { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// The transformation values follow one pattern from here down. Each double, such as
         /// RotationX, has a companion ParameterUsage named with the suffix Usage, such as
         /// RotationXUsage. Each is stored as its own setting.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double RotationX { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// This and the other rotation and shift switches default to Use, while their values
         /// default to 0.0.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Use")]
         public ParameterUsage RotationXUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double RotationY { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Use")]
         public ParameterUsage RotationYUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double RotationZ { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Use")]
         public ParameterUsage RotationZUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// ScaleFactor defaults to 0.0, while its switch ScaleFactorUsage defaults to Use.
         /// ScaleFactorCorrection is a separate value with its own switch defaulting to Ignore.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double ScaleFactor { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double ScaleFactorCorrection { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// This switch defaults to Ignore, while ScaleFactorUsage defaults to Use, so the two
         /// scale-related parameters start in different usage states.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Ignore")]
         public ParameterUsage ScaleFactorCorrectionUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Use")]
         public ParameterUsage ScaleFactorUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// ShiftX, ShiftY and ShiftZ repeat the rotation pattern: a 0.0 value plus a Use switch
         /// each.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double ShiftX { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Use")]
         public ParameterUsage ShiftXUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double ShiftY { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Use")]
         public ParameterUsage ShiftYUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double ShiftZ { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Use")]
         public ParameterUsage ShiftZUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Bool defaults are written in lower case as true or false, and read back as the property
         /// type.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("true")]
         public bool StoreResultsImmediately { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// TPS counterpart of GNSSCentringAndHeightErrorUsage, with the same default and no link
         /// between the two.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Individual")]
         public CentringAndHeightErrorUsage TPSCentringAndHeightErrorUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// The four TPS centring and height errors from here on default to 0.0, split between
         /// instrument setup and target.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double TPSInstrumentSetupCentringError { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double TPSInstrumentSetupHeightError { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// TPS counterpart of GNSSStandardDeviationUsage.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("Individual")]
         public StandardDeviationUsage TPSStandardDeviationUsage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double TPSTargetCentringError { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("0.0")]
         public double TPSTargetHeightError { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }

         /// <summary>
         /// Defaults to false, the opposite of StoreResultsImmediately, the only other bool setting
         /// in the class.
         /// </summary>
         [UserScopedSetting]
         [SettingKind(SettingKind.UserScope)]
         [DefaultSettingValue("false")]
         public bool UseTPSReducedMeasurement { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }
        #endregion Descriptor (Default Settings as Properties)

        /// <summary>
        /// Static, with the settings object passed in, so it can be called with Default or with any
        /// catalog-bound instance.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdjustmentParameter CreateAdjustmentParameter(AdjustmentSettings adjustmentSettings)
        {
            return null;
        }
    }
}
