/*
 * Declares the per-import state of LandXmlFileImport as private fields: unit and option values
 * assigned during the import, and collections created empty with the object. Most collections are
 * keyed by strings under the default ordinal, case-sensitive comparer, so two keys that differ
 * only in letter case stay separate entries. A few maps run the other way, from a domain object
 * such as an alignment, a template or a Scan to what it belongs to or is used by. Two of the
 * collections are concurrent types.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Extended.Level;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Utility.Collections;
using Units = Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    // The backing fields of the import's state properties (LandXmlFileImport.CoordinateSystems/.DetailsAndProperties/.SurfacesAndTemplates/.MeshesAndGnss/.CrossSectionTemplates/.LevelAndTps.cs; the Project-based forms in LandXmlFileImport.PointsAndParsing.cs belong to another domain generation); the
    // collections start empty, as the import fills them.
    internal partial class LandXmlFileImport
    {
        /// <summary>
        /// Fields without an initializer (this one, options, brs, brt, bry, bsa, bsb, widthUnit and
        /// bqi) hold their type's default until assigned, which for reference types is null.
        /// </summary>
        private Units.AngularUnit latLongAngularUnit;
        private Alrinor.Sprout.Model.EntitySet<Alrinor.Sprout.Model.Entity> bro = new Alrinor.Sprout.Model.EntitySet<Alrinor.Sprout.Model.Entity>();
        private LandXmlImportOptions options;
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, while the indexer replaces
        /// the earlier value, so the call used to fill this and the other string-keyed maps decides
        /// how a duplicate identifier behaves.
        /// </summary>
        private Dictionary<string, Panorama> panoramas = new Dictionary<string, Panorama>();
        /// <summary>
        /// Despite the name, keys are Scan objects and values are Panorama; ConcurrentDictionary
        /// permits adds and lookups from several threads without outside locking.
        /// </summary>
        private ConcurrentDictionary<Scan, Panorama> panoramaToScan = new ConcurrentDictionary<Scan, Panorama>();
        private Units.PressureUnit brs;
        private ProjectSettings brt;
        private IdentitySet<Scan> scans = new IdentitySet<Scan>();
        private IdentityDictionary<Scan, string> scansFileNames = new IdentityDictionary<Scan, string>();
        private Dictionary<string, StakeoutApplication> brw = new Dictionary<string, StakeoutApplication>();
        private Units.TemperatureUnit bry;
        /// <summary>
        /// Filled through TemporaryImageFileNames, to which the HeXML import adds the path of each
        /// stitched panorama it creates, so it lists files made during the import rather than files
        /// read from the source.
        /// </summary>
        private ConcurrentHashSet<string> temporaryImageFileNames = new ConcurrentHashSet<string>();
        private VerticalDistanceKind bsa;
        private Units.VolumeUnit bsb;
        private Units.LinearUnit widthUnit;
        private List<AlignmentGroup> bsf = new List<AlignmentGroup>();
        /// <summary>
        /// Each key holds a list, so several Alignment objects can share one key; indexing a key
        /// that was never added throws KeyNotFoundException, so a key's list has to exist before
        /// items are appended. stringLines has the same shape.
        /// </summary>
        private IDictionary<string, IList<Alignment>> alignments = new Dictionary<string, IList<Alignment>>();
        /// <summary>
        /// Keyed by the IAlignment object under its own equality; stringLineToFacilityPart links
        /// string lines the same way.
        /// </summary>
        private Dictionary<IAlignment, IFacilityPart> alignmentToFacilityPart = new Dictionary<IAlignment, IFacilityPart>();
        /// <summary>
        /// Holds a HashSet per key, so one template added twice under the same key is kept once;
        /// crossSectionComponentTemplateUsages is the reverse view and lists the components that
        /// use each template.
        /// </summary>
        private Dictionary<string, HashSet<ICrossSectionComponentTemplate>> crossSectionComponentTemplates = new Dictionary<string, HashSet<ICrossSectionComponentTemplate>>();
        private Dictionary<ICrossSectionComponentTemplate, List<ICrossSectionComponent>> crossSectionComponentTemplateUsages = new Dictionary<ICrossSectionComponentTemplate, List<ICrossSectionComponent>>();
        private List<FacilityPart> facilityParts = new List<FacilityPart>();
        private Dictionary<string, RoadElement> roadElements = new Dictionary<string, RoadElement>();
        private IDictionary<string, IList<Alignment>> stringLines = new Dictionary<string, IList<Alignment>>();
        private Dictionary<IAlignment, IFacilityPart> stringLineToFacilityPart = new Dictionary<IAlignment, IFacilityPart>();
        private Dictionary<string, LevelInstrumentDetail> bso = new Dictionary<string, LevelInstrumentDetail>();
        private Dictionary<string, ILevelInstrumentInfo> levelInstrumentInfos = new Dictionary<string, ILevelInstrumentInfo>();
        private Dictionary<string, ILevelSetoutResult> bsr = new Dictionary<string, ILevelSetoutResult>();
        private Dictionary<string, TPSCorrection> bss = new Dictionary<string, TPSCorrection>();
        private Dictionary<string, TPSInstrumentDetail> bst = new Dictionary<string, TPSInstrumentDetail>();
        private List<TPSTraverseApplication> tpsTraverseApplications = new List<TPSTraverseApplication>();
        private ChunkedCollection<IMeasurement> brn = new ChunkedCollection<IMeasurement>();
        private Dictionary<string, TechnicalPoint> brx = new Dictionary<string, TechnicalPoint>();
        private Dictionary<string, LevelLineApplication> bsq = new Dictionary<string, LevelLineApplication>();
        private Dictionary<string, TPSInstrumentSetup> bsu = new Dictionary<string, TPSInstrumentSetup>();
        private Dictionary<string, CscsModel> bqd = new Dictionary<string, CscsModel>();
        private Dictionary<string, Ellipsoid> bqe = new Dictionary<string, Ellipsoid>();
        private Dictionary<string, GeoidModel> bqf = new Dictionary<string, GeoidModel>();
        private Dictionary<string, Projection> bqg = new Dictionary<string, Projection>();
        private Dictionary<string, Transformation> bqh = new Dictionary<string, Transformation>();
        private TransformationSet bqi;
        private Dictionary<string, TransformationSet> bqj = new Dictionary<string, TransformationSet>();
        private Dictionary<string, Alrinor.Sprout.Dom.Features.Area> bsd = new Dictionary<string, Alrinor.Sprout.Dom.Features.Area>();
        private Dictionary<string, Alrinor.Sprout.Dom.Features.Line> bse = new Dictionary<string, Alrinor.Sprout.Dom.Features.Line>();
    }
}
