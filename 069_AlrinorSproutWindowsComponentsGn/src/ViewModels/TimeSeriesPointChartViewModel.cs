namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    using System;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Analysis;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.ComponentModel.ViewModels;

    using Caliburn.Micro;

    using NLog;

    /// <summary>
    /// Represents the view-model of the TimeSeriesPointChart view.
    /// </summary>
    public sealed class TimeSeriesPointChartViewModel : Screen, ISelectable
    {
        #region Fields

        /// <summary>
        /// Defines the predefined layers; hence accessible style-sheets.
        /// </summary>
        private readonly PredefinedLayers predefinedLayers;

        /// <summary>
        /// Determines the selection state.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// Defines the parameters to display the TimeSeriesPointChart.
        /// </summary>
        private readonly TimeSeriesPointChartParameters timeSeriesPointChartParameters;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSeriesPointChartViewModel"/> class.
        /// </summary>
        /// <param name="timeSeriesPointChartParameters">
        /// The parameters to display the time series point chart.
        /// </param>
        public TimeSeriesPointChartViewModel(TimeSeriesPointChartParameters timeSeriesPointChartParameters)
        {
            if (timeSeriesPointChartParameters == null)
            {
                throw new ArgumentNullException("timeSeriesPointChartParameters");
            }

            this.timeSeriesPointChartParameters = timeSeriesPointChartParameters;

            if (timeSeriesPointChartParameters.DocumentContext == null || timeSeriesPointChartParameters.TimeSeriesPointResult == null)
            {
                // With no document context or result, the tab keeps no display name and no
                // predefined layers, and the parameters are kept as given.
                return;
            }

            this.DisplayName = timeSeriesPointChartParameters.TimeSeriesPointResult.Name;

            // The reference point is optional; without it the title is just the result name,
            // otherwise "Name - Label" in the label of the current perspective.
            var timeSeriesPoint = timeSeriesPointChartParameters.TimeSeriesPointResult.Statistics?.Reference;
            if (timeSeriesPoint != null)
            {
                Alrinor.Sprout.Dom.Features.EntityRepresentation representation = timeSeriesPoint.Representation(timeSeriesPointChartParameters.DocumentContext.Perspective);
                this.DisplayName = this.DisplayName + " - " + representation.Label;
            }

            // The kernel result is loaded only when the caller did not supply one, and the read
            // unit is disposed before the parameters are rebuilt.
            if (timeSeriesPointChartParameters.TimeSeriesPointKernelResult == null)
            {
                TimeSeriesPointKernelResult kernelResult = null;
                var dataContext = timeSeriesPointChartParameters.DocumentContext.Catalog;
                using (var catalogOperationUnit = dataContext.BeginRead())
                {
                    // The return value is ignored; a failed lookup leaves kernelResult null and
                    // the original parameters stay in place.
                    timeSeriesPointChartParameters.TimeSeriesPointResult.TryGetResult(catalogOperationUnit, out kernelResult);
                }

                if (kernelResult != null)
                {
                    // A new parameters object is built instead of changing the given one; the rest
                    // of the constructor keeps reading the argument, which carries the same
                    // document context and result.
                    this.timeSeriesPointChartParameters = new TimeSeriesPointChartParameters(
                        timeSeriesPointChartParameters.DocumentContext,
                        timeSeriesPointChartParameters.TimeSeriesPointResult,
                        kernelResult);
                }
            }

            // Predefined layers exist only for a project perspective; with any other perspective
            // PredefinedLayers stays null.
            var perspective = timeSeriesPointChartParameters.DocumentContext.Perspective as ProjectPerspective;
            if (perspective == null)
            {
                return;
            }

            this.predefinedLayers = perspective.PredefinedLayers;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether this is selected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }

            set
            {
                isSelected = value;
                // Raised on every set, even when the value does not change, so the manager
                // recomputes the selected chart each time.
                this.NotifyOfPropertyChange("IsSelected");
            }
        }

        /// <summary>
        /// Gets the style-sheets.
        /// </summary>
        public PredefinedLayers PredefinedLayers
        {
            get
            {
                return this.predefinedLayers;
            }
        }

        /// <summary>
        /// Gets the parameters for the analyze plot.
        /// </summary>
        public TimeSeriesPointChartParameters TimeSeriesPointChartParameters
        {
            get
            {
                return this.timeSeriesPointChartParameters;
            }
        }

        /// <summary>
        /// Gets the UnitSettings.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                // Assumes the parameters have a document context; a tab built without one would
                // fail here.
                return this.TimeSeriesPointChartParameters.DocumentContext.UnitSettings.Current;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shuts down the TimeSeriesPointChart.
        /// </summary>
        /// <param name="close">
        /// Indicates whether to close.
        /// </param>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            // A deactivation that is only a tab switch keeps the tab; it is removed from the
            // manager only when it closes.
            if (!close)
            {
                return;
            }

            // Removing only through a manager parent also detaches the manager's PropertyChanged
            // handler from this tab.
            // While the manager itself is deactivating it closes its own items, so the tab is
            // not removed from it here.
            var owner = this.Parent as TimeSeriesPointChartManagerViewModel;
            if (owner == null || !owner.IsActive)
            {
                return;
            }

            owner.Remove(this);
        }

        #endregion
    }
}
