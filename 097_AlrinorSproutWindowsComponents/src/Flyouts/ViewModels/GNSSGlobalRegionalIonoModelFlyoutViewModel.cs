/*
 * Shows the coefficients of one global or regional ionosphere model as a bindable list of rows in
 * a flyout. The model sits in a field set by the constructor or by Update, and Initialize rebuilds
 * the row list from it each time the screen activates and after each Update. Rebuilding clears the
 * list through an appender, adds one row per coefficient, then calls Refresh.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed class GNSSGlobalRegionalIonoModelFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {

        #region Private fields

        private readonly BindableCollection<GNSSIonoCoefficientViewModel> _gnssIonoCoefficients;
        /// <summary>
        /// Not readonly because Update replaces it; it may be null, which Initialize treats as no
        /// coefficients.
        /// </summary>
        private IGNSSGlobalRegionalIonoModel gnssGlobalRegionalIonoModel;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSGlobalRegionalIonoModelFlyoutViewModel"/> class
        /// </summary>
        /// <param name="gnssGlobalRegionalIonoModel">The <see cref="IGNSSGlobalRegionalIonoModel"/> model to show</param>
        public GNSSGlobalRegionalIonoModelFlyoutViewModel(IGNSSGlobalRegionalIonoModel gnssGlobalRegionalIonoModel)
        {
            // Created once and never replaced, so bound views keep the same instance while
            // Initialize clears and refills it.
            _gnssIonoCoefficients = new BindableCollection<GNSSIonoCoefficientViewModel>();
            this.gnssGlobalRegionalIonoModel = gnssGlobalRegionalIonoModel;
        }

        #region Properties

        /// <summary>
        /// Gets the GNSS iono coefficients.
        /// </summary>
        /// <value>The GNSS iono coefficients.</value>
        public BindableCollection<GNSSIonoCoefficientViewModel> GNSSIonoCoefficients
        {
            get { return _gnssIonoCoefficients; }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Updates the flyout view model with the specified <see cref="IGNSSGlobalRegionalIonoModel"/> model
        /// </summary>
        /// <param name="newGNSSGlobalRegionalIonoModel">new <see cref="IGNSSGlobalRegionalIonoModel"/> model to update with</param>
        public void Update(IGNSSGlobalRegionalIonoModel newGNSSGlobalRegionalIonoModel)
        {
            gnssGlobalRegionalIonoModel = newGNSSGlobalRegionalIonoModel;
            // Rebuilds the rows at once, whether or not the screen is active.
            Initialize();
        }

        #endregion

        #region IInfoFlyoutViewModel implementation

        void IInfoFlyoutViewModel.OnClose()
        {
        }

        #endregion

        #region Base overrides

        protected override void OnActivate()
        {
            base.OnActivate();
            // The ticket is disposed as soon as the rebuild inside the using block finishes.
            using (BusyTicket businessTicket = BusyManager.Instance.GetTicket(typeof(GNSSGlobalRegionalIonoModelFlyoutViewModel), BusyStrings.Initializing))
            {
                Initialize();
            }
        }

        #endregion

        private void Initialize()
        {
            using (var appender = new BindableCollectionAppender<GNSSIonoCoefficientViewModel>(GNSSIonoCoefficients))
            {
                appender.Clear();
                // Holds the coefficient count; it stays null when the model or its coefficients
                // are null, and null > 0 is false, so the list stays empty. A count of 0 also adds
                // no rows.
                int? maxDegree = null;
                if (gnssGlobalRegionalIonoModel?.Coefficients != null)
                    maxDegree = gnssGlobalRegionalIonoModel.Coefficients.Count;
                if (maxDegree > 0)
                {
                    foreach (var item in gnssGlobalRegionalIonoModel.Coefficients)
                    {
                        appender.Add(new GNSSIonoCoefficientViewModel(item));
                    }
                }
            }
            // Runs after the appender is disposed, so bindings are re-read only after the full
            // rebuild.
            Refresh();
        }
    }
}
