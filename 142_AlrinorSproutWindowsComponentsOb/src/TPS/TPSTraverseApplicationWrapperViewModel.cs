/*
 * Presents one total-station traverse application to the UI as a node with read-only properties,
 * and lets the user reopen its wizard. The balance and adjustment settings and ApplyScale read the
 * wrapped application's Parameter on every get and fall back to defaults when the application or
 * its Parameter is null. Numeric results are returned from readonly fields, and the accuracy and
 * method texts from lazily evaluated holders. OpenWizard passes the wrapped application to a named
 * command through the shared CommandProvider.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
    public sealed class TPSTraverseApplicationWrapperViewModel : NodeViewModel<DomainItemViewModel>, IWizardItem
    {
        /// <summary>
        /// Lazy holders for display strings, so each text is produced on first read rather than on
        /// every binding refresh.
        /// </summary>
        private readonly FastLazy<string> accuracy1D;
        private readonly FastLazy<string> accuracy2D;
        private readonly FastLazy<string> adjustmentMethodText;
        private readonly FastLazy<string> angleBalanceMethodText;
        private readonly FastLazy<string> heightBalanceMethodText;
        private readonly TPSTraverseApplication tpsTraverseApplication;
        private readonly double angularMisclosure;
        private bool canOpenWizard;
        private readonly double crossError;
        private readonly DateTime dateTime;
        private readonly string description;
        private readonly double directionOfError;
        private readonly double eastError;
        private readonly double heightError;
        private readonly double lengthError;
        private readonly double lengthOfError;
        private readonly double northError;
        private readonly string operatorText;
        private readonly double scaleFactor;
        private readonly double totalDistance;
        private readonly int traverseSetupsCount;

        public string Accuracy1D => this.accuracy1D.Value;

        public string Accuracy2D => this.accuracy2D.Value;

        /// <summary>
        /// A null application or Parameter collapses to null, and GetValueOrDefault then yields the
        /// enum's zero value.
        /// </summary>
        public TPSTraverseAdjustmentMethod AdjustmentMethod => (this.tpsTraverseApplication?.Parameter?.AdjustmentMethod).GetValueOrDefault();

        public string AdjustmentMethodText => this.adjustmentMethodText.Value;

        public TPSTraverseBalanceMethod AngleBalanceMethod => (this.tpsTraverseApplication?.Parameter?.AngleBalanceMethod).GetValueOrDefault();

        public string AngleBalanceMethodText => this.angleBalanceMethodText.Value;

        public double AngularMisclosure => this.angularMisclosure;

        /// <summary>
        /// Reports false when the application or its Parameter is missing, instead of passing null
        /// to the binding.
        /// </summary>
        public bool ApplyScale => this.tpsTraverseApplication?.Parameter?.ApplyComputedScale ?? false;

        public bool CanOpenWizard
        {
            get => this.canOpenWizard;
            // Stores the value directly, with no change notification raised from this setter.
            set { this.canOpenWizard = value; }
        }

        public double CrossError => this.crossError;

        public DateTime DateTime => this.dateTime;

        public string Description => this.description;

        public double DirectionOfError => this.directionOfError;

        public double EastError => this.eastError;

        public TPSTraverseBalanceMethod HeightBalanceMethod => (this.tpsTraverseApplication?.Parameter?.HeightBalanceMethod).GetValueOrDefault();

        public string HeightBalanceMethodText => this.heightBalanceMethodText.Value;

        public double HeightError => this.heightError;

        public double LengthError => this.lengthError;

        public double LengthOfError => this.lengthOfError;

        public double NorthError => this.northError;

        public string OperatorText => this.operatorText;

        public double ScaleFactor => this.scaleFactor;

        public double TotalDistance => this.totalDistance;

        public int TraverseSetupsCount => this.traverseSetupsCount;

        /// <summary>
        /// Runs the traverse command found by its resource-string name, with no document context
        /// and a one-element array that wraps this node's application.
        /// </summary>
        public void OpenWizard() => CommandProvider.Instance.ExecuteCommand(
            Resources.Strings.TPS_TRAVERSE_APPLICATION_COMMAND_NAME,
            new TPSTraverseApplicationParameters((IDocumentContext)null, new[] { ObjectProvider<TPSTraverseApplication>.TryCreate(this.tpsTraverseApplication) }));

        /// <summary>
        /// Shows accuracy as a rounded reciprocal ratio: for example, 0.0002 gives 1/0.0002 = 5000
        /// before formatting in the current UI culture; with no Result the text is empty.
        /// </summary>
        private string GetAccuracy1D() => (this.tpsTraverseApplication?.Result is { } result)
            ? string.Format(System.Globalization.CultureInfo.CurrentUICulture, Resources.Strings.TPS_TRAVERSE_FORMAT_FLOAT_PERCENT, System.Math.Round(1d / result.Accuracy1D))
            : string.Empty;

        /// <summary>
        /// Uses the same reciprocal-and-round formatting as GetAccuracy1D, but reads the
        /// two-dimensional accuracy value.
        /// </summary>
        private string GetAccuracy2D() => (this.tpsTraverseApplication?.Result is { } result)
            ? string.Format(System.Globalization.CultureInfo.CurrentUICulture, Resources.Strings.TPS_TRAVERSE_FORMAT_FLOAT_PERCENT, System.Math.Round(1d / result.Accuracy2D))
            : string.Empty;
    }
}
