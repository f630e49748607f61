/*
 * Callback that a rendering thread invokes with the render result and the caller's PostRenderArgs.
 */
namespace Telerik.ReportViewer.Common
{
delegate void RenderingCompleteCallback(ReportRendererResult result, PostRenderArgs args);
}
