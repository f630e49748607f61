namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    public abstract partial class StringLineBuilder
    {
        private sealed partial class StringLineConstructionInfo
        {
            /// <summary>
            /// Gets or sets the road node of the component the string line runs along: only string lines
            /// of surface members and channels are put out.
            /// </summary>
            public ComponentRoadNode ComponentRoadNode { get; set; }
        }

        /// <summary>
        /// What a cross-section component is within the road.
        /// </summary>
        private sealed class ComponentRoadNode
        {
            public bool IsSurfaceMember { get; set; }

            public bool IsChannel { get; set; }
        }
    }
}
