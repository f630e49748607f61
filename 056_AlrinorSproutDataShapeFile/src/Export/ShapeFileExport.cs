namespace Alrinor.Sprout.Data.ShapeFile.Export
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Data.ShapeFile.DBase;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Properties;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using DotSpatial.Projections;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using NLog;
    using Feature = Alrinor.Sprout.Dom.Features.Feature;


    /// <summary>
    /// Class that supports export of SHP files.
    /// </summary>
    internal partial class ShapeFileExport
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The coordinate order.
        /// </summary>
        private readonly CoordinateOrder coordinateOrder;

        /// <summary>
        /// The field descriptors.
        /// </summary>
        private readonly IDictionary<Tuple<Type, string, CodeKind>, IEnumerable<DbaseFieldDescriptor>> fieldDescriptors;

        /// <summary>
        /// The mapping of points to images.
        /// </summary>
        private readonly Lazy<IDictionary<string, EntitySet<Image>>> pointIdToImage;

        /// <summary>
        /// The shape file to export.
        /// </summary>
        private readonly Alrinor.Sprout.Data.ShapeFile.Base.ShapeFile shapeFile;

        /// <summary>
        /// The shape file export options.
        /// </summary>
        private readonly IShapeFileExportOptions shapeFileExportOptions;

        /// <summary>
        /// The transformation set provider.
        /// </summary>
        private readonly ITransformationSetProvider transformationSetProvider;

        /// <summary>
        /// The unit settings.
        /// </summary>
        private readonly IUnitSettings unitSettings;

        /// <summary>
        /// The code lookup table.
        /// </summary>
        private CodeLookupTable codeLookupTable;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeFileExport"/> class.
        /// </summary>
        /// <param name="shapeFile">
        /// The shape file to export.
        /// </param>
        public ShapeFileExport(Alrinor.Sprout.Data.ShapeFile.Base.ShapeFile shapeFile)
        {
            // Field descriptors are cached per entity type, code name and code kind so that each
            // layer builds its DBF columns once; it is filled before the null check and stays
            // empty if the constructor throws.
            this.fieldDescriptors = new Dictionary<Tuple<Type, string, CodeKind>, IEnumerable<DbaseFieldDescriptor>>();

            if (shapeFile == null)
            {
                throw new ArgumentNullException(Strings.shapeFile);
            }

            this.shapeFile = shapeFile;

            // Project settings may be absent; the unit settings then fall back to a default
            // UnitSettings and the coordinate order to the enum's default value, so the export
            // never fails for want of settings.
            var localSettings = (ProjectSettings)shapeFile.DataContext.ProjectSettings;
            this.transformationSetProvider = shapeFile.DataContext.TransformationSetProvider;
            this.unitSettings = localSettings?.UnitSettings ?? new UnitSettings();
            this.coordinateOrder = localSettings?.CoordinateSystemSettings?.CoordinateOrder ?? default(CoordinateOrder);
            // Without stored options a fresh ShapeFileExportOptions is used, so the flags read in
            // Export always have a value.
            this.shapeFileExportOptions = shapeFile.DataContext.Options as IShapeFileExportOptions ?? new ShapeFileExportOptions();

            // get mapping of points to images
#if OTHER_DOMAIN_VERSION
            this.pointIdToImage = new Lazy<IDictionary<string, EntitySet<Image>>>(() =>
                (from image in this.DataContext.Get<Image>()
                 from pointId in image.ConstructionPoints.OfType<IWorkingPoint>().Select(x => x.Id)
                 group image by pointId).ToDictionary(g => g.Key, g => new EntitySet<Image>(g)));
#else
            this.pointIdToImage = new Lazy<IDictionary<string, EntitySet<Image>>>(this.GetImages);
#endif
        }

        /// <summary>
        /// Gets the area unit for all size properties.
        /// </summary>
        /// <value>
        /// The area unit.
        /// </value>
        public AreaUnit AreaUnit => this.unitSettings.AreaUnit;

        /// <summary>
        /// Gets the underlying data context.
        /// </summary>
        public DataContext DataContext => (DataContext)this.shapeFile.DataContext;

        /// <summary>
        /// Gets the entire file name, including the extension without any path information.
        /// </summary>
        /// <value>
        /// The file name.
        /// </value>
        public string FileName => this.shapeFile.FileName;

        /// <summary>
        /// Gets the folder containing the file.
        /// </summary>
        /// <value>
        /// The folder.
        /// </value>
        public string Folder => this.shapeFile.Folder;

        /// <summary>
        /// Gets the angular unit for latitude and longitude.
        /// </summary>
        /// <value>
        /// The angular unit.
        /// </value>
        public AngularUnit LatLongUnit => this.unitSettings.AngularUnit;

        /// <summary>
        /// Gets the linear unit for all linear values, such as positions (Easting, Northing, Height) and slope distance.
        /// </summary>
        /// <value>
        /// The linear unit.
        /// </value>
        public Alrinor.Sprout.Math.Units.LinearUnit LinearUnit => this.unitSettings.DistanceUnit;

        /// <summary>
        /// Does an export of all reasonable geometry to an ESRI shape file.
        /// </summary>
        /// <returns>
        /// Returns the export result of this export operation.
        /// </returns>
        public ExportResult Export()
        {
            // The returned result describes the whole export; every non-null layer result is
            // attached below as an aggregated child, and it stays unaggregated when nothing was
            // written.
            ExportResult result = new ExportResult(this.Folder, this.FileName);
#if OTHER_DOMAIN_VERSION
            result.Description = this.DataContext.GetText(XYZText.Lines);
#endif
            // The catalog operation unit is taken first and disposed at the end of the export;
            // First throws if the data context offers none, so a context without a catalog unit
            // cannot be exported.
            using (var catalogOperationUnit = (ICatalogOperationUnit)this.DataContext.Catalog.BeginRead())
            {
                // The code lookup table is optional; when the catalog has none it stays null and
                // every later use must tolerate that.
                this.codeLookupTable = catalogOperationUnit.Get<CodeLookupTable>().FirstOrDefault();
                this.codeLookupTable?.Synchronize();

                List<ExportResult> exportResults = new List<ExportResult>();
                if (this.shapeFileExportOptions.IncludePoints)
                {
                    exportResults.AddRange(this.ExportTechnicalPoints(catalogOperationUnit));
                }

                // Lines, alignments and polygons share one option, so turning off lines also drops
                // alignments and polygons.
                if (this.shapeFileExportOptions.IncludeLinesAreas)
                {
                    exportResults.AddRange(this.ExportLines(catalogOperationUnit));
                    exportResults.AddRange(this.ExportAlignments());
                    exportResults.AddRange(this.ExportPolygons(catalogOperationUnit));
                }

                // Layer exporters may return null entries, for example when there is nothing of a
                // kind to write; those are skipped rather than reported.
                foreach (var exportResult in exportResults.Where(x => x != null))
                {
                    // The aggregate list is created only when the first real result arrives, so an
                    // export that wrote nothing keeps AggregatedExportResults null.
                    if (result.AggregatedExportResults == null)
                    {
                        result.AggregatedExportResults = new List<ExportResult>();
                    }

                    result.AggregatedExportResults.Add(exportResult);
                    result.HasDataExported |= exportResult.HasDataExported;
#if OTHER_DOMAIN_VERSION
                    result.IsAggregated = true;
#endif
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a <see cref="DbaseFieldDescriptor"/> with the given values.
        /// </summary>
        /// <param name="name">
        /// The name for the field in the DBF file.
        /// </param>
        /// <param name="attributeType">
        /// The code attribute type; <see cref="CodeAttributeType.WholeNumber"/> and <see cref="CodeAttributeType.RealNumber"/> give numeric fields, all other types give text fields.
        /// </param>
        /// <returns>
        /// Returns a <see cref="DbaseFieldDescriptor"/> with the given values.
        /// </returns>
        private static DbaseFieldDescriptor GetCodeAttributesFieldDescriptor(object name, CodeAttributeType attributeType)
        {
            char type;
            byte length;
            byte decimalPlaces;
            switch (attributeType)
            {
                // Text is the fallback for every attribute type not listed, with the 254-character
                // dBase maximum for a character field.
                default:
                    type = 'C';
                    length = 254;
                    decimalPlaces = 0;
                    break;

                case CodeAttributeType.Int:
                    type = 'N';
                    // A width of 10 holds any positive 32-bit whole number, which has at most 10
                    // digits; a negative one at the lower bound needs one more place for the sign.
                    length = 10;
                    decimalPlaces = 0;
                    break;

                case CodeAttributeType.Real:
                    type = 'N';
                    // A width of 18 with 8 decimals leaves 9 places before the point once the
                    // decimal point is counted, e.g. 123456789.12345678.
                    length = 18;
                    decimalPlaces = 8;
                    break;
            }

            return new DbaseFieldDescriptor
            {
                Name = DbaseFieldDescriptor.DbaseFieldDescriptorNameRegex.Replace((string)name, Strings.checkFieldName),
                DbaseType = type,
                Length = length,
                DecimalCount = decimalPlaces
            };
        }

        /// <summary>
        /// Gets the code instance from the given feature.
        /// Returns only the first one if multiple ones are available.
        /// </summary>
        /// <param name="feature">
        /// The feature.
        /// </param>
        /// <param name="codeKind">
        /// Returns the code kind of the entity that provides the code instance.
        /// Returns <see cref="CodeKind.Undefined"/> if <code>null</code> is returned.
        /// </param>
        /// <returns>
        /// The code instance if one is found, otherwise <code>null</code> is returned.
        /// </returns>
        private static ICodeInstance GetCodeInstance(object feature, out CodeKind codeKind)
        {
            ICodeInstance result = null;
            codeKind = CodeKind.Undefined;

            if (feature == null)
            {
                return null;
            }

            // The feature's own code comes first and its CodeKind is reported with it; only when
            // it has no code instances is the first technical construction point on its shape
            // asked instead.
            var iFeature = feature as IFeature;
            if (iFeature?.CodeInstances != null && iFeature.CodeInstances.Any())
            {
                result = iFeature.CodeInstances.FirstOrDefault();
                if (result != null)
                {
                    codeKind = iFeature.CodeKind();
                    return result;
                }
            }

            var shape = (feature as IContainsShape)?.Shape;
            var position = shape?.GetConstructionVertices().OfType<ITechnicalPoint>().FirstOrDefault();
            if (position != null)
            {
#if OTHER_DOMAIN_VERSION
                var point = (position as IPositionValue<IPoint>)?.Value;
#else
                var point = position.AbstractPoint;
#endif
                // A construction vertex that is not a point value ends the lookup with null rather
                // than trying further vertices.
                if (point == null)
                {
                    return null;
                }

                result = point.CodeInstances?.FirstOrDefault();
                if (result != null)
                {
                    // A code taken from the point is reported as ConstructionPoint, so callers can
                    // tell inherited codes from the feature's own.
                    codeKind = CodeKind.ConstructionPoint;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the full file name (path + filename + extension).
        /// </summary>
        /// <param name="fileName">The file name without extension.</param>
        /// <param name="path">The path to the file.</param>
        /// <param name="extension">The file extension.</param>
        /// <returns>The full file name.</returns>
        private static string GetFullFilePath(object fileName, object path, object extension)
        {
            // The extension is appended as given, so it must carry its own leading dot, e.g.
            // "roads" and ".shp" give "roads.shp".
            return Path.Combine((string)path, $"{fileName}{extension}");
        }
    }
}
