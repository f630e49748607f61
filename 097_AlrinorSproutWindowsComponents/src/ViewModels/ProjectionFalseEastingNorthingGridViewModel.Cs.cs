namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Windows.Components.Contracts;

    /// <summary>
    ///  Abstract base class for projections with false eastings and northings
    /// </summary>
    public abstract class ProjectionFalseEastingNorthingGridViewModel : ProjectionBaseGridViewModel
    {
        #region Fields

        /// <summary>
        /// Raw false easting and northing, kept in easting-northing terms whatever order the user
        /// has chosen.
        /// </summary>
        private double falseE;
        private double falseN;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///  Initializes a new instance of the <see cref="ProjectionFalseEastingNorthingGridViewModel" /> class.
        /// </summary>
        /// <param name="context">
        ///  The context.
        /// </param>
        /// <param name="projection">
        ///  The projection.
        /// </param>
        protected ProjectionFalseEastingNorthingGridViewModel(
            DomainItemViewModelContext context, IProjection projection)
            : base(context, projection)
        {
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref="ProjectionFalseEastingNorthingGridViewModel" /> class.
        /// </summary>
        /// <param name="context">
        ///  The context.
        /// </param>
        /// <param name="projection">
        ///  The projection.
        /// </param>
        /// <param name="entityRepresentation">
        ///  The entity representation.
        /// </param>
        protected ProjectionFalseEastingNorthingGridViewModel(
            DomainItemViewModelContext context, IProjection projection, Alrinor.Sprout.Dom.Features.EntityRepresentation entityRepresentation)
            : base(context, projection, entityRepresentation)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///  Gets the false easting.
        /// </summary>
        public double FalseE
        {
            get
            {
                return falseE;
            }

            protected set
            {
                this.falseE = value;
            }
        }

        /// <summary>
        ///  Gets the false first ordinate.
        /// </summary>
        public double FalseFirstOrdinate
        {
            get
            {
                // The value shown depends on the current coordinate order setting at read time.
                // With easting-northing order this is the false easting, otherwise the false
                // northing. For example, E 500000 and N 0 give 500000 here in easting-northing
                // order and 0 in northing-easting order.
                return (this.GetCoordinateOrder() == CoordinateOrder.EastingNorthing)
                           ? this.FalseE
                           : this.FalseN;
            }
        }

        /// <summary>
        ///  Gets the false northing.
        /// </summary>
        public double FalseN
        {
            get
            {
                return falseN;
            }

            protected set
            {
                this.falseN = value;
            }
        }

        /// <summary>
        ///  Gets the false second ordinate.
        /// </summary>
        public double FalseSecondOrdinate
        {
            get
            {
                // Always the partner of FalseFirstOrdinate, so the two columns together show both
                // false values exactly once in either order.
                return (this.GetCoordinateOrder() == CoordinateOrder.EastingNorthing)
                           ? this.FalseN
                           : this.FalseE;
            }
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Reads the document's current coordinate system setting each time, so a change of order
        /// shows up on the next read of the ordinate properties. Change notification is not raised
        /// here.
        /// </summary>
        protected CoordinateOrder GetCoordinateOrder()
        {
            // Stays null when either the settings or the current setting is missing, so a document
            // without settings still yields an order.
            CoordinateOrder? coordinateOrder = null;

            var coordinateSettings = ((IDocumentContext)this.Context.DocumentContext).CoordinateSystemSettings;
            if (coordinateSettings != null)
            {
                var currentSetting = coordinateSettings.Current;
                if (currentSetting != null)
                {
                    coordinateOrder = currentSetting.CoordinateOrder;
                }
            }

            // A missing setting falls back to the enum's default value rather than throwing, so
            // the ordinate getters never fail for want of settings.
            return coordinateOrder.GetValueOrDefault();
        }

        #endregion
    }
}
