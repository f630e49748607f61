using System;
using System.Configuration;
#if GT150 || SDS3x
#endif
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Configuration;
#if !GT150 && !SDS3x
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Modularity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model.Persistence;
using Alrinor.Sprout.Utility;
using System.Collections.Generic;
#endif

namespace Alrinor.Sprout.Persistence.Settings
{
#if !GT150 && !SDS3x

    /// <summary>
    /// The <code>ProjectSettings</code> class is a replacement of the
    /// Microsoft .Net provided base class <see cref="ApplicationSettingsBase"/>.
    /// The difference between the <code>ProjectSettings</code> class and its
    /// base class is that it uses the <see cref="IPersistenceCatalog"/> to
    /// persist settings instead of a XML configuration file.
    /// </summary>
    [SettingsProvider(typeof(SproutConfigurationProvider))]
    public sealed class ProjectSettings : PersistenceSettingBase
    {
        private static readonly ProjectSettings template;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectSettings(IPersistenceCatalog persistenceCatalog, Boolean readOnly) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectSettings(IDictionary<String, String> settingValue) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ProjectSettings() { }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("Grads")]
        [UserScopedSetting]
        public AngularUnit AngularUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("4")]
        [UserScopedSetting]
        public Int32 AngularUnitPrecision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("SquareMeter")]
        [UserScopedSetting]
        public AreaUnit AreaUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("4")]
        [UserScopedSetting]
        public Int32 AreaUnitPrecision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("LocalAndWGS84")]
        [UserScopedSetting]
        public CoordinateDisplay CoordinateDisplay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("EastingNorthing")]
        [UserScopedSetting]
        public CoordinateOrder CoordinateOrder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("Grid")]
        [UserScopedSetting]
        public CoordinateSystemKind CoordinateSystem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("yyyy-MM-dd")]
        [UserScopedSetting]
        public String DateTimeFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("Meter")]
        [UserScopedSetting]
        public LinearUnit DistanceUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("4")]
        [UserScopedSetting]
        public Int32 DistanceUnitPrecision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("Local")]
        [UserScopedSetting]
        public GeodeticDatumKind GeodeticDatum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("Orthometric")]
        [UserScopedSetting]
        public HeightKind HeightKind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("DecimalDMS")]
        [UserScopedSetting]
        public AngularUnit LatLongUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("2")]
        [UserScopedSetting]
        public Int32 LatLongUnitPrecision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public String[] OrdinateNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("Millibar")]
        [UserScopedSetting]
        public PressureUnit PressureUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("1")]
        [UserScopedSetting]
        public Int32 PressureUnitPrecision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("false")]
        [UserScopedSetting]
        public Boolean ReverseEastAxis
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("false")]
        [UserScopedSetting]
        public Boolean ReverseNorthAxis
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("false")]
        [UserScopedSetting]
        public Boolean ShowLocalCartesian
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("false")]
        [UserScopedSetting]
        public Boolean ShowLocalGeodetic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("false")]
        [UserScopedSetting]
        public Boolean ShowWGS84Cartesian
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("true")]
        [UserScopedSetting]
        public Boolean ShowWGS84Geodetic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("Celsius")]
        [UserScopedSetting]
        public TemperatureUnit TemperatureUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("1")]
        [UserScopedSetting]
        public Int32 TemperatureUnitPrecision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [UserScopedSetting]
        public String TimeZoneId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("CubicMeter")]
        [UserScopedSetting]
        public VolumeUnit VolumeUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [SettingKind(SettingKind.ReadWrite)]
        [DefaultSettingValue("4")]
        [UserScopedSetting]
        public Int32 VolumeUnitPrecision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        internal static ProjectSettings Template
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => template;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ProjectSettings()
        {
            template = (ProjectSettings)CreateTemplate(new ProjectSettings());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object CreateTemplate(Object settings) => default;
    }

#endif
}
