/*
 * Exposes a System.Drawing Graphics object through a single read-only property.
 */
using System.Drawing;

namespace Telerik.Reporting.Paging
{
    internal interface IBitsGraphicsProvider
    {
        Graphics BitsGraphics { get; }
    }
}
