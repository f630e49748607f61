namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels
{
    using Alrinor.Sprout.Service.Localization.Contracts;
    using Alrinor.Sprout.Service.Localization.Contracts.Models;
    using Alrinor.Sprout.Windows.Components.Contracts;

    /// <summary>
    /// Reads coordinate system details from the item's metadata by field name, giving the
    /// coordinate system template something to bind to.
    /// </summary>
    internal sealed class CoordinateSystemViewModel : RegionalDataContentViewModel
    {
        public CoordinateSystemViewModel(DataItem item)
            : base(item)
        {
        }

        public string CSCSModel
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.GetExpandoValue(DataItemMetadataFields.AssociatedCscsModel);
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        public string Ellipsoid
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.GetExpandoValue(DataItemMetadataFields.Ellipsoid);
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        public string GeoidModel
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.GetExpandoValue(DataItemMetadataFields.AssociatedGeoidModel);
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        public string Projection
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.GetExpandoValue(DataItemMetadataFields.Projection);
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumValue ProjectionType
        {
            get
            {
                // Falls back to Unknown shown with the unknown kind label when the metadata value
                // does not give a kind.
#if OTHER_DOMAIN_VERSION
                return this.GetEnumValue<Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections.ProjectionKind>(this.GetExpandoValue(DataItemMetadataFields.ProjectionType), new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections.ProjectionKind.Unknown, Sprout.Windows.Components.Tools.Properties.Resources.RegionalData_UnknownKind));
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        public string Transformation
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.GetExpandoValue(DataItemMetadataFields.TransformationKind);
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumValue TransformationType
        {
            get
            {
                // The fallback carries TransformationSetKind.Ttt as its value but still shows the
                // unknown kind label, so the label alone does not tell a real Ttt apart from a
                // missing one.
#if OTHER_DOMAIN_VERSION
                return this.GetEnumValue<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind>(this.GetExpandoValue(DataItemMetadataFields.TransformationType), new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind.Ttt, Sprout.Windows.Components.Tools.Properties.Resources.RegionalData_UnknownKind));
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }
    }

    /// <summary>
    /// Metadata view for CSCS model items; each enum property passes its own fallback value.
    /// </summary>
    internal sealed class CSCSViewModel : RegionalDataContentViewModel
    {
        public CSCSViewModel(DataItem item)
            : base(item)
        {
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumValue CoordinateType
        {
            get
            {
                // The fallback value is Geocentric and the label is the unknown kind text, so
                // bindings that read the value cannot tell a parsed Geocentric from a missing
                // field.
#if OTHER_DOMAIN_VERSION
                return this.GetEnumValue<Alrinor.Sprout.Dom.CoordinateSystemKind>(this.GetExpandoValue(DataItemMetadataFields.CoordinateType), new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(Alrinor.Sprout.Dom.CoordinateSystemKind.Geocentric, Sprout.Windows.Components.Tools.Properties.Resources.RegionalData_UnknownKind));
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumValue GeodeticDatumKind
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.GetEnumValue<Alrinor.Sprout.Dom.GeodeticDatumKind>(this.GetExpandoValue(DataItemMetadataFields.GeodeticDatumKind), new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(Alrinor.Sprout.Dom.GeodeticDatumKind.Unknown, Sprout.Windows.Components.Tools.Properties.Resources.RegionalData_UnknownKind));
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumValue InterpolationType
        {
            get
            {
                // Fallback value Foursquare, labelled as unknown kind.
#if OTHER_DOMAIN_VERSION
                return this.GetEnumValue<Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.CscsInterpolationKind>(this.GetExpandoValue(DataItemMetadataFields.InterpolationKind), new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.CscsInterpolationKind.Foursquare, Properties.Resources.RegionalData_UnknownKind));
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumValue ModelKind
        {
            get
            {
                // Fallback value Cscs2005, labelled as unknown kind.
#if OTHER_DOMAIN_VERSION
                return this.GetEnumValue<Alrinor.Sprout.Dom.CoordinateSystems.CscsModelKind>(this.GetExpandoValue(DataItemMetadataFields.ModelKind), new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(Alrinor.Sprout.Dom.CoordinateSystems.CscsModelKind.Cscs2005, Sprout.Windows.Components.Tools.Properties.Resources.RegionalData_UnknownKind));
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }
    }

    /// <summary>
    /// Metadata view for geoid model items; it shares the Geocentric fallback for CoordinateType
    /// with CSCSViewModel.
    /// </summary>
    internal sealed class GeoidViewModel : RegionalDataContentViewModel
    {
        public GeoidViewModel(DataItem item)
            : base(item)
        {
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumValue CoordinateType
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.GetEnumValue<Alrinor.Sprout.Dom.CoordinateSystemKind>(this.GetExpandoValue(DataItemMetadataFields.CoordinateType), new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(Alrinor.Sprout.Dom.CoordinateSystemKind.Geocentric, Sprout.Windows.Components.Tools.Properties.Resources.RegionalData_UnknownKind));
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        public string Ellipsoid
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.GetExpandoValue(DataItemMetadataFields.Ellipsoid);
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumValue InterpolationMethod
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return this.GetEnumValue<Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.GeoidInterpolationKind>(this.GetExpandoValue(DataItemMetadataFields.InterpolationMethod), new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.GeoidInterpolationKind.Unknown, Sprout.Windows.Components.Tools.Properties.Resources.RegionalData_UnknownKind));
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }
    }
}
