/*
 * Converts the transformation sets of a DataContext into SBG localization files, building one
 * Localization per set. Export reads the filtered sets, then ExportTransformationSet fills the
 * Localization's header, map projection, datum, local transformation and geoid records through the
 * static Process helpers. It writes the file only when a projection kind other than Max was
 * recorded. The helpers share no state except the Localization passed to them, and later calls
 * overwrite records filled by earlier ones, so the call order in ExportTransformationSet decides
 * which values reach the file. A single set is written to the constructor's file name; with
 * several sets, each set is written to its own file in the output folder, named after the set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Base;
using Conversion = Alrinor.Sprout.Data.Legacy.Base.Conversion;
using Alrinor.Sprout.Data.Legacy.Models.SBG;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Enums;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Records;
using Alrinor.Sprout.Data.Legacy.Properties;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Legacy.Export.SBG
{
    /// <summary>
    /// Export-related class of <see cref="SbgLocalizationFile"/>.
    /// </summary>
    internal class SbgLocalizationFileExport : SbgLocalizationFile
    {
        /// <summary>
        /// Target path used when only one set is exported: the output folder itself when no file
        /// name was given, otherwise the folder combined with the file name.
        /// </summary>
        private readonly string fileName;

        /// <summary>
        /// Output folder; it roots every per-set file and every ExportResult, and it must not be
        /// null or empty.
        /// </summary>
        private readonly string folder;

        /// <summary>
        /// Initializes a new instance of the <see cref="SbgLocalizationFileExport"/> class.
        /// </summary>
        /// <param name="fileName">Full path of SBG file.</param>
        /// <param name="folder">Output folder.</param>
        public SbgLocalizationFileExport(string fileName, string folder)
        {
            // Only the folder is mandatory; an empty file name is accepted and handled below.
            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException(nameof(folder));
            }

            this.folder = folder;
            // Path.Combine returns the second argument unchanged when it is rooted, so a full path
            // passed as fileName is kept as is, while a bare name such as "site.sbg" is placed
            // inside the folder.
            this.fileName = string.IsNullOrEmpty(fileName) ? folder : Path.Combine(folder, fileName);
        }

        /// <summary>
        /// Export the specified <c>DataContext</c>.
        /// </summary>
        /// <param name="dataContext"><c>DataContext</c> to be exported.</param>
        /// <returns>An <see cref="ExportResult"/> containing information about this export.</returns>
        public override ExportResult Export(DataContext dataContext)
        {
            // Placeholder result for the zero-set and multi-set cases; the single-set case
            // replaces it with that set's own result.
            var exportResult = new ExportResult(this.folder, Resources.DataFormat_SBGLocalization)
            {
                DataFormat = "sbg"
            };

            List<TransformationSet> transformationSets;

            // The sets are materialized with ToList inside the read unit, so the catalog is no
            // longer read once the unit is disposed and the export runs.
            using (var catalogUnit = dataContext.Catalog.BeginRead())
            {
                transformationSets = dataContext.GetFiltered<TransformationSet>(catalogUnit.Get<TransformationSet>()).ToList();
            }

            // With nothing to export, the placeholder is returned without writing a file, and
            // HasDataExported is left at its default.
            if (transformationSets.Count == 0)
            {
                return exportResult;
            }

            // Individual file names are used only when there is more than one set, so that the
            // sets do not all write to the same path.
            var exportResults = this.ExportTransformationSets(transformationSets, transformationSets.Count > 1).ToList();

            // A single set's result is returned directly instead of being wrapped in an aggregate.
            if (exportResults.Count == 1)
            {
                return exportResults[0];
            }

            // The aggregate counts as exported if at least one set wrote a file; sets without a
            // recognised projection contribute false.
            exportResult.HasDataExported = exportResults.Any(r => r.HasDataExported);
            exportResult.AggregatedExportResults = exportResults;

            return exportResult;
        }

        /// <summary>
        /// Exports the specified <c>TransformationSet</c>s.
        /// </summary>
        /// <param name="transformationSets"><c>TransformationSet</c>s to be exported.</param>
        /// <param name="dataContext">The <c>DataContext</c>.</param>
        /// <returns>An <see cref="ExportResult"/> containing information about this export.</returns>
        public override ExportResult ExportTransformationSets(IList<TransformationSet> transformationSets, DataContext dataContext)
        {
            // Unlike Export, this path receives the sets directly and has no early return for zero
            // sets: an empty list produces this result with an empty aggregate list and
            // HasDataExported false, because Any on an empty sequence is false.
            var exportResult = new ExportResult(this.folder, this.fileName)
            {
                DataFormat = "sbg"
            };

            // Same naming rule as Export: per-set file names only when more than one set is
            // passed.
            var exportResults = this.ExportTransformationSets(transformationSets, transformationSets.Count > 1).ToList();

            if (exportResults.Count == 1)
            {
                return exportResults[0];
            }

            exportResult.HasDataExported = exportResults.Any(r => r.HasDataExported);
            exportResult.AggregatedExportResults = exportResults;

            return exportResult;
        }

        /// <summary>
        /// Fills the datum transformation record from a transformation whose parameters are a
        /// Helmert3D; any other parameter type leaves the record untouched.
        /// </summary>
        private static void ProcessDatumTransformation(Localization localization, ITransformation transformation)
        {
            if (transformation == null)
            {
                return;
            }

            // Cannot handle anything other than Helmert3D.
            if (!(transformation.TransformationParam is Helmert3D helmert3D))
            {
                return;
            }

            ProcessDatumTransformation(localization, transformation.Name, helmert3D);
        }

        /// <summary>
        /// Copies a 3D Helmert transformation into the datum record after its rotation origin has
        /// been removed, replacing NaN components with identity values.
        /// </summary>
        private static void ProcessDatumTransformation(Localization localization, string transformationName, Helmert3D helmert3D)
        {
            if (helmert3D == null)
            {
                return;
            }

            Helmert3D newHelmert3D = helmert3D;

            // The record stores the parameters without a separate rotation origin, so the shift
            // and rotation written below are those returned by Conversion.RemoveRotationOrigin,
            // not the incoming ones.
            helmert3D = Conversion.RemoveRotationOrigin(newHelmert3D);

            var datumTransformationRecord = localization.DatumTransformationRecord;
            datumTransformationRecord.Description = transformationName;

            // NaN components fall back to identity values: zero for shifts and rotations, and 1.0
            // for scale. For example, a Helmert3D with shift (NaN, 5, 0) is written as (0, 5, 0).
            datumTransformationRecord.ShiftX = double.IsNaN(helmert3D.Shift.X) ? 0 : helmert3D.Shift.X;
            datumTransformationRecord.ShiftY = double.IsNaN(helmert3D.Shift.Y) ? 0 : helmert3D.Shift.Y;
            datumTransformationRecord.ShiftZ = double.IsNaN(helmert3D.Shift.Z) ? 0 : helmert3D.Shift.Z;

            datumTransformationRecord.RotationX = double.IsNaN(helmert3D.Rotation.X) ? 0 : helmert3D.Rotation.X;
            datumTransformationRecord.RotationY = double.IsNaN(helmert3D.Rotation.Y) ? 0 : helmert3D.Rotation.Y;
            datumTransformationRecord.RotationZ = double.IsNaN(helmert3D.Rotation.Z) ? 0 : helmert3D.Rotation.Z;
            datumTransformationRecord.Scale = double.IsNaN(helmert3D.Scale) ? 1.0 : helmert3D.Scale;
        }

        /// <summary>
        /// Records the ellipsoid kind, and for ellipsoids that are not a predefined kind also
        /// records their defining parameters.
        /// </summary>
        private static void ProcessEllipsoid(Localization localization, IEllipsoid ellipsoid)
        {
            if (ellipsoid == null)
            {
                return;
            }

            var mapProjectionRecord = localization.MapProjectionRecord;

            mapProjectionRecord.EllipsoidKind = Ellipsoids.GetEllipsoidKind(ellipsoid);

            // Predefined ellipsoids are identified by their kind alone, so radius and inverse
            // flattening are written only for Custom.
            if (mapProjectionRecord.EllipsoidKind != EllipsoidKind.Custom)
            {
                return;
            }

            mapProjectionRecord.Radius = ellipsoid.SemiMajorAxis;
            // The record stores inverse flattening; for example, a flattening of 1/298.257223563
            // gives 298.257223563. A flattening of zero gives positive infinity under double
            // division.
            mapProjectionRecord.InverseFlattening = 1.0 / ellipsoid.Flattening;
        }

        /// <summary>
        /// Marks the geoid model as used and stores its file name, but only when the model has a
        /// non-empty file name.
        /// </summary>
        private static void ProcessGeoidModel(Localization localization, IGeoidModel geoidModel)
        {
            if (geoidModel == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(geoidModel.FileName))
            {
                return;
            }

            var geoidModelRecord = localization.GeoidModelRecord;
            geoidModelRecord.ModelUsageKind = ModelUsageKind.Used;
            // Path.ChangeExtension replaces the existing extension with Resources.Hgt, or appends
            // it when there is none, so "geoid.bin" keeps the stem "geoid" and takes the Hgt
            // extension.
            geoidModelRecord.ModelFileName = Path.ChangeExtension(geoidModel.FileName, Resources.Hgt);
        }

        /// <summary>
        /// Builds the scaled 3×3 rotation matrix from the record's RotationE, RotationH and
        /// RotationN angles and its Scale. The result equals Scale times the product
        /// Rz(H)·Ry(E)·Rx(N), so the record's existing angles and scale must already be set. With E
        /// = N = 0 it reduces to R11 = R22 = s·cosH, R12 = −s·sinH, R21 = s·sinH, R33 = s, and
        /// zeros elsewhere.
        /// </summary>
        private static void ProcessLocalTransformationRecordRotationMatrix(LocalTransformationRecord localTransformationRecord)
        {
            var radRotationE = localTransformationRecord.RotationE;
            var radRotationH = localTransformationRecord.RotationH;
            var radRotationN = localTransformationRecord.RotationN;

            // The first row combines the rotation about H with the E tilt, plus the N term mixed
            // through sin/cos of H.
            localTransformationRecord.R11 = localTransformationRecord.Scale * System.Math.Cos(radRotationH) * System.Math.Cos(radRotationE);
            localTransformationRecord.R12 = localTransformationRecord.Scale * (System.Math.Cos(radRotationH) * System.Math.Sin(radRotationE) * System.Math.Sin(radRotationN) - System.Math.Sin(radRotationH) * System.Math.Cos(radRotationN));
            localTransformationRecord.R13 = localTransformationRecord.Scale * (System.Math.Cos(radRotationH) * System.Math.Sin(radRotationE) * System.Math.Cos(radRotationN) + System.Math.Sin(radRotationH) * System.Math.Sin(radRotationN));

            localTransformationRecord.R21 = localTransformationRecord.Scale * System.Math.Sin(radRotationH) * System.Math.Cos(radRotationE);
            localTransformationRecord.R22 = localTransformationRecord.Scale * (System.Math.Sin(radRotationH) * System.Math.Sin(radRotationE) * System.Math.Sin(radRotationN) + System.Math.Cos(radRotationH) * System.Math.Cos(radRotationN));
            localTransformationRecord.R23 = localTransformationRecord.Scale * (System.Math.Sin(radRotationH) * System.Math.Sin(radRotationE) * System.Math.Cos(radRotationN) - System.Math.Cos(radRotationH) * System.Math.Sin(radRotationN));

            // The third row does not depend on H, because the rotation about H is applied
            // outermost.
            localTransformationRecord.R31 = localTransformationRecord.Scale * -System.Math.Sin(radRotationE);
            localTransformationRecord.R32 = localTransformationRecord.Scale * System.Math.Cos(radRotationE) * System.Math.Sin(radRotationN);
            localTransformationRecord.R33 = localTransformationRecord.Scale * System.Math.Cos(radRotationE) * System.Math.Cos(radRotationN);
        }

        /// <summary>
        /// Fills the ellipsoid, projection and, for two-step parameters, datum records from a
        /// projected transformation, then writes a Helmert2D plus slope-plane local transformation.
        /// The first three records are written before the checks for a Helmert2D position part and
        /// an Approx1D height part. A transformation that fails those checks therefore still
        /// overwrites the ellipsoid and projection records filled earlier by
        /// ExportTransformationSet.
        /// </summary>
        private static void ProcessProjectedTransformation(Localization localization, ITransformation transformation)
        {
            if (transformation == null)
            {
                return;
            }

            Helmert2D helmert2D;
            Approx1D heightTransformation;

            var transformationParam = transformation.TransformationParam;

            // Onestep / Twostep: only a 2D helmert position transformation with an Approx1D height transformation is accepted.
            if (transformationParam is ITwostep twoStepTransformation)
            {
                helmert2D = twoStepTransformation.PositionTransformation as Helmert2D;

                heightTransformation = twoStepTransformation.HeightTransformation as Approx1D;

                ProcessDatumTransformation(localization, twoStepTransformation.OriginalDatumTransformationName, twoStepTransformation.DatumTransformation as Helmert3D);

                ProcessEllipsoid(localization, twoStepTransformation.Ellipsoid);

                ProcessProjection(localization, twoStepTransformation.OriginalProjectionName, twoStepTransformation.Projection);
            }
            else
            {
                if (!(transformationParam is IOnestep onestepTransformation))
                {
                    return;
                }

                helmert2D = onestepTransformation.PositionTransformation as Helmert2D;

                heightTransformation = onestepTransformation.HeightTransformation as Approx1D;

                // One-step parameters have no ellipsoid of their own, so the record is set from
                // Ellipsoid.WGS84EllipsoidDeprecated.
                ProcessEllipsoid(localization, Ellipsoid.WGS84EllipsoidDeprecated);

                ProcessProjection(localization, onestepTransformation.OriginalProjectionName, onestepTransformation.Projection);
            }

            // The `as` casts above yield null for any other position or height parameter type; in
            // that case no local transformation is recorded.
            if (helmert2D == null)
            {
                return;
            }

            if (heightTransformation == null)
            {
                return;
            }

            // The local transformation is flagged as used only after both parts have passed the
            // type checks.
            var localTransformationUsageRecord = localization.LocalTransformationUsageRecord;
            localTransformationUsageRecord.ModelUsageKind = ModelUsageKind.Used;
            localTransformationUsageRecord.Description = transformation.Name;

            var localTransformationRecord = localization.LocalTransformationRecord;
            localTransformationRecord.TransformationKind = TransformationKind.Helmert2DSlopePlane;

            // The height transformation is converted while helmert2D still has its rotation
            // origin, because helmert2D is only replaced on the next line; swapping these steps
            // would feed the conversion the already reduced parameters.
            heightTransformation = Conversion.FromParallelToSequential(helmert2D, heightTransformation);

            helmert2D = Conversion.RemoveRotationOrigin(helmert2D);

            // The slope-plane coefficients A, B and C are stored relative to no barycentre, so
            // they are reduced first.
            heightTransformation = Conversion.RemoveBarycentre(heightTransformation);

            // If values are NaN, defaults will be set.
            localTransformationRecord.P01 = double.IsNaN(helmert2D.Shift.X) ? 0 : helmert2D.Shift.X;
            localTransformationRecord.P02 = double.IsNaN(helmert2D.Shift.Y) ? 0 : helmert2D.Shift.Y;
            localTransformationRecord.RotationH = double.IsNaN(helmert2D.Rotation) ? 0 : helmert2D.Rotation;
            localTransformationRecord.Scale = double.IsNaN(helmert2D.Scale) ? 1.0 : helmert2D.Scale;
            localTransformationRecord.A = double.IsNaN(heightTransformation.A) ? 0 : heightTransformation.A;
            localTransformationRecord.B = double.IsNaN(heightTransformation.B) ? 0 : heightTransformation.B;
            localTransformationRecord.C = double.IsNaN(heightTransformation.C) ? 0 : heightTransformation.C;

            // Must run last, because the matrix is computed from the RotationH and Scale values
            // assigned just above.
            ProcessLocalTransformationRecordRotationMatrix(localTransformationRecord);
        }

        /// <summary>
        /// Dispatches a projection parameter object to the handler for its type and records the
        /// projection name. The first matching type check wins and the method returns.
        /// </summary>
        private static void ProcessProjection(Localization localization, string name, IProjectionParam projectionParam)
        {
            if (projectionParam == null)
            {
                return;
            }

            var mapProjectionRecord = localization.MapProjectionRecord;

            // An empty name keeps whatever description the record already holds.
            if (!string.IsNullOrEmpty(name))
            {
                mapProjectionRecord.Description = name;
            }

            // Max marks the projection as unrecognised: it stays only if no handler below sets a
            // kind. ExportTransformationSet uses it to skip writing the file.
            mapProjectionRecord.ProjectionKind = ProjectionKind.Max;

            if (projectionParam is IMercator mercator)
            {
                ProcessMercator(mapProjectionRecord, mercator);
                return;
            }

            if (projectionParam is ITransverseMercator transverseMercator)
            {
                ProcessTransverseMercator(mapProjectionRecord, transverseMercator);
                return;
            }

            if (projectionParam is ILambert lambert)
            {
                ProcessLambert(mapProjectionRecord, lambert);
                return;
            }

            if (projectionParam is ILambert2 lambert2)
            {
                ProcessLambert2(mapProjectionRecord, lambert2);
                return;
            }

            if (projectionParam is ICassiniSoldner cassiniSoldner)
            {
                ProcessCassiniSoldner(mapProjectionRecord, cassiniSoldner);
                return;
            }

            if (projectionParam is IDoubleStereographic doubleStereographic)
            {
                ProcessDoubleStereographic(mapProjectionRecord, doubleStereographic);
                return;
            }

            if (projectionParam is ICustomized customized)
            {
                ProcessProjectionParam(mapProjectionRecord, customized);
                return;
            }

            if (projectionParam is IUtm utm)
            {
                ProcessUtm(mapProjectionRecord, utm);
                return;
            }

            if (projectionParam is IObliqueMercator obliqueMercator)
            {
                // Oblique Mercator parameters are accepted only when their AngleKind is Gon;
                // otherwise the kind stays Max.
                if (obliqueMercator.AngleKind != AngleKind.Gon)
                {
                    return;
                }

                ProcessObliqueMercator(mapProjectionRecord, obliqueMercator);
                return;
            }

            // Any other projection type falls through and leaves the kind at Max.
            if (projectionParam is IRectifiedSkewedOrthometric rectifiedSkewedOrthometric)
            {
                ProcessRectifiedSkewedOrthometric(mapProjectionRecord, rectifiedSkewedOrthometric);
            }
        }

        /// <summary>
        /// The null-conditional accesses forward a null projection as a null parameter, which the
        /// overload above ignores without touching the record.
        /// </summary>
        private static void ProcessProjection(Localization localization, IProjection projection)
        {
            ProcessProjection(localization, projection?.Name, projection?.ProjectionParam);
        }

        /// <summary>
        /// Maps predefined customized projections to their SBG projection kind and ellipsoid, and
        /// some cases also set fixed projection constants. A customized kind that is not listed
        /// leaves ProjectionKind at Max.
        /// </summary>
        private static void ProcessProjectionParam(MapProjectionRecord mapProjectionRecord, ICustomized projectionParam)
        {
            if (mapProjectionRecord == null)
            {
                return;
            }

            if (projectionParam == null)
            {
                return;
            }

            switch (projectionParam.ProjectionKind)
            {
                // Only the kind and ellipsoid are set here; the remaining projection fields keep
                // their current values.
                case CustomizedProjectionKind.NewZealand:
                    mapProjectionRecord.ProjectionKind = ProjectionKind.NewZeeland;
                    mapProjectionRecord.EllipsoidKind = EllipsoidKind.Hayford1910;
                    break;

                case CustomizedProjectionKind.MalayanRSO:
                    mapProjectionRecord.ProjectionKind = ProjectionKind.Malayan;
                    mapProjectionRecord.EllipsoidKind = EllipsoidKind.Everest1830ModifiedEpsg7018;
                    // Fixed constants for this projection, written exactly as they appear here.
                    mapProjectionRecord.InverseFalseEasting = -804671.299784;
                    mapProjectionRecord.InverseFalseNorthing = 0;
                    mapProjectionRecord.OriginLongitude = 1.784599160164202;
                    mapProjectionRecord.OriginLatitude = 0.06981317007977318;
                    mapProjectionRecord.Scale = 0.99984;
                    mapProjectionRecord.StandardParallel1 = -0.6453216929996687;
                    mapProjectionRecord.StandardParallel2 = -0.6453216929996687;
                    break;

                case CustomizedProjectionKind.Hungarian:
                    mapProjectionRecord.ProjectionKind = ProjectionKind.Hungarian;
                    mapProjectionRecord.EllipsoidKind = EllipsoidKind.GRS1967Epsg7036;
                    break;

                case CustomizedProjectionKind.RomaniaStereo70:
                    mapProjectionRecord.ProjectionKind = ProjectionKind.RomanianStereo70;
                    mapProjectionRecord.EllipsoidKind = EllipsoidKind.Krassowsky1940;
                    break;

                case CustomizedProjectionKind.DKs34ModifiedBornholm:
                    mapProjectionRecord.ProjectionKind = ProjectionKind.DKs34Bornholm;
                    mapProjectionRecord.EllipsoidKind = EllipsoidKind.Hayford1910;
                    // All three DKs34 variants share the scale and false easting and differ in
                    // origin longitude. The longitude is given in decimal degrees and converted
                    // with ToAngle.
                    mapProjectionRecord.Scale = 0.9996;
                    mapProjectionRecord.InverseFalseEasting = -500000.0;
                    mapProjectionRecord.OriginLongitude = 15.0.ToAngle(AngularUnit.DecimalDegrees);
                    break;

                case CustomizedProjectionKind.DKs34ModifiedJylland:
                    mapProjectionRecord.ProjectionKind = ProjectionKind.DKs34Jylland;
                    mapProjectionRecord.EllipsoidKind = EllipsoidKind.Hayford1910;
                    mapProjectionRecord.Scale = 0.9996;
                    mapProjectionRecord.InverseFalseEasting = -500000.0;
                    mapProjectionRecord.OriginLongitude = 9.0.ToAngle(AngularUnit.DecimalDegrees);
                    break;

                case CustomizedProjectionKind.DKs34ModifiedSjaelland:
                    mapProjectionRecord.ProjectionKind = ProjectionKind.DKs34Sjelland;
                    mapProjectionRecord.EllipsoidKind = EllipsoidKind.Hayford1910;
                    mapProjectionRecord.Scale = 0.9996;
                    mapProjectionRecord.InverseFalseEasting = -500000.0;
                    mapProjectionRecord.OriginLongitude = 9.0.ToAngle(AngularUnit.DecimalDegrees);
                    break;

                case CustomizedProjectionKind.SKCzechJTSK:
                    mapProjectionRecord.ProjectionKind = ProjectionKind.CzechJtsk;
                    mapProjectionRecord.EllipsoidKind = EllipsoidKind.Bessel1841;
                    break;
            }
        }

        /// <summary>
        /// Maps Mercator parameters to the record; false offsets are stored negated, for example a
        /// FalseE of 500000 becomes an InverseFalseEasting of −500000.
        /// </summary>
        private static void ProcessMercator(MapProjectionRecord mapProjectionRecord, IMercator projectionParam)
        {
            if (mapProjectionRecord == null)
            {
                return;
            }

            if (projectionParam == null)
            {
                return;
            }

            mapProjectionRecord.ProjectionKind = ProjectionKind.Mercator;

            mapProjectionRecord.InverseFalseEasting = -projectionParam.FalseE;
            mapProjectionRecord.InverseFalseNorthing = -projectionParam.FalseN;
            mapProjectionRecord.OriginLongitude = projectionParam.Lambda0;

            // Scale is fixed to 1 instead of being read from the parameters.
            mapProjectionRecord.Scale = 1;
        }

        /// <summary>
        /// Maps Cassini-Soldner parameters, including the origin latitude, and fixes the scale at
        /// 1.
        /// </summary>
        private static void ProcessCassiniSoldner(MapProjectionRecord mapProjectionRecord, ICassiniSoldner projectionParam)
        {
            if (mapProjectionRecord == null)
            {
                return;
            }

            if (projectionParam == null)
            {
                return;
            }

            mapProjectionRecord.ProjectionKind = ProjectionKind.CassiniSoldner;

            mapProjectionRecord.InverseFalseEasting = -projectionParam.FalseE;
            mapProjectionRecord.InverseFalseNorthing = -projectionParam.FalseN;
            mapProjectionRecord.OriginLongitude = projectionParam.Lambda0;

            mapProjectionRecord.OriginLatitude = projectionParam.Phi0;
            mapProjectionRecord.Scale = 1;
        }

        /// <summary>
        /// Maps double stereographic parameters, taking the scale from the parameters.
        /// </summary>
        private static void ProcessDoubleStereographic(MapProjectionRecord mapProjectionRecord, IDoubleStereographic projectionParam)
        {
            if (mapProjectionRecord == null)
            {
                return;
            }

            if (projectionParam == null)
            {
                return;
            }

            mapProjectionRecord.ProjectionKind = ProjectionKind.DoubleStereographic;

            mapProjectionRecord.InverseFalseEasting = -projectionParam.FalseE;
            mapProjectionRecord.InverseFalseNorthing = -projectionParam.FalseN;
            mapProjectionRecord.OriginLongitude = projectionParam.Lambda0;
            mapProjectionRecord.OriginLatitude = projectionParam.Phi0;
            mapProjectionRecord.Scale = projectionParam.Scale;
        }

        /// <summary>
        /// Single-parallel Lambert: Phi is stored as the first standard parallel.
        /// </summary>
        private static void ProcessLambert(MapProjectionRecord mapProjectionRecord, ILambert projectionParam)
        {
            if (mapProjectionRecord == null)
            {
                return;
            }

            if (projectionParam == null)
            {
                return;
            }

            mapProjectionRecord.ProjectionKind = ProjectionKind.LambertConic1P;

            mapProjectionRecord.InverseFalseEasting = -projectionParam.FalseE;
            mapProjectionRecord.InverseFalseNorthing = -projectionParam.FalseN;
            mapProjectionRecord.OriginLongitude = projectionParam.Lambda0;
            mapProjectionRecord.OriginLatitude = projectionParam.Phi0;
            mapProjectionRecord.StandardParallel1 = projectionParam.Phi;
            mapProjectionRecord.Scale = projectionParam.Scale;
        }

        /// <summary>
        /// Oblique Mercator is written as Hotine variant B, with the parameters' Angle stored in
        /// the StandardParallel1 field.
        /// </summary>
        private static void ProcessObliqueMercator(MapProjectionRecord mapProjectionRecord, IObliqueMercator projectionParam)
        {
            if (mapProjectionRecord == null)
            {
                return;
            }

            if (projectionParam == null)
            {
                return;
            }

            mapProjectionRecord.ProjectionKind = ProjectionKind.HotineObliqueMercatorB;
            mapProjectionRecord.InverseFalseEasting = -projectionParam.FalseE;
            mapProjectionRecord.InverseFalseNorthing = -projectionParam.FalseN;
            mapProjectionRecord.OriginLongitude = projectionParam.Lambda0;
            mapProjectionRecord.OriginLatitude = projectionParam.Phi0;
            mapProjectionRecord.StandardParallel1 = projectionParam.Angle;
            mapProjectionRecord.Scale = projectionParam.Scale;
        }

        /// <summary>
        /// Rectified skewed orthometric is written as Hotine variant A, with the parameters' Angle
        /// stored in the StandardParallel1 field.
        /// </summary>
        private static void ProcessRectifiedSkewedOrthometric(MapProjectionRecord mapProjectionRecord, IRectifiedSkewedOrthometric projectionParam)
        {
            if (mapProjectionRecord == null)
            {
                return;
            }

            if (projectionParam == null)
            {
                return;
            }

            mapProjectionRecord.ProjectionKind = ProjectionKind.HotineObliqueMercatorA;
            mapProjectionRecord.InverseFalseEasting = -projectionParam.FalseE;
            mapProjectionRecord.InverseFalseNorthing = -projectionParam.FalseN;
            mapProjectionRecord.OriginLongitude = projectionParam.Lambda0;
            mapProjectionRecord.OriginLatitude = projectionParam.Phi0;
            mapProjectionRecord.StandardParallel1 = projectionParam.Angle;
            mapProjectionRecord.Scale = projectionParam.Scale;
        }

        /// <summary>
        /// Maps general transverse Mercator parameters one to one, with false offsets negated.
        /// </summary>
        private static void ProcessTransverseMercator(MapProjectionRecord mapProjectionRecord, ITransverseMercator projectionParam)
        {
            if (mapProjectionRecord == null)
            {
                return;
            }

            if (projectionParam == null)
            {
                return;
            }

            mapProjectionRecord.ProjectionKind = ProjectionKind.TransverseMercator;

            mapProjectionRecord.InverseFalseEasting = -projectionParam.FalseE;
            mapProjectionRecord.InverseFalseNorthing = -projectionParam.FalseN;
            mapProjectionRecord.OriginLongitude = projectionParam.Lambda0;
            mapProjectionRecord.OriginLatitude = projectionParam.Phi0;
            mapProjectionRecord.Scale = projectionParam.Scale;
        }

        /// <summary>
        /// UTM is written as a transverse Mercator with fixed constants; only the zone number is
        /// taken from the parameters.
        /// </summary>
        private static void ProcessUtm(MapProjectionRecord mapProjectionRecord, IUtm projectionParam)
        {
            if (mapProjectionRecord == null)
            {
                return;
            }

            if (projectionParam == null)
            {
                return;
            }

            mapProjectionRecord.ProjectionKind = ProjectionKind.TransverseMercator;

            mapProjectionRecord.InverseFalseEasting = -500000.0;
            mapProjectionRecord.InverseFalseNorthing = -10000000.0;
            // Central meridian is derived from the zone number: zone 32 gives (32 − 1) × 6 − 177 =
            // 9 degrees, and zone 1 gives −177 degrees.
            mapProjectionRecord.OriginLongitude = ((projectionParam.ZoneNumber - 1) * 6.0 - 177.0).ToLongitude(AngularUnit.DecimalDegrees);
            mapProjectionRecord.Scale = 0.9996;
        }

        /// <summary>
        /// Two-parallel Lambert: Phi1 and Phi2 become the two standard parallels.
        /// </summary>
        private static void ProcessLambert2(MapProjectionRecord mapProjectionRecord, ILambert2 projectionParam)
        {
            if (mapProjectionRecord == null)
            {
                return;
            }

            if (projectionParam == null)
            {
                return;
            }

            mapProjectionRecord.ProjectionKind = ProjectionKind.LambertConic2P;

            mapProjectionRecord.InverseFalseEasting = -projectionParam.FalseE;
            mapProjectionRecord.InverseFalseNorthing = -projectionParam.FalseN;
            mapProjectionRecord.OriginLongitude = projectionParam.Lambda0;
            mapProjectionRecord.OriginLatitude = projectionParam.Phi0;

            mapProjectionRecord.StandardParallel1 = projectionParam.Phi1;
            mapProjectionRecord.StandardParallel2 = projectionParam.Phi2;
        }

        /// <summary>
        /// Builds and writes the localization for one set. The ellipsoid, projection, datum,
        /// projected transformation and geoid are processed in that order, so a projected
        /// transformation can overwrite values from the set's own ellipsoid, projection and datum.
        /// </summary>
        private ExportResult ExportTransformationSet(ITransformationSet transformationSet, bool hasIndividualFileName)
        {
            // Per-set names come from the set name, with characters invalid in file names replaced
            // by '_' and ".sbg" appended; for example "North/Zone" becomes "North_Zone.sbg" in the
            // output folder.
            var exportFileName = hasIndividualFileName ? Path.Combine(this.folder, FileUtils.ReplaceInvalidFileNameChars(transformationSet.Name, '_') + "." + "sbg") : this.fileName;

            // The nested initializer assigns Description on the HeaderRecord instance that the new
            // Localization already holds; it does not create a new header record.
            var localization = new Localization
            {
                HeaderRecord =
                {
                    Description = transformationSet.Name
                }
            };

            if (transformationSet.Ellipsoid != null)
            {
                ProcessEllipsoid(localization, transformationSet.Ellipsoid);
            }

            if (transformationSet.Projection != null)
            {
                ProcessProjection(localization, transformationSet.Projection);
            }

            if (transformationSet.DatumTransformation != null)
            {
                ProcessDatumTransformation(localization, transformationSet.DatumTransformation);
            }

            if (transformationSet.ProjectedTransformation != null)
            {
                ProcessProjectedTransformation(localization, transformationSet.ProjectedTransformation);
            }

            if (transformationSet.GeoidModel != null)
            {
                ProcessGeoidModel(localization, transformationSet.GeoidModel);
            }

            // A file is written only when a projection handler set a recognised kind. Sets without
            // a projection, or with an unsupported one, still yield a result, but with
            // HasDataExported false.
            var hasDataExported = localization.MapProjectionRecord.ProjectionKind != ProjectionKind.Max;

            if (hasDataExported)
            {
                localization.Write(exportFileName);
            }

            // The result always carries the target path, even when no file was written.
            var exportResult = new ExportResult(this.folder, exportFileName);
            exportResult.DataFormat = "sbg";
            exportResult.HasDataExported = hasDataExported;

            return exportResult;
        }

        private IEnumerable<ExportResult> ExportTransformationSets(IEnumerable<TransformationSet> transformationSets, bool hasIndividualFileName)
        {
            // Select is lazy, so no file is written until the sequence is enumerated; both callers
            // enumerate it at once with ToList.
            return transformationSets.Select(t => this.ExportTransformationSet(t, hasIndividualFileName));
        }
    }
}
