namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    /// <summary>
    /// Predefined direction vectors.
    /// </summary>
    public enum PredefinedDirection
    {
        /// <summary>
        /// No predefined direction is used. <see cref="ICamera.YawPitchRoll"/>.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Top view direction.
        /// </summary>
        Top = 1,

        /// <summary>
        /// Bottom view direction.
        /// </summary>
        Bottom = 2,

        /// <summary>
        /// Front view direction.
        /// </summary>
        Front = 3,

        /// <summary>
        /// Back view direction.
        /// </summary>
        Back = 4,

        /// <summary>
        /// Left view direction.
        /// </summary>
        Left = 5,

        /// <summary>
        /// Right view direction.
        /// </summary>
        Right = 6,

        /// <summary>
        /// Southwest isometric.
        /// </summary>
        SwIsometric = 7,

        /// <summary>
        /// Southeast isometric.
        /// </summary>
        SeIsometric = 8,

        /// <summary>
        /// Northeast isometric.
        /// </summary>
        NeIsometric = 9,

        /// <summary>
        /// Northwest isometric.
        /// </summary>
        NwIsometric = 10,

        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses: the walkthrough camera's rotation axis and sense.
        HeightClockwise = 11,
        HeightCounterClockwise = 12,
        EastClockwise = 13,
        EastCounterClockwise = 14,
        NorthClockwise = 15,
        NorthCounterClockwise = 16
    }
}
