namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System;
    using System.Collections.Generic;

    using Properties;
    using JetBrains.Annotations;

    /// <summary>
    /// Wraps a name and an image key for filtering the CAD settings.
    /// </summary>
    public sealed class CADSettingsFilter
    {
        /// <summary>
        /// Lazy is required because static fields initialise in text order, and this field comes
        /// before the entries it lists. Built eagerly, the list would hold six nulls. Deferring it
        /// to the first AllFilters read means every entry below already exists by then. The list
        /// leaves out All, so callers that want an "all" choice add it themselves.
        /// </summary>
        private static readonly Lazy<List<CADSettingsFilter>> Filters =
            new Lazy<List<CADSettingsFilter>>(
                () => new List<CADSettingsFilter> { Points, Lines, Areas, Surfaces, Alignments, Roads });

        private static readonly CADSettingsFilter alignments = new CADSettingsFilter(
            Resources.CADSettingsViewModel_Filters_Alignment,
            Icons.LayerTree_Alignments);

        /// <summary>
        /// This is the only entry with no image key, which is why ImageKey is marked CanBeNull.
        /// Views bound to ImageKey must cope with null for this entry.
        /// </summary>
        private static readonly CADSettingsFilter all = new CADSettingsFilter(
            Resources.CADSettingsViewModel_Filters_All,
            null);

        private static readonly CADSettingsFilter areas = new CADSettingsFilter(
            Resources.CADSettingsViewModel_Filters_Areas,
            Icons.LayerTree_Areas);

        private static readonly CADSettingsFilter lines = new CADSettingsFilter(
            Resources.CADSettingsViewModel_Filters_Line,
            Icons.LayerTree_Lines);

        private static readonly CADSettingsFilter points = new CADSettingsFilter(
            Resources.CADSettingsViewModel_Filters_Point,
            Icons.LayerTree_Points);

        private static readonly CADSettingsFilter roads = new CADSettingsFilter(
            Resources.CADSettingsViewModel_Filters_Roads,
            Icons.LayerTree_Roads);

        private static readonly CADSettingsFilter surfaces = new CADSettingsFilter(
            Resources.CADSettingsViewModel_Filters_Surfaces,
            Icons.LayerTree_Surfaces);

        private readonly string imageKey;
        private readonly string name;

        /// <summary>
        /// This constructor is private, so the seven static entries are the only instances. Code
        /// can therefore compare filters by reference.
        /// </summary>
        private CADSettingsFilter(string name, string imageKey)
        {
            this.imageKey = imageKey;
            this.name = name;
        }

        /// <summary>
        /// Gets the <see cref="CADSettingsFilter"/> for filtering Alignments.
        /// </summary>
        [NotNull]
        public static CADSettingsFilter Alignments
        {
            get
            {
                return alignments;
            }
        }

        /// <summary>
        /// Gets the <see cref="CADSettingsFilter"/> for filtering all entities.
        /// </summary>
        [NotNull]
        public static CADSettingsFilter All
        {
            get
            {
                return all;
            }
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <value>The filters.</value>
        [UsedImplicitly]
        [NotNull]
        public static List<CADSettingsFilter> AllFilters
        {
            // Every call returns the same List instance. Anything added to or removed from it
            // changes what all later callers see.
            [NotNull]
            get
            {
                return Filters.Value;
            }
        }

        /// <summary>
        /// Gets the <see cref="CADSettingsFilter"/> for filtering Areas.
        /// </summary>
        [NotNull]
        public static CADSettingsFilter Areas
        {
            get
            {
                return areas;
            }
        }

        /// <summary>
        /// Gets the <see cref="CADSettingsFilter"/> for filtering Lines.
        /// </summary>
        [NotNull]
        public static CADSettingsFilter Lines
        {
            get
            {
                return lines;
            }
        }

        /// <summary>
        /// Gets the <see cref="CADSettingsFilter"/> for filtering Points.
        /// </summary>
        /// <value>The Points.</value>
        [NotNull]
        public static CADSettingsFilter Points
        {
            get
            {
                return points;
            }
        }

        /// <summary>
        /// Gets the <see cref="CADSettingsFilter"/> for filtering Roads.
        /// </summary>
        [NotNull]
        public static CADSettingsFilter Roads
        {
            get
            {
                return roads;
            }
        }

        /// <summary>
        /// Gets the <see cref="CADSettingsFilter"/> for filtering Surfaces.
        /// </summary>
        [NotNull]
        public static CADSettingsFilter Surfaces
        {
            get
            {
                return surfaces;
            }
        }

        /// <summary>
        /// Gets the image key.
        /// </summary>
        /// <value>The image key.</value>
        [CanBeNull]
        public string ImageKey
        {
            [CanBeNull]
            get
            {
                return this.imageKey;
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        [NotNull]
        public string Name
        {
            get
            {
                return this.name;
            }
        }
    }
}
