/*
 * Shows a list of control point pairs as grid rows in a flyout, along with the residual column
 * headers and template flags that the view binds to. The constructor only stores the pair list and
 * the document context. Each activation runs Initialize under a busy ticket. Initialize rebuilds
 * Items with one row per pair, reads the flags from the first pair that has a destination
 * position, and orders the residual headers by the coordinate-system settings. Deactivation clears
 * Items, so rows exist only while the flyout is active.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class ControlPointPairsFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        #region Constructors And Destructors

        public ControlPointPairsFlyoutViewModel(IList<IControlPointPair> controlPointPairs, IDocumentContext documentContext)
        {
            if (controlPointPairs == null)
            {
                throw new ArgumentNullException("controlPointPairs");
            }

            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            this.documentContext = documentContext;

            this.controlPointPairs = controlPointPairs;
        }

        #endregion

        #region Public Properties

        public string DestinationResidualFirstHeader
        {
            get
            {
                return this.destinationResidualFirstHeader;
            }

            private set
            {
                this.destinationResidualFirstHeader = value;
            }
        }

        public string DestinationResidualSecondHeader
        {
            get
            {
                return this.destinationResidualSecondHeader;
            }

            private set
            {
                this.destinationResidualSecondHeader = value;
            }
        }

        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }
        }

        /// <summary>
        /// Both height flags are false unless the destination is a local grid, so at most one of
        /// them is true; for a local grid, exactly one is true.
        /// </summary>
        public bool IsHeightEllipsoidal
        {
            get
            {
                if (this.isDestinationLocalGrid)
                {
                    return !this.isHeightOrthometric;
                }

                return false;
            }
        }

        public bool IsHeightOrthometric
        {
            get
            {
                if (this.isDestinationLocalGrid)
                {
                    return this.isHeightOrthometric;
                }

                return false;
            }
        }

        /// <summary>
        /// The Cartesian and geodetic template flags exclude each other: both need a local-grid
        /// destination, and the source's WGS84 Cartesian flag picks which one is true. For example,
        /// a local-grid destination with a non-Cartesian source gives only the geodetic template.
        /// </summary>
        public bool IsWGS84CartesianLocalGridTemplate
        {
            get
            {
                if (!this.isSourceWGS84Cartesian)
                {
                    return false;
                }

                return this.isDestinationLocalGrid;
            }
        }

        public bool IsWGS84GeodeticLocalGridTemplate
        {
            get
            {
                if (!this.isSourceWGS84Cartesian)
                {
                    return this.isDestinationLocalGrid;
                }

                return false;
            }
        }

        public BindableCollection<ControlPointPairGridViewModel> Items
        {
            get
            {
                return this.items;
            }
        }

        /// <summary>
        /// The direct cast throws InvalidCastException if the context's key is a non-string object.
        /// </summary>
        public string UnitConverterParameterGroupId
        {
            get
            {
                return (string)this.DocumentContext.UnitConverterParameterKey;
            }
        }

        public IUnitSettings UnitSettings
        {
            get
            {
                if (this.DocumentContext == null)
                {
                    return new UnitSettings();
                }

                return this.DocumentContext.UnitSettings.Current;
            }
        }

        #endregion

        #region Public Methods and Operators

        public void OnClose()
        {
        }

        #endregion

        #region Methods

        protected override void OnActivate()
        {
            base.OnActivate();

            // The busy ticket is disposed when the using block ends, even if Initialize throws, so
            // the busy state is released on both paths.
            using (BusyManager.Instance.GetTicket(typeof(ControlPointPairsFlyoutViewModel), "ControlPointPairsFlyoutViewModel.Initialize"))
            {
                this.Initialize();
            }
        }

        protected override void OnDeactivate(bool close)
        {
            // Dropping the rows before base deactivation means the next activation starts from an
            // empty list and builds fresh rows.
            this.Items.Clear();

            base.OnDeactivate(close);
        }

        private void Initialize()
        {
            var documentContext = this.DocumentContext.ToViewModelContext();
            // All rows are added through the appender over Items, and it is disposed before the
            // flags below are worked out.
            using (var controlPointPairViewModels = new BindableCollectionAppender<ControlPointPairGridViewModel>(this.Items))
            {
                // Clearing first keeps rows from being duplicated if Items still holds rows when
                // Initialize runs.
                controlPointPairViewModels.Clear();

                using (var controlPointPairEnumerator = this.controlPointPairs.GetEnumerator())
                {
                    while (controlPointPairEnumerator.MoveNext())
                    {
                        var controlPointPair = controlPointPairEnumerator.Current;
                        // Rows follow the order of the pair list, and each one is built with the
                        // same view-model context and an empty string argument.
                        controlPointPairViewModels.Add(new ControlPointPairGridViewModel(documentContext, controlPointPair, string.Empty));
                    }
                }
            }
            // The reference pair is the first pair whose destination point and destination
            // position are both non-null. If no pair matches, the three flags keep whatever values
            // they already had.
            var referencePair = this.controlPointPairs.FirstOrDefault(cp => cp.DestinationPoint?.Position != null);
            if (referencePair != null)
            {
                var destinationPosition = referencePair.DestinationPoint.Position;
                this.isDestinationLocalGrid = destinationPosition.IsLocalGrid();
                this.isHeightOrthometric = destinationPosition.IsHeightOrthometric();
                this.isSourceWGS84Cartesian = referencePair.SourcePoint.Position.IsWGS84Cartesian();
            }

            var cps = this.DocumentContext.CoordinateSystemSettings;

            Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder? coordinateSystemSettings = cps?.Current?.CoordinateOrder;
            // When the settings or their Current value are null, GetValueOrDefault yields the
            // enum's default value, which then goes through the same comparisons below.
            var coordinateOrder = coordinateSystemSettings.GetValueOrDefault();

            // Northing-first order puts the northing residual in the first column. Any order that
            // is neither case leaves both headers unchanged, which is null on the first
            // activation.
            if (coordinateOrder == CoordinateOrder.NorthingEasting)
            {
                this.DestinationResidualFirstHeader = Properties.Resources.Flyout_ControlPointPairs_Header_ResidualNorthing;
                this.DestinationResidualSecondHeader = Properties.Resources.Flyout_ControlPointPairs_Header_ResidualEasting;
            }
            else if (coordinateOrder == CoordinateOrder.EastingNorthing)
            {
                this.DestinationResidualFirstHeader = Properties.Resources.Flyout_ControlPointPairs_Header_ResidualEasting;
                this.DestinationResidualSecondHeader = Properties.Resources.Flyout_ControlPointPairs_Header_ResidualNorthing;
            }

            // The flags are plain fields with no setters, so bindings learn of new values only
            // through these explicit notifications.
            this.NotifyOfPropertyChange(nameof(IsWGS84CartesianLocalGridTemplate));
            this.NotifyOfPropertyChange(nameof(IsWGS84GeodeticLocalGridTemplate));
            this.NotifyOfPropertyChange(nameof(IsHeightOrthometric));
            this.NotifyOfPropertyChange(nameof(IsHeightEllipsoidal));
        }

        #endregion

        #region Fields

        private readonly IList<IControlPointPair> controlPointPairs;

        /// <summary>
        /// The three flags are written only in Initialize and are never reset, so they can carry
        /// over from an earlier activation.
        /// </summary>
        private bool isDestinationLocalGrid;

        private bool isHeightOrthometric;

        private bool isSourceWGS84Cartesian;

        /// <summary>
        /// The header values are set only inside Initialize.
        /// </summary>
        private string destinationResidualFirstHeader;

        private string destinationResidualSecondHeader;

        private readonly IDocumentContext documentContext;

        /// <summary>
        /// Items is created once here and reused across activations; only its contents change.
        /// </summary>
        private readonly BindableCollection<ControlPointPairGridViewModel> items = new BindableCollection<ControlPointPairGridViewModel>();

        #endregion
    }
}
