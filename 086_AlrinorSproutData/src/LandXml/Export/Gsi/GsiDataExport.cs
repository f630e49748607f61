/*
 * Exports project data to a GSI text file in two stages: the catalog is first written as an
 * interim LandXML file inside a randomly named subfolder, and an embedded XSLT stylesheet then
 * turns that LandXML into the .gsi output. Before the first stage, when the project has unit
 * settings, the data context is rebuilt so that its project settings report metres with fixed
 * precisions, where the distance precision depends on the chosen GSI format. The GSI options drive
 * the stylesheet through parameters built by GetXsltArgumentList. Its content lists come from the
 * user's choices or from per-record defaults, and ToContentValue turns them into word strings.
 * After the transform step the interim folder is deleted, and the outcome, including any caught
 * exception, is returned in an ExportResult.
 */
namespace Alrinor.Sprout.Data.LandXml.Export.Gsi
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Xsl;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;

    using Resources = Alrinor.Sprout.Data.LandXml.Properties.Resources;

    #endregion

    [SproutDataExport("GSI", 1)]
    internal sealed class GsiDataExport : LandXmlDataExport
    {
        #region Properties

        public override string DisplayName
        {
            get
            {
                return Resources.SupportedFileTypeGSI;
            }
        }

        public override string Name
        {
            get
            {
                return "GSI";
            }
        }

        public override int OrderIndex
        {
            get
            {
                return 11;
            }
        }

        public override SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // A new array is built on each get, so a caller that changes it doesn't affect
                // later reads.
                return new[] { new SupportedFileType("GSI", ".gsi") };
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Exceptions raised while checking the catalog, writing the LandXML or running the
        /// transform are stored on the returned result rather than thrown. Exceptions from creating
        /// the interim folder are not caught here.
        /// </summary>
        public override ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            var dataContext = context;
            // Options that are not IGsiExportOptions, or are null, fall back to a default
            // GsiExportOptions. They are captured here because the context's Options are
            // overwritten for the LandXML stage and restored only before the transform.
            var gsiExportOptions = dataContext.Options as IGsiExportOptions ?? new GsiExportOptions();
            // This original unit set, not the rebuilt one, is what later feeds DISTANCE_ACCURACY
            // and HANGLE_UNIT to the stylesheet.
            var unitSettings = dataContext.ProjectSettings?.UnitSettings ?? new UnitSettings();

            // The context is rebuilt only when the project has unit settings. Otherwise the
            // caller's own context is used, so the Options assignments below change the caller's
            // context directly.
            if (dataContext.ProjectSettings?.UnitSettings != null)
            {
                // Each dependency is wrapped in a Lazy that reads from the original context, so it
                // is only fetched when the rebuilt context first asks for it. ProjectSettings is
                // the only one given a different value.
                var updatedDataContext = new DataContext(
                    new Lazy<Session>(() => context.Session),
                    new Lazy<IPersistenceCatalog>(() => context.Catalog),
                    new Lazy<IQueryCache>(() => context.QueryCache),
                    new Lazy<ObjectReferenceResolver>(() => context.Resolver),
                    new Lazy<CodeLookupTable>(() => context.CodeLookupTable),
                    new Lazy<CodeInfoFactory>(() => context.CodeInfoFactory),
                    new Lazy<EntityNameBuilder>(() => context.EntityNameBuilder),
                    new Lazy<EntityRepresentationProvider>(() => context.EntityRepresentationProvider),
                    new Lazy<LayerFactory>(() => context.LayerFactory),
                    new Lazy<LevelSettings>(() => context.LevelSettings),
                    new Lazy<ShapeStyleFactory>(() => context.ShapeStyleFactory),
                    new Lazy<ITransformationSetProvider>(() => context.TransformationSetProvider),
                    new Lazy<OrdinateProvider>(() => context.OrdinateProvider),
                    new Lazy<PredefinedLayers>(() => context.PredefinedLayers),
                    new Lazy<PredefinedOverlays>(() => context.PredefinedOverlays),
                    new Lazy<StakeoutSettings>(() => context.StakeoutSettings),
                    new Lazy<TPSSettings>(() => context.TPSSettings),
                    new Lazy<GNSSSettings>(() => context.GNSSSettings),
                    new Lazy<ProjectSettings>(() =>
                    {
#pragma warning disable 618
                        var projectSettings = new ProjectSettings(context.ProjectSettings);
#pragma warning restore 618
                        // Angles keep the project's unit at 4 decimals, while distances are forced
                        // to metres. Format16 gets 6 distance decimals and any other format gets
                        // 4, so Format8 or Format16PowerSearch give 4.
                        projectSettings.UnitSettings = new UnitSettings
                        {
                            AngularUnit = unitSettings.AngularUnit,
                            AngularUnitPrecision = 4,
                            DistanceUnit = LinearUnit.Meter,
                            DistanceUnitPrecision =
                                gsiExportOptions.FormatKind == GsiFormatKind.Format16 ? 6 : 4,
                        };
                        return projectSettings;
                    }),
                    new Lazy<AdjustmentSettings>(() => context.AdjustmentSettings),
                    new Lazy<InfrastructureSettings>(() => context.InfrastructureSettings),
                    new Lazy<CutFillMapSettings>(() => context.CutFillMapSettings),
                    new Lazy<CogoSettings>(() => context.CogoSettings),
                    new Lazy<IProjectMetadata>(() => context.ProjectMetadata),
                    context.ApplicationInformation);

                // These members are not passed to the constructor, so they are copied over by
                // hand. Without them the caller's audit hook, filters and options would be missing
                // from the rebuilt context.
                updatedDataContext.CreateExportAuditLogEntry = dataContext.CreateExportAuditLogEntry;
                updatedDataContext.ObjectReferenceFilter = dataContext.ObjectReferenceFilter;
                updatedDataContext.EntityFilter = dataContext.EntityFilter;
                updatedDataContext.Options = dataContext.Options;
                dataContext = updatedDataContext;
            }

            // The random subfolder keeps the interim XML apart from files already in the target
            // folder. The XML takes the output's base name with an .xml extension, so "site.gsi"
            // becomes "site.xml".
            var directory = Directory.CreateDirectory(Path.Combine(folder, Path.GetRandomFileName()));
            var interimFileName = Path.Combine(directory.FullName, Path.GetFileNameWithoutExtension(fileName) + ".xml");

            // The result names the .gsi file in the target folder before anything is written. It
            // carries that name even on the early return or after a failure.
            var exportCatalog = new ExportResult(folder, Path.ChangeExtension(fileName, ".gsi"));
            exportCatalog.DataFormat = "GSI";

            try
            {
                // A read unit checks whether the catalog holds any instance of the exportable
                // types. If none exists, the result is returned at once without HasDataExported
                // being set and without any file being written, and the outer finally still runs.
                using (var operationScope = (ICatalogOperationUnit)((ICatalogOperationUnitProvider)dataContext.Catalog).BeginRead())
                {
                    // ExportableTypes are mapped through the type metadata to their DOM types,
                    // which is the form the catalog query takes.
                    if (!operationScope.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
                    {
                        return exportCatalog;
                    }
                }

                var file = LandXmlFile.New(Path.GetFileName(interimFileName), Path.GetDirectoryName(interimFileName), HeXmlVersion.V19);
                try
                {
                    // For this stage the GSI options are swapped for fixed LandXML options. Closed
                    // shapes are written as 3D polylines and splines as polylines, codes are
                    // always written, and alignments, infrastructures and material surfaces are
                    // left out.
                    dataContext.Options = new LandXmlExportOptions()
                    {
                        ClosedGeometryExportKind = ShapeKind.PolyLine3D,
                        IncludeAlignments = false,
                        IncludeInfrastructures = false,
                        IncludeMaterialSurfaces = false,
                        ExportCodeKind = ExportCodeKind.Always,
                        SurveyHeaderName = null,
                        UseOnlyHighestPointRole = false,
                        SplineExportKind = ShapeKind.Polyline,
                        SimplifyGeometry = false,
                        UseSinglmiviLorHeaderName = false,
                    };

                    // The transform step below runs only when this is true.
                    exportCatalog.HasDataExported = file.Export(dataContext);
                }
                finally
                {
                    if (file != null)
                    {
                        file.Dispose();
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure here is kept on the result, which also stops the transform step from
                // running.
                exportCatalog.Exception = exception;
            }
            finally
            {
                // The gatherer is cleared whether the export ran, returned early or failed. In the
                // rebuilt context, Catalog resolves through its Lazy to the original catalog.
                var provider = (ICatalogOperationUnitProvider)dataContext.Catalog;
                provider.Gatherer = null;
            }

            // Both conditions are needed: an empty export or a caught exception leaves the interim
            // file absent or incomplete.
            if (exportCatalog.HasDataExported && exportCatalog.Exception == null)
            {
                // From here on the context carries the GSI options again, including when it is
                // passed to CreateAuditLogEntry.
                dataContext.Options = gsiExportOptions;

                var transform = new XslCompiledTransform();
                var resolver = new XmlUrlResolver();
                // Flags, content lists and unit parameters are fixed here from the captured GSI
                // options and the original unit settings.
                var xsltArgumentList = GetXsltArgumentList(gsiExportOptions, unitSettings);

                try
                {
                    // The path is built the same way as the name in the result, combining folder
                    // and file name and then forcing the .gsi extension.
                    var gsiFileName = Path.ChangeExtension(Path.Combine(folder, fileName), ".gsi");
                    // The stylesheet is an embedded resource. If it is missing, the
                    // InvalidOperationException is caught below and stored on the result.
                    using (var stream = typeof(GsiDataExport).Assembly.GetManifestResourceStream("Alrinor.Sprout.Data.LandXml.Export.Gsi.LandXmlToGsi.xslt"))
                    {
                        if (stream == null)
                        {
                            throw new InvalidOperationException();
                        }

                        using (var reader = XmlReader.Create(stream))
                        {
                            using (var writer = new StreamWriter(gsiFileName))
                            {
                                // TrustedXslt enables the document() function and embedded script
                                // for this stylesheet, and the resolver serves any URIs it loads.
                                transform.Load(reader, XsltSettings.TrustedXslt, resolver);
                                // The interim file is read by path, so the transform must finish
                                // before the folder is deleted below.
                                transform.Transform(interimFileName, xsltArgumentList, writer);
                            }
                        }
                    }

                    // The audit entry is written only after the transform has completed without
                    // throwing.
                    ExportResult.CreateAuditLogEntry(dataContext, exportCatalog);
                }
                catch (Exception e)
                {
                    exportCatalog.Exception = e;
                }
            }

            // Deletes the interim folder and its contents recursively, after both stages whether
            // they succeeded or failed.
            if (directory.Exists)
            {
                directory.Delete(true);
            }

            return exportCatalog;
        }

        /// <summary>
        /// The custom list is used when it is non-null and has entries, and the defaults are used
        /// otherwise. A custom list whose entries are all inactive therefore yields an empty
        /// string, not the defaults. Active entries are mapped, null or empty values are dropped,
        /// and the rest are joined with single spaces. With the technical-point defaults the result
        /// is "41...6 11... 81.. 82.. 83.. 41.".
        /// </summary>
        private static string GetContent(List<GsiExportContent> defaultContent, List<GsiExportContent> customContent)
        {
            var gsiExportContents = (customContent == null || customContent.Count == 0) ? defaultContent : customContent;
            return string.Join(
                " ",
                gsiExportContents
                    .Where(c => c.IsActive)
                    .Select(ToContentValue)
                    .WhereNotNullOrEmpty());
        }

        /// <summary>
        /// The order of entries in each default list sets the order of the words in the joined
        /// string.
        /// </summary>
        private static List<GsiExportContent> GetDefaultTechnicalPointGsiContent()
        {
            return new List<GsiExportContent>()
                   {
                       new GsiExportContent(GsiContentKind.Code, true),
                       new GsiExportContent(GsiContentKind.Pid, true),
                       new GsiExportContent(GsiContentKind.X, true),
                       new GsiExportContent(GsiContentKind.Y, true),
                       new GsiExportContent(GsiContentKind.H, true),
                       new GsiExportContent(GsiContentKind.SearchResult, true),
                   };
        }

        /// <summary>
        /// These defaults are for instrument setups; compared with technical points they add
        /// StationID and InstrumentHeight and drop SearchResult.
        /// </summary>
        private static List<GsiExportContent> GetDefaultTPSInstrumentSetupGsiContent()
        {
            return new List<GsiExportContent>()
                   {
                       new GsiExportContent(GsiContentKind.Code, true),
                       new GsiExportContent(GsiContentKind.Pid, true),
                       new GsiExportContent(GsiContentKind.StationID, true),
                       new GsiExportContent(GsiContentKind.X, true),
                       new GsiExportContent(GsiContentKind.Y, true),
                       new GsiExportContent(GsiContentKind.H, true),
                       new GsiExportContent(GsiContentKind.InstrumentHeight, true),
                   };
        }

        /// <summary>
        /// These defaults are for measurements; this is the longest list, with angles, distances,
        /// height and target entries, coordinates and a time stamp.
        /// </summary>
        private static List<GsiExportContent> GetDefaultTPSMeasurementGsiContent()
        {
            return new List<GsiExportContent>()
                   {
                       new GsiExportContent(GsiContentKind.Code, true),
                       new GsiExportContent(GsiContentKind.Pid, true),
                       new GsiExportContent(GsiContentKind.HorzAngle, true),
                       new GsiExportContent(GsiContentKind.VertAngle, true),
                       new GsiExportContent(GsiContentKind.SlopeDist, true),
                       new GsiExportContent(GsiContentKind.Accuracy, true),
                       new GsiExportContent(GsiContentKind.PlusCenter, true),
                       new GsiExportContent(GsiContentKind.TargetHeight, true),
                       new GsiExportContent(GsiContentKind.Target, true),
                       new GsiExportContent(GsiContentKind.SearchResult, true),
                       new GsiExportContent(GsiContentKind.X, true),
                       new GsiExportContent(GsiContentKind.Y, true),
                       new GsiExportContent(GsiContentKind.H, true),
                       new GsiExportContent(GsiContentKind.TimeStamp, true),
                   };
        }

        /// <summary>
        /// These defaults are for setup observations; they match the measurement list up to Target,
        /// with no SearchResult, coordinates or time stamp.
        /// </summary>
        private static List<GsiExportContent> GetDefaultTPSSetupObservationGsiContent()
        {
            return new List<GsiExportContent>()
                   {
                       new GsiExportContent(GsiContentKind.Code, true),
                       new GsiExportContent(GsiContentKind.Pid, true),
                       new GsiExportContent(GsiContentKind.HorzAngle, true),
                       new GsiExportContent(GsiContentKind.VertAngle, true),
                       new GsiExportContent(GsiContentKind.SlopeDist, true),
                       new GsiExportContent(GsiContentKind.Accuracy, true),
                       new GsiExportContent(GsiContentKind.PlusCenter, true),
                       new GsiExportContent(GsiContentKind.TargetHeight, true),
                       new GsiExportContent(GsiContentKind.Target, true),
                   };
        }

        /// <summary>
        /// All parameters are added with an empty namespace URI. The options object is cast to
        /// IGsiExportOptions on each use, so any other type throws InvalidCastException. The caller
        /// always passes an IGsiExportOptions.
        /// </summary>
        private static XsltArgumentList GetXsltArgumentList(object gsiExportOptions, IUnitSettings unitSettings)
        {
            var xsltArgumentList = new XsltArgumentList();

            string powerSearch;
            var formatKind = ((IGsiExportOptions)gsiExportOptions).FormatKind;
            // Format8 and Format16PowerSearch each get their own value. Any other kind, Format16
            // included, sends an empty string.
            switch (formatKind)
            {
                case GsiFormatKind.Format8:
                    powerSearch = "?WI 11 ";
                    break;
                case GsiFormatKind.Format16PowerSearch:
                    powerSearch = "/ADVSKIP";
                    break;
                default:
                    powerSearch = string.Empty;
                    break;
            }

            // Each record kind's content parameter falls back to that kind's own default list when
            // its custom list is null or empty.
            xsltArgumentList.AddParam("TP_CONTENT", string.Empty, GetContent(GetDefaultTechnicalPointGsiContent(), ((IGsiExportOptions)gsiExportOptions).TechnicalPointContent));
            xsltArgumentList.AddParam("SETUP_CONTENT", string.Empty, GetContent(GetDefaultTPSInstrumentSetupGsiContent(), ((IGsiExportOptions)gsiExportOptions).TPSInstrumentSetupContent));
            xsltArgumentList.AddParam("SETUP_OBSERVATION_CONTENT", string.Empty, GetContent(GetDefaultTPSSetupObservationGsiContent(), ((IGsiExportOptions)gsiExportOptions).TPSSetupObservationContent));
            xsltArgumentList.AddParam("OBSERVATION_CONTENT", string.Empty, GetContent(GetDefaultTPSMeasurementGsiContent(), ((IGsiExportOptions)gsiExportOptions).TPSMeasurementContent));
            // This is the project's original distance precision as an integer, not the 4 or 6 set
            // in the rebuilt context.
            xsltArgumentList.AddParam("DISTANCE_ACCURACY", string.Empty, unitSettings.DistanceUnitPrecision);
            xsltArgumentList.AddParam("POWER_SEARCH", string.Empty, powerSearch);
            xsltArgumentList.AddParam("RECORD_EOR", string.Empty, "?C41");
            xsltArgumentList.AddParam("RECORD_SEPARATOR", string.Empty, "?C41");
            xsltArgumentList.AddParam("RECORD_NUMBERING", string.Empty, "?C41");

            xsltArgumentList.AddParam("HANGLE_UNIT", string.Empty, unitSettings.AngularUnit);
            // Version1 gives 8 and any other version gives 16.
            xsltArgumentList.AddParam("VANGLE_FORMAT", string.Empty, ((IGsiExportOptions)gsiExportOptions).VersionKind == GsiVersionKind.Version1 ? 8 : 16);
            xsltArgumentList.AddParam("INCLUDE_CODING_SIGN", string.Empty, ((IGsiExportOptions)gsiExportOptions).IncludeSignOfCodingInformation ? "?C41" : "?C40");
            xsltArgumentList.AddParam("DISTANCE_MODE", string.Empty, ((IGsiExportOptions)gsiExportOptions).AdjustSlopeDistanceByGeometricPpm ? "?C41" : "?C40");

            // PointRoleCategories must not be null, since every flag below reads it. HAS_STATION
            // depends on whether the list is empty, while the other flags depend on whether it
            // contains a specific category.
            xsltArgumentList.AddParam("HAS_STATION", string.Empty, (((IGsiExportOptions)gsiExportOptions).PointRoleCategories.Count == 0) ? "?C41" : "?C40");
            xsltArgumentList.AddParam("HAS_TARGET", string.Empty, ((IGsiExportOptions)gsiExportOptions).PointRoleCategories.Contains(PointRoleCategory.Target) ? "?C41" : "?C40");
            xsltArgumentList.AddParam("HAS_PLUS_CENTER", string.Empty, ((IGsiExportOptions)gsiExportOptions).PointRoleCategories.Contains(PointRoleCategory.PlusCenter) ? "?C41" : "?C40");
            xsltArgumentList.AddParam("HAS_ACCURACY", string.Empty, ((IGsiExportOptions)gsiExportOptions).PointRoleCategories.Contains(PointRoleCategory.Accuracy) ? "?C41" : "?C40");
            xsltArgumentList.AddParam("HAS_INSTRUMENT_HEIGHT", string.Empty, ((IGsiExportOptions)gsiExportOptions).PointRoleCategories.Contains(PointRoleCategory.InstrumentalHeight) ? "?C41" : "?C40");
            xsltArgumentList.AddParam("HAS_TARGET_HEIGHT", string.Empty, ((IGsiExportOptions)gsiExportOptions).PointRoleCategories.Contains(PointRoleCategory.TargetHeight) ? "?C41" : "?C40");
            // This flag takes the first value only when both height categories are present.
            xsltArgumentList.AddParam("HAS_INSTRUMENT_HEIGHT_AND_TARGET_HEIGHT", string.Empty, ((IGsiExportOptions)gsiExportOptions).PointRoleCategories.Contains(PointRoleCategory.InstrumentalHeight) && ((IGsiExportOptions)gsiExportOptions).PointRoleCategories.Contains(PointRoleCategory.TargetHeight) ? "?C41" : "?C40");
            xsltArgumentList.AddParam("ALTERNATIVE_FACE", string.Empty, ((IGsiExportOptions)gsiExportOptions).PointRoleCategories.Contains(PointRoleCategory.AlternativeFace) ? "?C41" : "?C40");
            xsltArgumentList.AddParam("BEARING_AND_SLOPE_DIST", string.Empty, ((IGsiExportOptions)gsiExportOptions).PointRoleCategories.Contains(PointRoleCategory.AlternativeFace) ? "?C41" : "?C40");
            return xsltArgumentList;
        }

        /// <summary>
        /// x_None maps to an empty string and any unlisted kind to null. GetContent drops both, so
        /// they add neither a word nor an extra space.
        /// </summary>
        private static string ToContentValue(GsiExportContent gsiExportContent)
        {
            switch (gsiExportContent.ContentKind)
            {
                case GsiContentKind.x_None:
                    return string.Empty;
                case GsiContentKind.Pid:
                    return "11...";
                case GsiContentKind.SearchResult:
                    return "41.";
                case GsiContentKind.StationID:
                    return "21.";
                case GsiContentKind.StationX:
                    return "5...";
                case GsiContentKind.StationY:
                    return "6...";
                case GsiContentKind.StationH:
                    return "7...";
                case GsiContentKind.InstrumentHeight:
                    return "87.";
                case GsiContentKind.RefHeight:
                    return "88.";
                case GsiContentKind.ATmosPressure:
                    return "91.";
                case GsiContentKind.TargetHeight:
                    return "88.";
                case GsiContentKind.ReductorConstant:
                    return "89.";
                case GsiContentKind.PlusCenter:
                    return "88.";
                case GsiContentKind.Air_Temp:
                    return "92.";
                case GsiContentKind.X:
                    return "81..";
                case GsiContentKind.Y:
                    return "82..";
                case GsiContentKind.H:
                    return "83..";
                case GsiContentKind.HorzAngle:
                    return "21.";
                case GsiContentKind.VertAngle:
                    return "22.";
                case GsiContentKind.SlopeDist:
                    return "31...";
                case GsiContentKind.RefDist:
                    return "32..";
                case GsiContentKind.MeasureMode:
                    return "70.";
                case GsiContentKind.OffsetAngle:
                    return "25.";
                case GsiContentKind.OffsetDist:
                    return "33...";
                case GsiContentKind.Accuracy:
                    return "87.";
                case GsiContentKind.Target:
                    return "87.";
                case GsiContentKind.Code:
                    return "41...6";
                case GsiContentKind.TimeStamp:
                    return "17";
                default:
                    return null;
            }
        }

        #endregion
    }
}
