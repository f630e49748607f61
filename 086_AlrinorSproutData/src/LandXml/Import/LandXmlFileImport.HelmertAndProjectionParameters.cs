/*
 * Builds the coordinate-transformation and map-projection parameter objects for an import from
 * string key/value dictionaries. Each builder creates a new parameter object and walks the pairs
 * once. It parses numbers with the invariant culture, converts lengths and angles through the
 * importer's LinearUnit, AngularUnit or LatLongAngularUnit, and sets the matching properties. Keys
 * that match no case are skipped. The two Helmert builders first gather vector components in
 * locals and set the vectors only after the loop, so the order of the keys never matters. A parse
 * failure throws out of the builder, so the caller gets either a finished object or an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    // Holds information used during Import.
    internal partial class LandXmlFileImport : LandXmlFile
    {
        /// <summary>
        /// Maps the pairs onto a new Helmert2D. Rotation, Scale and ModelKind are set as their keys
        /// are met; the centre and shift are gathered first and built into vectors at the end. The
        /// result depends on the values of LinearUnit and AngularUnit at the time of the call.
        /// </summary>
        private TransformationParam CreateHelmert2DTransformationParameters(Dictionary<string, string> fcTransformation)
        {
            var transformationParam = new Helmert2D();

            // Each component starts at zero, so a missing key yields zero on that axis. For
            // example, if only "CenX" is present, the rotation origin is (CenX, 0).
            double xrot = 0;
            double yrot = 0;
            double dx = 0;
            double dy = 0;

            // Dictionary keys are unique, so each case runs at most once per call. The switch
            // compares strings ordinally and case-sensitively, so "shifteast" would fall into
            // default and be dropped.
            foreach (var pair in fcTransformation)
            {
                switch (pair.Key)
                {
                    case "Rotation":
                        // A null value throws ArgumentNullException, and a non-numeric value
                        // throws FormatException; no partial object is returned.
                        transformationParam.Rotation = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToRawAngle(AngularUnit);
                        break;
                    // CenX and CenY give the rotation centre, not a shift. For example, CenX "100"
                    // and CenY "200" become RotationOrigin (100, 200) after ToDistance with
                    // LinearUnit.
                    case "CenX":
                        xrot = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                    case "CenY":
                        yrot = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                    // East maps to the first (dx) component and north to the second (dy); the same
                    // order is used for the centre.
                    case "ShiftEast":
                        dx = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                    case "ShiftNorth":
                        dy = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                    case "Scale":
                        // Scale is taken as a plain number, with no unit conversion.
                        transformationParam.Scale = Double.Parse(pair.Value, CultureInfo.InvariantCulture);
                        break;
                    case "Model":
                        transformationParam.ModelKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseTransformationModelKind(pair.Value);
                        break;
                    // Unknown keys are ignored, not reported.
                    default:
                        break;
                }
            }

            // The vectors are built only after the loop, so each one holds both axes whatever
            // order the keys came in.
            transformationParam.RotationOrigin = new Vector2D(xrot, yrot);
            transformationParam.Shift = new Vector2D(dx, dy);

            return transformationParam;
        }

        /// <summary>
        /// Works like the 2D builder but produces a Helmert3D. Rotation is also a three-component
        /// vector gathered from separate keys, and "Height" sets HeightKind, which the 2D form does
        /// not read.
        /// </summary>
        private TransformationParam CreateHelmert3DTransformationParameters(Dictionary<string, string> fcTransformation)
        {
            var transformationParam = new Helmert3D();
            
            // These three hold the per-axis rotation angles (RotationX/Y/Z). The next three hold
            // the centre, and the last three hold the shift; all default to zero when their key is
            // absent.
            double xrotx = 0;
            double yroty = 0;
            double zrotz = 0;

            double x = 0;
            double y = 0;
            double z = 0;

            double dx = 0;
            double dy = 0;
            double dz = 0;

            foreach (var pair in fcTransformation)
            {
                switch (pair.Key)
                {
                    // Each rotation axis has its own key, and each is converted with AngularUnit
                    // independently of the others.
                    case "RotationX":
                        xrotx = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToRawAngle(AngularUnit);
                        break;
                    case "RotationY":
                        yroty = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToRawAngle(AngularUnit);
                        break;
                    case "RotationZ":
                        zrotz = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToRawAngle(AngularUnit);
                        break;
                    case "CenX":
                        x = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                    case "CenY":
                        y = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                    case "CenZ":
                        z = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                    case "ShiftEast":
                        dx = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                    case "ShiftNorth":
                        dy = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                    // ShiftHeight fills the third shift component. It goes through the linear unit
                    // like the horizontal shifts.
                    case "ShiftHeight":
                        dz = Double.Parse(pair.Value, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                        break;
                    case "Scale":
                        transformationParam.Scale = Double.Parse(pair.Value, CultureInfo.InvariantCulture);
                        break;
                    case "Model":
                        transformationParam.ModelKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseTransformationModelKind(pair.Value);
                        break;
                    // HeightKind is parsed by the Conversion helper and is only read here, not by
                    // the 2D builder.
                    case "Height":
                        transformationParam.HeightKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseHeightKind(pair.Value);
                        break;
                    default:
                        break;
                }
            }

            // Vector order is X, Y, Z for rotation and centre, and east, north, height for the
            // shift.
            transformationParam.Rotation = new Vector3D(xrotx, yroty, zrotz);
            transformationParam.RotationOrigin = new Vector3D(x, y, z);
            transformationParam.Shift = new Vector3D(dx, dy, dz);

            return transformationParam;
        }

        /// <summary>
        /// Reads the two standard parallels into separate properties, Phi1 for north and Phi2 for
        /// south. Unlike Lambert, it reads no scale_factor. Keys without a case fall through the
        /// switch with no effect.
        /// </summary>
        private ProjectionParam CreateLambert2ProjectionParameters(Dictionary<string, string> fcProjection)
        {
            var projectionParam = new Lambert2();

            foreach (var pair in fcProjection)
            {
                switch (pair.Key)
                {
                    // False easting and northing are lengths, so they use LinearUnit.
                    case "false_easting":
                        projectionParam.FalseE = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "false_northing":
                        projectionParam.FalseN = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "central_meridian":
                        // Geographic angles use LatLongAngularUnit, not AngularUnit, so they can
                        // be in a different unit from the Helmert rotations.
                        projectionParam.Lambda0 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLongitude(LatLongAngularUnit);
                        break;
                    case "lat_of_origin":
                        projectionParam.Phi0 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLatitude(LatLongAngularUnit);
                        break;
                    // North and south parallels are kept apart here, so both must be supplied for
                    // both properties to be set.
                    case "north_standard_parallel":
                        projectionParam.Phi1 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLatitude(LatLongAngularUnit);
                        break;
                    case "south_standard_parallel":
                        projectionParam.Phi2 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLatitude(LatLongAngularUnit);
                        break;
                }
            }

            return projectionParam;
        }

        /// <summary>
        /// Produces a single-parallel Lambert parameter set. Both standard-parallel keys write the
        /// same Phi property, and it also reads scale_factor.
        /// </summary>
        private ProjectionParam CreateLambertProjectionParameters(Dictionary<string, string> fcProjection)
        {
            var projectionParam = new Lambert();

            foreach (var pair in fcProjection)
            {
                switch (pair.Key)
                {
                    case "false_easting":
                        projectionParam.FalseE = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "false_northing":
                        projectionParam.FalseN = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "central_meridian":
                        projectionParam.Lambda0 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLongitude(LatLongAngularUnit);
                        break;
                    case "lat_of_origin":
                        projectionParam.Phi0 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLatitude(LatLongAngularUnit);
                        break;
                    case "north_standard_parallel":
                    // Both keys write Phi. When both are present, whichever pair the loop reaches
                    // later overwrites the earlier one, so only one parallel survives.
                    case "south_standard_parallel":
                        projectionParam.Phi = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLatitude(LatLongAngularUnit);
                        break;
                    case "scale_factor":
                        // The scale factor is stored as given, with no unit conversion.
                        projectionParam.Scale = Double.Parse(pair.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }

            return projectionParam;
        }

        /// <summary>
        /// Reads only false easting, false northing and central meridian.
        /// </summary>
        private ProjectionParam CreateMercatorProjectionParameters(Dictionary<string, string> fcProjection)
        {
            var projectionParam = new Mercator();

            foreach (var pair in fcProjection)
            {
                // Any other key, including lat_of_origin or scale_factor, is dropped silently
                // because this switch has no case for it.
                switch (pair.Key)
                {
                    case "false_easting":
                        projectionParam.FalseE = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "false_northing":
                        projectionParam.FalseN = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "central_meridian":
                        projectionParam.Lambda0 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLongitude(LatLongAngularUnit);
                        break;
                }
            }

            return projectionParam;
        }

        /// <summary>
        /// Adds the centre azimuth and its arc type to the usual origin and offset keys, along with
        /// scale_factor.
        /// </summary>
        private ProjectionParam CreateObliqueMercatorProjectionParameters(Dictionary<string, string> fcProjection)
        {
            var projectionParam = new ObliqueMercator();

            foreach (var pair in fcProjection)
            {
                switch (pair.Key)
                {
                    case "false_easting":
                        projectionParam.FalseE = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "false_northing":
                        projectionParam.FalseN = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "central_meridian":
                        projectionParam.Lambda0 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLongitude(LatLongAngularUnit);
                        break;
                    case "lat_of_origin":
                        projectionParam.Phi0 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLatitude(LatLongAngularUnit);
                        break;
                    case "azimuth_at_center":
                        // The azimuth is converted with AngularUnit through ToRawAngle, not with
                        // LatLongAngularUnit like the latitude and longitude.
                        projectionParam.Angle = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToRawAngle(AngularUnit);
                        break;
                    case "azimuth_at_center_arc_type":
                        // AngleKind is parsed separately from the azimuth value, so the two keys
                        // can appear in either order.
                        projectionParam.AngleKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseAngleKind(pair.Value);
                        break;
                    case "scale_factor":
                        projectionParam.Scale = Double.Parse(pair.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }

            return projectionParam;
        }

        /// <summary>
        /// Reads origin latitude, central meridian, false offsets and scale_factor. There is no
        /// azimuth, because these keys have no case here.
        /// </summary>
        private ProjectionParam CreatePolarStereographicProjectionParameters(Dictionary<string, string> fcProjection)
        {
            var projectionParam = new PolarStereographic();

            foreach (var pair in fcProjection)
            {
                switch (pair.Key)
                {
                    case "false_easting":
                        projectionParam.FalseE = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "false_northing":
                        projectionParam.FalseN = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "central_meridian":
                        projectionParam.Lambda0 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLongitude(LatLongAngularUnit);
                        break;
                    case "lat_of_origin":
                        projectionParam.Phi0 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLatitude(LatLongAngularUnit);
                        break;
                    case "scale_factor":
                        projectionParam.Scale = Double.Parse(pair.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }

            return projectionParam;
        }

        /// <summary>
        /// Builds rectified skewed orthometric parameters. This is the only projection builder with
        /// a Rectify flag, which is parsed by Alrinor.Sprout.Data.LandXml.Conversion.ParseBool.
        /// </summary>
        private ProjectionParam CreateRectifiedSkewedOrthometricProjectionParameters(Dictionary<string, string> fcProjection)
        {
            // Shares the oblique Mercator key set and adds "Rectify".
            var projectionParam = new RectifiedSkewedOrthometric();

            foreach (var pair in fcProjection)
            {
                switch (pair.Key)
                {
                    case "false_easting":
                        projectionParam.FalseE = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "false_northing":
                        projectionParam.FalseN = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToDistance(LinearUnit);
                        break;
                    case "central_meridian":
                        projectionParam.Lambda0 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLongitude(LatLongAngularUnit);
                        break;
                    case "lat_of_origin":
                        projectionParam.Phi0 = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToLatitude(LatLongAngularUnit);
                        break;
                    case "azimuth_at_center":
                        // This builder uses ToAngle, whereas the oblique Mercator builder uses
                        // ToRawAngle for the same key, so code copied between the two must keep
                        // its own call.
                        projectionParam.Angle = Double.Parse(pair.Value, CultureInfo.InvariantCulture)
                            .ToAngle(AngularUnit);
                        break;
                    case "azimuth_at_center_arc_type":
                        projectionParam.AngleKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseAngleKind(pair.Value);
                        break;
                    case "scale_factor":
                        projectionParam.Scale = Double.Parse(pair.Value, CultureInfo.InvariantCulture);
                        break;
                    // This key is capitalised, unlike the other projection keys, and the switch
                    // matches it case-sensitively.
                    case "Rectify":
                        projectionParam.Rectify = Alrinor.Sprout.Data.LandXml.Conversion.ParseBool(pair.Value);
                        break;
                    default:
                        break;
                }
            }

            // Properties whose keys were absent keep whatever the RectifiedSkewedOrthometric
            // constructor gave them.
            return projectionParam;
        }
    }
}
