using System;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
    /// <summary>
    ///     Class GenericMapServiceViewModel.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.Geospatial.ViewModels.MapServiceViewModel" />
    public sealed class GenericMapServiceViewModel : MapServiceViewModel
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="GenericMapServiceViewModel" /> class.
        /// </summary>
        /// <param name="geospatialServiceSettings">The geospatial service settings.</param>
        /// <param name="settingGovernor">The setting governor.</param>
        public GenericMapServiceViewModel(IGeospatialServiceSettings geospatialServiceSettings, ISettingGovernor<ServiceSettings> settingGovernor)
            : base(geospatialServiceSettings, settingGovernor)
        {
        }

        /// <summary>
        ///     Gets the base tile.
        /// </summary>
        /// <value>The base tile.</value>
        public object BaseTile
        {
            // String.Format fills placeholders {0}, {1} and {2} with zero, giving the top-level
            // tile as a preview. A template with a stray brace or a placeholder index above 2
            // throws FormatException here.
            get { return String.IsNullOrEmpty(base.ServiceUri) ? System.Windows.DependencyProperty.UnsetValue : System.String.Format(base.ServiceUri, 0, 0, 0); }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance can connect.
        /// </summary>
        /// <value>All connections are possible.</value>
        public override bool CanConnect
        {
            get { return true; }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance has base tile.
        /// </summary>
        /// <value><c>true</c> if this instance has base tile; otherwise, <c>false</c>.</value>
        public bool HasBaseTile
        {
            // True only when a non-empty address exists, since BaseTile returns UnsetValue just
            // for a null or empty address.
            get { return !Equals(BaseTile, System.Windows.DependencyProperty.UnsetValue); }
        }

        /// <summary>
        ///     Gets the image key.
        /// </summary>
        /// <value>The image key.</value>
        public override string ImageKey
        {
            get { return "Services/TileService/48x48.png"; }
        }

        /// <summary>
        ///     Gets the service kind.
        /// </summary>
        /// <value>The service kind.</value>
        public override string ServiceKind
        {
            get { return "tile"; }
        }

        /// <summary>
        ///     Gets the name of the service kind.
        /// </summary>
        /// <value>The name of the service kind.</value>
        public override string ServiceKindName
        {
            get { return Resources.MapService_TileService; }
        }

        /// <summary>
        ///     Gets or sets the service URI.
        /// </summary>
        /// <value>The service URI.</value>
        public override string ServiceUri
        {
            get { return ToDisplayServiceUri(base.ServiceUri); }
            set
            {
                // Writes reverse the display form, so a value read from the getter and written
                // back stores the same template.
                base.ServiceUri = ToServiceUri(value);
            }
        }

        /// <summary>
        ///     Gets the service URI tool tip.
        /// </summary>
        /// <value>The service URI tool tip.</value>
        public override string ServiceUriToolTip
        {
            // The hint is shown only while the address is empty; once anything is entered the tool
            // tip is empty.
            get { return String.IsNullOrEmpty(ServiceUri) ? Resources.GenericMapService_ToolTip_ServiceUrl : System.String.Empty; }
        }

        /// <summary>
        ///     Clones this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public override MapServiceViewModel Clone()
        {
            // The clone shares the settings and governor but not the entered address or connection
            // state.
            return new GenericMapServiceViewModel(GeospatialServiceSettings, SettingGovernor);
        }

        /// <summary>
        ///     Connects to the service.
        /// </summary>
        /// <param name="updateSettings">if set to <c>true</c> [update settings].</param>
        protected override void ConnectOverride(Boolean updateSettings)
        {
            // Validation is switched on only when connecting, so errors are reported after the
            // first connect attempt and not while typing.
            ValidationContext.EnableValidation();
            if (ValidationContext.HasAnyErrors)
            {
                HasValidConnection = false;
                return;
            }

            HasValidConnection = true;
            // These notifications are raised only on success, so HasBaseTile refreshes after a
            // valid connect.
            NotifyOfPropertyChange("CanConnect");
            NotifyOfPropertyChange("HasBaseTile");
            // Persisting is skipped when the caller asks only to check the connection.
            if (updateSettings == false)
            {
                return;
            }

            UpdateSettings();
        }

        /// <summary>
        ///     Validates the service URI.
        /// </summary>
        /// <returns>Any validation error as <see cref="string" />; otherwise
        ///     <see cref="string.Empty" />.</returns>
        protected override String ValidateServiceUri()
        {
            if (String.IsNullOrEmpty(ServiceUri))
            {
                return Resources.ToolTip_Invalid_Uri;
            }

            // The displayed address is escaped before checking, so characters such as spaces do
            // not by themselves fail the absolute-URI test.
            if (Uri.IsWellFormedUriString(Uri.EscapeUriString(ServiceUri), UriKind.Absolute) == false)
            {
                return Resources.ToolTip_Invalid_Uri;
            }

            return String.Empty;
        }

        /// <summary>
        ///     Data uri needs double encoding, with % escaped. For Telerik binding we transform the url to be fully unescaped.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        private static System.String ToDisplayServiceUri(Object value)
        {
            if (String.IsNullOrEmpty((System.String)value))
            {
                return (System.String)value;
            }

            // The order matters: "%" is escaped first, otherwise the "%" in "%7B" and "%7D" would
            // be escaped a second time.
            return ((System.String)value).Replace("%", "%25").Replace("{", "%7B").Replace("}", "%7D");
        }

        /// <summary>
        ///     Data uri needs double encoding, with % escaped. For Telerik binding we transform the url to be fully unescaped.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        private static System.String ToServiceUri(Object value)
        {
            if (String.IsNullOrEmpty((System.String)value))
            {
                return (System.String)value;
            }

            // Unescaping first turns "%7B" back into "{" so the template placeholders survive; the
            // replacements below then apply to whatever encoded text remains.
            value = Uri.UnescapeDataString((System.String)value);

            return ((System.String)value).Replace("%25", "%").Replace("%7B", "{").Replace("%7D", "}");
        }
    }
}
