/*
 * Presents a traverse application, reached through ApplicationWrapper.ATraverseApplication, as a
 * tree node whose read-only properties feed display bindings. Each expression-bodied property
 * walks that chain again on every read, so values follow the application's current state and
 * nothing is stored here. Enum and accuracy values are turned into text through ToDisplayString,
 * and the distance total is handed to TraverseApplicationHelper. Every member except CanOpenWizard
 * needs ApplicationWrapper and each object along its chain to be non-null when read.
 */
using System;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.UI;
using Alrinor.Sprout.Common;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Processing
{
    public partial class TPSTraverseApplicationWrapperViewModel : NodeViewModel<DomainItemViewModel>, IWizardItem
    {
        #region Properties

        /// <summary>
        /// Both accuracy strings come from the same AccuracyDescriptor and differ only in taking
        /// the 1D or the 2D value.
        /// </summary>
        public string Accuracy1D => this.ApplicationWrapper.ATraverseApplication.AccuracyDefinition.AccuracyDescriptor.Accuracy1D.ToDisplayString();

        public string Accuracy2D => this.ApplicationWrapper.ATraverseApplication.AccuracyDefinition.AccuracyDescriptor.Accuracy2D.ToDisplayString();

        public TPSTraverseAdjustmentMethod AdjustmentMethod => this.ApplicationWrapper.ATraverseApplication.AdjustmentMethod;

        /// <summary>
        /// Built from AdjustmentMethod rather than read from the application again, so the text
        /// matches the enum value read at the same moment.
        /// </summary>
        public string AdjustmentMethodText => this.AdjustmentMethod.ToDisplayString();

        public TPSTraverseBalanceMethod AngleBalanceMethod => this.ApplicationWrapper.ATraverseApplication.AngleBalanceMethod;

        public string AngleBalanceMethodText => this.AngleBalanceMethod.ToDisplayString();

        /// <summary>
        /// This and the other error figures below are read from
        /// AccuracyDefinition.ComparisonDescriptor.
        /// </summary>
        public double AngularMisclosure => this.ApplicationWrapper.ATraverseApplication.AccuracyDefinition.ComparisonDescriptor.HorizontalAngularError;

        public bool ApplyScale => this.ApplicationWrapper.ATraverseApplication.ApplyApproximateCoordinates.ApplyScale;

        public bool CanOpenWizard { get; set; }

        public double CrossError => this.ApplicationWrapper.ATraverseApplication.AccuracyDefinition.ComparisonDescriptor.CrossError;

        public DateTime DateTime => this.ApplicationWrapper.ATraverseApplication.DateTime;

        public string Description => this.ApplicationWrapper.Description;

        public double DirectionOfError => this.ApplicationWrapper.ATraverseApplication.AccuracyDefinition.ComparisonDescriptor.DirectionOfError;

        public double EastError => this.ApplicationWrapper.ATraverseApplication.AccuracyDefinition.ComparisonDescriptor.EastError;

        /// <summary>
        /// Reads OrientationBalanceTraverseMethod of the application; HeightBalanceMethodText
        /// formats that same value.
        /// </summary>
        public TPSTraverseBalanceMethod HeightBalanceMethod => this.ApplicationWrapper.ATraverseApplication.OrientationBalanceTraverseMethod;

        public string HeightBalanceMethodText => this.HeightBalanceMethod.ToDisplayString();

        public double HeightError => this.ApplicationWrapper.ATraverseApplication.AccuracyDefinition.ComparisonDescriptor.HeightError;

        public double LengthError => this.ApplicationWrapper.ATraverseApplication.AccuracyDefinition.ComparisonDescriptor.LengthError;

        public double LengthOfError => this.ApplicationWrapper.ATraverseApplication.AccuracyDefinition.ComparisonDescriptor.LengthOfError;

        public double NorthError => this.ApplicationWrapper.ATraverseApplication.AccuracyDefinition.ComparisonDescriptor.NorthError;

        public string OperatorText => this.ApplicationWrapper.ATraverseApplication.Operator;

        public double ScaleFactor => this.ApplicationWrapper.ATraverseApplication.ApplyApproximateCoordinates.ScaleFactor;

        /// <summary>
        /// Recomputed by TraverseApplicationHelper on each get, so every binding refresh repeats
        /// the calculation.
        /// </summary>
        public double TotalDistance => TraverseApplicationHelper.CalculateTotalDistance(this.ApplicationWrapper.ATraverseApplication);

        /// <summary>
        /// Counts the entries of the TraverseSetups array; a null array throws when this is read.
        /// </summary>
        public int TraverseSetupsCount => this.ApplicationWrapper.ATraverseApplication.TraverseSetups.Length;

        #endregion

        #region Methods

        public void OpenWizard()
        {
        }
        #endregion
    }
}
