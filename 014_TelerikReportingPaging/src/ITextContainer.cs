using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// A container that holds text and may rotate it.
    /// </summary>
    internal interface ITextContainer
    {
        /// <summary>
        /// The client area of the container, without paddings and borders excluded.
        /// </summary>
        RectangleRF ClientRectangle { get; }

        /// <summary>
        /// The angle of the text inside the container, in degrees.
        /// </summary>
        double Angle { get; }
    }
}
