/*
 * Names ten camera directions, numbered 0 to 9 in declaration order.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{

    /// <summary>
    /// Describes predefined camera directions.
    /// </summary>
    public enum PredefinedDirection
    {
        Top,
        Bottom,
        Front,
        Back,
        Left,
        Right,
        /// <summary>
        /// The four isometric members take the values 6 to 9, after the six axis-aligned views.
        /// </summary>
        SwIsometric,
        SeIsometric,
        NeIsometric,
        NwIsometric
    }
}
