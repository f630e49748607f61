using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using Dom;
    using Dom.Cogo.Applications;
    using Dom.CoordinateSystems;
    using Dom.CoordinateSystems.Projections;
    using Dom.CoordinateSystems.Transformations;
    using Dom.Coding;
    using Dom.Features;
    using Dom.Gnss;
    using Dom.Imaging;
    using Dom.Infrastructure;
    using Dom.Infrastructure.Road;
    using Dom.Level;
    using Dom.Level.Applications;
    using Dom.Stakeout.Applications;
    using Dom.Tps;
    using Dom.Tps.Applications;

    using Extensions;

    using Geometry;

    using Math.Units;

    using Model;

    using Utility.Collections;
    using Utility.Comparer;
    using Area = Alrinor.Sprout.Dom.Features.Area;

    /// <summary>
    /// The <see cref="LandXmlFileImport"/> implements a reader to import LandXML
    ///   files to the LogicalModel data structure.
    /// </summary>
    internal partial class LandXmlFileImport : LandXmlFile
    {
        #region Static Fields

        /// <summary>
        ///   The LandXML version of Hexagon if the processed LandXML file has been
        ///   exported with a Hexagon LandXML writer.
        /// </summary>
        private static HeXmlVersion hexagonXmlVersion;

        /// <summary>
        ///   Indicates whether the processed LandXML file contains Hexagon specific
        ///   extensions and elements with required information which cannot be
        ///   stored in a pure LandXML file. The actual value affects how some properties
        ///   from those elements are interpreted and how the corresponding graphical
        ///   elements are handled during the build up of the LM model.
        /// </summary>
        /// <value>
        ///   A value of <see langword="true"/> indicates a Hexagon LandXML, otherwise
        ///     <see langword="false"/>.
        /// </value>
        private static bool isHexagonXml;

        #endregion Static Fields

        #region Fields

        /// <summary>
        ///   The free codes in the LandXML input file.
        /// </summary>
        private readonly List<FreeCode> freeCodes = new List<FreeCode>();

        /// <summary>
        ///   All created or used transformation sets.
        /// </summary>
        private readonly List<ITransformationSet> existingTransformationSets = new List<ITransformationSet>();

        /// <summary>
        ///   The CSCS models in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, CscsModel> cscsModels = new Dictionary<string, CscsModel>();

        /// <summary>
        ///   The ellipsoids in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, Ellipsoid> ellipsoids = new Dictionary<string, Ellipsoid>();

        /// <summary>
        ///   The geoid models in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, GeoidModel> geoidModels = new Dictionary<string, GeoidModel>();

        /// <summary>
        ///   The projections in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, Projection> projections = new Dictionary<string, Projection>();

        /// <summary>
        ///   The transformations in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, Transformation> transformations =
            new Dictionary<string, Transformation>();

        /// <summary>
        ///   The transformation sets in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, TransformationSet> transformationSets =
            new Dictionary<string, TransformationSet>();

        /// <summary>
        ///   The points in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, AbstractPoint> abstractPoints = new Dictionary<string, AbstractPoint>();

        /// <summary>
        ///   The virtual technical points in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, VirtualTechnicalPoint> virtualTechnicalPoints =
            new Dictionary<string, VirtualTechnicalPoint>();

        /// <summary>
        ///   The angular unit given in the LandXML input file.
        /// </summary>
        private AngularUnit angularUnit;

        /// <summary>
        ///   The area unit given in the LandXML input file.
        /// </summary>

        /// <summary>
        /// The averaged TPS free stations data (in TPS terms as an imported
        /// PerformFreeStationMeasurement object that is averaged but does not
        /// contain a setup) mapped to the name of the imported observation.
        /// </summary>
        private readonly Dictionary<string, TechnicalPoint> averagedPoints =
            new Dictionary<string, TechnicalPoint>();

        /// <summary>
        ///   The camera calibrations in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, CameraCalibration> cameraCalibrations =
            new Dictionary<string, CameraCalibration>();

        /// <summary>
        /// Indicates if LM is able to create infrastructure from breaklines.
        /// </summary>
        private bool canCreateInfrastructureFromBreaklines;

        /// <summary>
        ///   The chip windows in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, ChipWindow> chipWindows = new Dictionary<string, ChipWindow>();

        /// <summary>
        ///   The cogo applications in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, CogoApplication> cogoApplications =
            new Dictionary<string, CogoApplication>();

        /// <summary>
        ///   Indicates the coordinate reference system of the LandXML input file.
        /// </summary>
        private readonly CoordinateReferenceSystem crs;

        /// <summary>
        ///   The diameter unit given in the LandXML input file.
        /// </summary>
        private LinearUnit diameterUnit;

        /// <summary>
        ///   The direction unit given in the LandXML input file.
        /// </summary>

        /// <summary>
        ///   Indicates if the direction attribute is specified at the DMS element <c>DirectionUnit</c>.
        /// </summary>
        private bool directionUnitSpecified;

        /// <summary>
        ///   The elevation unit given in the LandXML input file.
        /// </summary>
        private LinearUnit elevationUnit;

        /// <summary>
        ///   Indicates if the elevation attribute is specified at the DMS element <c>ElevationUnit</c>.
        /// </summary>
        private bool elevationUnitSpecified;

        /// <summary>
        ///   The file path of the LandXML input file.
        /// </summary>
        private string filePath;

        /// <summary>
        ///   The GNSS baselines in the LandXML input file.
        /// </summary>
        private readonly ChunkedCollection<IGNSSBaseline> gnssBaselines = new ChunkedCollection<IGNSSBaseline>();

        /// <summary>
        /// The GNSS instrument setup entities in the LandXML input file,
        ///   matching <c>CLandXMLInstrumentRefUID</c> property in
        ///   the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, GNSSInstrumentSetupEntity> gnssInstrumentSetupEntities =
            new Dictionary<string, GNSSInstrumentSetupEntity>();

        /// <summary>
        /// The GNSS instrument setups taken from the one of the supported device types
        /// in the LandXML input file, matching <c>CLandXMLInstrumentUID</c> property
        /// in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, GNSSInstrumentSetup> gnssInstrumentSetups =
            new Dictionary<string, GNSSInstrumentSetup>();

        /// <summary>
        ///   The height unit given in the LandXML input file.
        /// </summary>

        /// <summary>
        ///   The image file names in the LandXML input file.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> imageFileNames =
            new ConcurrentDictionary<string, string>();

        /// <summary>
        ///   The images in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, Image> images = new Dictionary<string, Image>();

        /// <summary>
        ///   The interior orientations in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, InteriorOrientation> interiorOrientations =
            new Dictionary<string, InteriorOrientation>();

        /// <summary>
        /// Technical points with duplicate station names and offsets.
        /// </summary>
        private readonly HashSet<string> invalidTechnicalPoints = new HashSet<string>();

        /// <summary>
        ///   Indicates whether the LandXML file was exported from FlexLine 8.x HF11 to
        ///   HF15 using the own LandXML export functionality or from the migration tool
        ///   called [LM Migration 5.4]. LandXML exported files of the Total Stations used
        ///   for the MSM measurements cannot be imported in those versions due to some export
        ///   bugs.
        /// </summary>
        /// <value>
        ///   A value of <see langword="true"/> indicates that the file was exported by
        ///     Field software or migration tool and cannot be imported by other samples,
        ///     otherwise <see langword="false"/>.
        /// </value>
        private bool isFlexLineExport;

        /// <summary>
        ///   Indicates whether the LandXML file is compatible to LM. LandXML exported files of the LM
        ///   can be shared between users LM and passed to other users with version greater than HF15.
        /// </summary>
        /// <value>
        ///   A value of <see langword="true"/> indicates that the file is compatible to
        ///     other LM, otherwise <see langword="false"/>.
        /// </value>
        private bool isLatestAlrinorExport;

        /// <summary>
        ///   Indicates whether the LandXML file was exported from Alrinor.
        /// </summary>
        /// <value>
        ///   A value of <see langword="true"/> indicates that the file was exported by
        ///     Alrinor otherwise <see langword="false"/>.
        /// </value>
        private bool isAlrinorExport;

        /// <summary>
        ///   A collection of TPS measurements from the file.
        /// </summary>
        protected readonly ChunkedCollection<IMeasurement> TpsMeasurementDtos = new ChunkedCollection<IMeasurement>();

        /// <summary>
        ///   Internal data cache of the created model.
        /// </summary>
        private readonly EntitySet<Entity> invalidPointsLMModel = new EntitySet<Entity>();

        /// <summary>
        ///   The panoramas in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, Panorama> panoramaData = new Dictionary<string, Panorama>();

        /// <summary>
        /// Dictionary panorama scans.
        /// </summary>
        private readonly ConcurrentDictionary<Scan, Panorama> panoramaScansSet =
            new ConcurrentDictionary<Scan, Panorama>(IdentityComparer.Instance);

        /// <summary>
        /// A set with all scans imported from the LandXML source file that are part of an imported <c>CPanorama</c>
        /// LandXML node and are required to be found later on by their unique name for linking to stakeout applications,
        /// COGO applications and lines or areas.
        /// </summary>
        private readonly IdentitySet<Scan> panoramaScans = new IdentitySet<Scan>();

        /// <summary>
        ///               A mapping of scans to <c>PointHistory.SetupUID</c>.
        /// </summary>
        private readonly IdentityDictionary<Scan, string> scanSetupUIdMappings = new IdentityDictionary<Scan, string>();

        /// <summary>
        ///   The stakeout applications in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, StakeoutApplication> stakeoutApplications =
            new Dictionary<string, StakeoutApplication>();

        /// <summary>
        /// A dictionary of reflector names to indicate if a virtual target get created or not.
        /// </summary>
        readonly Dictionary<string, TechnicalPoint> technicalPoints = new Dictionary<string, TechnicalPoint>();

        /// <summary>
        /// A collection of already converted geometries to avoid duplicates in this
        /// graphical elements.
        /// </summary>
        private readonly ConcurrentHashSet<string> technicalPointsDuplicatedPoints = new ConcurrentHashSet<string>();

        /// <summary>
        ///   The road-related DTMs.
        /// </summary>
        private readonly Dictionary<string, Area> DtmsWithLines = new Dictionary<string, Area>();

        /// <summary>
        ///   The additional lines the points are connected to.
        /// </summary>
        private readonly Dictionary<string, Line> ConnectedPointLines = new Dictionary<string, Line>();

        /// <summary>
        ///   All created cross section templates.
        /// </summary>
        private readonly List<ICrossSectionTemplate> existingCrossSectionTemplates =
            new List<ICrossSectionTemplate>();

        /// <summary>
        /// All road elements with default names.
        /// </summary>
        private readonly HashSet<string> predefinedRoadElementNames = new HashSet<string>();

        /// <summary>
        /// All road components with default names.
        /// </summary>
        private readonly HashSet<string> predefinedRoadNames = new HashSet<string>();

        /// <summary>
        ///   All created or used alignment groups.
        /// </summary>
        private readonly List<AlignmentGroup> allAlignmentGroups = new List<AlignmentGroup>();

        /// <summary>
        ///   The found alignments a road group can consist of.
        /// </summary>
        private readonly Dictionary<string, IList<Alignment>> alignmentGroupAlignments =
            new Dictionary<string, IList<Alignment>>();

        /// <summary>
        ///   The constructed infrastructure facilities.
        /// </summary>
        private readonly Dictionary<IAlignment, IFacilityPart> alignmentInfrastructure =
            new Dictionary<IAlignment, IFacilityPart>(IdentityComparer.Instance);

        /// <summary>
        ///   A container for road componentes and the product component templates.
        /// </summary>
        private readonly Dictionary<string, HashSet<ICrossSectionComponentTemplate>>
            ctComponentTemplates =
                new Dictionary<string, HashSet<ICrossSectionComponentTemplate>>();

        /// <summary>
        ///   Maps the available component templates to their corresponding
        ///   product components.
        /// </summary>
        private readonly IdentityDictionary<ICrossSectionComponentTemplate, List<ICrossSectionComponent>>
            templateToComponentsMapping =
                new IdentityDictionary<ICrossSectionComponentTemplate, List<ICrossSectionComponent>>();

        /// <summary>
        ///   All created road elements.
        ///   These are used to fully assign the road component to a color map.
        /// </summary>
        private readonly List<FacilityPart> facilitiyParts = new List<FacilityPart>();

        /// <summary>
        ///   Contains the road disciplines from a LandXML file. This will
        ///   used to create the road componentes in the internal model.
        /// </summary>
        private readonly Dictionary<string, RoadElement> landXmlRoadDisciplines =
            new Dictionary<string, RoadElement>();

        /// <summary>
        ///   The found alignments a road group can consist of.
        /// </summary>
        private readonly Dictionary<string, IList<Alignment>> roadAlignments =
            new Dictionary<string, IList<Alignment>>();

        /// <summary>
        /// Maps each road alignment to the facility part built for it. Keys are compared by
        /// reference through IdentityComparer, so two equal but distinct alignments get separate
        /// entries.
        /// </summary>
        private readonly Dictionary<IAlignment, IFacilityPart> roadInfrastructure =
            new Dictionary<IAlignment, IFacilityPart>(IdentityComparer.Instance);

        /// <summary>
        /// Level instrument details from the file, keyed by their identifier in the file.
        /// </summary>
        private readonly Dictionary<string, LevelInstrumentDetail> levelInstrumentDetails =
            new Dictionary<string, LevelInstrumentDetail>();

        /// <summary>
        /// Level instruments from the file, keyed by their identifier in the file.
        /// </summary>
        private readonly Dictionary<string, ILevelInstrumentInfo> levelInstruments =
            new Dictionary<string, ILevelInstrumentInfo>();

        /// <summary>
        /// Level line applications from the file, keyed by their identifier in the file.
        /// </summary>
        private readonly Dictionary<string, LevelLineApplication> levelLineApplications =
            new Dictionary<string, LevelLineApplication>();

        /// <summary>
        /// Level setout results from the file, keyed by their identifier in the file.
        /// </summary>
        private readonly Dictionary<string, ILevelSetoutResult> levelSetoutResults =
            new Dictionary<string, ILevelSetoutResult>();

        /// <summary>
        ///   The found tps reflectors in the LandXML input file.
        /// </summary>
        /// <remarks>
        ///   While they lack the additional field <c>targetHeight</c>.
        /// </remarks>
        private readonly DistinctValueCollection<string, TPSReflector> tpsReflectors =
            new DistinctValueCollection<string, TPSReflector>(
                x => x.Name,
                IdentityComparer.Instance);

        /// <summary>
        ///   The found tps targets from the LandXML input file.
        /// </summary>
        /// <remarks>
        ///   They contain the full data.
        /// </remarks>
        private readonly Dictionary<string, TPSTarget> tpsTargets = new Dictionary<string, TPSTarget>();

        /// <summary>
        ///   The found tps corrections in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, TPSCorrection> tpsCorrections =
            new Dictionary<string, TPSCorrection>();

        /// <summary>
        /// TPS instrument details from the file, keyed by their identifier in the file.
        /// </summary>
        private readonly Dictionary<string, TPSInstrumentDetail> tpsInstrumentDetails =
            new Dictionary<string, TPSInstrumentDetail>();

        /// <summary>
        ///   The found tps instrument setups in the LandXML input file.
        /// </summary>
        private readonly Dictionary<string, TPSInstrumentSetup> tpsInstrumentSetups =
            new Dictionary<string, TPSInstrumentSetup>();

        /// <summary>
        ///   A container for TPS traverses.
        /// </summary>
        private readonly List<TPSTraverseApplication> tpsTraverses = new List<TPSTraverseApplication>();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="LandXmlFileImport"/> class.
        /// </summary>
        /// <param name="stream">Contains the LandXML file to check.</param>
        protected LandXmlFileImport(Stream stream)
        {
            // A null stream is rejected before any unit or CRS state is set up. This means no
            // partly initialised importer can exist.
            if (stream == null)
            {
                throw new ArgumentNullException(Properties.Resources.LandXmlFileIncomplete);
            }

            // These defaults take effect whenever the file does not declare its own units. Later
            // parsing may overwrite them, so they must be assigned before any value is read.
            // LatLongAngularUnit (decimal degrees) and AngularUnit (radians) are deliberately kept
            // apart, because geographic coordinates and general angles are converted with
            // different units.
            this.LinearUnit = LinearUnit.Meter;
            this.LatLongAngularUnit = AngularUnit.DecimalDegrees;
            this.AngularUnit = AngularUnit.Radians;
            this.AreaUnit = AreaUnit.SquareMeter;
            this.DiameterUnit = LinearUnit.Meter;
            this.DirectionUnit = AngularUnit.Radians;
            this.ElevationUnit = LinearUnit.Meter;
            this.HeightUnit = LinearUnit.Meter;
            this.PressureUnit = PressureUnit.Pascal;
            this.TemperatureUnit = TemperatureUnit.Celsius;
            this.VolumeUnit = VolumeUnit.Liter;
            this.WidthUnit = LinearUnit.Meter;

            // The CRS is built once, as a new instance from the default, and the field is
            // readonly. Later steps can change its contents, but they can never replace the object
            // itself.
            this.crs = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid);

            // Both unit checks are handed the same stream instance that the constructor received.
            // Any change either check makes to the stream's position is therefore visible to the
            // other check and to later readers of that stream.
#if OTHER_DOMAIN_VERSION
            this.directionUnitSpecified = IsDirectionUnitSpecified(stream);
#endif
#if OTHER_DOMAIN_VERSION
            this.elevationUnitSpecified = IsElevationUnitSpecified(stream);
#endif
        }
        #endregion

        #region Public Static Properties

        /// <summary>
        ///   Gets the LandXML version of Hexagon if the file has been exported with a Hexagon
        ///   LandXML writer. If the file was not created by Hexagon the result is <see langword="null"/>.
        /// </summary>
        /// <value>
        ///   The <see cref="HeXmlVersion"/> of Hexagon LandXML.
        /// </value>
        public static HeXmlVersion HexagonXmlVersion
        {
            get
            {
                // This value is backed by a static field, so it is shared by every importer
                // instance. It holds the value set by the most recent file processed in this
                // process.
                return hexagonXmlVersion;
            }

            private set
            {
                hexagonXmlVersion = value;
            }
        }

        #endregion

        #region Public Static Properties

        /// <summary>
        ///   Gets a value indicating whether the file was created by Hexagon or by another
        ///   company.
        /// </summary>
        /// <value>
        ///   A value of <see langword="true"/> indicates that the file
        ///     has been exported by Hexagon, otherwise <see langword="false"/>.
        /// </value>
        public static bool IsHexagonXml
        {
            get
            {
                // This flag is static, like the version, so it is shared by all instances. A later
                // import overwrites it for every reader.
                return isHexagonXml;
            }

            private set
            {
                isHexagonXml = value;
            }
        }

        #endregion

        #region Protected Properties

        /// <summary> defines angular unit </summary>
        protected AngularUnit AngularUnit
        {
            get
            {
                // The unit for general angles. Its default is radians, set in the constructor.
                return this.angularUnit;
            }

            set
            {
                this.angularUnit = value;
            }
        }

        /// <summary> defines area unit </summary>
        protected AreaUnit AreaUnit
        {
            get
            {
                return this.areaUnit;
            }

            set
            {
                this.areaUnit = value;
            }
        }

        /// <summary> All averaged points </summary>
        protected Dictionary<string, TechnicalPoint> AveragedPoints
        {
            get
            {
                // This returns the live dictionary rather than a copy, so callers add to the
                // importer's own state.
                return this.averagedPoints;
            }
        }

        /// <summary> All camera calibrations </summary>
        protected Dictionary<string, CameraCalibration> CameraCalibrations
        {
            get
            {
                return this.cameraCalibrations;
            }
        }

        /// <summary>
        /// Gets or sets whether infrastructure can be created from breaklines.
        /// </summary>
        protected bool CanCreateInfrastructureFromBreaklines
        {
            get
            {
                return this.canCreateInfrastructureFromBreaklines;
            }

            set
            {
                this.canCreateInfrastructureFromBreaklines = value;
            }
        }

        /// <summary> All chip windows </summary>
        protected Dictionary<string, ChipWindow> ChipWindows
        {
            get
            {
                return this.chipWindows;
            }
        }

        /// <summary> All cogo applications </summary>
        protected Dictionary<string, CogoApplication> CogoApplications
        {
            get
            {
                return this.cogoApplications;
            }
        }

        /// <summary> the source file crs </summary>
        protected CoordinateReferenceSystem CRS
        {
            get
            {
                // This returns the importer's own CRS instance. Changes made through it are
                // changes to the importer's state.
                return this.crs;
            }
        }

        /// <summary> defines linear unit for diameter </summary>
        protected LinearUnit DiameterUnit
        {
            get
            {
                return this.diameterUnit;
            }

            set
            {
                this.diameterUnit = value;
            }
        }

        /// <summary> defines angular unit for direction </summary>
        protected AngularUnit DirectionUnit
        {
            get
            {
                return this.directionUnit;
            }

            set
            {
                this.directionUnit = value;
            }
        }

        /// <summary> Indicates whether the direction unit is specified </summary>
        protected bool DirectionUnitSpecified
        {
            get
            {
                // This value is fixed at construction from the stream and has no setter.
                return this.directionUnitSpecified;
            }
        }

        /// <summary> defines linear unit for elevation </summary>
        protected LinearUnit ElevationUnit
        {
            get
            {
                return this.elevationUnit;
            }

            set
            {
                this.elevationUnit = value;
            }
        }

        /// <summary> Indicates whether the elevation unit is specified </summary>
        protected bool ElevationUnitSpecified
        {
            get
            {
                // This value is fixed at construction from the stream and has no setter.
                return this.elevationUnitSpecified;
            }
        }

        /// <summary> Contains the file path of the LandXML file being imported </summary>
        protected string FilePath
        {
            get
            {
                return this.filePath;
            }

            set
            {
                this.filePath = value;
            }
        }

        /// <summary> All GNSS baselines </summary>
        protected ChunkedCollection<IGNSSBaseline> GNSSBaselines
        {
            get
            {
                return this.gnssBaselines;
            }
        }

        /// <summary> The found GNSS instrument setup entities </summary>
        protected Dictionary<string, GNSSInstrumentSetupEntity> GNSSInstrumentSetupEntities
        {
            get
            {
                return this.gnssInstrumentSetupEntities;
            }
        }

        /// <summary> The found GNSS instrument setups </summary>
        protected Dictionary<string, GNSSInstrumentSetup> GNSSInstrumentSetups
        {
            get
            {
                return this.gnssInstrumentSetups;
            }
        }

        /// <summary> defines linear unit for height </summary>
        protected LinearUnit HeightUnit
        {
            get
            {
                return this.heightUnit;
            }

            set
            {
                this.heightUnit = value;
            }
        }

        /// <summary>
        /// Container for images found in file as a relative path of the file -> Does not need to exist in folder!
        /// </summary>
        protected ConcurrentDictionary<string, string> ImageFileNames
        {
            get
            {
                // The paths are relative to the file. The images they name need not exist on disk.
                // The dictionary is concurrent, so it can be filled from several threads at once.
                return this.imageFileNames;
            }
        }

        /// <summary> All Images </summary>
        protected Dictionary<string, Image> Images
        {
            get
            {
                return this.images;
            }
        }

        /// <summary> All interior orientations </summary>
        protected Dictionary<string, InteriorOrientation> InteriorOrientations
        {
            get
            {
                return this.interiorOrientations;
            }
        }

        /// <summary>
        ///   Technical points with duplicate station names and offsets
        /// </summary>
        protected HashSet<string> InvalidTechnicalPoints
        {
            get
            {
                return this.invalidTechnicalPoints;
            }
        }

        /// <summary> Indicates whether the file was exported by FlexLine </summary>
        protected bool IsFlexLineExport
        {
            get
            {
                return this.isFlexLineExport;
            }

            set
            {
                this.isFlexLineExport = value;
            }
        }

        /// <summary> Indicates whether the file is compatible to LM </summary>
        protected bool IsLatestAlrinorExport
        {
            get
            {
                return this.isLatestAlrinorExport;
            }

            set
            {
                this.isLatestAlrinorExport = value;
            }
        }

        /// <summary> Indicates whether the file was exported from Alrinor </summary>
        protected bool IsAlrinorExport
        {
            get
            {
                return this.isAlrinorExport;
            }

            set
            {
                this.isAlrinorExport = value;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        ///   Creates a one step or two step transformation from the given datum and
        ///   projected transformation parameters.
        /// </summary>
        /// <param name="fcDatumTransformation">The datum transformation parameters.</param>
        /// <param name="fcProjectedTransformation">The projected transformation parameters.</param>
        /// <returns>
        ///   The created transformation, or <see langword="null"/> if no parameters are given.
        /// </returns>
        private Transformation CreateTransformation(
            Dictionary<string, string> fcDatumTransformation,
            Dictionary<string, object> fcProjectedTransformation)
        {
            // When neither parameter set is present there is nothing to build, so null is
            // returned. Callers must handle a null transformation.
            if (fcDatumTransformation == null && fcProjectedTransformation == null)
            {
                return null;
            }

            var transformation = new Transformation();

            // The datum parameters alone decide the shape of the transformation. Without them the
            // result is a one-step transformation. With them it is a two-step transformation, and
            // its projected part is read from the same kind of entries as in the one-step case.
            if (fcDatumTransformation == null)
            {
                var onestep = new Onestep();
                transformation.TransformationParam = onestep;

                // Each entry is matched against the known keys, and entries that match no key are
                // ignored. If a key occurs more than once, the last matching entry wins, for
                // example for the name.
                foreach (var entry in fcProjectedTransformation)
                {
                    var key = entry.Key;
                    if (key == "")
                    {
                        transformation.Name = entry.Value.ToString();
                    }
                    else if (key == "")
                    {
                        // A value other than the expected one for this key makes the whole
                        // transformation invalid. An ArgumentException is thrown rather than the
                        // entry being skipped, so the caller sees the failure.
                        if (!string.Equals(entry.Value.ToString(), ""))
                        {
                            throw new ArgumentException(
                                string.Format(CultureInfo.InvariantCulture, ""),
                                "");
                        }
                    }
                    else if (key == "")
                    {
                        onestep.HeightKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseHeightKind(entry.Value.ToString());
                    }
                    else if (key == "")
                    {
                        // The nested position and height parameters are built recursively through
                        // the single-dictionary overload. Only their TransformationParam is kept;
                        // the wrapping Transformation object is discarded.
                        onestep.PositionTransformation =
                            this.CreateTransformation((Dictionary<string, string>)entry.Value).TransformationParam;
                    }
                    else if (key == "")
                    {
                        onestep.HeightTransformation =
                            this.CreateTransformation((Dictionary<string, string>)entry.Value).TransformationParam;
                    }
                    else if (key == "")
                    {
                        // When no projection can be created, the original projection name and the
                        // projection parameters are both left unset. The transformation is still
                        // returned without them.
                        var projection = this.CreateProjection((Dictionary<string, string>)entry.Value);
                        if (projection != null)
                        {
                            onestep.OriginalProjectionName = projection.Name;
                            onestep.Projection = projection.ProjectionParam;
                        }
                    }
                }
            }
            else
            {
                var twostep = new Twostep();
                transformation.TransformationParam = twostep;

                // These are the same key rules as in the one-step branch, applied to the Twostep
                // instance. Keep the two branches in step when a key is added or changed.
                foreach (var entry in fcProjectedTransformation ?? new Dictionary<string, object>())
                {
                    var key = entry.Key;
                    if (key == "")
                    {
                        transformation.Name = entry.Value.ToString();
                    }
                    else if (key == "")
                    {
                        if (!string.Equals(entry.Value.ToString(), ""))
                        {
                            throw new ArgumentException(
                                string.Format(CultureInfo.InvariantCulture, ""),
                                "");
                        }
                    }
                    else if (key == "")
                    {
                        twostep.HeightKind = Alrinor.Sprout.Data.LandXml.Conversion.ParseHeightKind(entry.Value.ToString());
                    }
                    else if (key == "")
                    {
                        twostep.PositionTransformation =
                            this.CreateTransformation((Dictionary<string, string>)entry.Value).TransformationParam;
                    }
                    else if (key == "")
                    {
                        twostep.HeightTransformation =
                            this.CreateTransformation((Dictionary<string, string>)entry.Value).TransformationParam;
                    }
                    else if (key == "")
                    {
                        var projection = this.CreateProjection((Dictionary<string, string>)entry.Value);
                        if (projection != null)
                        {
                            twostep.OriginalProjectionName = projection.Name;
                            twostep.Projection = projection.ProjectionParam;
                        }
                    }
                }

                // The datum part is collected into a temporary Transformation only to gather its
                // name and parameters. The temporary object itself is never returned.
                var datumTransformation = new Transformation();
                foreach (var entry in fcDatumTransformation)
                {
                    var key = entry.Key;
                    if (key == "")
                    {
                        datumTransformation.Name = entry.Value;
                    }
                    else if (key == "")
                    {
                        // The parameter builder receives the whole datum dictionary as well as the
                        // current value, so it can read the sibling entries it needs.
                        datumTransformation.TransformationParam =
                            (ITransformationParam)this.CreateTransformationParameters(entry.Value, fcDatumTransformation);
                    }
                }

                // Only a 3D Helmert datum transformation is accepted here. With any other
                // parameter type, the `as` cast yields null: DatumTransformation stays null while
                // OriginalDatumTransformationName is still set.
                twostep.DatumTransformation = datumTransformation.TransformationParam as IHelmert3D;
                twostep.OriginalDatumTransformationName = datumTransformation.Name;
            }

            return transformation;
        }

        /// <summary>
        ///   Creates the transverse mercator projection parameters from the given values.
        /// </summary>
        /// <param name="fcProjection">The projection parameters.</param>
        /// <returns>The created projection parameters.</returns>
        private ProjectionParam CreateTraverseMercatorProjectionParameters(Dictionary<string, string> fcProjection)
        {
            // Fields that never get a matching entry keep the TransverseMercator defaults. Unknown
            // keys are ignored.
            var transverseMercator = new TransverseMercator();

            foreach (var entry in fcProjection)
            {
                var key = entry.Key;
                var value = entry.Value;
                if (key == "")
                {
                    // Every number is parsed with the invariant culture, so "500000.5" reads the
                    // same on any machine locale. A malformed value throws FormatException and
                    // aborts the projection. False easting and northing are interpreted in the
                    // file's LinearUnit; for example, "1000" with LinearUnit.Meter becomes a
                    // distance of 1000 m.
                    transverseMercator.FalseE = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(
                        double.Parse(value, CultureInfo.InvariantCulture),
                        this.LinearUnit);
                }
                else if (key == "")
                {
                    transverseMercator.FalseN = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(
                        double.Parse(value, CultureInfo.InvariantCulture),
                        this.LinearUnit);
                }
                else if (key == "")
                {
                    // The central meridian and latitude of origin use LatLongAngularUnit, not
                    // AngularUnit. With the constructor defaults, "9" is therefore read as 9
                    // decimal degrees.
                    transverseMercator.Lambda0 = Alrinor.Sprout.Math.Units.UnitExtensions.ToLongitude(
                        double.Parse(value, CultureInfo.InvariantCulture),
                        this.LatLongAngularUnit);
                }
                else if (key == "")
                {
                    transverseMercator.Phi0 = Alrinor.Sprout.Math.Units.UnitExtensions.ToLatitude(
                        double.Parse(value, CultureInfo.InvariantCulture),
                        this.LatLongAngularUnit);
                }
                else if (key == "")
                {
                    // Zone width is an angle in the general AngularUnit, not the lat/long unit.
                    // With the constructor default of radians, "0.0524" is read as 0.0524 rad.
                    transverseMercator.ZoneWidth = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(
                        double.Parse(value, CultureInfo.InvariantCulture),
                        this.AngularUnit);
                }
                else if (key == "")
                {
                    // The scale factor has no unit and is stored exactly as parsed, for example
                    // "0.9996".
                    transverseMercator.Scale = double.Parse(value, CultureInfo.InvariantCulture);
                }
            }

            return transverseMercator;
        }

        #endregion
    }
}
