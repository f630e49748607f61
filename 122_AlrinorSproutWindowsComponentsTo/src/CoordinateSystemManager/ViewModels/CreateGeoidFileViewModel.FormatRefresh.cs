using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    public sealed partial class CreateGeoidFileViewModel : ValidatingScreen, IValidationRuleProvider, IColumnDefinitionProvider
    {
        /// <summary>
        /// Loads the preset grid settings for the chosen file format into the backing fields and
        /// then calls Refresh() once, so change notification comes from that single call and not
        /// from each field. UserDefined changes nothing but the stored kind, which keeps whatever
        /// the user last entered.
        /// </summary>
        private void Refresh(GeoidFileFormatKind geoidFileFormatKind)
        {
            this.formatKind = geoidFileFormatKind;
            switch (geoidFileFormatKind)
            {
                case GeoidFileFormatKind.UserDefined:
                {
                    break;
                }
                case GeoidFileFormatKind.Netherlands:
                {
                    this.linearUnit = LinearUnit.Meter;
                    this.angularUnit = AngularUnit.DegreesMinutesSeconds;
                    // DMS spacings are written as d.mmss decimals and converted through ToAngle
                    // with the unit set just above, so angularUnit must be assigned before the
                    // spacings. Here 0.03 reads as 0°03'00" north-south and 0.05 as 0°05'00"
                    // east-west.
                    this.spacingNorthSouth = 0.03.ToAngle(this.angularUnit);
                    this.spacingEastWest = 0.05.ToAngle(this.angularUnit);
                    this.pointCode = "GEOID_HT";
                    this.excludePointCode = true;
                    this.hemisphere = Hemisphere.North;
                    this.interpolationKind = GeoidInterpolationKind.LinearByTriangulation;
                    this.coordinateSystemKind = CoordinateSystemKind.Datum;
                    // FirstOrDefault yields null when Ellipsoids holds no International1924Hayford
                    // entry, so selectedEllipsoid can end up empty and later code must allow for
                    // that.
#if OTHER_DOMAIN_VERSION
                    this.selectedEllipsoid = this.Ellipsoids.FirstOrDefault(
                        model => model.Kind == EllipsoidKind.International1924Hayford);
#endif
                    break;
                }
                case GeoidFileFormatKind.Norway:
                {
                    this.linearUnit = LinearUnit.Meter;
                    this.angularUnit = AngularUnit.DegreesMinutesSeconds;
                    this.spacingNorthSouth = 0.03.ToAngle(this.angularUnit);
                    this.spacingEastWest = 0.013.ToAngle(this.angularUnit);
                    this.pointCode = "GEOID_HT";
                    this.excludePointCode = true;
                    this.hemisphere = Hemisphere.North;
                    this.interpolationKind = GeoidInterpolationKind.NoneOrCubicTensionSpline;
                    this.coordinateSystemKind = CoordinateSystemKind.Datum;
#if OTHER_DOMAIN_VERSION
                    this.selectedEllipsoid = this.Ellipsoids.FirstOrDefault(
                        model => model.Kind == EllipsoidKind.International1924Hayford);
#endif
                    break;
                }
                case GeoidFileFormatKind.Switzerland:
                {
                    this.linearUnit = LinearUnit.Meter;
                    this.angularUnit = AngularUnit.DegreesMinutesSeconds;
                    // These spacings are raw numbers with no ToAngle conversion, unlike the
                    // angular formats, and this format uses the Current coordinate system kind and
                    // not Datum.
                    this.spacingNorthSouth = 1000;
                    this.spacingEastWest = 1000;
                    this.pointCode = string.Empty;
                    this.excludePointCode = false;
                    this.hemisphere = Hemisphere.North;
                    this.interpolationKind = GeoidInterpolationKind.NoneOrCubicTensionSpline;
                    this.coordinateSystemKind = CoordinateSystemKind.Current;
#if OTHER_DOMAIN_VERSION
                    this.selectedEllipsoid = this.Ellipsoids.FirstOrDefault(
                        model => model.Kind == EllipsoidKind.International1924Hayford);
#endif
                    break;
                }
                case GeoidFileFormatKind.Italy:
                {
                    this.linearUnit = LinearUnit.Meter;
                    this.angularUnit = AngularUnit.DegreesMinutesSeconds;
                    this.spacingNorthSouth = 0.02.ToAngle(this.angularUnit);
                    this.spacingEastWest = 0.02.ToAngle(this.angularUnit);
                    this.pointCode = string.Empty;
                    this.excludePointCode = false;
                    this.hemisphere = Hemisphere.North;
                    this.interpolationKind = GeoidInterpolationKind.NoneOrCubicTensionSpline;
                    this.coordinateSystemKind = CoordinateSystemKind.Datum;
#if OTHER_DOMAIN_VERSION
                    this.selectedEllipsoid = this.Ellipsoids.FirstOrDefault(
                        model => model.Kind == EllipsoidKind.Wgs1984);
#endif
                    break;
                }
                case GeoidFileFormatKind.LaReunion:
                {
                    this.linearUnit = LinearUnit.Meter;
                    this.angularUnit = AngularUnit.DegreesMinutesSeconds;
                    // A spacing of zero is set for this format and for NaturalResourcesCanada and
                    // FranceMnt.
                    this.spacingNorthSouth = 0;
                    this.spacingEastWest = 0;
                    this.pointCode = "GEOID_HT";
                    this.excludePointCode = true;
                    // This is the only preset that sets the southern hemisphere.
                    this.hemisphere = Hemisphere.South;
                    this.interpolationKind = GeoidInterpolationKind.NoneOrCubicTensionSpline;
                    this.coordinateSystemKind = CoordinateSystemKind.Datum;
#if OTHER_DOMAIN_VERSION
                    this.selectedEllipsoid = this.Ellipsoids.FirstOrDefault(
                        model => model.Kind == EllipsoidKind.Wgs1984);
#endif
                    break;
                }
                case GeoidFileFormatKind.Norway2011:
                {
                    this.linearUnit = LinearUnit.Meter;
                    this.angularUnit = AngularUnit.DegreesMinutesSeconds;
                    // In the same d.mmss reading, 0.0224 is 0°02'24" and 0.0112 is 0°01'12".
                    this.spacingNorthSouth = 0.0224.ToAngle(this.angularUnit);
                    this.spacingEastWest = 0.0112.ToAngle(this.angularUnit);
                    this.pointCode = "GEOID_HT";
                    this.excludePointCode = true;
                    this.hemisphere = Hemisphere.North;
                    this.interpolationKind = GeoidInterpolationKind.NoneOrCubicTensionSpline;
                    this.coordinateSystemKind = CoordinateSystemKind.Datum;
#if OTHER_DOMAIN_VERSION
                    this.selectedEllipsoid = this.Ellipsoids.FirstOrDefault(
                        model => model.Kind == EllipsoidKind.International1967);
#endif
                    break;
                }
                case GeoidFileFormatKind.GrFormat:
                {
                    this.linearUnit = LinearUnit.Meter;
                    // With plain Degrees the values are decimal degrees, so 1d is a one-degree
                    // spacing and 0.01 in PolandGeoid2011 is a hundredth of a degree.
                    this.angularUnit = AngularUnit.Degree;
                    this.spacingNorthSouth = 1d.ToAngle(this.angularUnit);
                    this.spacingEastWest = 1d.ToAngle(this.angularUnit);
                    this.pointCode = string.Empty;
                    this.excludePointCode = false;
                    this.hemisphere = Hemisphere.North;
                    this.interpolationKind = GeoidInterpolationKind.NoneOrCubicTensionSpline;
                    this.coordinateSystemKind = CoordinateSystemKind.Datum;
#if OTHER_DOMAIN_VERSION
                    this.selectedEllipsoid = this.Ellipsoids.FirstOrDefault(
                        model => model.Kind == EllipsoidKind.Grs1980);
#endif
                    break;
                }
                case GeoidFileFormatKind.PolandGeoid2011:
                {
                    this.linearUnit = LinearUnit.Meter;
                    this.angularUnit = AngularUnit.Degree;
                    this.spacingNorthSouth = 0.01.ToAngle(this.angularUnit);
                    this.spacingEastWest = 0.01.ToAngle(this.angularUnit);
                    this.pointCode = string.Empty;
                    this.excludePointCode = false;
                    this.hemisphere = Hemisphere.North;
                    this.interpolationKind = GeoidInterpolationKind.NoneOrCubicTensionSpline;
                    this.coordinateSystemKind = CoordinateSystemKind.Datum;
#if OTHER_DOMAIN_VERSION
                    this.selectedEllipsoid = this.Ellipsoids.FirstOrDefault(
                        model => model.Kind == EllipsoidKind.GrsIas80);
#endif
                    break;
                }
                case GeoidFileFormatKind.NaturalResourcesCanada:
                {
                    this.linearUnit = LinearUnit.Meter;
                    this.angularUnit = AngularUnit.DegreesMinutesSeconds;
                    this.spacingNorthSouth = 0;
                    this.spacingEastWest = 0;
                    this.pointCode = "GEOID_HT";
                    this.excludePointCode = true;
                    this.hemisphere = Hemisphere.North;
                    this.interpolationKind = GeoidInterpolationKind.NoneOrCubicTensionSpline;
                    this.coordinateSystemKind = CoordinateSystemKind.Datum;
#if OTHER_DOMAIN_VERSION
                    this.selectedEllipsoid = this.Ellipsoids.FirstOrDefault(
                        model => model.Kind == EllipsoidKind.Grs1980);
#endif
                    break;
                }
                case GeoidFileFormatKind.FranceMnt:
                {
                    this.linearUnit = LinearUnit.Meter;
                    this.angularUnit = AngularUnit.Degree;
                    this.spacingNorthSouth = 0;
                    this.spacingEastWest = 0;
                    this.pointCode = string.Empty;
                    this.excludePointCode = false;
                    this.hemisphere = Hemisphere.North;
                    this.interpolationKind = GeoidInterpolationKind.NoneOrCubicTensionSpline;
                    this.coordinateSystemKind = CoordinateSystemKind.Datum;
#if OTHER_DOMAIN_VERSION
                    this.selectedEllipsoid = this.Ellipsoids.FirstOrDefault(
                        model => model.Kind == EllipsoidKind.Wgs1984);
#endif
                    break;
                }
                default:
                {
                    // Any enum value without a case here throws, so a new GeoidFileFormatKind
                    // needs its own case before it can be selected.
                    throw new ArgumentOutOfRangeException(nameof(geoidFileFormatKind), geoidFileFormatKind, null);
                }
            }

            this.Refresh();
        }

#if OTHER_VERSION // another version of ReloadColumnDefinitionItems, built from CreateGeoidFileViewModel.AsciiData.cs (the column-definition list of IColumnDefinitionProvider)
        /// <summary>
        /// Adds a "Coordinate N" column to the first N items, where N is the number of
        /// CoordinateSystemKind values, so Items must hold at least that many entries or the
        /// indexer throws. An item that already has 6 columns is left alone, so running this again
        /// on a full item adds nothing.
        /// </summary>
        private void ReloadColumnDefinitionItems()
        {
            var action = new Action(() =>
            {
                var length = Enum.GetValues(typeof(CoordinateSystemKind)).Length;
                for (var index = 0; index < length; index++)
                {
                    // Each item gets exactly one column per pass, bound to its own index; for
                    // index 2 the header is "Coordinate 3" and the path is "Values[2].Value", so
                    // Values must have an entry at that index.
                    var item = this.Items[index];
                    if (item.Columns.Count != 6)
                    {
                        item.Columns.Add(new GridViewDataColumn
                        {
                            Header = $"Coordinate {index + 1}",
                            DataMemberBinding = new Binding()
                            {
                                Path = new PropertyPath("Values[" +
                                                        index +
                                                        "].Value"),
                            },
                        });
                    }
                }
            });

            // The column work runs synchronously on the application dispatcher, so any exception
            // it throws reaches the caller and the columns exist once this returns. Telerik grid
            // columns and WPF bindings are dispatcher-bound objects, so this body runs on the UI
            // thread that owns them.
            Application.Current.Dispatcher.Invoke(action);
        }
#endif
    }
}
