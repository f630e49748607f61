/*
 * Holds the fixed set of layers the workspace predefines, each with a constant id, a name (mostly
 * taken from Resources), a data source group, a visibility flag, a draw order, applicable
 * attributes and a stroke and shading style. Each layer property builds its layer on first read
 * through CreatePredefinedLayer and caches it in a private field, so later reads return the same
 * object. GetLayers gathers 53 of the 69 layer properties into a list. A lazily built dictionary
 * over that list serves GetLayer lookups and UpdateLayer, which copies editable settings onto the
 * cached layer. Reset sends the layers of a private read-only instance through UpdateLayer to
 * restore the values they were created with.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Properties;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Pre-defined workspace layers
    /// </summary>
    public sealed class PredefinedLayers
    {
		#region Layer Ids

        #region Data

        /// <summary>
        /// Each id is used by exactly one layer property below, and GetLayer and UpdateLayer find
        /// layers by these strings. These are public const, so C# copies each value into any
        /// assembly that references it at compile time; changing a value also means rebuilding
        /// those callers.
        /// </summary>
        public const string AlignmentLayerId                     = "36fc0b12-650c-4f6e-bd5a-ebbcb7ae7c32";
        public const string AlignmentMarkLayerId                 = "547ebfb4-9e85-4128-b80f-9f594da94da0";
        public const string AlignmentPointOfInterestLayerId      = "dfb9ad3d-ebda-4134-a0da-6b4d508a61e8";
        public const string AlignmentCurveLayerId                = "c81acbd4-c7b7-4309-93ce-2a79008c1ba9";
        public const string AlignmentStraightLayerId             = "e9d7e923-7726-4986-9e6d-ea612f9ea947";
        public const string AlignmentSpiralLayerId               = "53426f9a-d2cd-4d7b-bed7-4ef68914e4f2";
        public const string AlignmentChainageTransitionMarksId   = "671eca24-062d-44d1-be28-20948fdba564";
        public const string AlignmentTargetSurfaceLayerId        = "1bc8ea11-0ae6-4b86-8742-8b7f7037d821";
        public const string ActiveRoadElementLayerId             = "783dc54e-2fb7-4af3-9718-98f32878e135";
        public const string TangencyLineId                       = "eefe6667-fab8-4e9e-b92a-86603256df24";
        public const string AreaLayerId                          = "f045f1d6-75be-4a0b-a1cd-33561c80f18c";
        public const string AzimuthObservationLayerId            = "ed078370-ec6b-4446-be41-1ee7ebab0d7d";
        public const string BackgroundImageLayerId               = "CE194E05-2FB7-40EC-89D8-B6D8E3CFF0D7";
        public const string BlockReferenceLayerId                = "3159C671-3F46-41DA-B778-1F267C190C35";
        public const string BlockAttributeLayerId                = "D3254CA4-87AB-400F-ACCB-659FEA2938FB";
        public const string CameraFlightLayerId                  = "5EBE5840-310F-4626-A348-7FB3D3C16859";
        public const string CameraFootprintLayerId               = "881FDC77-2DE3-4846-8265-895E1CEDCF52";
        public const string CameraFrustumLayerId                 = "AF65CF11-F590-408D-8499-5E4F07AE45E6";
        public const string CameraPoseAbsoluteErrorEllipseLayerId = "E66A4B40-F6D3-4A87-AF83-007E2E388A93";            
        public const string ClippingsAnchorLayerId               = "C4125B95-441E-4AFF-99AD-E97306214CD1";
        public const string ClippingsLayerId                     = "C0A9F060-ABD9-4C07-9C44-5E1E381604B4";
        public const string CogoLayerId                          = "1872CB7D-2DE6-43F5-B6D4-32D655ED37E0";
        public const string CogoHiddenPointsLayerId              = "bba10a2d-90df-470d-8ef1-31b87ea5ca9b";
		public const string ComparisonMapId                      = "d924f193-01cf-4a23-b17b-6147dc8eb00c";
        public const string CrossSectionId                       = "dcb598c8-727d-4aaf-ba85-304b6b76e973";
        public const string CrossSectionConnectionLayerid        = "7b040ece-310c-48e0-ae10-76add7966353";
        public const string CrossSectionContructionPointLayerId  = "e5f9987a-f2e0-4de2-8222-80f553a70ea9";
        public const string CrossSectionCenterlineGridLayerId    = "f4b0e548-eba5-4354-990a-e835f6fddabe";
        public const string CutContourLayerId                    = "af9d8369-ff78-494d-aa98-c8406453bbea";
        public const string CutFillMapId                         = "172A272A-325D-47B2-B90D-CF878ED892D1";
        public const string ErrorLayerId                         = "185cc11e-5820-4dd2-980d-7d0760279dc9";
        public const string FillContourLayerId                   = "d469c5dc-8a1b-4e97-af7d-79da1347234e";
        public const string GeoidContourLayerId                  = "d0ace3ff-5cc4-41fd-8153-f1f8c2de42af";
        public const string GeometryLayerId                      = "7685dcef-0ed5-498a-bf19-c550d1a89b13";
        public const string GeoreferencedImageLayerId            = "C11F3F74-9ABA-4B8C-8032-5999E8F1FF42";
        public const string GNSSChainLayerId                     = "2e027e2e-6951-40fe-a487-30f843fae8e3";
        public const string GNSSHiddenPointLayerId               = "ab7c6300-36e7-4528-ab68-352908294175";
        public const string GNSSObservationLayerId               = "36514917-b3ed-4820-b693-7ace046d2e13";
        public const string GNSSProposedBaselinesLayerId         = "dd3fda35-4c3e-4667-9ee3-62f8f9f7e004";
        public const string GridLinesLayerId                     = "6458EE0D-26A7-4FD4-89C7-3C5C2439D8ED";
        public const string GuideLineLayerId                     = "f74ec2e0-32ec-4097-85ab-000d0bce09dd";
        public const string HiddenLayerId                        = "5E3A599C-0E4F-4E49-B386-B2EBDF9FD339";
        public const string HighlightingLayerId                  = "138AA71A-5B33-4E3C-BBC8-D464AAE59F07";
        public const string ImageLayerId                         = "3769cb3c-e2fe-4d55-881c-3b92fb45c696";
        public const string ImageSymbolLayerId                   = "92DB00C9-23B5-43AD-9849-25C7E689C3A6";
        public const string LevelObservationLayerId              = "aba34534-fd7d-4169-acdd-25de75f7b653";
        public const string LevelTrackLayerId                    = "fb9b108a-5ff8-49c6-aa66-c998c1a5281b";
        public const string LineLayerId                          = "affcf5ae-b8c2-4bc2-afe9-094f6f7ef9a8";
        public const string LinkedImageLayerId                   = "89e2b2b5-2166-42cd-8481-c9aff27ad6ed";
        public const string MajorSurfaceContourLayerId           = "66fd6509-28ef-46ec-a60b-2de8a0e0060a";
        public const string MaterialLayerId                      = "3eb3dee4-6b41-43b4-9f01-08c14bd0f7f6";
        public const string MinorSurfaceContourLayerId           = "edf7d9e9-d9d3-49a0-b4de-12b543a7d812";
        public const string MvsDensePointCloudLayerId            = "495c42fa-a254-487d-8608-1741121d1b27";
        public const string MvsSparsePointCloudLayerId           = "2798520b-5e4e-4fa7-af66-807658e4c434";
        public const string OutlierLayerId                       = "c9090da9-3ada-44f2-8ef0-dbfe1ea47518";
        public const string PointLayerId                         = "dca1555b-d631-4416-a5e3-777d86b390ef";
        public const string ReferencePlaneNormalsLayerId         = "2f1dad4b-eab6-43ee-bd09-a55ab2044b38";
        public const string ReferencePlanesLayerId               = "477a92b2-f973-4f9c-b1f1-024d3491fcac";
        public const string AbsoluteErrorEllipseLayerId          = "511ae0cc-9064-4c8d-a502-e6e1128885f0";
        public const string RelativeErrorEllipseLayerId          = "29e0a71b-908d-4bbd-ab1a-6f0ee4ea9523";
        public const string ReliabilityLayerId                   = "2afdd516-f95b-4f77-a039-61e7cb0000d0";
        public const string ScanLayerId                          = "0ee22dee-3b8e-47c8-8ce3-18d147bc4db0";
        public const string SetupObservationLayerId              = "6e8a6e5d-a9d2-4b2a-b316-e63177f74717";
        public const string StakeoutLayerId                      = "06f3750d-0428-499a-a60b-6574c9e6c86e";
        public const string StringLineLayerId                    = "324a89b6-6367-4235-a241-a85873e72986";
        public const string SurfaceLayerId                       = "C0BF6028-B677-48EA-B194-E4F727CF01AB";
        public const string TPSObservationLayerId                = "09461827-1dce-410f-92d6-82d5854f2e37";
        public const string TPSTraverseApplicationLayerId        = "4aa4eed3-3821-45ba-a44b-8886a494c39e";
        public const string WarningLayerId                       = "2fa09212-acf5-48dd-8a4b-9e3b66950524";

        #endregion

        #endregion

        /// <summary>
        /// Creates an instance of <see cref="PredefinedLayers"/>.
        /// </summary>
        public PredefinedLayers() : this(false)
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="PredefinedLayers"/>.
        /// </summary>
        private PredefinedLayers(bool readOnly)
        {
            // CreatePredefinedLayer reads this flag for every layer it builds to decide whether to
            // call MakeReadOnly. No layer is created in the constructor, so by the time any layer
            // exists the flag is already set.
            this.readOnly = readOnly;
            // The factory runs on the first layers.Value access, which comes from GetLayer or
            // UpdateLayer. It calls GetLayers, which reads the properties and so creates and
            // caches every listed layer. The dictionary therefore holds the very objects the
            // properties return, so edits made through UpdateLayer show through the properties
            // too. Constructing an instance does no layer work at all.
            layers = new Lazy<EntityDictionary<IPredefinedLayer>>(() => Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(GetLayers()));
        }

        /// <summary>
        /// Default instance of <see cref="PredefinedLayers"/>.
        /// </summary>
        public static PredefinedLayers Default { get { return defaultInstance; } }

        /// <summary>
        /// Gets the absolute error ellipse layer.
        /// </summary>
        /// <value>
        /// The absolute error ellipse layer.
        /// </value>
        public IPredefinedLayer AbsoluteErrorEllipse
        {
            get
            {
                // While absoluteErrorEllipseLayer is null, CreatePredefinedLayer builds the layer
                // and the assignment inside ?? stores it; later reads return that same object, and
                // every property below works this way. The layer starts hidden at draw order 1000.
                // It shares its group, visibility, draw order and attribute value 263 with
                // RelativeErrorEllipse, Reliability and CameraPoseAbsoluteErrorEllipse; only its
                // RGB stroke colour sets it apart.
                return absoluteErrorEllipseLayer ?? (absoluteErrorEllipseLayer = CreatePredefinedLayer(AbsoluteErrorEllipseLayerId, Resources.PredefinedLayers_Layer_AbsoluteErrorEllipses, PredefinedDataSources.QualityIndicatorGroup, false, drawOrder: 1000, applicableAttributes: (ApplicableLayerAttributes)263, strokeColor: Color.FromRgb(255, 255, 0), shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the active road element layer.
        /// </summary>
        public IPredefinedLayer ActiveRoadElement
        {
            get
            {
                // Apart from its id and name, every setting here matches AlignmentStraight. The
                // two are still separate objects with separate ids, so UpdateLayer on one leaves
                // the other unchanged.
                return activeRoadElementLayer ?? (activeRoadElementLayer = CreatePredefinedLayer(ActiveRoadElementLayerId, name: Resources.PredefinedLayers_Layer_ActiveRoadElement, dataSource: PredefinedDataSources.InfrastructureGroup, isVisible: true, applicableAttributes: (ApplicableLayerAttributes)2047, strokeColor: Color.Red, shadingColor: Color.Transparent, drawOrder: 100, strokeThickness: 9));
            }
        }

        /// <summary>
        /// Gets the alignment layer.
        /// </summary>
        public IPredefinedLayer Alignment
        {
            get
            {
                // Of the alignment layers, this is the only one with a non-zero stroke pattern;
                // 62194 goes straight into FeatureStyle.StrokePattern. Thickness 9 replaces the
                // default of 1, as it does for the curve, spiral and straight layers.
                return alignmentLayer ?? (alignmentLayer = CreatePredefinedLayer(AlignmentLayerId, Resources.PredefinedLayers_Layer_Alignment,
                                                                                 dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                 isVisible: true, applicableAttributes: (ApplicableLayerAttributes)2047, strokeColor: Color.Red, shadingColor: Color.Transparent, strokePattern: 62194, drawOrder: 100, strokeThickness: 9));
            }
        }

        /// <summary>
        /// Gets the alignment chainage and transition marks layer.
        /// </summary>
        public IPredefinedLayer AlignmentChainageTransitionMarks
        {
            get
            {
                // Keeps the default thickness of 1, unlike the thick alignment segment layers. The
                // attribute value 1799 is shared by many layers here, among them GridLinesLayer,
                // TangencyLine, COGO and CameraFlight.
                return alignmentChainageTransitionMarksLayer ?? (alignmentChainageTransitionMarksLayer = CreatePredefinedLayer(AlignmentChainageTransitionMarksId, name: Resources.PredefinedLayers_Layer_AlignmentTransitionMarks, dataSource: PredefinedDataSources.InfrastructureGroup, isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)1799, strokeColor: Color.Magenta, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the alignment curve layer.
        /// </summary>
        public IPredefinedLayer AlignmentCurve
        {
            get
            {
                // Has the same group, visibility, draw order, attributes and thickness as
                // AlignmentStraight and AlignmentSpiral; only its stroke colour differs from
                // theirs.
                return alignmentCurveLayer ?? (alignmentCurveLayer = CreatePredefinedLayer(AlignmentCurveLayerId, name: Resources.PredefinedLayers_Layer_AlignmentCurves,
                                                                                                           dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                                           isVisible: true, applicableAttributes: (ApplicableLayerAttributes)2047, strokeColor: Color.Blue, shadingColor: Color.Transparent, drawOrder: 100, strokeThickness: 9));
            }
        }

        /// <summary>
        /// Gets the alignment mark layer.
        /// </summary>
        public IPredefinedLayer AlignmentMark
        {
            get
            {
                // The attribute value 1823 is used by this layer and CrossSection and by no other.
                // The stroke thickness stays at the default of 1.
                return alignmentMarkLayer ?? (alignmentMarkLayer = CreatePredefinedLayer(AlignmentMarkLayerId, name: Resources.PredefinedLayers_Layer_AlignmentMark,
                                                                                         dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                         isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)1823, strokeColor: Color.Red, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the alignment point of interest layer.
        /// </summary>
        public IPredefinedLayer AlignmentPointOfInterest
        {
            get
            {
                // The attribute value 415 is shared only with CrossSectionContructionPoint, which
                // also sets a thickness of 4; this layer keeps the default of 1.
                return alignmentPointOfInterestLayer ?? (alignmentPointOfInterestLayer = CreatePredefinedLayer(AlignmentPointOfInterestLayerId, name: Resources.PredefinedLayers_Layer_AlignmentPointOfInterest,
                                                                                                                dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                                                isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)415,
                                                                                                                strokeColor: Color.Green, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the alignment spiral layer.
        /// </summary>
        public IPredefinedLayer AlignmentSpiral
        {
            get
            {
                // Has the same settings as AlignmentCurve except its stroke colour, and it also
                // takes thickness 9 and attributes 2047.
                return alignmentSpiralLayer ?? (alignmentSpiralLayer = CreatePredefinedLayer(AlignmentSpiralLayerId, name: Resources.PredefinedLayers_Layer_AlignmentSpiral,
                                                                                             dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                             isVisible: true, applicableAttributes: (ApplicableLayerAttributes)2047, strokeColor: Color.Magenta, shadingColor: Color.Transparent, drawOrder: 100, strokeThickness: 9));
            }
        }

        /// <summary>
        /// Gets the alignment straight layer.
        /// </summary>
        public IPredefinedLayer AlignmentStraight
        {
            get
            {
                // The name is passed by position while the rest are named. Changing any value here
                // does not change ActiveRoadElement, even though the two currently hold identical
                // settings.
                return alignmentStraightLayer ?? (alignmentStraightLayer = CreatePredefinedLayer(AlignmentStraightLayerId, Resources.PredefinedLayers_Layer_AlignmentStraight,
                                                                                                 dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                                 isVisible: true, applicableAttributes: (ApplicableLayerAttributes)2047, strokeColor: Color.Red, shadingColor: Color.Transparent, drawOrder: 100, strokeThickness: 9));
            }
        }

        /// <summary>
        /// Gets the alignment target surface layer.
        /// </summary>
        public IPredefinedLayer AlignmentTargetSurface
        {
            get
            {
                // ~(ApplicableLayerAttributes)2048 is the bitwise complement, so every attribute
                // bit is set except that one. This layer is not in GetLayers, so it is reachable
                // only through this property: GetLayer returns null for its id, UpdateLayer
                // returns false for it, and Reset leaves it untouched.
                return alignmentTargetSurface ?? (alignmentTargetSurface = CreatePredefinedLayer(AlignmentTargetSurfaceLayerId, name: Resources.PredefinedLayers_Layer_TargetSurface,
                                                                                                 dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                                 isVisible: true, drawOrder: 100, applicableAttributes: ~(ApplicableLayerAttributes)2048, strokeColor: Color.Pink, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the area layer.
        /// </summary>
        public IPredefinedLayer Area
        {
            get
            {
                // ~ApplicableLayerAttributes.None is the complement of None. Among these layers
                // only Area and Surface use it.
                return areaLayer ?? (areaLayer = CreatePredefinedLayer(AreaLayerId, name: Resources.PredefinedLayers_Layer_Area, dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                       isVisible: true, drawOrder: 100, applicableAttributes: ~ApplicableLayerAttributes.None, strokeColor: Color.Green, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the azimuth observation layer.
        /// </summary>
        public IPredefinedLayer AzimuthObservation
        {
            get
            {
                // Not in GetLayers, so id lookups return null and Reset skips it. Draw order 200
                // is the same as the TPS, GNSS and level observation layers.
                return azimuthObservationLayer ?? (azimuthObservationLayer = CreatePredefinedLayer(AzimuthObservationLayerId, name: Resources.PredefinedLayers_Layer_AzimuthObservation, dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                                                   isVisible: true, drawOrder: 200, applicableAttributes: ~(ApplicableLayerAttributes)2048, strokeColor: Color.Yellow, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the background image layer.
        /// </summary>
        public IPredefinedLayer BackgroundImage
        {
            get
            {
                // The data source is passed by position. The layer starts hidden at draw order 0,
                // the lowest value used in this class, a value it shares with layers such as Point
                // and Scan. The attribute value 3 appears only here.
                return backgroundImageLayer ?? (backgroundImageLayer = CreatePredefinedLayer(BackgroundImageLayerId, Resources.PredefinedLayers_Layer_BackgroundImages,
                                                                                             PredefinedDataSources.ImagesGroup,
                                                                                             strokeColor: Color.Black, shadingColor: Color.Transparent, isVisible: false, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)3));
            }
        }

        /// <summary>
        /// Gets the block attributes layer.
        /// </summary>
        public IPredefinedLayer BlockAttribute
        {
            get
            {
                // The attribute value 7 is shared with LinkedImage. This layer belongs to the
                // labels group, while BlockReference sits in the survey data group.
                return blockAttributeLayer ?? (blockAttributeLayer = CreatePredefinedLayer(BlockAttributeLayerId, Resources.PredefinedLayers_Layer_BlockAttributes,
                                                                                           dataSource: PredefinedDataSources.LabelsGroup,
                                                                                           isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)7, strokeColor: Color.White, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the block references layer.
        /// </summary>
        public IPredefinedLayer BlockReference
        {
            get
            {
                // The attribute value 15 appears only on this layer.
                return blockReferenceLayer ?? (blockReferenceLayer = CreatePredefinedLayer(BlockReferenceLayerId, Resources.PredefinedLayers_Layer_BlockReferences,
                                                                                           dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                                           isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)15, strokeColor: Color.White, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the camera flight track layer.
        /// </summary>
        public IPredefinedLayer CameraFlight
        {
            get
            {
                // Sits in the labels group, uses the same colour for stroke and shading, and uses
                // pattern 43690, the same pattern CrossSectionCenterlineGrid uses. It is the last
                // entry in the GetLayers list.
                return cameraFlightLayer ?? (cameraFlightLayer = CreatePredefinedLayer(CameraFlightLayerId, Resources.PredefinedLayers_Layer_CameraFlight,
                                                                                       dataSource: PredefinedDataSources.LabelsGroup,
                                                                                       isVisible: true, drawOrder: 500, applicableAttributes: (ApplicableLayerAttributes)1799,
                                                                                       strokeColor: Color.Orange, shadingColor: Color.Orange, strokePattern: 43690));
            }
        }

        /// <summary>
        /// Gets the camera footprint layer.
        /// </summary>
        public IPredefinedLayer CameraFootprint
        {
            get
            {
                // Passes strokePattern 0 and strokeThickness 1 explicitly, and both equal
                // CreatePredefinedLayer's defaults. Unlike CameraFrustum, which shares its group,
                // hidden start, draw order 0 and attributes 271, this layer is not in GetLayers,
                // so GetLayer, UpdateLayer and Reset do not reach it.
                return cameraFootprintLayer ?? (cameraFootprintLayer = CreatePredefinedLayer(CameraFootprintLayerId, name: Resources.PredefinedLayers_CameraFootprint,
                                                                                             dataSource: PredefinedDataSources.ImagesGroup,
                                                                                             isVisible: false, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)271,
                                                                                             strokeColor: Color.FromRgb(255, 165, 0), shadingColor: Color.Transparent, strokePattern: 0, strokeThickness: 1));
            }
        }

        /// <summary>
        /// Gets the camera frustum layer.
        /// </summary>
        public IPredefinedLayer CameraFrustum
        {
            get
            {
                // Listed in GetLayers, so it can be looked up by id and is restored by Reset. It
                // starts hidden and uses an RGB stroke colour built with FromRgb.
                return cameraFrustumLayer ?? (cameraFrustumLayer = CreatePredefinedLayer(CameraFrustumLayerId, name: Resources.PredefinedLayers_CameraFrustum,
                                                                                         dataSource: PredefinedDataSources.ImagesGroup,
                                                                                         isVisible: false, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)271,
                                                                                         strokeColor: Color.FromRgb(190, 190, 190),
                                                                                         shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the camera pose absolute error ellipse layer.
        /// </summary>
        /// <value>
        /// The camera pose absolute error ellipse layer.
        /// </value>
        public IPredefinedLayer CameraPoseAbsoluteErrorEllipse
        {
            get
            {
                // Has the same group, hidden start, draw order 1000 and attributes 263 as
                // AbsoluteErrorEllipse; only its id, name and RGB stroke colour differ.
                return cameraPoseAbsoluteErrorEllipseLayer ?? (cameraPoseAbsoluteErrorEllipseLayer = CreatePredefinedLayer(CameraPoseAbsoluteErrorEllipseLayerId, Resources.PredefinedLayers_CameraPoseAbsoluteErrorEllipse, dataSource: PredefinedDataSources.QualityIndicatorGroup,
                                                                                                                         isVisible: false, drawOrder: 1000, applicableAttributes: (ApplicableLayerAttributes)263,
                                                                                                                         strokeColor: Color.FromRgb(220, 255, 0),
                                                                                                                         shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the clipping anchors layer.
        /// </summary>
        public IPredefinedLayer ClippingAnchors
        {
            get
            {
                // Draw order 2000 is the highest in this class after Highlighting. Stroke and
                // shading use the same colour. The layer is not in GetLayers, so GetLayer,
                // UpdateLayer and Reset cannot reach it by id.
                return clippingAnchorLayer ?? (clippingAnchorLayer = CreatePredefinedLayer(ClippingsAnchorLayerId, name: Resources.PredefinedLayers_Layer_Clipping_Anchors,
                                                                                           dataSource: PredefinedDataSources.LabelsGroup,
                                                                                           drawOrder: 2000, isVisible: true, applicableAttributes: (ApplicableLayerAttributes)1799,
                                                                                           strokeColor: Color.Red, shadingColor: Color.Red));
            }
        }

        /// <summary>
        /// Gets the clipping layer.
        /// </summary>
        public IPredefinedLayer Clippings
        {
            get
            {
                // The attribute value 3843 appears only here. The shading colour is built from
                // four components with FromArgb rather than taken from a named colour. Draw order
                // 500 is shared with COGO, GuideLine, CameraFlight and the reference plane layers.
                return clippingsLayer ?? (clippingsLayer = CreatePredefinedLayer(ClippingsLayerId, Resources.PredefinedLayers_Layer_Clippings,
                                                                                 dataSource: PredefinedDataSources.LabelsGroup,
                                                                                 drawOrder: 500, isVisible: true, applicableAttributes: (ApplicableLayerAttributes)3843,
                                                                                 strokeColor: Color.DeepSkyBlue, shadingColor: Color.FromArgb(50, 0, 0, 255)));
            }
        }

        /// <summary>
        /// Gets the COGO layer.
        /// </summary>
        public IPredefinedLayer COGO
        {
            get
            {
                // The layer is cached in temporaryResultLayer. The name and data source are passed
                // by position. Like Clippings, it takes its shading colour from a four-component
                // FromArgb call.
                return temporaryResultLayer ?? (temporaryResultLayer = CreatePredefinedLayer(CogoLayerId,
                                                                                             Resources.PredefinedLayers_Layer_Cogo,
                                                                                             PredefinedDataSources.LabelsGroup,
                                                                                             isVisible: true, drawOrder: 500, applicableAttributes: (ApplicableLayerAttributes)1799,
                                                                                             strokeColor: Color.LightGreen, shadingColor: Color.FromArgb(52, 144, 238, 144)));
            }
        }

        /// <summary>
        /// Gets the COGO hidden points layer.
        /// </summary>
        public IPredefinedLayer COGOHiddenPoints
        {
            get
            {
                // Draw order 450 sits just below COGO's 500. Stroke pattern 61680 is also used by
                // GNSSProposedBaselines, GuideLine and TangencyLine, and the stroke colour is
                // built with FromArgb.
                return cogoHiddenPointsLayer ?? (cogoHiddenPointsLayer = CreatePredefinedLayer(CogoHiddenPointsLayerId, Resources.PredefinedLayers_Layer_HiddenPoints,
                                                                                               PredefinedDataSources.LabelsGroup,
                                                                                               isVisible: true, drawOrder: 450, applicableAttributes: (ApplicableLayerAttributes)1799,
                                                                                               strokeColor: Color.FromArgb(200, 188, 0, 188), shadingColor: Color.Transparent, strokePattern: 61680));
            }
        }

        /// <summary>
        /// Gets the comparison map layer.
        /// </summary>
        public IPredefinedLayer ComparisonMap
        {
            get
            {
                // Stroke and shading are both Transparent, with attributes 2015 and draw order
                // 350, exactly like CutFillMap; the two differ only in id and name.
                return comparisonMapLayer ?? (comparisonMapLayer = CreatePredefinedLayer(ComparisonMapId, Resources.PredefinedLayers_Layer_ComparisonMap,
                                                                                         dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                                         isVisible: true, drawOrder: 350, applicableAttributes: (ApplicableLayerAttributes)2015,
                                                                                         strokeColor: Color.Transparent, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the cross section layer.
        /// </summary>
        public IPredefinedLayer CrossSection
        {
            get
            {
                // Shares attributes 1823 with AlignmentMark and keeps the default stroke
                // thickness.
                return crossSectionLayer ?? (crossSectionLayer = CreatePredefinedLayer(CrossSectionId, name: Resources.PredefinedLayers_Layer_CrossSection, dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                       isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)1823, strokeColor: Color.Gray, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the cross section centerline grid layer.
        /// </summary>
        public IPredefinedLayer CrossSectionCenterlineGrid
        {
            get
            {
                // Draw order 0, attributes 1799 and stroke pattern 43690; CameraFlight uses the
                // same pattern value.
                return crossSectionCenterlineGridLayer ?? (crossSectionCenterlineGridLayer = CreatePredefinedLayer(CrossSectionCenterlineGridLayerId, name: Resources.PredefinedLayers_Layer_CrossSectionCenterlineGrid,
                                                                                                                   dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                                                   isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)1799, strokeColor: Color.White, shadingColor: Color.Transparent, strokePattern: 43690));
            }
        }

        /// <summary>
        /// Gets the cross section connection layer.
        /// </summary>
        public IPredefinedLayer CrossSectionConnection
        {
            get
            {
                // The attribute value 1807 appears only here. The thickness of 9 matches the thick
                // alignment segment layers.
                return crossSectionConnectionLayer ?? (crossSectionConnectionLayer = CreatePredefinedLayer(CrossSectionConnectionLayerid, name: Resources.PredefinedLayers_Layer_CrossSectionConnection,
                                                                                                           dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                                           isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)1807, strokeColor: Color.Orange, shadingColor: Color.Transparent, strokeThickness: 9));
            }
        }

        /// <summary>
        /// Gets the cross section construction point layer.
        /// </summary>
        public IPredefinedLayer CrossSectionContructionPoint
        {
            get
            {
                // The only layer with a stroke thickness of 4. Its backing field is spelled
                // crossSectionConstructionPointLayer, while the property and id constant use the
                // spelling Contruction.
                return crossSectionConstructionPointLayer ?? (crossSectionConstructionPointLayer = CreatePredefinedLayer(CrossSectionContructionPointLayerId, name: Resources.PredefinedLayers_Layer_CrossSectionConstructionPoint,
                                                                                                                         dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                                                         isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)415, strokeColor: Color.White, shadingColor: Color.Transparent, strokeThickness: 4));
            }
        }

        /// <summary>
        /// Gets the cut contour layer.
        /// </summary>
        public IPredefinedLayer CutContour
        {
            get
            {
                // Matches FillContour in every setting except the RGB stroke colour. Both layers
                // sit at draw order 300 with the complement of attribute value 2048.
                return cutContourLayer ?? (cutContourLayer = CreatePredefinedLayer(CutContourLayerId, Resources.PredefinedLayers_Layer_CutContour,
                                                                                   dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                                   isVisible: true, drawOrder: 300,
                                                                                   applicableAttributes: ~(ApplicableLayerAttributes)2048,
                                                                                   strokeColor: Color.FromRgb(0, 50, 160), shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the cut/fill map layer.
        /// </summary>
        public IPredefinedLayer CutFillMap
        {
            get
            {
                // Identical to ComparisonMap apart from id and name. Both colours are Transparent;
                // UpdateLayer can replace the whole FeatureStyle with a new one built from another
                // layer's style.
                return cutFillMapLayer ?? (cutFillMapLayer = CreatePredefinedLayer(CutFillMapId,                                                                                                                       
                                                                                   Resources.PredefinedLayers_Layer_CutFillMap,
                                                                                   PredefinedDataSources.SurveyDataGroup,
                                                                                   isVisible: true, drawOrder: 350, applicableAttributes: (ApplicableLayerAttributes)2015,
                                                                                   strokeColor: Color.Transparent, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the error layer.
        /// </summary>
        public IPredefinedLayer Error
        {
            get
            {
                // Error and Warning are the only two layers in the message group. They share draw
                // order 1000 and attributes, but Error starts visible and Warning hidden. Neither
                // is in GetLayers, so GetLayer returns null for their ids and Reset does not
                // restore them.
                return errorLayer ?? (errorLayer = CreatePredefinedLayer(ErrorLayerId, Resources.PredefinedLayers_Layer_Errors,
                                                                         PredefinedDataSources.MessageGroup,
                                                                         isVisible: true, drawOrder: 1000, applicableAttributes: ~(ApplicableLayerAttributes)2048,
                                                                         strokeColor: Color.Red, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the fill contour layer.
        /// </summary>
        public IPredefinedLayer FillContour
        {
            get
            {
                // Has the same group, visibility, draw order and attributes as CutContour; only
                // its RGB stroke colour differs.
                return fillContourLayer ?? (fillContourLayer = CreatePredefinedLayer(FillContourLayerId, Resources.PredefinedLayers_Layer_FillContour,
                                                                                     PredefinedDataSources.SurveyDataGroup,
                                                                                     isVisible: true, drawOrder: 300,
                                                                                     applicableAttributes: ~(ApplicableLayerAttributes)2048,
                                                                                     strokeColor: Color.FromRgb(237, 28, 36), shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the geoid contour layer.
        /// </summary>
        public IPredefinedLayer GeoidContour
        {
            get
            {
                // The only layer in the geoid group. It starts hidden and is not in GetLayers, so
                // it is not found by id and is not reset.
                return geoidContourLayer ?? (geoidContourLayer = CreatePredefinedLayer(GeoidContourLayerId, Resources.PredefinedLayers_Layer_GeoidContour,
                                                                                       PredefinedDataSources.GeoidGroup,
                                                                                       isVisible: false, drawOrder: 300, applicableAttributes: ~(ApplicableLayerAttributes)2048,
                                                                                       strokeColor: Color.Blue, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the geometry layer.
        /// </summary>
        public IPredefinedLayer Geometry
        {
            get
            {
                // The only layer in the geometry group, and the attribute value 264 appears
                // nowhere else.
                return geometryLayer ?? (geometryLayer = CreatePredefinedLayer(GeometryLayerId, Resources.PredefinedLayers_Layer_Geometry,
                                                                               PredefinedDataSources.GeometryGroup,
                                                                               isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)264, strokeColor: Color.Orange, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the georeferenced image layer.
        /// </summary>
        public IPredefinedLayer GeoreferencedImage
        {
            get
            {
                // Starts visible, unlike BackgroundImage in the same images group. The attribute
                // value 39 appears only here.
                return georeferencedImageLayer ?? (georeferencedImageLayer = CreatePredefinedLayer(GeoreferencedImageLayerId, Resources.PredefinedLayers_Layer_Georeferenced_Image,
                                                                                                   dataSource: PredefinedDataSources.ImagesGroup,
                                                                                                   strokeColor: Color.Black, shadingColor: Color.Transparent, isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)39));
            }
        }

        /// <summary>
        /// Gets the GNSS chain layer.
        /// </summary>
        public IPredefinedLayer GNSSChain
        {
            get
            {
                // Shares draw order 200 and the complement of attribute value 2048 with the other
                // GNSS and observation layers; only the colour differs.
                return gnssChainLayer ?? (gnssChainLayer = CreatePredefinedLayer(GNSSChainLayerId, Resources.PredefinedLayers_Layer_GNSSChain,
                                                                                 PredefinedDataSources.SurveyDataGroup,
                                                                                 isVisible: true, drawOrder: 200, applicableAttributes: ~(ApplicableLayerAttributes)2048,
                                                                                 strokeColor: Color.Orange, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the GNSS hidden point layer.
        /// </summary>
        public IPredefinedLayer GNSSHiddenPoint
        {
            get
            {
                // Cached in hiddenPointLayer, which is separate from hiddenLayer, the field behind
                // Hidden. Not in GetLayers, so it cannot be looked up by id.
                return hiddenPointLayer ?? (hiddenPointLayer = CreatePredefinedLayer(GNSSHiddenPointLayerId, Resources.PredefinedLayers_Layer_GNSSHiddenPoint,
                                                                                     PredefinedDataSources.SurveyDataGroup,
                                                                                     isVisible: true, drawOrder: 0, applicableAttributes: ~(ApplicableLayerAttributes)2048,
                                                                                     strokeColor: Color.LightBlue, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the GNSS observation layer.
        /// </summary>
        public IPredefinedLayer GNSSObservation
        {
            get
            {
                // Draw order 200 with the complement of attribute value 2048, the same pattern as
                // TPSObservation and LevelObservation.
                return gnssObservationLayer ?? (gnssObservationLayer = CreatePredefinedLayer(GNSSObservationLayerId, Resources.PredefinedLayers_Layer_GNSSObservations,
                                                                                             PredefinedDataSources.SurveyDataGroup,
                                                                                             isVisible: true, drawOrder: 200, applicableAttributes: ~(ApplicableLayerAttributes)2048,
                                                                                             strokeColor: Color.Cyan, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the GNSS proposed baselines layer.
        /// </summary>
        public IPredefinedLayer GNSSProposedBaselines
        {
            get
            {
                // Unlike the other GNSS layers, it uses attributes 2015 instead of the complement
                // of 2048, and a dashed pattern value 61680.
                return gnssProposedBaselinesLayer ?? (gnssProposedBaselinesLayer = CreatePredefinedLayer(GNSSProposedBaselinesLayerId, Resources.PredefinedLayers_Layer_GNSSProposedBaselines,
                                                                                                         PredefinedDataSources.SurveyDataGroup,
                                                                                                         isVisible: true, drawOrder: 200, applicableAttributes: (ApplicableLayerAttributes)2015, strokeColor: Color.Gray,
                                                                                                         shadingColor: Color.Transparent, strokePattern: 61680));
            }
        }

        /// <summary>
        /// Gets the grid lines layer.
        /// </summary>
        public IPredefinedLayer GridLinesLayer
        {
            get
            {
                // The only layer in the information group. The property name ends in Layer, unlike
                // the other properties, and that is the name GetLayers uses.
                return gridLinesLayer ?? (gridLinesLayer = CreatePredefinedLayer(GridLinesLayerId, Resources.PredefinedLayers_Layer_GridLines,
                                                                                 PredefinedDataSources.InformationGroup,
                                                                                 isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)1799, strokeColor: Color.Gray, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the guide line layer.
        /// </summary>
        public IPredefinedLayer GuideLine
        {
            get
            {
                // Starts hidden, with the same colour for stroke and shading and pattern 61680.
                // Not in GetLayers, so id lookups and Reset skip it.
                return guideLineLayer ?? (guideLineLayer = CreatePredefinedLayer(GuideLineLayerId, Resources.PredefinedLayers_Layer_GuideLine,
                                                                                 dataSource: PredefinedDataSources.LabelsGroup,
                                                                                 isVisible: false, drawOrder: 500, applicableAttributes: (ApplicableLayerAttributes)1799,
                                                                                 strokeColor: Color.Gray, shadingColor: Color.Gray, strokePattern: 61680));
            }
        }

        /// <summary>
        /// Gets the hidden layer.
        /// </summary>
        public IPredefinedLayer Hidden
        {
            get
            {
                // The only layer whose name is a literal string instead of a Resources entry, and
                // the only one with a null data source. Its attributes are None. Not in GetLayers,
                // so neither GetLayer nor UpdateLayer can reach it by id.
                return hiddenLayer ?? (hiddenLayer = CreatePredefinedLayer(HiddenLayerId, name: "Hidden", dataSource: null, isVisible: false, drawOrder: 0,
                                                                           applicableAttributes: ApplicableLayerAttributes.None, strokeColor:  Color.Transparent, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the highlighting layer.
        /// </summary>
        public IPredefinedLayer Highlighting
        {
            get
            {
                // Draw order 100000 is far above every other layer here; the next highest is 2000.
                // The attribute value 1795 appears only on this layer.
                return highlightingLayer ?? (highlightingLayer = CreatePredefinedLayer(HighlightingLayerId, Resources.PredefinedLayers_Layer_Highlighting,
                                                                                       PredefinedDataSources.LabelsGroup,
                                                                                       isVisible: true, drawOrder: 100000,
                                                                                       applicableAttributes: (ApplicableLayerAttributes)1795,
                                                                                       strokeColor: Color.LightGreen, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the image layer.
        /// </summary>
        public IPredefinedLayer Image
        {
            get
            {
                // The attribute value 255 appears only here. Not in GetLayers, so GetLayer returns
                // null for its id.
                return imageLayer ?? (imageLayer = CreatePredefinedLayer(ImageLayerId, Resources.PredefinedLayers_Layer_Image,
                                                                         PredefinedDataSources.SurveyDataGroup,
                                                                         isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)255,
                                                                         strokeColor: Color.LightCoral, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the image symbol layer.
        /// </summary>
        public IPredefinedLayer ImageSymbol
        {
            get
            {
                // The attribute value 223 appears only here. The name comes from
                // PredefinedLayers_ImageSymbol, which has no _Layer_ segment.
                return imageSymbolLayer ?? (imageSymbolLayer = CreatePredefinedLayer(ImageSymbolLayerId, Resources.PredefinedLayers_ImageSymbol,
                                                                                    dataSource: PredefinedDataSources.ImagesGroup,
                                                                                    isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)223,
                                                                                    strokeColor: Color.Black, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the level observation layer.
        /// </summary>
        public IPredefinedLayer LevelObservation
        {
            get
            {
                // Observation layer at draw order 200, in the survey data group rather than the
                // level group that LevelTrack uses.
                return levelObservationLayer ?? (levelObservationLayer = CreatePredefinedLayer(LevelObservationLayerId, name: Resources.PredefinedLayers_Layer_Level, dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                                               isVisible: true, drawOrder: 200, applicableAttributes: ~(ApplicableLayerAttributes)2048, strokeColor: Color.Orange, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the level track layer.
        /// </summary>
        public IPredefinedLayer LevelTrack
        {
            get
            {
                // The only layer in the level group. Not in GetLayers, so it is neither found by
                // id nor reset.
                return levelTrackLayer ?? (levelTrackLayer = CreatePredefinedLayer(LevelTrackLayerId, name: Resources.PredefinedLayers_Layer_LevelTracks,
                                                                                   dataSource: PredefinedDataSources.LevelGroup,
                                                                                   isVisible: true, drawOrder: 0, applicableAttributes: ~(ApplicableLayerAttributes)2048, strokeColor: Color.Navy, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the line layer.
        /// </summary>
        public IPredefinedLayer Line
        {
            get
            {
                // Shares attributes 2047 with the alignment segment layers, StringLine and
                // SetupObservation, but keeps the default thickness of 1.
                return lineLayer ?? (lineLayer = CreatePredefinedLayer(LineLayerId, Resources.PredefinedLayers_Layer_Line,
                                                                       dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                       isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)2047, strokeColor: Color.Purple, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the linked image layer.
        /// </summary>
        public IPredefinedLayer LinkedImage
        {
            get
            {
                // Shares attributes 7 with BlockAttribute. All four arguments to
                // CreatePredefinedLayer before the named ones are positional, then strokeColor
                // comes before isVisible, which named arguments allow.
                return linkedImageLayer ?? (linkedImageLayer = CreatePredefinedLayer(LinkedImageLayerId, Resources.PredefinedLayers_Layer_LinkedImage,
                                                                                     PredefinedDataSources.ImagesGroup,
                                                                                     strokeColor: Color.Black, shadingColor: Color.Transparent, isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)7));
            }
        }

        /// <summary>
        /// Gets the major surface contour layer.
        /// </summary>
        public IPredefinedLayer MajorSurfaceContour
        {
            get
            {
                // Unlike MinorSurfaceContour, which keeps the default thickness of 1, this layer
                // sets thickness 9. Both share draw order 300 and attributes.
                return majorSurfaceContourLayer ?? (majorSurfaceContourLayer = CreatePredefinedLayer(MajorSurfaceContourLayerId, name: Resources.PredefinedLayers_Layer_MajorSurfaceContour,
                                                                                                     dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                                                     isVisible: true, drawOrder: 300,
                                                                                                     applicableAttributes: ~(ApplicableLayerAttributes)2048,
                                                                                                     strokeColor: Color.Yellow, shadingColor: Color.Transparent, strokeThickness: 9));
            }
        }

        /// <summary>
        /// Gets the material layer.
        /// </summary>
        public IPredefinedLayer MaterialLayer
        {
            get
            {
                // Cached in materialLayerLayer. The attribute value 511 is shared with Point and
                // Stakeout.
                return materialLayerLayer ?? (materialLayerLayer = CreatePredefinedLayer(MaterialLayerId, name: Resources.PredefinedLayers_Layer_MaterialLayer,
                                                                                         dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                         isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)511,
                                                                                         strokeColor: Color.DeepSkyBlue,
                                                                                         shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the minor surface contour layer.
        /// </summary>
        public IPredefinedLayer MinorSurfaceContour
        {
            get
            {
                // Same group, draw order and attributes as MajorSurfaceContour, but with a
                // different colour and the default stroke thickness.
                return minorSurfaceContourLayer ?? (minorSurfaceContourLayer = CreatePredefinedLayer(MinorSurfaceContourLayerId, Resources.PredefinedLayers_Layer_MinorSurfaceContour,
                                                                                                     PredefinedDataSources.SurveyDataGroup,
                                                                                                     isVisible: true, drawOrder: 300,
                                                                                                     applicableAttributes: ~(ApplicableLayerAttributes)2048,
                                                                                                     strokeColor: Color.Cyan, shadingColor: Color.Transparent));
            }
        }


        /// <summary>
        /// Gets the SurfaceMatching dense point cloud layer.
        /// </summary>
        public IPredefinedLayer MvsDensePointCloud
        {
            get
            {
                // Identical to MvsSparsePointCloud apart from id and name. Attributes 479 are
                // shared with Scan.
                return mvsDensePointCloudLayer ?? (mvsDensePointCloudLayer = CreatePredefinedLayer(MvsDensePointCloudLayerId, Resources.PredefinedLayers_Layer_MvsDensePointCloud,
                                                                                                  PredefinedDataSources.ImagesGroup,
                                                                                                  isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)479,
                                                                                                  strokeColor: Color.White, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the SurfaceMatching sparse point cloud layer.
        /// </summary>
        public IPredefinedLayer MvsSparsePointCloud
        {
            get
            {
                // Listed just before MvsDensePointCloud in GetLayers. All of its settings match
                // that layer.
                return mvsSparsePointCloudLayer ?? (mvsSparsePointCloudLayer = CreatePredefinedLayer(MvsSparsePointCloudLayerId, Resources.PredefinedLayers_Layer_MvsSparsePointCloud,
                                                                                                     PredefinedDataSources.ImagesGroup,
                                                                                                     isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)479,
                                                                                                     strokeColor: Color.White, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the outlier layer.
        /// </summary>
        public IPredefinedLayer Outlier
        {
            get
            {
                // Quality-indicator layer that starts hidden at draw order 1000, like the error
                // ellipse layers, but with attributes 775 and thickness 9. Not in GetLayers, so it
                // is not found by id and not reset.
                return outlierLayer ?? (outlierLayer = CreatePredefinedLayer(OutlierLayerId, name: Resources.PredefinedLayers_Layer_Outlier,
                                                                             dataSource: PredefinedDataSources.QualityIndicatorGroup,
                                                                             isVisible: false, drawOrder: 1000, applicableAttributes: (ApplicableLayerAttributes)775,
                                                                             strokeColor: Color.Red, shadingColor: Color.Transparent, strokeThickness: 9));
            }
        }

        /// <summary>
        /// Gets the point layer.
        /// </summary>
        public IPredefinedLayer Point
        {
            get
            {
                // First entry in GetLayers, so the first layers.Value access creates it before any
                // other listed layer that is still uncreated. Stakeout has identical settings
                // apart from id and name.
                return pointLayer ?? (pointLayer = CreatePredefinedLayer(PointLayerId, Resources.PredefinedLayers_Layer_Point,
                                                                         PredefinedDataSources.SurveyDataGroup,
                                                                         isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)511,
                                                                         strokeColor: Color.Red, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the reference plane normals layer.
        /// </summary>
        public IPredefinedLayer ReferencePlaneNormals
        {
            get
            {
                // Not in GetLayers, although ReferencePlanes is, so only this property reaches it.
                // Stroke and shading use the same colour.
                return referencePlaneNormalsLayer ?? (referencePlaneNormalsLayer = CreatePredefinedLayer(ReferencePlaneNormalsLayerId, name: Resources.PredefinedLayers_Layer_ReferencePlaneNormals,
                                                                                                         dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                                                         isVisible: true, drawOrder: 500, applicableAttributes:
                                                                                                                              (ApplicableLayerAttributes)1799, strokeColor: Color.Red, shadingColor: Color.Red));
            }
        }

        /// <summary>
        /// Gets the reference planes layer.
        /// </summary>
        public IPredefinedLayer ReferencePlanes
        {
            get
            {
                // The attribute value 3847 appears only here. Draw order 500 is shared with
                // ReferencePlaneNormals.
                return referencePlanesLayer ?? (referencePlanesLayer = CreatePredefinedLayer(ReferencePlanesLayerId, name: Resources.PredefinedLayers_Layer_ReferencePlanes,
                                                                                             dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                                             isVisible: true, drawOrder: 500, applicableAttributes: (ApplicableLayerAttributes)3847, strokeColor: Color.DeepSkyBlue, shadingColor: Color.Blue));
            }
        }

        /// <summary>
        /// Gets the relative error ellipse layer.
        /// </summary>
        /// <value>
        /// The relative error ellipse layer.
        /// </value>
        public IPredefinedLayer RelativeErrorEllipse
        {
            get
            {
                // The named arguments come in a different order from AbsoluteErrorEllipse, but the
                // group, hidden start, draw order and attributes are the same; only the RGB colour
                // differs.
                return relativeErrorEllipseLayer ?? (relativeErrorEllipseLayer = CreatePredefinedLayer(RelativeErrorEllipseLayerId, Resources.PredefinedLayers_Layer_RelativeErrorEllipse, isVisible: false, 
                                                                                                       drawOrder: 1000, dataSource: PredefinedDataSources.QualityIndicatorGroup, applicableAttributes: (ApplicableLayerAttributes)263,
                                                                                                       strokeColor: Color.FromRgb(0, 255, 255), shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the reliability layer.
        /// </summary>
        /// <value>
        /// The reliability layer.
        /// </value>
        public IPredefinedLayer Reliability
        {
            get
            {
                // Shares all settings with RelativeErrorEllipse except id, name and RGB stroke
                // colour.
                return reliabilityLayer ?? (reliabilityLayer = CreatePredefinedLayer(ReliabilityLayerId, name: Resources.PredefinedLayers_Layer_Reliability,
                                                                                     isVisible: false, drawOrder: 1000, dataSource: PredefinedDataSources.QualityIndicatorGroup, applicableAttributes: (ApplicableLayerAttributes)263,
                                                                                     strokeColor: Color.FromRgb(0, 127, 255), shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the scan layer.
        /// </summary>
        public IPredefinedLayer Scan
        {
            get
            {
                // Draw order 0, unlike the point cloud layers at 100, which share its attributes
                // 479.
                return scanLayer ?? (scanLayer = CreatePredefinedLayer(ScanLayerId, Resources.PredefinedLayers_Layer_Scan,
                                                                       PredefinedDataSources.SurveyDataGroup,
                                                                       isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)479,
                                                                       strokeColor: Color.White, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the free set-up layer.
        /// </summary>
        public IPredefinedLayer SetupObservation
        {
            get
            {
                // Not in GetLayers, so GetLayer returns null for its id and Reset does not restore
                // it. The attribute value 2047 is the same as Line's.
                return setupObservationLayer ?? (setupObservationLayer = CreatePredefinedLayer(SetupObservationLayerId,
                                                                                               Resources.PredefinedLayers_Layer_SetupObservation,
                                                                                               PredefinedDataSources.SurveyDataGroup,
                                                                                               isVisible: true, drawOrder: 200,
                                                                                               applicableAttributes: (ApplicableLayerAttributes)2047,
                                                                                               strokeColor: Color.Pink, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the stakeout layer.
        /// </summary>
        public IPredefinedLayer Stakeout
        {
            get
            {
                // Same group, visibility, draw order, attributes and colours as Point. Unlike
                // Point, it is not in GetLayers, so it is reachable only through this property.
                return stakeoutLayer ?? (stakeoutLayer = CreatePredefinedLayer(StakeoutLayerId, name: Resources.PredefinedLayers_Layer_Stakeout,
                                                                               dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                               isVisible: true, drawOrder: 0, applicableAttributes: (ApplicableLayerAttributes)511,
                                                                               strokeColor: Color.Red, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the string lines layer.
        /// </summary>
        public IPredefinedLayer StringLine
        {
            get
            {
                // Infrastructure layer with attributes 2047 and draw order 100, but with the
                // default thickness of 1, unlike the alignment segment layers.
                return stringLineLayer ?? (stringLineLayer = CreatePredefinedLayer(StringLineLayerId, Resources.PredefinedLayers_Layer_StringLines,
                                                                                   dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                   isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)2047,
                                                                                   strokeColor: Color.Orange, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the surface layer.
        /// </summary>
        public IPredefinedLayer Surface
        {
            get
            {
                // Uses ~ApplicableLayerAttributes.None like Area, and gives its shading a colour
                // instead of Transparent.
                return surfaceLayer ?? (surfaceLayer = CreatePredefinedLayer(SurfaceLayerId, name: Resources.PredefinedLayers_Layer_Surfaces, dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                             isVisible: true, drawOrder: 100, applicableAttributes: ~ApplicableLayerAttributes.None, strokeColor: Color.Blue, shadingColor: Color.Gray));
            }
        }

        /// <summary>
        /// Gets the tangency line layer.
        /// </summary>
        public IPredefinedLayer TangencyLine
        {
            get
            {
                // Its id constant is TangencyLineId. Pattern 61680 is also used by
                // COGOHiddenPoints, GNSSProposedBaselines and GuideLine.
                return tangencyLineLayer ?? (tangencyLineLayer = CreatePredefinedLayer(TangencyLineId, name: Resources.PredefinedLayers_Layer_TangencyLine,
                                                                                       dataSource: PredefinedDataSources.InfrastructureGroup,
                                                                                       isVisible: true, drawOrder: 100, applicableAttributes: (ApplicableLayerAttributes)1799, strokeColor: Color.Gray, shadingColor: Color.Transparent, strokePattern: 61680));
            }
        }

        /// <summary>
        ///  Gets the TPS observation layer.
        /// </summary>
        public IPredefinedLayer TPSObservation
        {
            get
            {
                // Draw order 200 with the complement of attribute value 2048, the same as the
                // other observation layers in the survey data group.
                return tpsObservationLayer ?? (tpsObservationLayer = CreatePredefinedLayer(TPSObservationLayerId, name: Resources.PredefinedLayers_Layer_TPSObservations, dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                                           isVisible: true, drawOrder: 200, applicableAttributes: ~(ApplicableLayerAttributes)2048, strokeColor: Color.Gold, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the TPS traverse application layer.
        /// </summary>
        public IPredefinedLayer TPSTraverseApplication
        {
            get
            {
                // Draw order 210 is used only here, just above the 200 of the observation layers.
                // The attribute value 2015 is shared with GNSSProposedBaselines and the map
                // layers.
                return tpsTraverseApplicationLayer ?? (tpsTraverseApplicationLayer = CreatePredefinedLayer(TPSTraverseApplicationLayerId, Resources.PredefinedLayers_Layer_TPSTraverseApplications,
                                                                                                           dataSource: PredefinedDataSources.SurveyDataGroup,
                                                                                                           isVisible: true, drawOrder: 210, applicableAttributes: (ApplicableLayerAttributes)2015,
                                                                                                           strokeColor: Color.Red, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Gets the warning layer.
        /// </summary>
        public IPredefinedLayer Warning
        {
            get
            {
                // Starts hidden, unlike Error, in the same message group. Not in GetLayers, so it
                // is neither found by id nor restored by Reset.
                return warningLayer ?? (warningLayer = CreatePredefinedLayer(WarningLayerId, Resources.PredefinedLayers_Layer_Warning,
                                                                             isVisible: false, dataSource: PredefinedDataSources.MessageGroup, drawOrder: 1000, applicableAttributes: ~(ApplicableLayerAttributes)2048,
                                                                             strokeColor: Color.Blue, shadingColor: Color.Transparent));
            }
        }

        /// <summary>
        /// Returns the layer associated with the specified layer id.
        /// </summary>
        /// <returns>The layer associated with the specified layer id.</returns>
        public IPredefinedLayer GetLayer(string layerId)
        {
            IPredefinedLayer layer;

            // Null or empty ids return at once, before layers.Value is read, so such a call does
            // not build the dictionary.
            if (string.IsNullOrEmpty(layerId))
            {
                return null;
            }

            // The first real lookup builds every layer in the GetLayers list. Ids of the 16 layers
            // that list leaves out, such as Hidden, Error and Warning, are not in the dictionary
            // and fall through to null, just like unknown ids.
            if (layers.Value.TryGetValue(layerId, out layer)) 
            {
                return layer;
            }

            // An unknown id gives null rather than an exception, so callers must check the result.
            return null;
        }

        /// <summary>
        /// Gets the predefined layers.
        /// </summary>
        public IEnumerable<IPredefinedLayer> GetLayers()
        {
            // Reading each property here creates any layer not yet created and otherwise returns
            // the cached one. Repeated calls therefore give lists holding the same objects in this
            // order. A new List is built on every call, so a caller changing it does not affect
            // this instance. The list order is separate from draw order.
            var list = new List<IPredefinedLayer>
            {
                Point,
                Line,
                Area,
                Surface,
                MajorSurfaceContour,
                MinorSurfaceContour,
                CutFillMap,
                ComparisonMap,
                ReferencePlanes,
                FillContour,
                CutContour,
                BlockReference,
                BlockAttribute,
                TPSObservation,
                TPSTraverseApplication,
                Scan,
                GNSSObservation,
                GNSSProposedBaselines,
                GNSSChain,
                LevelObservation,
                AbsoluteErrorEllipse,
                RelativeErrorEllipse,
                Reliability,
                Geometry, 
                COGO, 
                Clippings, 
                COGOHiddenPoints,
                Highlighting,
                GridLinesLayer,
                ImageSymbol,
                CameraPoseAbsoluteErrorEllipse,
                CameraFrustum,
                MvsSparsePointCloud,
                MvsDensePointCloud,
                GeoreferencedImage,
                BackgroundImage,
                LinkedImage,
                Alignment,
                AlignmentMark,
                AlignmentPointOfInterest,
                TangencyLine,
                StringLine,
                MaterialLayer,
                CrossSection,
                AlignmentStraight,
                AlignmentCurve,
                AlignmentSpiral,
                AlignmentChainageTransitionMarks,
                CrossSectionContructionPoint,
                ActiveRoadElement,
                CrossSectionCenterlineGrid,
                CrossSectionConnection,
                CameraFlight
            };

            // The List is returned as IEnumerable, and the dictionary factory turns this result
            // into the id-keyed layers.
            return list;
        }


        /// <summary>
        /// Reset all pre-defined layers to their default values.
        /// </summary>
        public void Reset()
        {
            // Defaults come from a private read-only instance whose layers cannot be edited, so
            // this always restores the values the layers were created with.
            foreach (var layer in defaultValues.GetLayers())
            {
                // The boolean result is ignored; every id in the default list is also in this
                // instance's list, so each lookup here succeeds.
                UpdateLayer(layer);
            }
        }

        /// <summary>
        /// Updates the layer.
        /// </summary>
        /// <param name="layer">The layer.</param>
        public bool UpdateLayer(IPredefinedLayer layer)
        {
            // Null is rejected before the dictionary is touched, so a null argument never forces
            // the layers to be built.
            if (layer == null)
            {
                throw new ArgumentNullException("layer");
            }

            IPredefinedLayer localLayer;

            // Matching uses only the id from layer.Id(). The incoming layer can be any
            // IPredefinedLayer with a listed id, such as a layer from defaultValues during Reset.
            // Unknown ids, and ids of layers left out of GetLayers, return false and change
            // nothing.
            if (layers.Value.TryGetValue(layer.Id(), out localLayer))
            {
                // When the same instance is passed back, there is nothing to copy. Returning early
                // also avoids building new style copies from an object into itself.
                if (localLayer == layer)
                {
                    return true;
                }

                // Exactly ten settings are copied: the eight simple values here and the two styles
                // below. DataSource, ApplicableAttributes, LayerKind and the id of the local layer
                // keep the values CreatePredefinedLayer gave them.
                localLayer.Name = layer.Name;
                localLayer.Description = layer.Description;
                localLayer.DrawOrder = layer.DrawOrder;
                localLayer.IsExportable = layer.IsExportable;
                localLayer.IsFrozen = layer.IsFrozen;
                // IsLocked is copied like the other flags, so a caller can change the locking that
                // CreatePredefinedLayer derived from Customisable. Reset copies the derived value
                // back.
                localLayer.IsLocked = layer.IsLocked;
                localLayer.IsPlottable = layer.IsPlottable;
                localLayer.IsVisible = layer.IsVisible;
                // A new OverlayStyle built from the incoming one is assigned, not the incoming
                // reference, so the local layer and the source hold different style objects. A
                // null source style clears the local one.
                localLayer.OverlayStyle = layer.OverlayStyle != null ? new OverlayStyle(layer.OverlayStyle) : null;
                // Same treatment for the FeatureStyle. During Reset this brings back the stroke
                // and shading values CreatePredefinedLayer gave the read-only defaults.
                localLayer.Style = layer.Style != null ? new FeatureStyle(layer.Style) : null;
                // True means the id was found, not that any value changed.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds one layer from the values a property passes in. A call that leaves out
        /// strokePattern or strokeThickness gets 0 and 1.
        /// </summary>
        private IPredefinedLayer CreatePredefinedLayer(string layerId, string name, IDataSource dataSource, bool isVisible, int drawOrder, ApplicableLayerAttributes applicableAttributes,
                                                       Color strokeColor, Color shadingColor, int strokePattern = 0, int strokeThickness = 1)
        {
            // IsLocked is derived rather than passed in: a layer starts locked exactly when
            // applicableAttributes lacks the Customisable flag. Every layer created here gets
            // LayerKind.PredefinedLayer.
            PredefinedLayer layer = new PredefinedLayer(layerId) { IsVisible = isVisible, DataSource = dataSource, IsLocked = !applicableAttributes.HasFlag(ApplicableLayerAttributes.Customisable), Name = name, LayerKind = LayerKind.PredefinedLayer, ApplicableAttributes = applicableAttributes };
            // Each call makes its own FeatureStyle, so no two layers share a style object, and
            // UpdateLayer on one layer leaves the others' styles alone.
            layer.Style = new FeatureStyle { ShadingColor = shadingColor, StrokeColor = strokeColor, StrokePattern = strokePattern, StrokeThickness = strokeThickness };
            layer.DrawOrder = drawOrder;

            // In this class only defaultValues is built with readOnly true, so only its layers are
            // frozen. Layers of Default and of any public-constructor instance stay editable.
            if (readOnly)
            {
                // Called after every value is assigned, so the layer is frozen with its full set
                // of creation values.
                layer.MakeReadOnly();
            }

            return layer;
        }

        #region Declarations

        /// <summary>
        /// Id-keyed view over the GetLayers list, built on first use. It holds the same objects as
        /// the cache fields below.
        /// </summary>
        private readonly Lazy<EntityDictionary<IPredefinedLayer>> layers;
        /// <summary>
        /// Fixed at construction and read by CreatePredefinedLayer for each layer it creates.
        /// </summary>
        private readonly bool readOnly;
        /// <summary>
        /// Each field below caches one property's layer. It stays null until that property is first
        /// read, after which the property returns the stored object.
        /// </summary>
        private IPredefinedLayer absoluteErrorEllipseLayer;
        private IPredefinedLayer activeRoadElementLayer;
        private IPredefinedLayer alignmentChainageTransitionMarksLayer;
        private IPredefinedLayer alignmentCurveLayer;
        private IPredefinedLayer alignmentLayer;
        private IPredefinedLayer alignmentMarkLayer;
        private IPredefinedLayer alignmentPointOfInterestLayer;
        private IPredefinedLayer alignmentSpiralLayer;
        private IPredefinedLayer alignmentStraightLayer;
        /// <summary>
        /// Caches AlignmentTargetSurface; unlike most fields here, its name has no Layer suffix.
        /// </summary>
        private IPredefinedLayer alignmentTargetSurface;
        private IPredefinedLayer areaLayer;
        private IPredefinedLayer azimuthObservationLayer;
        private IPredefinedLayer backgroundImageLayer;
        private IPredefinedLayer blockAttributeLayer;
        private IPredefinedLayer blockReferenceLayer;
        private IPredefinedLayer cameraFlightLayer;
        private IPredefinedLayer cameraFootprintLayer;
        private IPredefinedLayer cameraFrustumLayer;
        private IPredefinedLayer cameraPoseAbsoluteErrorEllipseLayer;
        /// <summary>
        /// Caches the ClippingAnchors layer.
        /// </summary>
        private IPredefinedLayer clippingAnchorLayer;
        private IPredefinedLayer clippingsLayer;
        private IPredefinedLayer cogoHiddenPointsLayer;
        private IPredefinedLayer comparisonMapLayer;
        private IPredefinedLayer crossSectionCenterlineGridLayer;
        private IPredefinedLayer crossSectionConnectionLayer;
        private IPredefinedLayer crossSectionConstructionPointLayer;
        private IPredefinedLayer crossSectionLayer;
        private IPredefinedLayer cutContourLayer;
        private IPredefinedLayer cutFillMapLayer;
        private IPredefinedLayer errorLayer;
        private IPredefinedLayer fillContourLayer;
        private IPredefinedLayer geoidContourLayer;
        private IPredefinedLayer geometryLayer;
        private IPredefinedLayer georeferencedImageLayer;
        private IPredefinedLayer gnssChainLayer;
        private IPredefinedLayer gnssObservationLayer;
        private IPredefinedLayer gnssProposedBaselinesLayer;
        private IPredefinedLayer gridLinesLayer;
        private IPredefinedLayer guideLineLayer;
        private IPredefinedLayer hiddenLayer;
        /// <summary>
        /// Backs GNSSHiddenPoint, not Hidden; Hidden uses hiddenLayer above.
        /// </summary>
        private IPredefinedLayer hiddenPointLayer;
        private IPredefinedLayer highlightingLayer;
        private IPredefinedLayer imageLayer;
        private IPredefinedLayer imageSymbolLayer;
        private IPredefinedLayer levelObservationLayer;
        private IPredefinedLayer levelTrackLayer;
        private IPredefinedLayer lineLayer;
        private IPredefinedLayer linkedImageLayer;
        private IPredefinedLayer majorSurfaceContourLayer;
        /// <summary>
        /// Backs the MaterialLayer property.
        /// </summary>
        private IPredefinedLayer materialLayerLayer;
        private IPredefinedLayer minorSurfaceContourLayer;
        private IPredefinedLayer mvsDensePointCloudLayer;
        private IPredefinedLayer mvsSparsePointCloudLayer;
        private IPredefinedLayer outlierLayer;
        private IPredefinedLayer pointLayer;
        private IPredefinedLayer referencePlaneNormalsLayer;
        private IPredefinedLayer referencePlanesLayer;
        private IPredefinedLayer relativeErrorEllipseLayer;
        private IPredefinedLayer reliabilityLayer;
        private IPredefinedLayer scanLayer;
        private IPredefinedLayer setupObservationLayer;
        private IPredefinedLayer stakeoutLayer;
        private IPredefinedLayer stringLineLayer;
        private IPredefinedLayer surfaceLayer;
        private IPredefinedLayer tangencyLineLayer;
        /// <summary>
        /// Backs the COGO property.
        /// </summary>
        private IPredefinedLayer temporaryResultLayer;
        private IPredefinedLayer tpsObservationLayer;
        private IPredefinedLayer tpsTraverseApplicationLayer;
        private IPredefinedLayer warningLayer;

        #endregion

        /// <summary>
        /// This instance is built with readOnly false, so its layers can be edited.
        /// </summary>
        private static readonly PredefinedLayers defaultInstance = new PredefinedLayers();

        /// <summary>
        /// Read-only source of the default layer values that Reset copies from.
        /// </summary>
        private static readonly PredefinedLayers defaultValues = new PredefinedLayers(true);
    }
}
