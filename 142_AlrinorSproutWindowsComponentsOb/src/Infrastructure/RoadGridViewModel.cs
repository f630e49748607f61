/*
 * Presents one road in the inspector grid as its centerline id, counts of its cross-section
 * assignments, material surfaces and string lines, and a target surface id. All values are read
 * from the road on each access. The target surface is simply the first surface passed to the
 * constructor.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    internal sealed class RoadGridViewModel : DomainItemViewModel<Road>
    {
        private readonly Road road;
        private readonly ISurface targetSurface;

        public RoadGridViewModel(DomainItemViewModelContext context, Road road, IEnumerable<ISurface> surfaces)
            : base(context, road)
        {
            this.road = road;
            // Null when no surfaces are supplied or the sequence is empty.
            this.targetSurface = surfaces?.FirstOrDefault();
        }

        public string Centerline => this.road.Centerline?.FeatureId;

        /// <summary>
        /// A missing collection reports zero instead of failing.
        /// </summary>
        public int CrossSectionAssignmentsCount => this.road.CrossSections?.Count ?? 0;

        public int MaterialSurfacesCount => this.road.RoadElements?.Count ?? 0;

        public int StringLinesCount => this.road.StringLines().Count;

        /// <summary>
        /// Shows an empty string rather than null when there is no target surface.
        /// </summary>
        public string TargetSurface => this.targetSurface?.FeatureId ?? string.Empty;
    }
}
