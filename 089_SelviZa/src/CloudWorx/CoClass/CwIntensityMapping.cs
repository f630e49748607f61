/*
 * Adds a minimum and maximum intensity range to the colour-mapping mode, scheme and single colour
 * kept by the base class. The range persists after the base data in the stream. ImportCyclone and
 * ApplyCyclone translate mode, scheme, range and single colour between this object and a
 * CmProject's view attributes. The two translations are not exact inverses: an unknown imported
 * scheme becomes Unspecified, which applies back as HUE_MAP.
 */
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;
using System.IO;
using SelviZa.CloudWorx.Cyclone;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// Implementation of ICwIntensityMapping.  This class holds all the color mapping information associated
    /// with a point cloud and provides methods to read and write this information from a CwProject.
    /// </summary>
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwIntensityMapping))]
    public class CwIntensityMapping : CwColorMapping, ICwIntensityMapping
    {
        /// <summary>
        /// These hold the lower and upper ends of the intensity range. Nothing checks that the
        /// minimum stays below the maximum.
        /// </summary>
        private double _IntensityMappingMin;
        private double _IntensityMappingMax;
        public const string TheName = "CwIntensityMapping";

        /// <summary>
        /// Constructs a CwIntensityMapping object with ColorMapMode set to <see cref="CwInterface.CwInterface.ColorMapModeId.Mode.IntensityMap"/>
        /// and ColorScheme set to <see cref="CwInterface.CwInterface.ColorSchemeType.HUE_MAP"/>
        /// </summary>
        public CwIntensityMapping()
            : base(SelviZa.CloudWorx.Interface.ColorMappingMode.IntensityMap)
        {
            // The range defaults to 0 through 1 unless a constructor or ImportCyclone supplies
            // other bounds.
            _IntensityMappingMin = 0.0;
            _IntensityMappingMax = 1.0;
            base.Scheme = SelviZa.CloudWorx.Interface.ColorMappingScheme.MultiHue;
        }

        /// <summary>
        /// Constructs a CwIntensityMapping object with ColorMapMode set to <see cref="CwInterface.CwInterface.ColorMapModeId.Mode.SingleColor"/>
        /// and ColorScheme set to <see cref="CwInterface.CwInterface.ColorSchemeType.HUE_MAP"/>
        /// </summary>
        public CwIntensityMapping(SelviZa.CloudWorx.Interface.CwRGBA singleColor)
            : base(SelviZa.CloudWorx.Interface.ColorMappingMode.SingleColor)
        {
            _IntensityMappingMin = 0.0;
            _IntensityMappingMax = 1.0;
            base.Scheme = SelviZa.CloudWorx.Interface.ColorMappingScheme.MultiHue;
            // In single-colour mode the scheme is still set to MultiHue, and the colour itself is
            // held by the base class.
            base.SingleColor = singleColor;
        }

        /// <summary>
        /// Constructs a CwIntensityMapping object with ColorMapMode set to <see cref="CwInterface.CwInterface.ColorMapModeId.Mode.IntensityMap"/>
        /// </summary>
        public CwIntensityMapping(SelviZa.CloudWorx.Interface.ColorMappingScheme scheme, 
                                    double minMapValue,
                                    double maxMapValue)
            : base(SelviZa.CloudWorx.Interface.ColorMappingMode.IntensityMap)
        {
            // The bounds are stored as passed, with no ordering or range check.
            _IntensityMappingMin = minMapValue;
            _IntensityMappingMax = maxMapValue;
            base.Scheme = scheme;
        }

        /// <summary>
        /// Constructs a CwIntensityMapping object with all options specified
        /// </summary>
        public CwIntensityMapping(SelviZa.CloudWorx.Interface.ColorMappingMode mode,
                                    SelviZa.CloudWorx.Interface.ColorMappingScheme scheme,
                                double minMapValue,
                                double maxMapValue)
            : base(mode)
        {
            _IntensityMappingMin = minMapValue;
            _IntensityMappingMax = maxMapValue;
            base.Scheme = scheme;
        }

        public override string DbName
        {
            get
            {
                return TheName;
            }
        }

        public override void ReadFromStream(Stream stream)
        {
            // Reads the base fields first, then exactly two doubles, matching the order
            // WriteToStream uses.
            base.ReadFromStream(stream);
            using (BinaryReader binReader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                _IntensityMappingMin = binReader.ReadDouble();
                _IntensityMappingMax = binReader.ReadDouble();
            }
        }

        public override void WriteToStream(Stream stream)
        {
            base.WriteToStream(stream);
            using (BinaryWriter binWriter = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                binWriter.Write(_IntensityMappingMin);
                binWriter.Write(_IntensityMappingMax);
            }
        }

        /// <summary>
        /// Gets or sets the intensity range
        /// </summary>
        public SelviZa.CloudWorx.Interface.CwDouble2D IntensityRange
        {
            get
            {
                // X carries the minimum and Y the maximum.
                return new SelviZa.CloudWorx.Interface.CwDouble2D(_IntensityMappingMin, _IntensityMappingMax);
            }
            set
            {
                // The setter takes the bounds as given. For example, (0.2, 0.8) sets the minimum
                // to 0.2 and the maximum to 0.8.
                _IntensityMappingMin = value.X;
                _IntensityMappingMax = value.Y;                
            }
        }
        
        #region internal Import/Apply
        /// <summary>
        /// Imports color mapping from a Cyclone CmProject
        /// </summary>
        /// <param name="project"></param>
        internal override void ImportCyclone(CmProject project)
        {
            // assign ColorMapMode
            CmViewAttributes attrs = project.ViewAttributes;
            // Maps the project's mode onto the interface mode. IMAP_OFF and any other value fall
            // to Unspecified, which ApplyCyclone turns back into IMAP_OFF.
            switch (attrs.ColorMapMode)
            {
                case IntensityMapMode.IMAP_ON:
                    base.Mode = SelviZa.CloudWorx.Interface.ColorMappingMode.IntensityMap;
                    break;
                case IntensityMapMode.IMAP_ORIG:
                    base.Mode = SelviZa.CloudWorx.Interface.ColorMappingMode.ColorFromScanner;;
                    break;
                case IntensityMapMode.IMAP_APPR:
                    base.Mode = SelviZa.CloudWorx.Interface.ColorMappingMode.SingleColor;
                    break;
                default:
                    base.Mode = SelviZa.CloudWorx.Interface.ColorMappingMode.Unspecified;
                    break;
            }

            // assign ColorScheme
            switch (attrs.ColorScheme)
            {
                case SchemeType.HUE_MAP:
                    base.Scheme = SelviZa.CloudWorx.Interface.ColorMappingScheme.MultiHue;
                    break;
                case SchemeType.GRAYSCALE_MAP:
                    base.Scheme = SelviZa.CloudWorx.Interface.ColorMappingScheme.GrayScale;
                    break;
                case SchemeType.BLUE_MAP:
                    base.Scheme = SelviZa.CloudWorx.Interface.ColorMappingScheme.Blue;
                    break;
                case SchemeType.GREEN_MAP:
                    base.Scheme = SelviZa.CloudWorx.Interface.ColorMappingScheme.Green;
                    break;
                case SchemeType.RED_MAP:
                    base.Scheme = SelviZa.CloudWorx.Interface.ColorMappingScheme.Red;
                    break;
                // Any scheme outside the five listed becomes Unspecified here. Applying it later
                // writes HUE_MAP, so such a scheme does not survive a round trip.
                default:
                    base.Scheme = SelviZa.CloudWorx.Interface.ColorMappingScheme.Unspecified;
                    break;
            }

            // The range is copied straight from the project's minimum and maximum intensities.
            _IntensityMappingMin = attrs.MinIntensity;
            _IntensityMappingMax = attrs.MaxIntensity;
        }
        /// <summary>
        /// Applies color mapping to a Cyclone CmProject
        /// </summary>
        /// <param name="project"></param>
        internal override void ApplyCyclone(CmProject project)
        {
            IntensityMapMode imapMode;
            // For the three named modes this is the inverse of the mode switch in ImportCyclone.
            switch (base.Mode)
            {
                case SelviZa.CloudWorx.Interface.ColorMappingMode.ColorFromScanner:
                    imapMode = CloudWorx.Cyclone.IntensityMapMode.IMAP_ORIG;
                    break;
                case SelviZa.CloudWorx.Interface.ColorMappingMode.IntensityMap:
                    imapMode = CloudWorx.Cyclone.IntensityMapMode.IMAP_ON;
                    break;
                case SelviZa.CloudWorx.Interface.ColorMappingMode.SingleColor:
                    imapMode = CloudWorx.Cyclone.IntensityMapMode.IMAP_APPR;
                    break;
                default: // Unspecified
                    imapMode = CloudWorx.Cyclone.IntensityMapMode.IMAP_OFF;
                    break;
            }

            SchemeType imapScheme;
            switch (base.Scheme)
            {
                case SelviZa.CloudWorx.Interface.ColorMappingScheme.MultiHue:
                    imapScheme = CloudWorx.Cyclone.SchemeType.HUE_MAP;
                    break;
                case SelviZa.CloudWorx.Interface.ColorMappingScheme.GrayScale:
                    imapScheme = CloudWorx.Cyclone.SchemeType.GRAYSCALE_MAP;
                    break;
                case SelviZa.CloudWorx.Interface.ColorMappingScheme.Red:
                    imapScheme = CloudWorx.Cyclone.SchemeType.RED_MAP;
                    break;
                case SelviZa.CloudWorx.Interface.ColorMappingScheme.Green:
                    imapScheme = CloudWorx.Cyclone.SchemeType.GREEN_MAP;
                    break;
                case SelviZa.CloudWorx.Interface.ColorMappingScheme.Blue:
                    imapScheme = CloudWorx.Cyclone.SchemeType.BLUE_MAP;
                    break;
                // Unspecified, or any unlisted value, falls back to HUE_MAP, so the project always
                // receives a concrete scheme.
                default: // Unspecified
                    imapScheme = CloudWorx.Cyclone.SchemeType.HUE_MAP;
                    break;
            }

            // The range is narrowed to float, so values needing more than float precision are
            // rounded when written to the project.
            project.ViewAttributes.MinIntensity = (float)IntensityRange.X;
            project.ViewAttributes.MaxIntensity = (float)IntensityRange.Y;
            project.ViewAttributes.ColorMapMode = imapMode;
            project.ViewAttributes.ColorScheme = imapScheme;
            project.ViewAttributes.SingleColor = CwConvert.FromCwRGBA(SingleColor);

            // All view attributes are assigned before this call, so the point clouds reload their
            // colour settings from the new values. The point blocks are then optimized and the
            // views invalidated.
            project.PointClouds.LoadColorSettings();
            project.PointBlocks.OptimizeForRenderer(3);
			project.Views.Invalidate();
        }

        #endregion
    }
}
