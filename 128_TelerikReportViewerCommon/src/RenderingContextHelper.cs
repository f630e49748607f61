/*
 * Combines two rendering contexts into a fresh RenderingContext, merging the old context first and
 * the new one second.
 */
namespace Telerik.ReportViewer.Common
{
using Telerik.Reporting.Processing;

static class RenderingContextHelper
{
    public static RenderingContext Merge(IRenderingContext oldRenderingContext, IRenderingContext newRenderingContext)
    {
        return new RenderingContext().Merge(oldRenderingContext).Merge(newRenderingContext);
    }
}
}
