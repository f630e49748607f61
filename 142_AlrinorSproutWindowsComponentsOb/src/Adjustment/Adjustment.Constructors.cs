/*
 * Constructors for the adjustment inspector's result grids, tree nodes and row view models. Grid
 * view models hand the context and domain object to their base, then fill their values through
 * their own method. Node view models pass the result's Id and an already built grid view model to
 * their base. The network adjustment node also builds its categories and starts loading children
 * from its constructor.
 */
using System;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    // The constructors AdjustmentTreeBuilder and NetworkAdjustmentResultNodeViewModel call: each row keeps its domain object and
    // fills its values through the class's own Update/Set method.

    internal sealed partial class LoopsResultGridViewModel
    {
        public LoopsResultGridViewModel(DomainItemViewModelContext context, AdjustmentResult result)
            : base(context, result)
        {
            // Runs after the base constructor has stored the context and result, so the row's
            // values are filled from that same result before any caller sees it.
            Update(result);
        }
    }

    internal sealed partial class LoopsResultNodeViewModel
    {
        /// <summary>
        /// The context is not used here; the node is keyed by the result's Id and shows the given
        /// grid view model.
        /// </summary>
        public LoopsResultNodeViewModel(DomainItemViewModelContext context, AdjustmentResult result, LoopsResultGridViewModel valueViewModel, params string[] dataTemplateKeys)
            : base(result.Id, valueViewModel, dataTemplateKeys)
        {
        }
    }

    internal sealed partial class PreAnalysisResultGridViewModel
    {
        public PreAnalysisResultGridViewModel(DomainItemViewModelContext context, AdjustmentResult result)
            : base(context, result)
        {
            Update(result);
        }
    }

    internal sealed partial class PreAnalysisResultNodeViewModel
    {
        public PreAnalysisResultNodeViewModel(DomainItemViewModelContext context, AdjustmentResult result, PreAnalysisResultGridViewModel valueViewModel, params string[] dataTemplateKeys)
            : base(result.Id, valueViewModel, dataTemplateKeys)
        {
        }
    }

    internal sealed partial class NetworkAdjustmentResultViewModel
    {
        public NetworkAdjustmentResultViewModel(DomainItemViewModelContext context, AdjustmentResult result)
            : base(context, result)
        {
            Update(result);
        }
    }

    internal sealed partial class NetworkAdjustmentResultNodeViewModel
    {
        /// <summary>
        /// The categories are built at once (their headers follow the result's confidence levels) and filled in the background.
        /// </summary>
        public NetworkAdjustmentResultNodeViewModel(DomainItemViewModelContext context, AdjustmentResult result, NetworkAdjustmentResultViewModel valueViewModel, params string[] dataTemplateKeys)
            : base(result.Id, valueViewModel, dataTemplateKeys)
        {
            // A null context throws here, before the categories or children are touched.
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.syncRoot = new object();
            // Both fields are set before BuildCategories and LoadChildren run, so neither of them
            // sees a null context or lock object.
            BuildCategories();
            LoadChildren(true);
        }
    }

    internal sealed partial class AdjustedTechnicalPointViewModel
    {
        public AdjustedTechnicalPointViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint)
            : base(technicalPoint.PointId())
        {
            this.context = context;
            // SetPoint runs after the context is stored; the base id comes from the point itself.
            SetPoint(technicalPoint);
        }
    }

    internal sealed partial class AdjustedGnssBaselineViewModel
    {
        public AdjustedGnssBaselineViewModel(IGNSSBaseline gnssBaseline, double wTestLimit, double tTest3DLimit)
            : base(gnssBaseline.Id())
        {
            // This null check runs only after base(gnssBaseline.Id()) has already been evaluated.
            this.gnssBaseline = gnssBaseline ?? throw new ArgumentNullException(nameof(gnssBaseline));
            this.wTestLimit = wTestLimit;
            this.tTest3DLimit = tTest3DLimit;
            // CreateObjectReference is passed, not called, so no object reference is built in the
            // constructor.
            this.objectReference = new FastLazy<IObjectReference>(CreateObjectReference);
            // Update is called last, once the baseline, both test limits and the object reference
            // are assigned.
            Update();
        }
    }

    public sealed partial class AdjustedMeasurementResultGridViewModel
    {
        public AdjustedMeasurementResultGridViewModel(DomainItemViewModelContext context, IMeasurement measurement, ITechnicalPoint sourceTechnicalPoint, ITechnicalPoint targetTechnicalPoint)
            : base(context, (IDomainObject)measurement)
        {
            SetAdjustedMeasurementResult(measurement, sourceTechnicalPoint, targetTechnicalPoint);
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    internal sealed partial class AdjustmentTPSMeasurementGridViewModel
    {
        /// <summary>
        /// The constructor leaves this at FastLazy.Empty.
        /// </summary>
        private FastLazy<string> targetPointTooltip = FastLazy.Empty;
        /// <summary>
        /// Left false by the constructor.
        /// </summary>
        private bool useTPSMeasurement;

        public AdjustmentTPSMeasurementGridViewModel(DomainItemViewModelContext context, Alrinor.Sprout.Dom.Tps.ITPSMeasurement measurement)
            : base(context, measurement)
        {
            // Fills the row from the TPS measurement after the base constructor has stored it.
            UpdateValues(measurement);
        }
    }
}
