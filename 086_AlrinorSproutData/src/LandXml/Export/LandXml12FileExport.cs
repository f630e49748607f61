using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Level;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Survey = Alrinor.Sprout.Data.LandXml.V12.Survey;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    ///     Export LandXML v1.2 file.
    /// </summary>
    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        /// <summary>
        ///     Index of the current export survey to export. Serves as internal helper.
        /// </summary>
        private int idx;

        /// <summary>
        ///     Exported LandXml items.
        /// </summary>
        private readonly List<object> item = new List<object>();

        /// <summary>
        ///     Raw exported LandXml.
        /// </summary>
        private LandXML rawLandXml;

        /// <summary>
        ///     The builder to compute the compound code if no code is set.
        /// </summary>
        private readonly CodeNameBuilder codeNameBuilder = new CodeNameBuilder();

        /// <summary>
        ///     Dictionary: key name --> Created surface map of level.
        /// </summary>
        private readonly Dictionary<string, Surface> levelSurfaceMap = new Dictionary<string, Surface>();

        /// <summary>
        ///     Dictionary: key name --> Instrument height.
        /// </summary>
        private readonly Dictionary<string, string> instrumentHeightMap = new Dictionary<string, string>();

        /// <summary>
        ///     Set of references for alignments.
        /// </summary>
        /// <remarks>
        ///     Use reference equality for comparison of alignments.
        /// </remarks>
        private readonly IdentitySet<IAlignment> alignmentReferences = new IdentitySet<IAlignment>();

        /// <summary>
        ///     Dictionary of the reference name. There will be only one reference per name. The key is the name of the
        ///     observation specific instrument height
        /// </summary>
        private readonly Dictionary<string, string> instrumentDetailRefMap = new Dictionary<string, string>();

        /// <summary>
        ///     The LandXml detail reference name for auto level instrument.
        /// </summary>
        protected const string LevelInstrumentDetailRefName = "Level_";


        /// <summary>
        ///     The LandXml survey reference name for auto level instrument.
        /// </summary>
        protected const string LevelSurveyRefName = "Level_";

        /// <summary>
        ///     Dictionary: key instrument name --> Instrument information.
        /// </summary>
        private readonly IDictionary<string, ILevelInstrumentInfo> levelInstrumentInfoMap =
            new Dictionary<string, ILevelInstrumentInfo>();

        /// <summary>
        ///     Gets the current export survey to export. Serves as internal helper.
        /// </summary>
        /// <value>
        ///     The current export survey to export.
        /// </value>
#if OTHER_VERSION // another version of IndexSurvey; the one built is in LandXml12FileExport.GnssSurveys.cs
        protected int IndexSurvey
        {
            get => idx;
            set => idx = value;
        }
#endif

        /// <summary>
        ///     Gets the exported LandXml items.
        /// </summary>
        /// <value>
        ///     The exported LandXml items.
        /// </value>
        protected List<object> LandXmlItems => item;

        /// <summary>
        ///     Gets or sets the raw exported LandXml.
        /// </summary>
        /// <value>
        ///     The raw exported LandXml.
        /// </value>
        protected LandXML RawLandXml
        {
            get => rawLandXml;
            set => rawLandXml = value;
        }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="landXml">
        ///     Receives the new LandXml root.
        /// </param>
        public LandXml12FileExport(ref object landXml)
        {
            // The caller's reference is replaced by the new root, and RawLandXml points to the
            // same object. Items set on RawLandXml in Export therefore reach the caller through
            // this reference.
            landXml = new LandXML();


            RawLandXml = landXml as LandXML;

            Path =
                LandXmlFile.LandXmlFileName;

            // The header is initialised once here. Export only fills in the Items of this root; the
            // version is the schema's, which the import reads to pick its reader.
            InitializeRawLandXml("1.2", "aecXML", false, DateTime.Now);
        }

        /// <summary>
        ///     Export LandXml.
        /// </summary>
        /// <param name="context">
        ///     A context.
        /// </param>
        /// <returns>
        ///     Whether the export succeeded.
        /// </returns>
        public virtual bool Export(DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // DataContext and QueryCache are set before any Create call, because the creators and
            // ComputeCoordinateQuality read them.
            DataContext = context;
            QueryCache = context.QueryCache;

            // The units, project and application headers are always added first. After these three
            // entries, LandXmlItems.Count is at least 3.
            LandXmlItems.Add(CreateUnits(context));
#if OTHER_DOMAIN_VERSION
            LandXmlItems.Add(CreateProject((IPersistenceCatalog) context.Catalog));
#endif
            LandXmlItems.Add(CreateApplication(this.DataContext));

            // Options is set after the headers are created, so only the steps inside the export
            // operation can depend on it.
            Options = this.DataContext.Options as LandXmlExportOptions ?? new LandXmlExportOptions();

            // Every creator that reads from the operation runs inside this block, because the
            // operation is disposed when the block ends.
            using (var operation = BeginExport(context.Catalog))
            {
                // AddFeatures runs on the coordinate system before it is added to the items, so
                // the element is complete when it goes into the list.
                var coord = CreateCoordinateSystem(operation);

                AddFeatures(coord, operation);

                LandXmlItems.Add(coord);

                var points = CreatePoints(operation).ToList();
                // Empty results are skipped so the document holds no empty collection elements.
                // The same rule applies to the lines, parcels, alignments and surveys below.
                if (points.Any())
                {
                    LandXmlItems.AddRange(points);
                }

                var lines = CreateLines().ToArray();
                if (lines.Any())
                {
                    LandXmlItems.Add(new PlanFeatures
                    {
                        PlanFeature = lines
                    });
                }

                var parcels = CreateAreas().ToArray();
                if (parcels.Any())
                {
                    LandXmlItems.Add(new Parcels
                    {
                        Parcel = parcels
                    });
                }

                var alignments = CreateLandXmlAlignments(true);

                if (alignments.Count > 0)
                {
                    LandXmlItems.AddRange(alignments.ToArray());
                }

                // AddLevelSurveys must run before the surfaces check, because the surfaces written
                // there come from ProcessedSurfaces.
#if OTHER_DOMAIN_VERSION
                AddLevelSurveys(operation);
#endif

                if (ProcessedSurfaces.Count > 0)
                {
                    LandXmlItems.Add(new Surfaces {Surface = ProcessedSurfaces.Values.ToArray()});
                }

#if OTHER_DOMAIN_VERSION
                var tpsSurveys = CreateTpsSurveys(operation).ToList();
#endif
#if OTHER_DOMAIN_VERSION
                if (tpsSurveys.Any())
                {
                    LandXmlItems.AddRange(tpsSurveys);
                }
#endif

                var gnssSurveys = CreateGnssSurveys().ToList();
                if (gnssSurveys.Any())
                {
                    LandXmlItems.AddRange(gnssSurveys);
                }

                var traversmiviLors = CreateTraversmiviLors(operation).ToList();
                if (traversmiviLors.Any())
                {
                    LandXmlItems.AddRange(traversmiviLors);
                }

                // CreateFreeCodmiviLor may return null, and a null survey is not added.
#if OTHER_DOMAIN_VERSION
                Survey freeCodmiviLor = CreateFreeCodmiviLor();
#endif

#if OTHER_DOMAIN_VERSION
                if (freeCodmiviLor != null)
                    LandXmlItems.Add(freeCodmiviLor);
#endif
            }

            // The root receives its items only once, after the operation has been disposed and
            // every element is in the list.
            RawLandXml.Items = LandXmlItems.ToArray();

            // The three headers are always in the list, so this is true whenever no exception is
            // thrown.
            return LandXmlItems.Count > 0;
        }

        /// <summary>
        ///     Creates the application element for the LandXML.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        ///     Thrown when	the context is NULL.
        /// </exception>
        /// <param name="context">
        ///     The context.
        /// </param>
        /// <returns>
        ///     The new application element.
        /// </returns>
        protected static V12.Application CreateApplication(DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // If the context has no application information, an empty instance is used. The
            // application and author fields are then left unset instead of causing a failure.
#if OTHER_DOMAIN_VERSION
            ApplicationInformation applicationInformation = context.ApplicationInformation ?? new ApplicationInformation();
#endif

            // application
            Alrinor.Sprout.Data.LandXml.V12.Application app = new Alrinor.Sprout.Data.LandXml.V12.Application
            {
#if OTHER_DOMAIN_VERSION
                desc = applicationInformation.ApplicationName,
#endif
#if OTHER_DOMAIN_VERSION
                version = applicationInformation.Version,
#endif
#if OTHER_DOMAIN_VERSION
                manufacturer = applicationInformation.CompanyName,
#endif
#if OTHER_DOMAIN_VERSION
                manufacturerURL = applicationInformation.CompanyUrl,
#endif
                timeStampSpecified = true,
                timeStamp = DateTime.Now
            };

            // author
            Author author = new Author();

#if OTHER_DOMAIN_VERSION
            author.createdBy = applicationInformation.CreatedBy;
#endif
#if OTHER_DOMAIN_VERSION
            author.organization = applicationInformation.CreationOfficeReference;
#endif
            author.timeStampSpecified = true;
            author.timeStamp = DateTime.Now;

#if OTHER_DOMAIN_VERSION
            var inf = applicationInformation;
#endif
            // InvariantCulture keeps the formatted text independent of the current culture.
#if OTHER_DOMAIN_VERSION
            author.createdBy = string.Format(CultureInfo.InvariantCulture, "AME/GS15 {0}, Serial: {1}, FW: {2}, HW: {3}", inf.ApplicationName, inf.Version, "", 1);
#endif

            app.Items = new List<object> {author}.ToArray();

            return app;
        }

        /// <summary>
        ///     Computes the coordinate quality.
        /// </summary>
        /// <param name="technicalPoint">
        ///     The point which might have previously been computed and therefore having an ExtendedQuality.
        /// </param>
        /// <param name="coordinateQualityPosition">
        ///     Return the horizontal coordinate quality or NaN, if not computed.
        /// </param>
        /// <param name="coordinateQualityHeight">
        ///     Return the vertical coordinate quality or NaN, if not computed.
        /// </param>
        /// <param name="coordinateQualityPositionAndHeight">
        ///     Return the 3D-coordinate quality or NaN, if not computed.
        /// </param>
        /// <returns>
        ///     True if at least one of the coordinate qualities has been computed; otherwise false.
        /// </returns>
        protected bool ComputeCoordinateQuality(ITechnicalPoint technicalPoint,
                                                out double coordinateQualityPosition,
                                                out double coordinateQualityHeight,
                                                out double coordinateQualityPositionAndHeight)
        {
            // All three outputs are set to NaN first, so every early return leaves them as NaN.
            coordinateQualityPosition = double.NaN;
            coordinateQualityHeight = double.NaN;
            coordinateQualityPositionAndHeight = double.NaN;

            // A missing point, position, reference system or coordinate means there is nothing to
            // compute from. The method then returns false with all outputs NaN.
            if (technicalPoint == null) return false;

#if OTHER_DOMAIN_VERSION
            if (technicalPoint.Position == null ||
                technicalPoint.Position.CoordinateReferenceSystem == null ||
                technicalPoint.Position.Coordinate == null)
            {
                return false;
            }
#endif

            // Both providers are needed to build the extended point. Without them no quality can
            // be derived.
            if (DataContext.OrdinateProvider == null || DataContext.TransformationSetProvider == null)
            {
                return false;
            }

#if OTHER_DOMAIN_VERSION
            ExtendedQuality extendedQuality =
                new ExtendedTechnicalPoint(technicalPoint, DataContext.OrdinateProvider, DataContext.TransformationSetProvider)
                    .Value?.Quality;
#endif

            // A null Value or a null Quality both mean no quality exists. In that case the method
            // returns false.
#if OTHER_DOMAIN_VERSION
            if (extendedQuality == null) return false;
#endif

#if OTHER_DOMAIN_VERSION
            var coordinateReferenceSystem = technicalPoint.CoordinateReferenceSystem;
#endif

            // The datum kind, and then the coordinate system kind, choose which group of quality
            // values applies. Any combination not listed returns false with all outputs NaN.
#if OTHER_DOMAIN_VERSION
            switch (coordinateReferenceSystem.GeodeticDatumKind)
            {
                // A world datum with a right-handed frame uses the WGS84 ellipsoidal qualities for
                // height, position and 3D.
                case GeodeticDatumKind.World:
                    switch (coordinateReferenceSystem.CoordinateSystemKind)
                    {
                        case CoordinateSystemKind.RightHandedFrame:
                        case CoordinateSystemKind.RightHandedFrame3D:
                            coordinateQualityHeight = extendedQuality.Quality1DWGS84EllipsoidalPosition;
                            coordinateQualityPosition = extendedQuality.Quality2DWGS84EllipsoidalPosition;
                            coordinateQualityPositionAndHeight = extendedQuality.Quality3DWGS84EllipsoidalPosition;
                            break;

                        default:
                            return false;
                    }
                    break;

                // A local datum with a right-handed frame uses the local ellipsoidal qualities.
                case GeodeticDatumKind.Local:
                    switch (coordinateReferenceSystem.CoordinateSystemKind)
                    {
                        case CoordinateSystemKind.RightHandedFrame:
                        case CoordinateSystemKind.RightHandedFrame3D:
                            coordinateQualityHeight = extendedQuality.Quality1DLocalEllipsoidalPosition;
                            coordinateQualityPosition = extendedQuality.Quality2DLocalEllipsoidalPosition;
                            coordinateQualityPositionAndHeight = extendedQuality.Quality3DLocalEllipsoidalPosition;
                            break;

                        // With orthometric heights, the height quality is the local orthometric
                        // one. Position and 3D take the local conformal qualities instead of the
                        // ellipsoidal ones.
                        case CoordinateSystemKind.OrthometricHeight:
#if OTHER_DOMAIN_VERSION
                            coordinateQualityHeight = extendedQuality.Quality1DLocalOrthometricPosition;
#endif
#if OTHER_DOMAIN_VERSION
                            coordinateQualityPosition = extendedQuality.Quality2DLocalConformalPosition;
#endif
#if OTHER_DOMAIN_VERSION
                            coordinateQualityPositionAndHeight = extendedQuality.Quality3DLocalConformalPosition;
#endif
                            break;

                        // For OrthometricHeight3D only the height quality is set. Position and 3D
                        // stay NaN, so the result can be true through the height check alone.
                        case CoordinateSystemKind.OrthometricHeight3D:
#if OTHER_DOMAIN_VERSION
                            coordinateQualityHeight = extendedQuality.Quality1DLocalOrthometricPosition;
#endif
                            break;

                        default:
                            return false;
                    }
                    break;

                default:
                    return false;
            }
#endif

            // All three values are converted into LinearUnit, so any value that was not set and is
            // still NaN also passes through this conversion.
            coordinateQualityHeight =
                coordinateQualityHeight.ToDistanceInUnit(LinearUnit);

            coordinateQualityPosition =
                coordinateQualityPosition.ToDistanceInUnit(LinearUnit);

            coordinateQualityPositionAndHeight =
                coordinateQualityPositionAndHeight.ToDistanceInUnit(LinearUnit);

            // The result is true if any one of the three values is a number. Each one is checked
            // in turn, so a point that has only a height quality still counts as computed.
            if (!double.IsNaN(coordinateQualityPosition))
            {
                return true;
            }

            if (!double.IsNaN(coordinateQualityHeight))
            {
                return true;
            }

            return !double.IsNaN(coordinateQualityPositionAndHeight);
        }
    }
}
