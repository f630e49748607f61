/*
 * Represents one chart tab built from a required GNSSChartParameters instance. The constructor
 * names the tab from the processing result's name and the label of the first position's
 * representation in the document's perspective. When a result or position is missing, the default
 * name is kept. IsSelected raises a change that the manager relays as its selected chart. Closing
 * the tab removes it from its parent manager, which also detaches the manager's handler.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    public sealed partial class GNSSChartViewModel : Screen, ISelectable
    {
        #region Fields

        private bool isSelected;

        private readonly GNSSChartParameters gnssChartParameters;

        #endregion

        #region Constructors

        public GNSSChartViewModel(GNSSChartParameters gnssChartParameters)
        {
            if (gnssChartParameters == null)
            {
                throw new ArgumentNullException("gnssChartParameters");
            }

            this.gnssChartParameters = gnssChartParameters;

            IGNSSPosition position = null;

            if (gnssChartParameters.ParentGNSSKernelResult != null)
            {
                // When a parent kernel result is present, its first position wins, even if
                // GNSSKernelResult is also set. A null Positions collection gives a null position.
                position = gnssChartParameters.ParentGNSSKernelResult.Positions?.FirstOrDefault();
            }
            else
            {
                position = gnssChartParameters.GNSSKernelResult?.Positions?.FirstOrDefault();
            }

            // Without a document context, processing result or position, DisplayName is left
            // unchanged.
            if (gnssChartParameters.DocumentContext == null || gnssChartParameters.GNSSProcessingResult == null)
            {
                return;
            }

            if (position == null)
            {
                return;
            }

            var representation = position.Representation(((IDocumentContext)this.gnssChartParameters.DocumentContext).Perspective);

            // For example, a result named "Run1" with a representation label "P1" is shown as
            // "Run1-P1".
            DisplayName = gnssChartParameters.GNSSProcessingResult.Name + "-" + representation.Label;
        }

        #endregion

        #region Properties

        public GNSSChartParameters GNSSChartParameters
        {
            get
            {
                return this.gnssChartParameters;
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;

                // The notification fires even when the value is unchanged, so the manager
                // re-raises its selected-chart change.
                this.NotifyOfPropertyChange("IsSelected");
            }
        }

        #endregion

        #region Methods

        protected override void OnActivate()
        {
            base.OnActivate();
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            // A chart that is deactivated but not closed stays in the manager's items.
            if (!close)
            {
                return;
            }

            var gnssChartManagerViewModel = this.Parent as GNSSChartManagerViewModel;

            if (gnssChartManagerViewModel == null)
            {
                return;
            }

            gnssChartManagerViewModel.Remove(this);
        }

        #endregion
    }
}
