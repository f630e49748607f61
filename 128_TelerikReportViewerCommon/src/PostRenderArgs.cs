/*
 * Argument with no members of its own, passed from BeginRender to the completion callback; Empty
 * returns a new instance on each access.
 */
namespace Telerik.ReportViewer.Common
{
sealed class PostRenderArgs
{
    public static PostRenderArgs Empty
    {
        get { return new PostRenderArgs(); }
    }
}
}
