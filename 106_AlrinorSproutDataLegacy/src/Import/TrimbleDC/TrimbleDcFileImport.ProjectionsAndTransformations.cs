/*
 * Turns parsed Trimble DC projection and datum records into Dom projection and transformation
 * objects. CreateProjection asks CreateProjectionParam to pick a builder from the record's
 * projection type. Each builder returns null when a field it needs was parsed as NaN. A Customized
 * param is swapped for a matching predefined projection from ProjectionManager when one exists.
 * Distances are converted with this.linearUnit and orientation or rotation angles with
 * this.angularUnit, while latitude and longitude are always read as decimal degrees.
 * CreateTransformation wraps a built param in a Transformation, and the two Helmert3D builders
 * fill in the three- or seven-parameter position model.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Import.TrimbleDC;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math.Units;
using NLog;

namespace Alrinor.Sprout.Data.Legacy.Import.TrimbleDC
{
    using System.Diagnostics;
    using Alrinor.Sprout.Data.Legacy.Base;
    using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model.Extensions;
    using Alrinor.Sprout.Tools.Converter.Ngs;
    using Alrinor.Sprout.Utility;
    using Unit = Alrinor.Sprout.Math.Units.AngularUnit;

    /// <summary>
    /// Trimble DC file import
    /// </summary>
    internal sealed partial class TrimbleDcFileImport : TrimbleDcFile
    {
        /// <summary>
        /// Creates the Mercator projection param from parsed TRIMBLEDC projection record.
        /// </summary>
        /// <param name="projectionRecord">The projection record.</param>
        /// <returns>Instance of Mercator projection param class corresponding to the parsed TRIMBLEDC projection record.</returns>
        private ProjectionParam CreateMercator(ProjectionRecord projectionRecord)
        {
            // Mercator needs only the false easting, false northing and central meridian, and a
            // NaN in any of them yields null. Latitude and ScaleFactor are never read here, so the
            // param keeps whatever defaults Mercator has for them.
            if (null == projectionRecord ||
                double.IsNaN(projectionRecord.OriginEast) ||
                double.IsNaN(projectionRecord.OriginNorth) ||
                double.IsNaN(projectionRecord.Longitude))
                return null;

            // OriginEast and OriginNorth are read in the file's linear unit, whereas Longitude is
            // taken as decimal degrees whatever this.angularUnit is.
            return new Mercator
            {
                FalseE = projectionRecord.OriginEast.ToDistance(this.linearUnit),
                FalseN = projectionRecord.OriginNorth.ToDistance(this.linearUnit),
                Lambda0 = projectionRecord.Longitude.ToLongitude(Unit.DecimalDegrees),
            };
        }

        /// <summary>
        /// Creates the Oblique Mercator projection param from parsed TRIMBLEDC projection record.
        /// </summary>
        /// <param name="projectionRecord">The projection record.</param>
        /// <returns>Instance of Oblique Mercator projection param class corresponding to the parsed TRIMBLEDC projection record.</returns>
        private ProjectionParam CreateObliqueMercator(ProjectionRecord projectionRecord)
        {
            // Orientation1 is the skew angle and is required, while ScaleFactor is optional and
            // gets a default below.
            if (null == projectionRecord ||
                double.IsNaN(projectionRecord.Longitude) ||
                double.IsNaN(projectionRecord.Latitude) ||
                double.IsNaN(projectionRecord.OriginEast) ||
                double.IsNaN(projectionRecord.OriginNorth) ||
                double.IsNaN(projectionRecord.Orientation1))
                return null;

            // A plain ProjectionRecord has no origin-center field, so it is treated as
            // projection-centered, which selects AngleKind.AtCenter below.
            var center =
                projectionRecord is ExtendedProjectionRecord record
                    ? record.OriginCenter
                    : OriginCenter.ProjectionCenter;

            // Only an Equator origin center selects NaturalOrigin, and every other center,
            // including the default for plain records, selects AtCenter. Scale falls back to 1
            // when ScaleFactor is NaN, so NaN gives 1 and 0.9996 gives 0.9996.
            var projectionParam = new ObliqueMercator
            {
                FalseE = projectionRecord.OriginEast.ToDistance(this.linearUnit),
                FalseN = projectionRecord.OriginNorth.ToDistance(this.linearUnit),
                Lambda0 = projectionRecord.Longitude.ToLongitude(Unit.DecimalDegrees),
                Phi0 = projectionRecord.Latitude.ToLatitude(Unit.DecimalDegrees),
                Angle = projectionRecord.Orientation1.ToRawAngle(this.angularUnit),
                AngleKind =
                    center == OriginCenter.Equator
                        ? AngleKind.NaturalOrigin
                        : AngleKind.AtCenter,
                Scale = !double.IsNaN(projectionRecord.ScaleFactor) ? projectionRecord.ScaleFactor : 1
            };

            return projectionParam;
        }

        /// <summary>
        /// Creates the Polar Stereographic projection param from parsed TRIMBLEDC projection record.
        /// </summary>
        /// <param name="projectionRecord">The projection record.</param>
        /// <returns>Instance of Polar Stereographic projection param class corresponding to the parsed TRIMBLEDC projection record.</returns>
        private ProjectionParam CreatePolarStereographic(ProjectionRecord projectionRecord)
        {
            // Both Latitude and Longitude are required, because the polar param uses Phi0 as well
            // as Lambda0.
            if (null == projectionRecord ||
                double.IsNaN(projectionRecord.OriginEast) ||
                double.IsNaN(projectionRecord.OriginNorth) ||
                double.IsNaN(projectionRecord.Latitude) ||
                double.IsNaN(projectionRecord.Longitude))
                return null;

            // No angle is set for this projection, and the same NaN-to-1 fallback applies to
            // Scale.
            var projectionParam = new PolarStereographic
            {
                FalseE = projectionRecord.OriginEast.ToDistance(this.linearUnit),
                FalseN = projectionRecord.OriginNorth.ToDistance(this.linearUnit),
                Lambda0 = projectionRecord.Longitude.ToLongitude(Unit.DecimalDegrees),
                Phi0 = projectionRecord.Latitude.ToLatitude(Unit.DecimalDegrees),
                Scale = !double.IsNaN(projectionRecord.ScaleFactor) ? projectionRecord.ScaleFactor : 1
            };

            return projectionParam;
        }

        /// <summary>
        /// Creates the projection param from parsed TRIMBLEDC projection record.
        /// </summary>
        /// <param name="projectionRecord">The projection record.</param>
        /// <returns>Instance of projection param class corresponding to the parsed TRIMBLEDC projection record.</returns>
        private IProjection CreateProjection(ProjectionRecord projectionRecord)
        {
            // The local is declared before the null check but is only assigned on the path that
            // builds a new Projection.
            Projection projection;
            if (null == projectionRecord)
                return null;

            // Null comes back here for unsupported types, for types deliberately left unmapped and
            // for records missing a required value.
            var projectionParam = this.CreateProjectionParam(projectionRecord);
            // A Customized param carries only a kind and no numbers. It is replaced by the first
            // predefined projection whose param implements ICustomized with the same
            // ProjectionKind, and that shared instance is returned. If none matches, the
            // Customized param falls through and is wrapped in a new Projection.
            if (projectionParam is Customized customized)
            {
                var builtIn =
                    ProjectionManager.Instance.PredefinedEntities.Values
                        .FirstOrDefault(p => (p.ProjectionParam as ICustomized)?.ProjectionKind == customized.ProjectionKind);
                if (null != builtIn)
                    return builtIn;
            }

            // This check can sit after the Customized block because the type pattern never matches
            // null.
            if (null == projectionParam) return null;

            // Every new projection gets the same generic resource name, since the record supplies
            // none.
            projection = new Projection();
            // Dom's Projection derives its kind from the param; a DC file names no projection.
            projection.Name = Alrinor.Sprout.Workspace.Properties.Resources.New_Projection_Name;
            projection.ProjectionParam = projectionParam;
            return projection;
        }

        /// <summary>
        /// Creates the projection param from parsed TRIMBLEDC projection record.
        /// </summary>
        /// <param name="projectionRecord">The projection record.</param>
        /// <returns>Instance of projection param class corresponding to the parsed TRIMBLEDC projection record.</returns>
        private ProjectionParam CreateProjectionParam(ProjectionRecord projectionRecord)
        {
            // A null record maps to Undefined, which returns null, so the default branch's
            // Logger.Debug call only ever runs with a non-null record.
            switch (projectionRecord != null ? projectionRecord.Type : ProjectionType.Undefined)
            {
                case ProjectionType.Mercator:
                    return this.CreateMercator(projectionRecord);
                case ProjectionType.TransverseMercator:
                    return this.CreateTransverseMercator(projectionRecord);
                case ProjectionType.CassiniSoldner:
                    return this.CreateCassiniSoldner(projectionRecord);
                // Both stereographic variants share one builder.
                case ProjectionType.ObliqueStereographic:
                case ProjectionType.StereographicDouble:
                    return this.CreateDoubleStereographic(projectionRecord);
                case ProjectionType.RectifiedSkewOrthomorphic:
                    // The Dom class name spells this type as RectifiedSkewedOrthometric, and the
                    // builder below uses it as it stands.
                    return this.CreateRectifiedSkewedOrthometric(projectionRecord);
                case ProjectionType.Denmark:
                    // The as-cast yields null if the Denmark builder's result is not a
                    // ProjectionParam, and CreateProjection then returns null.
                    return CreateCustomizedProjectionDenmark(projectionRecord) as ProjectionParam;
                case ProjectionType.Krovak:
                    // Krovak, New Zealand Map Grid, Hungarian and RD Stereographic take nothing
                    // from the record. They are identified only by kind and resolved against the
                    // predefined projections in CreateProjection.
                    return new Customized { ProjectionKind = CustomizedProjectionKind.SKCzechJTSK };
                case ProjectionType.NewZealandMapGrid:
                    return new Customized { ProjectionKind = CustomizedProjectionKind.NewZealand };
                case ProjectionType.Hungarian:
                    return new Customized { ProjectionKind = CustomizedProjectionKind.Hungarian };
                case ProjectionType.RDStereographic:
                    return new Customized { ProjectionKind = CustomizedProjectionKind.Dutch };
                // One-parallel and two-parallel Lambert records go to separate builders.
                case ProjectionType.LambertConformalConic1Parallel:
                    return this.CreateLambert(projectionRecord);
                case ProjectionType.LambertConformalConic2Parallel:
                    return this.CreateLambert2(projectionRecord);
                case ProjectionType.ObliqueMercatorAngle:
                    return this.CreateObliqueMercator(projectionRecord);
                case ProjectionType.PolarStereographic:
                    return this.CreatePolarStereographic(projectionRecord);

                // These known types have no mapping here and return null silently. Only values
                // outside the listed cases reach the logged default.
                case ProjectionType.Undefined:
                case ProjectionType.None:
                case ProjectionType.Plane:
                case ProjectionType.UPSNorth:
                case ProjectionType.UPSSouth:
                case ProjectionType.ScaleOnly:
                case ProjectionType.ObliqueConformalCylindrical:
                case ProjectionType.AlbersEqualAreaConic:
                case ProjectionType.UnitedKingdomNationalGrid:
                case ProjectionType.ProjectionGrid:
                    return null;
                default:
                    Logger.Debug("Projection type {0} is not supported by Sprout.", projectionRecord.Type);
                    return null;
            }
        }

        /// <summary>
        /// Builds the rectified skew orthomorphic param with the same required fields and
        /// Equator-to-NaturalOrigin rule as CreateObliqueMercator, plus a Rectify flag.
        /// </summary>
        private ProjectionParam CreateRectifiedSkewedOrthometric(ProjectionRecord projectionRecord)
        {
            if (null == projectionRecord ||
                double.IsNaN(projectionRecord.Longitude) ||
                double.IsNaN(projectionRecord.Latitude) ||
                double.IsNaN(projectionRecord.OriginEast) ||
                double.IsNaN(projectionRecord.OriginNorth) ||
                double.IsNaN(projectionRecord.Orientation1))
                return null;

            // Unlike CreateObliqueMercator, which falls back to a projection-centered origin, this
            // builder gives up on a plain ProjectionRecord, because OriginCenter and Rectify exist
            // only on ExtendedProjectionRecord.
            var record = projectionRecord as ExtendedProjectionRecord;
            if (null == record)
                return null;

            // Rectify is true for every BooleanFormat value other than No.
            var projectionParam = new RectifiedSkewedOrthometric
            {
                FalseE = projectionRecord.OriginEast.ToDistance(this.linearUnit),
                FalseN = projectionRecord.OriginNorth.ToDistance(this.linearUnit),
                Lambda0 = projectionRecord.Longitude.ToLongitude(Unit.DecimalDegrees),
                Phi0 = projectionRecord.Latitude.ToLatitude(Unit.DecimalDegrees),
                Angle = projectionRecord.Orientation1.ToRawAngle(this.angularUnit),
                AngleKind =
                    record.OriginCenter == Models.TrimbleDC.Enums.OriginCenter.Equator
                        ? AngleKind.NaturalOrigin
                        : AngleKind.AtCenter,
                Scale = !double.IsNaN(projectionRecord.ScaleFactor) ? projectionRecord.ScaleFactor : 1,
                Rectify = record.Rectify != Models.TrimbleDC.Enums.BooleanFormat.No
            };

            return projectionParam;
        }

        /// <summary>
        /// Creates the three parameters transformation param.
        /// </summary>
        /// <param name="datumRecord">The datum record.</param>
        /// <returns>Instance of <see cref="Helmert3D"/> 三参数模型。</returns>
        private Helmert3D CreateThreeParametersTransformationParam(DatumRecord datumRecord)
        {
            // The record is dereferenced without a null check, so it must not be null. ScalePPM is
            // required alongside the three translations, and the rotation fields are never read.
            if (double.IsNaN(datumRecord.ScalePPM) ||
                 double.IsNaN(datumRecord.TranslationX) ||
                 double.IsNaN(datumRecord.TranslationY) ||
                 double.IsNaN(datumRecord.TranslationZ))
                return null;

            // Rotation is forced to zero, leaving a shift-plus-scale model. It uses the same
            // height kind and Position3 model kind as the seven-parameter builder.
            var transformationParam = new Helmert3D
            {
                HeightKind = HeightKind.NormalHeight,
                ModelKind = TransformationModelKind.Position3,
                Shift =
                    new Vector3D(
                        datumRecord.TranslationX.ToDistance(this.linearUnit),
                        datumRecord.TranslationY.ToDistance(this.linearUnit),
                        datumRecord.TranslationZ.ToDistance(this.linearUnit)),
                Rotation = Vector3D.Zero,
                Scale = PPM.PPMToScale(datumRecord.ScalePPM)
            };

            return transformationParam;
        }

        /// <summary>
        /// Creates the seven parameters transformation param.
        /// </summary>
        /// <param name="datumRecord">The datum record.</param>
        /// <returns>Instance of <see cref="Helmert3D"/> 七参数模型。</returns>
        private Helmert3D CreateSevenParametersTransformationParam(DatumRecord datumRecord)
        {
            // All seven values must be present, and a NaN in any of them means no param. Like the
            // three-parameter builder, the record must not be null.
            if (double.IsNaN(datumRecord.ScalePPM) ||
                 double.IsNaN(datumRecord.TranslationX) ||
                 double.IsNaN(datumRecord.TranslationY) ||
                 double.IsNaN(datumRecord.TranslationZ) ||
                 double.IsNaN(datumRecord.RotationX) ||
                 double.IsNaN(datumRecord.RotationY) ||
                 double.IsNaN(datumRecord.RotationZ))
                return null;

            // Translations are converted with the file's linear unit and rotations with its
            // angular unit, so a file using a different angular unit changes the stored rotation.
            var transformationParam = new Helmert3D
            {
                HeightKind = HeightKind.NormalHeight,
                ModelKind = TransformationModelKind.Position3,
                Shift =
                    new Vector3D(
                        datumRecord.TranslationX.ToDistance(this.linearUnit),
                        datumRecord.TranslationY.ToDistance(this.linearUnit),
                        datumRecord.TranslationZ.ToDistance(this.linearUnit)),
                Rotation =
                    new Vector3D(
                        datumRecord.RotationX.ToRawAngle(this.angularUnit),
                        datumRecord.RotationY.ToRawAngle(this.angularUnit),
                        datumRecord.RotationZ.ToRawAngle(this.angularUnit)),
                Scale = PPM.PPMToScale(datumRecord.ScalePPM)
            };

            return transformationParam;
        }

        /// <summary>
        /// Creates the transformation from parsed TRIMBLEDC datum record.
        /// </summary>
        /// <param name="datumRecord">The datum record.</param>
        /// <returns>Instance of transformation class corresponding to the parsed TRIMBLEDC datum record.</returns>
        private Transformation CreateTransformation(DatumRecord datumRecord)
        {
            // A null datum record yields no transformation.
            if (null == datumRecord) return null;

            var transformationParam = this.CreateTransformationParam(datumRecord);
            // When no param can be built from the record, no Transformation object is created, so
            // callers get null rather than an empty transformation.
            if (null == transformationParam) return null;

            // Unlike CreateProjection, no name is assigned to the transformation.
            var transformation = new Transformation();
            // Dom's Transformation takes its model from the param.
            transformation.TransformationParam = transformationParam;
            return transformation;
        }
    }
}
