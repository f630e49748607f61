using System.Collections.Generic;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;
using Telerik.Reporting.Processing.Data;

namespace Telerik.Reporting.Paging.InteractiveLayout
{
    /// <summary>
    /// The paged report items composition class
    /// </summary>
    internal class PageComposition : PageCompositionBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PageComposition"/> class.
        /// </summary>
        /// <param name="report">The unpaged <see cref="Telerik.Reporting.Processing.Report"/> instance.</param>
        /// <param name="renderingContext">The rendering context parameters collection.</param>
        /// <param name="deviceInfo">The device information settings.</param>
        /// <param name="evalHeaderFooterCallback">The callback to evaluate the formatted header/footer strings.</param>
        /// <param name="measureContext">Contains references to the client-side runtime components.</param>
        public PageComposition(Processing.Report report, System.Collections.IDictionary renderingContext, System.Collections.IDictionary deviceInfo, EvaluateHeaderFooterExpressions evalHeaderFooterCallback, IMeasureContext measureContext)
            : base(evalHeaderFooterCallback, measureContext, new Behaviors(), new ContextSettingsProvider(report, renderingContext, deviceInfo))
        {
        }

        /// <summary>
        /// On the last vertical page the body bottom is taken as the report's own bottom.
        /// </summary>
        protected override void AdjustBodyForLastVerticalPage(Report pagingReport)
        {
            this.CurrentBottom = pagingReport.AbsoluteBottom;
        }

        /// <summary>
        /// Left empty, so this layout never places watermarks on its pages.
        /// </summary>
        protected override void AddWatermarksToPage()
        {
        }
    }
}
