/*
 * Turns technical points and free codes into column-keyed string dictionaries, wrapped in
 * AsciiExportData together with the template. ExportTechnicalPoint forwards to ExportData with no
 * calculation options. ExportData fills identity, role and time, then lets the template's datum
 * and coordinate system pick which Set helpers write position and deviation columns. Last, it
 * writes heights and, when a query cache exists, the target height.
 */
namespace Alrinor.Sprout.Data.Ascii.Export
{
    using System.Collections.Generic;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// The rows of the export: the point's id, role, annotations, time and target height, and its position and
    /// standard deviations in the template's datum and coordinate system.
    /// </summary>
    internal sealed partial class AsciiExportDataProvider
    {
        public IAsciiExportData ExportTechnicalPoint(ITechnicalPoint tp, bool isPreview, IFeature feature, int featureIndex)
        {
            return this.ExportData(tp, GeometryCalculationPointOptions.None, isPreview);
        }

        public IAsciiExportData ExportData(ITechnicalPoint tp, GeometryCalculationPointOptions options, bool isPreview, List<IPoint3> rolePoints = null)
        {
            // Indexer initializers overwrite on a repeated key instead of throwing, as Add would.
            var list = new Dictionary<ColumnContentKind, string>
            {
                [ColumnContentKind.PointId] = tp.PointId(),
                [ColumnContentKind.PointRole] = EnumTranslationProvider.GetTranslation(tp.PointRole),
                [ColumnContentKind.DateTime] = new DateTimeFormatter(this.dateTimeFormat).ToString(tp.DateTime, this.dateTimeFormat),
            };
            // Without Info the annotation columns are absent, not empty; with Info a null becomes
            // an empty string, so Annotation1 "A" with the rest null gives "A", "", "", "".
            if (tp.Info != null)
            {
                list[ColumnContentKind.Annotation1] = tp.Info.Annotation1 ?? string.Empty;
                list[ColumnContentKind.Annotation2] = tp.Info.Annotation2 ?? string.Empty;
                list[ColumnContentKind.Annotation3] = tp.Info.Annotation3 ?? string.Empty;
                list[ColumnContentKind.Annotation4] = tp.Info.Annotation4 ?? string.Empty;
            }

            var position = this.CreateExtendedPosition(tp);
            var quality = position.Quality;
            // In WGS84, every coordinate system other than Cartesian takes the ellipsoidal branch
            // and writes both the 2D and the 1D columns.
            if (this.template.GeodeticDatumKind == GeodeticDatumKind.WGS84)
            {
                if (this.template.CoordinateSystemKind == CoordinateSystemKind.Cartesian)
                {
                    this.SetWgs84CartesianPositionValues(list, position.WGS84CartesianPosition);
                    // Standard deviations are written only when the position carries quality.
                    if (quality != null)
                    {
                        this.SetWgs84CartesianStandardDeviationValues(list, quality);
                    }
                }
                else
                {
                    this.SetWgs84EllipsoidalPosition2DValues(list, position.WGS84EllipsoidalPosition);
                    this.SetWgs84EllipsoidalPosition1DValues(list, position.WGS84EllipsoidalPosition);
                    if (quality != null)
                    {
                        this.SetWgs84EllipsoidalStandardDeviation2DValues(list, quality);
                        this.SetWgs84EllipsoidalStandardDeviation1DValues(list, quality);
                    }
                }
            }
            else if (this.template.CoordinateSystemKind == CoordinateSystemKind.Cartesian)
            {
                this.SetLocalCartesianPositionValues(list, position.LocalCartesianPosition);
                if (quality != null)
                {
                    this.SetLocalCartesianStandardDeviationValues(list, quality);
                }
            }
            else if (this.template.CoordinateSystemKind == CoordinateSystemKind.Ellipsoidal)
            {
                this.SetLocalEllipsoidalPositionValues(list, position.LocalEllipsoidalPosition);
                this.SetLocalEllipsoidalStandardDeviationValues(list, quality);
            }
            else
            {
                // In a local datum, any kind other than Cartesian or Ellipsoidal is written as
                // grid values.
                this.SetLocalGridPositionValues(list, position.LocalGridPosition);
                this.SetLocalGridStandardDeviationValues(list, quality);
            }

            // Height columns are attempted for every datum and coordinate system.
            this.SetLinearValue(list, position.OrthometricHeight, ColumnContentKind.OrthometricHeight);
            this.SetLinearValue(list, position.EllipsoidalHeight, ColumnContentKind.EllipsoidalHeight);
            this.SetLinearValue(list, position.GeoidSeparation, ColumnContentKind.GeoidSeparation);
            // The target height needs the query cache; without it the column stays unset.
            if (this.DataContext.QueryCache != null)
            {
                this.SetLinearValue(list, this.GetTargetHeight(tp), ColumnContentKind.TargetHeight);
            }

            // The second dictionary is always empty here.
            return new AsciiExportData(list, new Dictionary<string, string>(), this.template);
        }

        public IAsciiExportData ExportFreeCode(IFreeCode freeCode, bool isPreview)
        {
            // A free code fills only its name and time; without a representation the name is
            // empty.
            var list = new Dictionary<ColumnContentKind, string>
            {
                [ColumnContentKind.FreeCodeName] = freeCode.Representation()?.Label ?? string.Empty,
                [ColumnContentKind.DateTime] = new DateTimeFormatter(this.dateTimeFormat).ToString(freeCode.AbsoluteDateTime(), this.dateTimeFormat),
            };
            return new AsciiExportData(list, new Dictionary<string, string>(), this.template);
        }
    }
}
