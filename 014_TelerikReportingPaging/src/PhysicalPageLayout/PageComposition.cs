/*
 * Builds a physical-page composition by passing the header/footer callback and measure context to
 * the base, with a new Behaviors set and a ContextSettingsProvider built from the report,
 * rendering context and device info.
 */
using Telerik.Reporting.Processing;
using System.Collections;

namespace Telerik.Reporting.Paging.PhysicalPageLayout
{
    internal class PageComposition : PageCompositionBase
    {

        public PageComposition(
            Processing.Report report,
            IDictionary renderingContext,
            IDictionary deviceInfo,
            EvaluateHeaderFooterExpressions evalHeaderFooterCallback, 
            IMeasureContext measureContext)
            :base(evalHeaderFooterCallback
                , measureContext
                , new Behaviors()
                , new ContextSettingsProvider(report, renderingContext, deviceInfo))
        {
        }

    }
}
