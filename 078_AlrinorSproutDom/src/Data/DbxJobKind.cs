namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Represents the kind of dbx job.
    /// </summary>
    public enum DbxJobKind
    {
        /// <summary>
        /// Standard dbx project.
        /// </summary>
        Standard = 0,

        /// <summary>
        /// Is the road project application road.
        /// </summary>
        RoadRunnerRoad = 1,

        /// <summary>
        /// Is the road project application rail.
        /// </summary>
        RoadRunnerRail = 2,

        /// <summary>
        /// Is the road project application tunnel.
        /// </summary>
        RoadRunnerTunnel = 3,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        None = 4
    }
}
