using System.Collections.Generic;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Properties;

namespace Alrinor.Sprout.Workspace
{
    #region PredefinedOverlays class

    /// <summary>
    /// Contains the predefined overlay layers.
    /// </summary>
    public sealed class PredefinedOverlays
    {
        /// <summary>
        /// The ID of the <see cref="AlignmentGeometry"/>.
        /// </summary>
        public const string AlignmentGeometryOverlayId = "0be2246c-4e07-4aa6-97ab-2cbb699d641b";

        /// <summary>
        /// The ID of the <see cref="AlignmentLabel"/>.
        /// </summary>
        public const string AlignmentLabelOverlayId = "14c3ed82-0d50-4fe8-885d-a0442b3aa335";

        /// <summary>
        /// The ID of the <see cref="AlignmentPointOfInterestLabel"/>.
        /// </summary>
        public const string AlignmentPointOfInterestLabelOverlayId = "5c4907e0-8832-4d08-8924-4cbc7c8dc3fa";

        /// <summary>
        /// The ID of the <see cref="AreaId"/>.
        /// </summary>
        public const string AreaIdOverlayId = "58275361-be6a-46dd-8067-086f40c8cb97";

        /// <summary>
        /// The ID of the <see cref="AreaPerimeter"/>.
        /// </summary>
        public const string AreaPerimeterOverlayId = "fcbcb2b9-cb14-4c26-b293-1468431cdd16";

        /// <summary>
        /// The ID of the <see cref="CrossSectionLabel"/>.
        /// </summary>
        public const string CrossSectionLabeOverlayId = "7c4f13b7-e4ad-48e5-8ab7-5a342da30bd6";

        /// <summary>
        /// The ID of the <see cref="CutContourLabel"/>.
        /// </summary>
        public const string CutContourLabelOverlayId = "1b08e159-01af-4c10-a980-d13c4b5679fb";

        /// <summary>
        /// The ID of the <see cref="FillContourLabel"/>.
        /// </summary>
        public const string FillContourLabelOverlayId = "6b299d1b-13bd-4d8e-b4ae-897802edef74";

        /// <summary>
        /// The ID of the <see cref="GNSSAntennaHeight"/>.
        /// </summary>
        public const string GNSSAntennaHeightOverlayId = "1c299059-cca7-4c0c-9d76-433b57f2244c";

        /// <summary>
        /// The ID of the observation point los layer.
        /// </summary>
        public const string GNSSObservationLayerId = "36514917-b3ed-4820-b693-7ace046d2e13";

        /// <summary>
        /// The ID of the <see cref="Height"/>.
        /// </summary>
        public const string HeightOverlayId = "699f451e-14ea-40e5-a003-e891c4786fa1";

        /// <summary>
        /// The ID of the <see cref="ImageId"/>.
        /// </summary>
        public const string ImageIdOverlayId = "1d4ba690-c43a-41e5-a110-16087142e00d";

        /// <summary>
        /// The ID of the <see cref="LineAreaCodeAttribute"/>.
        /// </summary>
        public const string LineAreaCodeAttributeOverlayId = "84f70cc8-6b9f-4255-86ef-c47bc30fab4e";

        /// <summary>
        /// The ID of the <see cref="LineAreaCodeDescription"/>.
        /// </summary>
        public const string LineAreaCodeDescriptionOverlayId = "168a65b7-3358-4e36-ac7d-186ffa270142";

        /// <summary>
        /// The ID of the <see cref="LineAreaCodeId"/>.
        /// </summary>
        public const string LineAreaCodeIdOverlayId = "91f8c20e-2c6b-4393-8e4a-8bef858838c4";

        /// <summary>
        /// The ID of the <see cref="LineId"/>.
        /// </summary>
        public const string LineIdOverlayId = "edc19120-ff18-4c88-a759-6ef3777d55ad";

        /// <summary>
        /// The ID of the <see cref="LineLength"/>.
        /// </summary>
        public const string LineLengthOverlayId = "5d7ad797-588d-45b3-a808-d37a234b316d";

        /// <summary>
        /// The ID of the major <see cref="MajorContourLabel"/>.
        /// </summary>
        public const string MajorContourLabelOverlayId = "2eef234b-c252-4fed-a467-4e79a899d041";

        /// <summary>
        /// The ID of the minor <see cref="MinorContourLabel"/>.
        /// </summary>
        public const string MinorContourLabelOverlayId = "272076E4-4ABC-4F64-90A2-987C4B0438B1";

        /// <summary>
        /// The ID of the <see cref="PointCodeAnnotations"/>.
        /// </summary>
        public const string PointCodeAnnotationsOverlayId = "F3CB62C8-6565-4A0E-96EE-B5AD8F55DE17";

        /// <summary>
        /// The ID of the <see cref="PointCodeAttribute"/>.
        /// </summary>
        public const string PointCodeAttributeOverlayId = "1a67f338-6229-4ee1-b2f4-5405e32a43dd";

        /// <summary>
        /// The ID of the <see cref="PointCodeDescription"/>.
        /// </summary>
        public const string PointCodeDescriptionOverlayId = "3037636b-973e-4528-af14-3caaff38c88a";

        /// <summary>
        /// The ID of the <see cref="PointCodeId"/>.
        /// </summary>
        public const string PointCodeIdOverlayId = "a3619dae-0818-49a4-bb8b-634152c0e9e8";

        /// <summary>
        /// The ID of the <see cref="PointId"/>.
        /// </summary>
        public const string PointIdOverlayId = "d59b9059-47fe-4f98-bb5b-74f3a574d51f";

        /// <summary>
        /// The ID of the <see cref="Position"/>.
        /// </summary>
        public const string PositionOverlayId = "b1275c03-8cda-4c71-b89f-135d3c8f1b13";

        /// <summary>
        /// The ID of the <see cref="TPSInstrumentHeight"/>.
        /// </summary>
        public const string TPSInstrumentHeightOverlayId = "43d60b80-ebe7-495e-95b6-36de809c81db";

        #region Private Members

        /// <summary>
        /// This is filled lazily because building it runs every listed getter, and those getters
        /// call CreatePredefinedOverlay, which reads readOnly. The flag is assigned in the
        /// constructor before first use.
        /// </summary>
        private readonly System.Lazy<EntityDictionary<IPredefinedLayer>> overlays;
        /// <summary>
        /// This flag decides whether newly created overlays are frozen with MakeReadOnly. It is
        /// fixed for the lifetime of the instance.
        /// </summary>
        private readonly bool readOnly;

        /// <summary>
        /// Each field caches its overlay after the first read of its property, so repeated reads
        /// return the same instance. Updates applied through UpdateOverlay stay visible through the
        /// property.
        /// </summary>
        private IPredefinedLayer alignmentGeometryOverlay;
        private IPredefinedLayer alignmentLabelOverlay;
        private IPredefinedLayer alignmentPointofInterestLabelOverlay;
        private IPredefinedLayer areaIdOverlay;
        private IPredefinedLayer areaPerimeterOverlay;
        private IPredefinedLayer crossSectionLabelLayer;
        private IPredefinedLayer cutContourLabelOverlay;
        private IPredefinedLayer fillContourLabelOverlay;
        private IPredefinedLayer gnssAntennaHeightOverlay;
        private IPredefinedLayer heightOverlay;
        private IPredefinedLayer imageIdOverlay;
        private IPredefinedLayer lineAreaCodeAttributeOverlay;
        private IPredefinedLayer lineAreaCodeDescriptionOverlay;
        private IPredefinedLayer lineAreaCodeIdOverlay;
        private IPredefinedLayer lineIdOverlay;
        private IPredefinedLayer lineLengthOverlay;
        private IPredefinedLayer majorContourLabelOverlay;
        private IPredefinedLayer minorContourLabelOverlay;
        private IPredefinedLayer pointCodeAnnotationsOverlay;
        private IPredefinedLayer pointCodeAttributeOverlay;
        private IPredefinedLayer pointCodeDescriptionOverlay;
        private IPredefinedLayer pointCodeIdOverlay;
        private IPredefinedLayer pointIdOverlay;
        private IPredefinedLayer positionOverlay;
        private IPredefinedLayer tpsInstrumentHeightOverlay;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedOverlays"/> class.
        /// </summary>
        public PredefinedOverlays() :
            this(false)
        {
        }

        /// <summary>
        /// The public constructor always passes false. Only the static initializer asks for
        /// read-only overlays.
        /// </summary>
        private PredefinedOverlays(bool readOnly)
        {
            // The dictionary is built on first use from GetOverlays. That call runs each property
            // getter, so the dictionary holds the same cached instances that the properties return
            // later. An overlay that GetOverlays does not list is never in the dictionary.
            this.overlays = new System.Lazy<EntityDictionary<IPredefinedLayer>>(this.CreateOverlayDictionary);
            this.readOnly = readOnly;
        }

        #endregion

        /// <summary>
        /// Gets the instance of the <see cref="PredefinedOverlays"/> class.
        /// </summary>
        public static PredefinedOverlays Default
        {
            // Every caller gets the same read-only instance. Its overlays should be read or copied
            // from, not edited.
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Gets an alignment geometry overlay.
        /// </summary>
        public IPredefinedLayer AlignmentGeometry
        {
            get
            {
                // The overlay is created on first read and cached. The identifier literal must
                // stay equal to AlignmentGeometryOverlayId, or lookups by that constant will miss
                // this overlay.
                return this.alignmentGeometryOverlay ?? (this.alignmentGeometryOverlay = this.CreatePredefinedOverlay(
                    "0be2246c-4e07-4aa6-97ab-2cbb699d641b",
                    Resources.PredefinedOverlays_Layer_AlignmentGeometryLabel,
                    PredefinedDataSources.InfrastructureGroup,
                    true,
                    Color.Yellow));
            }
        }

        /// <summary>
        /// Gets an alignment label overlay.
        /// </summary>
        public IPredefinedLayer AlignmentLabel
        {
            get
            {
                return this.alignmentLabelOverlay ?? (this.alignmentLabelOverlay = this.CreatePredefinedOverlay(
                    "14c3ed82-0d50-4fe8-885d-a0442b3aa335",
                    Resources.PredefinedOverlays_Layer_AlignmentLabel,
                    PredefinedDataSources.InfrastructureGroup,
                    true,
                    Color.White));
            }
        }

        /// <summary>
        /// Gets an alignment point of interest label overlay.
        /// </summary>
        public IPredefinedLayer AlignmentPointOfInterestLabel
        {
            get
            {
                return this.alignmentPointofInterestLabelOverlay ?? (this.alignmentPointofInterestLabelOverlay = this.CreatePredefinedOverlay(
                    "5c4907e0-8832-4d08-8924-4cbc7c8dc3fa",
                    Resources.PredefinedOverlays_Layer_AlignmentPointOfInterestLabel,
                    PredefinedDataSources.InfrastructureGroup,
                    true,
                    Color.Green));
            }
        }

        /// <summary>
        /// Gets the area ID overlay.
        /// </summary>
        public IPredefinedLayer AreaId
        {
            get
            {
                // AreaId is visible by default only if saved settings say so. It is not in
                // GetOverlays, so UpdateOverlay and Reset never reach it.
                return this.areaIdOverlay ?? (this.areaIdOverlay = this.CreatePredefinedOverlay(
                    "58275361-be6a-46dd-8067-086f40c8cb97",
                    Resources.PredefinedOverlays_Layer_AreaId,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.Blue));
            }
        }

        /// <summary>
        /// Gets the area perimeter overlay.
        /// </summary>
        public IPredefinedLayer AreaPerimeter
        {
            get
            {
                return this.areaPerimeterOverlay ?? (this.areaPerimeterOverlay = this.CreatePredefinedOverlay(
                    "fcbcb2b9-cb14-4c26-b293-1468431cdd16",
                    Resources.PredefinedOverlays_Layer_AreaPerimeter,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.Blue));
            }
        }

        /// <summary>
        /// Gets the cross section label overlay.
        /// </summary>
        public IPredefinedLayer CrossSectionLabel
        {
            get
            {
                // The literal must match CrossSectionLabeOverlayId. Lookups compare this stored
                // identifier with the one passed in.
                return this.crossSectionLabelLayer ?? (this.crossSectionLabelLayer = this.CreatePredefinedOverlay(
                    "7c4f13b7-e4ad-48e5-8ab7-5a342da30bd6",
                    Resources.PredefinedLayers_Layer_CrossSectionLabel,
                    PredefinedDataSources.InfrastructureGroup,
                    false,
                    Color.Gray));
            }
        }

        /// <summary>
        /// Gets the cut contour label overlay.
        /// </summary>
        public IPredefinedLayer CutContourLabel
        {
            get
            {
                // The colour is given as red 0, green 50, blue 160 through the colour-only
                // overload, so font size 10 and offset 6 still apply.
                return this.cutContourLabelOverlay ?? (this.cutContourLabelOverlay = this.CreatePredefinedOverlay(
                    "1b08e159-01af-4c10-a980-d13c4b5679fb",
                    Resources.PredefinedOverlays_Layer_CutContourLabels,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.FromRgb(0, 50, 160)));
            }
        }

        /// <summary>
        /// Gets the fill contour label overlay.
        /// </summary>
        public IPredefinedLayer FillContourLabel
        {
            get
            {
                // The colour is given as red 237, green 28, blue 36. All other style values come
                // from the shared defaults.
                return this.fillContourLabelOverlay ?? (this.fillContourLabelOverlay = this.CreatePredefinedOverlay(
                    "6b299d1b-13bd-4d8e-b4ae-897802edef74",
                    Resources.PredefinedOverlays_Layer_FillContourLabels,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.FromRgb(237, 28, 36)));
            }
        }

        /// <summary>
        /// Gets the GNSS antenna height overlay.
        /// </summary>
        public IPredefinedLayer GNSSAntennaHeight
        {
            get
            {
                return this.gnssAntennaHeightOverlay ?? (this.gnssAntennaHeightOverlay = this.CreatePredefinedOverlay(
                     "1c299059-cca7-4c0c-9d76-433b57f2244c",
                     Resources.PredefinedOverlays_Layer_GNSSAntennaHeight,
                     PredefinedDataSources.LabelsGroup,
                     false,
                     Color.Blue));
            }
        }

        /// <summary>
        /// Gets a height overlay.
        /// </summary>
        public IPredefinedLayer Height
        {
            get
            {
                return this.heightOverlay ?? (this.heightOverlay = this.CreatePredefinedOverlay(
                    "699f451e-14ea-40e5-a003-e891c4786fa1",
                    Resources.PredefinedOverlays_Layer_Height,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.Brown));
            }
        }

        /// <summary>
        /// Gets the image ID overlay.
        /// </summary>
        public IPredefinedLayer ImageId
        {
            get
            {
                // This is one of the overlays visible by default, and it belongs to the images
                // group rather than the labels group. It uses its own Calibri style at size 12
                // instead of the size 10 default.
                return this.imageIdOverlay ?? (this.imageIdOverlay = this.CreatePredefinedOverlay(
                    "1d4ba690-c43a-41e5-a110-16087142e00d",
                    Resources.PredefinedOverlays_Layer_ImageId,
                    PredefinedDataSources.ImagesGroup,
                    true,
                    new OverlayStyle
                    {
                        FontFamily = "Calibri",
                        OffsetX = 6,
                        FontSize = 12,
                        BrushColor = Color.White
                    }));
            }
        }

        /// <summary>
        /// Gets a line Area code attribute overlay.
        /// </summary>
        public IPredefinedLayer LineAreaCodeAttribute
        {
            get
            {
                return this.lineAreaCodeAttributeOverlay ?? (this.lineAreaCodeAttributeOverlay = this.CreatePredefinedOverlay(
                    "84f70cc8-6b9f-4255-86ef-c47bc30fab4e",
                    Resources.PredefinedOverlays_Layer_LineAreaCodeAttribute,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.White));
            }
        }

        /// <summary>
        /// Gets the overlay to show the area code description.
        /// </summary>
        public IPredefinedLayer LineAreaCodeDescription
        {
            get
            {
                return this.lineAreaCodeDescriptionOverlay ?? (this.lineAreaCodeDescriptionOverlay = this.CreatePredefinedOverlay(
                    "168a65b7-3358-4e36-ac7d-186ffa270142",
                    Resources.PredefinedOverlays_Layer_LineAreaCodeDescription,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.Gray));
            }
        }

        /// <summary>
        /// Gets the overlay to show area code as label.
        /// </summary>
        public IPredefinedLayer LineAreaCodeId
        {
            get
            {
                return this.lineAreaCodeIdOverlay ?? (this.lineAreaCodeIdOverlay = this.CreatePredefinedOverlay(
                    "91f8c20e-2c6b-4393-8e4a-8bef858838c4",
                    Resources.PredefinedOverlays_Layer_LineAreaCodeName,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.DarkGreen));
            }
        }

        /// <summary>
        /// Gets a line ID overlay.
        /// </summary>
        public IPredefinedLayer LineId
        {
            get
            {
                return this.lineIdOverlay ?? (this.lineIdOverlay = this.CreatePredefinedOverlay(
                    "edc19120-ff18-4c88-a759-6ef3777d55ad",
                    Resources.PredefinedOverlays_Layer_LineId,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.Blue));
            }
        }

        /// <summary>
        /// Gets a line length display overlay for line strings.
        /// </summary>
        public IPredefinedLayer LineLength
        {
            get
            {
                return this.lineLengthOverlay ?? (this.lineLengthOverlay = this.CreatePredefinedOverlay(
                    "5d7ad797-588d-45b3-a808-d37a234b316d",
                    Resources.PredefinedOverlays_Layer_LineLengh,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.Blue));
            }
        }

        /// <summary>
        /// Gets a major contour label overlay.
        /// </summary>
        public IPredefinedLayer MajorContourLabel
        {
            get
            {
                return this.majorContourLabelOverlay ?? (this.majorContourLabelOverlay = this.CreatePredefinedOverlay(
                    "2eef234b-c252-4fed-a467-4e79a899d041",
                    Resources.PredefinedOverlays_Layer_MajorContourLabels,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.Yellow));
            }
        }

        /// <summary>
        /// Gets a minor contour label overlay.
        /// </summary>
        public IPredefinedLayer MinorContourLabel
        {
            get
            {
                // This identifier is written in upper case, unlike most others here. Matching
                // depends on how the dictionary compares keys, so the constant and the literal
                // must be kept identical.
                return this.minorContourLabelOverlay ?? (this.minorContourLabelOverlay = this.CreatePredefinedOverlay(
                    "272076E4-4ABC-4F64-90A2-987C4B0438B1",
                    Resources.PredefinedOverlays_Layer_MinorContourLabels,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.Cyan));
            }
        }

        /// <summary>
        /// Gets a point code annotations overlay.
        /// </summary>
        public IPredefinedLayer PointCodeAnnotations
        {
            get
            {
                // This identifier is also upper case. Keep it identical to
                // PointCodeAnnotationsOverlayId.
                return this.pointCodeAnnotationsOverlay ?? (this.pointCodeAnnotationsOverlay = this.CreatePredefinedOverlay(
                    "F3CB62C8-6565-4A0E-96EE-B5AD8F55DE17",
                    Resources.PredefinedOverlays_Layer_PointCodeAnnotations,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.DarkGreen));
            }
        }

        /// <summary>
        /// Gets a point code attribute overlay.
        /// </summary>
        public IPredefinedLayer PointCodeAttribute
        {
            get
            {
                return this.pointCodeAttributeOverlay ?? (this.pointCodeAttributeOverlay = this.CreatePredefinedOverlay(
                    "1a67f338-6229-4ee1-b2f4-5405e32a43dd",
                    Resources.PredefinedOverlays_Layer_PointCodeAttribute,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.DarkGreen));
            }
        }

        /// <summary>
        /// Gets a point code description overlay.
        /// </summary>
        public IPredefinedLayer PointCodeDescription
        {
            get
            {
                return this.pointCodeDescriptionOverlay ?? (this.pointCodeDescriptionOverlay = this.CreatePredefinedOverlay(
                    "3037636b-973e-4528-af14-3caaff38c88a",
                    Resources.PredefinedOverlays_Layer_PointCodeDescription,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.Gray));
            }
        }

        /// <summary>
        /// Gets a point code ID overlay.
        /// </summary>
        public IPredefinedLayer PointCodeId
        {
            get
            {
                return this.pointCodeIdOverlay ?? (this.pointCodeIdOverlay = this.CreatePredefinedOverlay(
                    "a3619dae-0818-49a4-bb8b-634152c0e9e8",
                    Resources.PredefinedOverlays_Layer_PointCodeId,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.DarkGreen));
            }
        }

        /// <summary>
        /// Gets a point ID overlay.
        /// </summary>
        public IPredefinedLayer PointId
        {
            get
            {
                // This is the first overlay in GetOverlays and is visible by default. Like
                // ImageId, it carries a full Calibri style at size 12, offset 6, with a white
                // brush.
                return this.pointIdOverlay ?? (this.pointIdOverlay = this.CreatePredefinedOverlay(
                    "d59b9059-47fe-4f98-bb5b-74f3a574d51f",
                    Resources.PredefinedOverlays_Layer_PointID,
                    PredefinedDataSources.LabelsGroup,
                    true,
                    new OverlayStyle
                    {
                        FontFamily = "Calibri",
                        OffsetX = 6,
                        FontSize = 12,
                        BrushColor = Color.White
                    }));
            }
        }

        /// <summary>
        /// Gets a position overlay.
        /// </summary>
        public IPredefinedLayer Position
        {
            get
            {
                return this.positionOverlay ?? (this.positionOverlay = this.CreatePredefinedOverlay(
                    "b1275c03-8cda-4c71-b89f-135d3c8f1b13",
                    Resources.PredefinedOverlays_Layer_Position,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.White));
            }
        }

        /// <summary>
        /// Gets a TPS instrument height overlay.
        /// </summary>
        public IPredefinedLayer TPSInstrumentHeight
        {
            get
            {
                return this.tpsInstrumentHeightOverlay ?? (this.tpsInstrumentHeightOverlay = this.CreatePredefinedOverlay(
                    "43d60b80-ebe7-495e-95b6-36de809c81db",
                    Resources.PredefinedOverlays_Layer_TPSInstrumentHeight,
                    PredefinedDataSources.LabelsGroup,
                    false,
                    Color.Blue));
            }
        }

        /// <summary>
        /// Gets an overlay by its identifier.
        /// </summary>
        /// <param name="overlayId">The overlay identifier.</param>
        /// <returns>An instance of <see cref="IPredefinedLayer"/>.</returns>
        public IPredefinedLayer GetOverlay(string overlayId)
        {
            // A null or empty identifier returns null without touching the dictionary. An
            // identifier that was never listed also returns null rather than throwing, so callers
            // must check the result.
            if (overlayId != null && !string.IsNullOrEmpty(overlayId)
                && this.overlays.Value.TryGetValue(overlayId, out IPredefinedLayer overlay))
                return overlay;

            return null;
        }

        /// <summary>
        /// Gets the overlays.
        /// </summary>
        /// <returns>An enumerable of <see cref="IPredefinedLayer"/>.</returns>
        public IEnumerable<IPredefinedLayer> GetOverlays()
        {
            // This order is the order callers enumerate the overlays, and the lookup dictionary is
            // built from this list. Fifteen overlays appear here. Properties not listed, such as
            // AreaId or LineId, are still available through their getters but cannot be found by
            // GetOverlay or changed by UpdateOverlay.
            return new List<IPredefinedLayer>
            {
                this.PointId,
                this.Position,
                this.Height,
                this.PointCodeId,
                this.PointCodeAttribute,
                this.PointCodeAnnotations,
                this.MinorContourLabel,
                this.MajorContourLabel,
                this.CutContourLabel,
                this.FillContourLabel,
                this.AlignmentPointOfInterestLabel,
                this.AlignmentGeometry,
                this.AlignmentLabel,
                this.CrossSectionLabel,
                this.ImageId
            };
        }

        /// <summary>
        /// Resets the overlays to their initial values.
        /// </summary>
        public void Reset()
        {
            // The values come from the shared read-only Default instance, which is built with the
            // same identifiers, so every listed overlay finds its counterpart. Name is not
            // restored, because it is only copied when the current one is empty.
            foreach (IPredefinedLayer layer in PredefinedOverlays.Default.GetOverlays())
                this.UpdateOverlay(layer);
        }

        /// <summary>
        /// Updates this overlay using the specified layer.
        /// </summary>
        /// <param name="layer">The layer to be used for updating.</param>
        /// <returns><see langword="true"/> if this overlay is updated; otherwise, <see langword="false"/>.</returns>
        public bool UpdateOverlay(IPredefinedLayer layer)
        {
            if (layer == null)
                throw new System.ArgumentNullException(nameof(layer));
            // Matching is by the layer's Id(). A layer whose id is not among the listed overlays
            // changes nothing and returns false.
            if (this.overlays.Value.TryGetValue(layer.Id(), out IPredefinedLayer toUpdate))
            {
                // When the caller passes the very instance held here, there is nothing to copy.
                // This also covers Reset on Default, whose layers are read-only: its own layers
                // come back to it, so no setter is reached on them.
                if (toUpdate == layer)
                    return true;
                // The name is set from resources when the overlay is created, so a saved name only
                // fills in an empty one. A non-empty current name is always kept, including during
                // Reset.
                if (string.IsNullOrEmpty(toUpdate.Name))
                    toUpdate.Name = layer.Name;
                toUpdate.Description = layer.Description;
                toUpdate.DrawOrder = layer.DrawOrder;
                toUpdate.IsExportable = layer.IsExportable;
                toUpdate.IsFrozen = layer.IsFrozen;
                toUpdate.IsLocked = layer.IsLocked;
                toUpdate.IsPlottable = layer.IsPlottable;
                toUpdate.IsVisible = layer.IsVisible;
                // A new style object is built from the incoming one, so the two layers never share
                // the same style instance. A null incoming style clears the style here.
                toUpdate.OverlayStyle = layer.OverlayStyle == null ? null : new OverlayStyle(layer.OverlayStyle);
                // The feature style follows the same rule as the overlay style: a new instance, or
                // null when the source has none.
                toUpdate.Style = layer.Style == null ? null : new FeatureStyle(layer.Style);
                return true;
            }
            return false;
        }

        private IPredefinedLayer CreatePredefinedOverlay(string layerId, string name, IDataSource dataSource, bool isVisible, Color strokeColor)
        {
            // The colour-only overload supplies the common label style: offset 6 and font size 10,
            // with the given colour used as the brush colour. ImageId and PointId pass a full
            // style instead, to get Calibri at size 12.
            return this.CreatePredefinedOverlay(layerId, name, dataSource, isVisible, new OverlayStyle
            {
                OffsetX = 6,
                FontSize = 10,
                BrushColor = strokeColor
            });
        }

        /// <summary>
        /// This overload takes a complete style, so callers needing a font family or size other
        /// than the defaults use it directly.
        /// </summary>
        private IPredefinedLayer CreatePredefinedOverlay(string layerId, string name, IDataSource dataSource, bool isVisible, IOverlayStyle style)
        {
            // Every predefined overlay starts locked, as a symbology layer that accepts default,
            // fill and stroke attributes. Visibility, data source group and style are the only
            // values that differ between overlays.
            var overlay = new PredefinedLayer(layerId)
            {
                IsVisible = isVisible,
                DataSource = dataSource,
                IsLocked = true,
                Name = name,
                LayerKind = LayerKind.Symbology,
                ApplicableAttributes = ApplicableLayerAttributes.Name | ApplicableLayerAttributes.Description | ApplicableLayerAttributes.IsVisible | ApplicableLayerAttributes.ShadingColor | ApplicableLayerAttributes.StrokeColor | ApplicableLayerAttributes.StrokeThickness | ApplicableLayerAttributes.StrokePattern,
                OverlayStyle = style
            };
            // Only the instance built by the static constructor passes true, so only Default's
            // overlays are made read-only. Instances created with the public constructor stay
            // editable, so saved settings can be applied to them.
            if (this.readOnly)
                overlay.MakeReadOnly();
            return overlay;
        }

        #region PredefinedOverlays_Load

        /// <summary>
        /// This instance backs Default and serves as the source of initial values for Reset.
        /// </summary>
        private static readonly PredefinedOverlays defaultInstance;

        static PredefinedOverlays()
        {
            // A static constructor creates the shared instance once, before Default is first read.
            // It passes true, so every overlay created through it is read-only.
            defaultInstance = new PredefinedOverlays(true);
        }

        #endregion

        #region PredefinedOverlays_CreateDictionary

        private EntityDictionary<IPredefinedLayer> CreateOverlayDictionary()
        {
            // The list from GetOverlays is converted into a dictionary keyed by each layer's
            // identifier. Only the overlays in that list become reachable by id.
            return Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(this.GetOverlays());
        }

        #endregion
    }

    #endregion
}
