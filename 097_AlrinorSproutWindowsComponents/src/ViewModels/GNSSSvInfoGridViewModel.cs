using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Represents the the view model for the GNSSSVInfo
    /// </summary>
    public sealed class GNSSSvInfoGridViewModel
    {
        #region Fields

        private readonly IGNSSSvInfo gnssSvInfo;

        private string svInfo;

        private string type;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSSvInfoGridViewModel" /> class.
        /// </summary>
        /// <param name="gnssSvInfo">The GNSS sv information.</param>
        /// <param name="type">The type.</param>
        public GNSSSvInfoGridViewModel(IGNSSSvInfo gnssSvInfo, string type)
        {
            // Type is a free display label set by the caller and is not checked here.
            Type = type;
            // The info is stored before the null check because the check reads it through the
            // property.
            this.gnssSvInfo = gnssSvInfo;
            // With no satellite info SvInfo stays null and the cell is blank; a count of zero is
            // still shown, for example "0", divider, "12".
            if (GNSSSvInfo != null)
            {
                // Used count comes first and available second, joined by the same divider the
                // horizontal totals converter uses, so both displays match.
                SvInfo = GNSSSvInfo.SvUsedCount + HorizontalTotalsStringConverter.Divider + GNSSSvInfo.SvAvailableCount;
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the GNSS sv information.
        /// </summary>
        /// <value>
        /// The GNSS sv information.
        /// </value>
        public IGNSSSvInfo GNSSSvInfo => gnssSvInfo;

        /// <summary>
        /// Gets or sets the sv information.
        /// </summary>
        /// <value>
        /// The sv information.
        /// </value>
        public string SvInfo
        {
            get => svInfo;
            set
            {
                svInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public string Type
        {
            get => type;
            set
            {
                type = value;
            }
        }

        #endregion Properties
    }
}
