/*
 * Maps measures to the display name of their unit and rebuilds measure instances from stored
 * metadata. The first DisplayName overload switches on the measure's kind and reads the matching
 * unit from ProjectSettings, or uses a fixed constant for kinds that no setting covers. The
 * metadata overload looks up the measure tied to a property and passes it to the first overload.
 * TryToFindMeasure reads a stored kind, and for most kinds a stored unit kind as well, to create
 * an equivalent measure object. These methods keep no state between calls.
 */
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Persistence.Settings;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Model.Extensions;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    ///   A <see cref = "MeasureType" /> agnostic reflection of units of measurement.
    /// </summary>
    public static class Unit
    {
        #region [Fields (2)]

        private static readonly Latitude LatitudeUnitBase = new Latitude();
        private static readonly Distance DistanceUnitBase = new Distance();

        #endregion

        #region Methods (3)

        /// <summary>
        ///   Gets the default display name of the defined unit of an specified <see cref = "MeasureBase" /> instance in context with <see cref = "ProjectSettings" />.
        /// </summary>
        /// <param name = "measure">The measure instace.</param>
        /// <param name = "projectSettings">The project settings.</param>
        /// <returns>The display name.</returns>
        [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1503:CurlyBracketsMustNotBeOmitted", Justification = "Reviewed. Suppression is OK here.")]
        public static string DisplayName(MeasureBase measure, ProjectSettings projectSettings)
        {
            // Each listed kind returns at once, so only a kind missing from this switch reaches
            // the assertion below.
            switch(measure.MeasureTypeKind)
            {
	            // The unit shown comes from the current project settings, so changing a setting
	            // changes this name for every measure of that kind without touching the measure
	            // itself.
	            case MeasureTypeKind.Angle: return projectSettings.AngleUnitSettings.AngularUnit.DisplayName;
	            case MeasureTypeKind.Length: return projectSettings.LengthUnitSettings.LinearUnit.DisplayName;
	            case MeasureTypeKind.Area: return projectSettings.AreaUnitSettings.AreaUnit.DisplayName;
	            case MeasureTypeKind.Volume: return projectSettings.VolumeUnitSettings.VolumeUnit.DisplayName;
	            case MeasureTypeKind.Pressure: return projectSettings.PressureUnitSettings.PressureUnit.DisplayName;
	            case MeasureTypeKind.Temperature: return projectSettings.TemperatureUnitSettings.TemperatureUnit.DisplayName;
	            // Direction, Percentage, Currency and Date ignore the project settings and always
	            // give the same constant text.
	            case MeasureTypeKind.Direction: return Constants.DECIMAL_DEGREE_UNIT;
	            case MeasureTypeKind.Percentage: return Constants.PERCENTAGE_UNIT;
	            case MeasureTypeKind.Currency: return Constants.CURRENCY_UNIT;
	            case MeasureTypeKind.Date: return Constants.DATE_UNIT;
	            // None is handled on purpose, giving an empty name instead of reaching the
	            // unsupported-kind assertion.
	            case MeasureTypeKind.None: return string.Empty;
	            // The geodetic kinds reuse the general settings: Latitude, Longitude,
	            // HeadingDirection and AzimuthDirection follow the angular unit, and
	            // EllipsoidHeight follows the linear unit.
	            case MeasureTypeKind.Latitude: return projectSettings.AngleUnitSettings.AngularUnit.DisplayName;
            	case MeasureTypeKind.Longitude: return projectSettings.AngleUnitSettings.AngularUnit.DisplayName;
                case MeasureTypeKind.HeadingDirection: return projectSettings.AngleUnitSettings.AngularUnit.DisplayName;
                case MeasureTypeKind.EllipsoidHeight: return projectSettings.LengthUnitSettings.LinearUnit.DisplayName;
                case MeasureTypeKind.AzimuthDirection: return projectSettings.AngleUnitSettings.AngularUnit.DisplayName;
            }

            // Signals the unsupported kind through the project's Contract helper, with its
            // MeasureType in the message; if that call returns, the caller gets an empty string.
            Contract.Assert<SproutException>(false, "The MeasureType '{0}' is not supported.", measure.MeasureType);

            return string.Empty;
        }

        /// <summary>
        ///   Gets the display name corresponding to the unit.
        /// </summary>
        /// <param name="metadataProvider">The <see cref="IMetadataProvider"/>.</param>
        /// <param name = "propertyname">The name of the property.</param>
        /// <param name="projectSettings">The project settings.</param>
        /// <returns>The associated default unit.</returns>
        public static string DisplayName(IMetadataProvider metadataProvider, string propertyname, ProjectSettings projectSettings)
        {
            var measure = metadataProvider.GetAssociatedMeasure(propertyname);

            // A property with no associated measure gives null, which callers can tell apart from
            // the empty string given for the None kind.
            return measure == null ? null : DisplayName(measure, projectSettings);
        }

        /// <summary>
        /// Tries to find the measure.
        /// </summary>
        /// <param name="metadataProvider">The <see cref="IMetadataProvider"/> instance to use.</param>
        /// <returns>The measure else null.</returns>
        public static MeasureBase TryToFindMeasure(IMetadataProvider metadataProvider)
        {
            // Stays null unless a branch below matches, so the caller must check for null.
            MeasureBase result = null;
            // The stored kind decides which branch runs; kinds with no branch, such as None,
            // Direction or Date, leave the result null.
            var measureType = metadataProvider.TryGetPropertyValue<MeasureTypeKind>(PersistenceProperties.MEASUREMTYPEKIND);
            if(measureType == MeasureTypeKind.Angle)
            {
                // The unit is stored as an integer, wrapped in its kind type and resolved through
                // GetUnit. For a Length, for example, the integer under LINEARUNITKINDVALUE is
                // turned into a LinearUnit by the same path.
                var unit = AngularUnitBase.GetUnit(new AngularUnitKind(metadataProvider.GetPropertyValue<int>(PersistenceProperties.ANGULARUNITKINDVALUE)));
                result = new Angle() { AngularUnit = unit };
            }
            else if(measureType == MeasureTypeKind.Length)
            {
                var unit = LinearUnitBase.GetUnit(new LinearUnitKind(metadataProvider.GetPropertyValue<int>(PersistenceProperties.LINEARUNITKINDVALUE)));
                result = new Length() { LinearUnit = unit };
            }
            else if(measureType == MeasureTypeKind.Area)
            {
                var unit = AreaUnitBase.GetUnit(new AreaUnitKind(metadataProvider.GetPropertyValue<int>(PersistenceProperties.AREAUNITKINDVALUE)));
                result = new Area() { AreaUnit = unit };
            }
            else if(measureType == MeasureTypeKind.Volume)
            {
                var unit = VolumeUnitBase.GetUnit(new VolumeUnitKind(metadataProvider.GetPropertyValue<int>(PersistenceProperties.VOLUMEUNITKINDVALUE)));
                result = new Volume() { VolumeUnit = unit };
            }
            else if(measureType == MeasureTypeKind.Temperature)
            {
                var unit = TemperatureUnitBase.GetUnit(new TemperatureUnitKind(metadataProvider.GetPropertyValue<int>(PersistenceProperties.TEMPERATUREUNITKINDVALUE)));
                result = new Temperature() { TemperatureUnit = unit };
            }
            else if(measureType == MeasureTypeKind.Pressure)
            {
                var unit = PressureUnitBase.GetUnit(new PressureUnitKind(metadataProvider.GetPropertyValue<int>(PersistenceProperties.PRESSUREUNITKINDVALUE)));
                result = new Pressure() { PressureUnit = unit };
            }
            else if(measureType == MeasureTypeKind.Percentage)
            {
                // A Percentage is created with its default unit, because no unit property is read
                // for this kind.
                result = new Percentage();
            }
            else if(measureType == MeasureTypeKind.Currency)
            {
                var unit = PercentageBase.GetUnit(new PercentageUnitKind(metadataProvider.GetPropertyValue<int>(PersistenceProperties.PERCENTAGEUNITKINDVALUE)));
                result = new Percentage() { Unit = unit };
            }
            else if(measureType == MeasureTypeKind.Latitude)
            {
                // The geodetic kinds store no unit integer. Instead the keys of the Hashtable
                // under PROPERTYCOLLECTION, cast to strings, are passed with the kind's descriptor
                // to Measure.Create.
                result = Measure.Create(metadataProvider.GetPropertyValue<System.Collections.Hashtable>(PersistenceProperties.PROPERTYCOLLECTION).Keys.Cast<string>(), Latitude.ComputedLatitudeBaseDescriptor);
            }
            else if(measureType == MeasureTypeKind.Longitude)
            {
                result = Measure.Create(metadataProvider.GetPropertyValue<System.Collections.Hashtable>(PersistenceProperties.PROPERTYCOLLECTION).Keys.Cast<string>(), Longitude.ComputedLongitudeBaseDescriptor);
            }
            else if(measureType == MeasureTypeKind.HeadingDirection)
            {
                result = Measure.Create(metadataProvider.GetPropertyValue<System.Collections.Hashtable>(PersistenceProperties.PROPERTYCOLLECTION).Keys.Cast<string>(), HeadingDirection.ComputedHeadingDirectionBaseDescriptor);
            }
            else if(measureType == MeasureTypeKind.EllipsoidHeight)
            {
                result = Measure.Create(metadataProvider.GetPropertyValue<System.Collections.Hashtable>(PersistenceProperties.PROPERTYCOLLECTION).Keys.Cast<string>(), EllipsoidHeight.ComputedEllipsoidHeightDescriptor);
            }
            else if(measureType == MeasureTypeKind.AzimuthDirection)
            {
                result = Measure.Create(metadataProvider.GetPropertyValue<System.Collections.Hashtable>(PersistenceProperties.PROPERTYCOLLECTION).Keys.Cast<string>(), AzimuthDirection.ComputedAzimuthDirectionBaseDescriptor);
            }

            // Null means the stored kind had no matching branch; a missing unit property is not
            // turned into null here.
            return result;
        }

        #endregion
    }
}
