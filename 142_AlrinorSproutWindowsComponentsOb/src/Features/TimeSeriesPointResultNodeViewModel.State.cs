using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    /// <summary>
    /// The state and constructor of the time-series result node: its context, the kernel result read on first use and the load guard.
    /// </summary>
    internal sealed partial class TimeSeriesPointResultNodeViewModel
    {
        private readonly DomainItemViewModelContext context;
        private readonly FastLazy<TimeSeriesPointKernelResult> timeSeriesPointKernelResult;
        private readonly object syncRoot = new object();
        private bool loadChildrenStarted;

        public TimeSeriesPointResultNodeViewModel(
            DomainItemViewModelContext context,
            string id,
            TimeSeriesPointResultGridViewModel valueViewModel,
            params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
            this.context = context;
            this.timeSeriesPointKernelResult = new FastLazy<TimeSeriesPointKernelResult>(this.GetTimeSeriesPointKernelResult);
        }
    }
}
