using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using NLog;
using GeoidModel = Alrinor.Sprout.Dom.CoordinateSystems.GeoidModel;
using Line = Alrinor.Sprout.Dom.Features.Line;
using Panorama = Alrinor.Sprout.Dom.Imaging.Panorama;
using TechnicalPoint = Alrinor.Sprout.Dom.TechnicalPoint;
using Area = Alrinor.Sprout.Dom.Features.Area;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXmlFileImport : LandXmlFile
    {
        /// <summary>
        /// The angle of bearing (was calculated with a bearing position.)
        /// </summary>
        protected const string BTUseBrngPos = "bearing was calculated with a bearing position.";

        /// <summary>
        /// The angle of bearing (bearing position for bearing is away from hidden point.)
        /// </summary>
        protected const string BTBrngDirect = "bearing position for brng is away from hid pnt.";

        /// <summary>
        /// The distance of chainage (chainage from aux point 2 to 1.)
        /// </summary>
        protected const string CKFromAux2 = "chainage from aux point 2 to 1.";

        /// <summary>
        /// The distance of chainage (chainage from aux point 1 to 2.)
        /// </summary>
        protected const string CKFromAux1 = "chainage from aux point 1 to 2.";

        /// <summary>
        /// The angle of bearing (keyed by user or received by external device.)
        /// </summary>
        protected const string BTUserEntered = "bearing keyed by user or received by external device";

        /// <summary>
        /// The distance (keyed by user or received by external device.)
        /// </summary>
        protected const string DKUserEntered = "distance keyed by user or received by external device.";

        /// <summary>
        /// The distance was calculated with slope distance and elevation angle. 
        /// </summary>
        protected const string DKUseSlopeElev = "distance was calculated with slope distance and elevation angle.";

        /// <summary>
        /// This height is not used in this calculation.
        /// </summary>
        protected const string HKNotUsed = "height is not used in calculation.";

        /// <summary>
        /// The first height differences method.
        /// </summary>
        protected const string HKUseDeltaHgt1 = "first delta height is used for calculation.";

        /// <summary>
        /// The second height differences method.
        /// </summary>
        protected const string HKUseDeltaHgt2 = "second delta height is used for calculation.";

        /// <summary>
        /// The observed point is left of the A&amp;B line.
        /// </summary>
        protected const string PLSLeft = "left of the line from aux. point 1 to aux. point 2.";

        /// <summary>
        /// The observed point is right of the A&amp;B line.
        /// </summary>
        protected const string PLSRight = "right of the line from aux. point 1 to aux. point 2.";

        /// <summary>
        /// The instrument height.
        /// </summary>
        protected const string HOKInstHeight = "instrument height is used.";

        /// <summary>
        /// The target height.
        /// </summary>
        protected const string HOKTrgtHeight = "target height is used.";

        /// <summary>
        /// There is no offset height.
        /// </summary>
        protected const string HOKNoOffset = "height are not used in calculation.";

        /// <summary>
        /// The logger used for information collecting.
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        protected static readonly VersionInfo Version10;
        protected static readonly VersionInfo Version11;
        protected static readonly VersionInfo Version12;
        protected static readonly VersionInfo VersionUnknown;

        private static readonly HashSet<string> BreaklinesAsInfrastructureExporters;
        private static readonly Type LandXml10Type = typeof(Alrinor.Sprout.Data.LandXml.V10.LandXML);
        private static readonly Type LandXml11Type = typeof(Alrinor.Sprout.Data.LandXml.V11.LandXML);
        private static readonly Type LandXml12Type = typeof(Alrinor.Sprout.Data.LandXml.V12.LandXML);

        private static HeXmlVersion heXmlVersion;
        private static bool isHeXmlFile;


#if OTHER_VERSION // another version of existingTransformationSets; the one built is in LandXmlFileImport.State.cs
        private readonly IList<ITransformationSet> existingTransformationSets;
#endif
        private TransformationSet transformationSet;
        private readonly CoordinateReferenceSystem coordinateReferenceSystem;

        private AngularUnit angleUnit;
        private AreaUnit areaUnit;
        private LinearUnit coordinateUnit;
        private AngularUnit directionUnit;
        private LinearUnit distanceUnit;
        private LinearUnit heightUnit;
        private AngularUnit latitudeUnit;
        private LinearUnit linearUnit;
        private PressureUnit pressureUnit;
        private TemperatureUnit temperatureUnit;
        private VolumeUnit volumeUnit;
        private LinearUnit verticalUnit;
        private VerticalDistanceKind verticalDistanceKind;

        private readonly bool directionReduced;
        private readonly bool filterDuplicates;
        private bool chipWindowsLoaded;
        private bool isCoordinateSystemImported;
        private bool isHeightSystemImported;
        private bool isUnitsImported;
        private string fileName;

        private readonly Dictionary<string, TechnicalPoint> baseTechnicalPoints;

        private readonly ChunkedCollection<IMeasurement> measurements;

        private readonly EntitySet<Entity> modifiedExistingEntities;
        private ProjectSettings projectSettings;

#if OTHER_VERSION // another version of existingCrossSectionTemplates; the one built is in LandXmlFileImport.State.cs
        private readonly IList<ICrossSectionTemplate> existingCrossSectionTemplates;
#endif
        private readonly List<AlignmentGroup> alignmentGroups;
        private readonly IDictionary<string, IList<Alignment>> pathAlignmentsToImport;
        private readonly Dictionary<IAlignment, IFacilityPart> importedPathPositionalAlignmentToPositionalFacilityPartMap;
        private readonly Dictionary<string, HashSet<ICrossSectionComponentTemplate>> crossSectionNameToCrossSectionComponentTemplatesBindMap;
        private readonly Dictionary<ICrossSectionComponentTemplate, List<ICrossSectionComponent>> crossSectionComponentTemplateToExistingCrossSectionComponentsMap;
        private readonly List<FacilityPart> createdFacilityParts;
        private readonly Dictionary<string, RoadElement> featureIdToCreatedRoadElementMap;
        private readonly IDictionary<string, IList<Alignment>> alignmentsToImport;

        private readonly Dictionary<IAlignment, IFacilityPart> importedAlignmentToFacilityPartMap;



        private TPSSettings tpsSettings;
        private readonly Dictionary<string, TPSCorrection> tpsStationCorrections;
        private readonly List<TPSTraverseApplication> traverseApplications;

        private readonly Dictionary<string, TechnicalPoint> technicalPointsToImport;
        private readonly ConcurrentHashSet<string> usedPointIds;

        private CodeLookupTable codeLookupTable;
        private CodeTableBuilder codeTableBuilder;

        private readonly Dictionary<string, Image> cameraImages;
        private readonly ConcurrentDictionary<string, string> imagePaths;
        private readonly HashSet<string> importedFeatureIds;

        private readonly Dictionary<string, Panorama> panoramasToImport;
        private readonly ConcurrentDictionary<Scan, Panorama> scanToDocumentedScanMap;
        private readonly IdentitySet<Scan> scansToImport;
        private readonly IdentityDictionary<Scan, string> scanToFileNameMap;

        private readonly Dictionary<string, Area> areas;
        private readonly Dictionary<string, Line> lines;

        private LandXmlImportOptions importOptions;

        /// <summary>
        /// Maps a height keyword from the file to a calculation kind. Only "botFromTop" and
        /// "topFromBot" are recognised, with exact case; null, empty and unknown values all fall
        /// back to the default kind.
        /// </summary>
        protected internal static CogoHeightCalculationKind ToCogoHeightCalculationKind(string heightKind)
        {
            switch (heightKind)
            {
                case "botFromTop":
                    return CogoHeightCalculationKind.Botfromtop;
                case "topFromBot":
                    return CogoHeightCalculationKind.Topfrombot;
                default:
                    return CogoHeightCalculationKind.Hgtfromished;
            }
        }

        /// <summary>
        /// Maps a line-side keyword to a result selection. Only exact "left" and "right" restrict
        /// the result; any other value, null included, selects all results.
        /// </summary>
        protected internal static CogoResultSelectionMethod ToCogoResultSelectionMethod(string posLineSideKind)
        {
            switch (posLineSideKind)
            {
                case "left":
                    return CogoResultSelectionMethod.Cogoleft;
                case "right":
                    return CogoResultSelectionMethod.Cogoright;
                default:
                    return CogoResultSelectionMethod.Cogoall;
            }
        }

        protected CodeTableBuilder CodeTableBuilder
        {
            get { return codeTableBuilder; }
            set { codeTableBuilder = value; }
        }

        protected List<FreeCode> FreeCodes => freeCodes;

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Builds a point-kind code with the given id and description; whether it is valid is not
        /// checked here.
        /// </summary>
        protected static ICode CreatePointCode(string name, string description)
        {
#if OTHER_DOMAIN_VERSION
            var code = new Code { Kind = CodeKind.Point };
#endif
#if OTHER_DOMAIN_VERSION
            code.CodeId = name;
#endif
#if OTHER_DOMAIN_VERSION
            code.Description = description;
#endif
#if OTHER_DOMAIN_VERSION
            return code;
#endif
        }
#endif

        /// <summary>
        /// Reads the area's key/value pairs from the file, turning style keys into a feature style
        /// and all other keys into a code. Does nothing when either argument is null, and an empty
        /// dictionary leaves the area unchanged.
        /// </summary>
        protected void ProcessAreaCodes(FeatureEntity area, Dictionary<string, string> featureCodes)
        {
            if (area == null || featureCodes == null)
            {
                return;
            }

            // The style object is created only when a style key is read, so IsValueCreated below
            // tells whether the file supplied any style at all; an area with only code keys keeps
            // its existing style.
            var featureStyleLazy = new Lazy<FeatureStyle>(() => new FeatureStyle());
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;
            foreach (KeyValuePair<string, string> featureCode in featureCodes)
            {
                switch (featureCode.Key)
                {
                    case "lineColor":
                        // An unparsable colour is skipped silently and the other style keys still
                        // apply.
                        if (Alrinor.Sprout.Data.LandXml.Conversion.TryParseColor(featureCode.Value, out var color))
                        {
                            featureStyleLazy.Value.StrokeColor = color;
                        }
                        break;

                    case "normalPattern":
                        // Unlike colour and width, the pattern is assigned without a try-parse, so
                        // whatever ParseStrokeStyle returns for an unknown value is stored.
                        featureStyleLazy.Value.StrokePattern = Alrinor.Sprout.Data.LandXml.Conversion.ParseStrokeStyle(featureCode.Value);
                        break;

                    case "normalWidth":
                        // Widths must be whole numbers; a value such as "2.5" fails int.TryParse
                        // and is ignored.
                        if (int.TryParse(featureCode.Value, out var normalWidth))
                        {
                            featureStyleLazy.Value.SetStrokeThickness7200Dpi(normalWidth);
                        }
                        break;

                    case "hatchColor":
                        if (Alrinor.Sprout.Data.LandXml.Conversion.TryParseColor(featureCode.Value, out var shadingColor))
                        {
                            featureStyleLazy.Value.ShadingColor = shadingColor;
                        }
                        break;

                    // Hatch patterns are read but deliberately ignored, so they must not fall
                    // through to the default branch and be taken for a code.
                    case "hatchPattern":
                        break;

                    default:
                        // Every key that is not a style key is treated as part of the area's code;
                        // the three refs carry the instance, group and code built so far across
                        // iterations, so the order of keys in the dictionary can matter.
                        ProcessFeatureCode(CodeKind.Area, featureCode, ref codeInstance, ref codeGroup, ref code);
                        break;
                }
            }

            // A style is applied only if at least one style key was present and the result is
            // valid; the same instance is shared by the area and its code, so later changes to one
            // show on the other.
            if (featureStyleLazy.IsValueCreated && featureStyleLazy.Value.IsValid)
            {
                area.Style = featureStyleLazy.Value;
                if (code != null)
                {
                    code.Style = featureStyleLazy.Value;
                }
            }

            // The code instance is attached only when it carries a non-empty code id; an instance
            // built from keys that never set an id is dropped.
            if (!string.IsNullOrEmpty(codeInstance?.CodeId))
            {
                area.GetOrAddCodeInstance(codeInstance);
            }

            // The group enters the code table only when both it and its code are valid, so a
            // feature can carry a code instance whose code never reaches the table.
            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }
        }

        /// <summary>
        /// Same as ProcessAreaCodes but for lines: there are no hatch keys, so "hatchColor" and
        /// "hatchPattern" here fall to the default branch and are handled as code keys.
        /// </summary>
        protected void ProcessLineCodes(FeatureEntity line, Dictionary<string, string> featureCodes)
        {
            if (line == null || featureCodes == null)
            {
                return;
            }

            var featureStyleLazy = new Lazy<FeatureStyle>(() => new FeatureStyle());
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;
            foreach (KeyValuePair<string, string> featureCode in featureCodes)
            {
                switch (featureCode.Key)
                {
                    case "lineColor":
                        if (Alrinor.Sprout.Data.LandXml.Conversion.TryParseColor(featureCode.Value, out var lineColor))
                        {
                            featureStyleLazy.Value.StrokeColor = lineColor;
                        }
                        break;

                    case "normalPattern":
                        featureStyleLazy.Value.StrokePattern = Alrinor.Sprout.Data.LandXml.Conversion.ParseStrokeStyle(featureCode.Value);
                        break;

                    case "normalWidth":
                        if (int.TryParse(featureCode.Value, out var normalWidth))
                        {
                            featureStyleLazy.Value.SetStrokeThickness7200Dpi(normalWidth);
                        }
                        break;

                    default:
                        ProcessFeatureCode(CodeKind.Line, featureCode, ref codeInstance, ref codeGroup, ref code);
                        break;
                }
            }

            // The style is applied only when a style key was seen and the result is valid; the
            // line and its code share one style instance.
            if (featureStyleLazy.IsValueCreated && featureStyleLazy.Value.IsValid)
            {
                line.Style = featureStyleLazy.Value;
                if (code != null)
                {
                    code.Style = featureStyleLazy.Value;
                }
            }

            if (!string.IsNullOrEmpty(codeInstance?.CodeId))
            {
                line.GetOrAddCodeInstance(codeInstance);
            }

            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }
        }

        /// <summary>
        /// Points have no style keys, so every pair goes to code handling. Returns true only when a
        /// valid code group was added to the code table, and false on null input or when nothing
        /// valid was built.
        /// </summary>
        protected bool ProcessPointCodes(TechnicalPoint technicalPoint, Dictionary<string, string> featureCodes)
        {
            if (technicalPoint == null || featureCodes == null)
            {
                return false;
            }

            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;
            // The refs are captured by the lambda through ForEach, so each pair sees the instance,
            // group and code left by the pairs before it.
            featureCodes.ForEach(kvp => ProcessFeatureCode(CodeKind.Point, kvp, ref codeInstance, ref codeGroup, ref code));

            if (!string.IsNullOrEmpty(codeInstance?.CodeId))
            {
                // The double cast goes through object so the interface-typed AbstractPoint can be
                // converted to the concrete class, whose code-instance method is needed here.
                var abstractPoint = (AbstractPoint)(object)technicalPoint.AbstractPoint;
                abstractPoint.GetOrAddCodeInstance(codeInstance);

                // A point that already existed before the import is not transient, so it is
                // recorded as modified and its new code is kept when existing entities are saved;
                // new points are saved with the import anyway.
                if (!abstractPoint.IsTransient())
                {
                    ModifiedExistingEntities.Add(abstractPoint);
                }
            }

            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Puts all non-null valid codes into one default code group; no group is added when the
        /// input is null or contains no valid code.
        /// </summary>
        protected void ProcessPointCodes(IEnumerable<ICode> codes)
        {
            if (codes == null)
            {
                return;
            }

            var codeGroup = CodeGroup.CreateDefaultCodeGroup();
            codeGroup.Codes.AddRange(codes.Where(p => p != null && p.IsValid));
            if (codeGroup.Codes.Count > 0)
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }
        }
    }
}
