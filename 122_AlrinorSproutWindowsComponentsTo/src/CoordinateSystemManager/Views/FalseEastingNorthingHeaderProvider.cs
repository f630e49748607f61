namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    using System;
    using System.Windows.Markup;

    using Interactivity;
    using Dom.Persistence.Settings;
    using Properties;

    /// <summary>
    /// Provider class for the header names of the false easting and false northing properties.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class FalseEastingNorthingHeaderProvider : MarkupExtension
    {
        /// <summary>
        /// The ordinate whose header the provider will return.
        /// </summary>
        private Ordinates requestedOrdinate;

        /// <summary>
        /// Gets or sets the ordinate property that the returned
        /// header will be associated with.
        /// </summary>
        public Ordinates RequestedOrdinate
        {
            get
            {
                return requestedOrdinate;
            }
            set
            {
                requestedOrdinate = value;
            }
        }

        /// <summary>
        /// Returns an object that is set as the value of the target property for this markup extension.
        /// </summary>
        /// <param name="serviceProvider">Object that can provide services for the markup extension.</param>
        /// <returns>
        /// The object value to set on the property where the extension is applied.
        /// </returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Missing settings leave the enum default here. That value matches neither branch
            // below, so the header falls through to false easting.
            CoordinateOrder order = default(CoordinateOrder);

            // The value is read once, when the XAML is parsed. A later change to the project's
            // coordinate order doesn't update a header that is already built.
            ProjectSettings projectSettings = ProjectSettingsViewModel.Instance.Settings;
            if (projectSettings != null)
            {
                ICoordinateSystemSettings currentCoordinateSystemSettings = projectSettings.CoordinateSystemSettings;
                if (currentCoordinateSystemSettings != null)
                {
                    order = currentCoordinateSystemSettings.CoordinateOrder;
                }
            }

            // With east-north order the first projection offset is the false easting and the
            // second is the false northing.
            if ((order == CoordinateOrder.EastingNorthing) && (RequestedOrdinate == Ordinates.First))
            {
                return Resources.CsysManager_Inspector_ProjectionParameters_False_Easting;
            }

            if ((order == CoordinateOrder.EastingNorthing) && (RequestedOrdinate == Ordinates.Second))
            {
                return Resources.CsysManager_Inspector_ProjectionParameters_False_Northing;
            }
            // With north-east order the labels swap, so the first offset is the false northing.
            if ((order == CoordinateOrder.NorthingEasting) && (RequestedOrdinate == Ordinates.First))
            {
                return Resources.CsysManager_Inspector_ProjectionParameters_False_Northing;
            }

            if ((order == CoordinateOrder.NorthingEasting) && (RequestedOrdinate == Ordinates.Second))
            {
                return Resources.CsysManager_Inspector_ProjectionParameters_False_Easting;
            }

            // Reached for an unrecognised order, or when no settings are loaded. Either way the
            // header shows false easting.
            return Resources.CsysManager_Inspector_ProjectionParameters_False_Easting;
        }

        /// <summary>
        /// To indicate first or second ordinates.
        /// </summary>
        public enum Ordinates
        {
            /// <summary>
            /// First ordinate.
            /// </summary>
            First,

            /// <summary>
            /// Second ordinate.
            /// </summary>
            Second
        }
    }
}
