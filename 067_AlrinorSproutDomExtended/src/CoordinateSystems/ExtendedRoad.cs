/*
 * Wraps a road for one perspective, exposing its surfaces as resolved from the library cache, the
 * library surfaces other than LandXML TINs, and a single name validation rule. The surface
 * sequences are built lazily on first read. RefreshLibrarySurfaces swaps in a fresh lazy query and
 * raises change notices so that bindings read it again.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using System.Linq;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Extended.CoordinateSystems
{
    public sealed class ExtendedRoad : ExtendedDomainObject, IValidationRuleProvider
    {
        private readonly Lazy<HashSet<string>> existingRoadNames;
        private readonly IRoad road;
        private readonly Lazy<IEnumerable<ISurface>> surfaces;
        private Lazy<IEnumerable<ISurface>> librarySurfaces;

        public ExtendedRoad(IRoad road, IPerspective perspective) : base(perspective)
        {
            // These lambdas read this.road, which is assigned below; they run only on the first
            // Value read, after the constructor has finished.
            existingRoadNames = new Lazy<HashSet<string>>(() => Perspective.QueryCache.Roads.Where(r => !this.road.IsIdentical(r)).Select(r => r.Name).ToHashSet(StringComparer.InvariantCultureIgnoreCase));
            // The cached value is a deferred query, so each of the road's surfaces is looked up in
            // the library again on every enumeration.
            surfaces = new Lazy<IEnumerable<ISurface>>(() => road.Surfaces.Select(s => Perspective.QueryCache.LibrarySurfaces.Find(s)));
            librarySurfaces = new Lazy<IEnumerable<ISurface>>(() => Perspective.QueryCache.LibrarySurfaces.Where(s => s.SurfaceKind != SurfaceKind.LandXmlTin));

            this.road = road ?? throw new ArgumentNullException(nameof(road));
            TrySetValidationAggregator(this.road);
        }

        public IEnumerable<ISurface> Surfaces => surfaces.Value;

        public IEnumerable<ISurface> LibrarySurfaces => librarySurfaces.Value;

        public bool HasLibrarySurfaces => LibrarySurfaces.Any();

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            // Points the rule at the wrapped road's Name so its message attaches to that property.
            var targetPath = new ValidationTargetPath(ObjectPath.Create<ExtendedRoad, IRoad>(er => er.road));
            targetPath.AddProperty(nameof(IRoad.Name));
            yield return new ValidationRuleContainer(this, () => ValidateName(), targetPath);
        }

        public void RefreshLibrarySurfaces()
        {
            // A new Lazy discards the cached query, so the next read filters the cache's current
            // contents.
            librarySurfaces = new Lazy<IEnumerable<ISurface>>(() => Perspective.QueryCache.LibrarySurfaces.Where(s => s.SurfaceKind != SurfaceKind.LandXmlTin));
            NotifyOfPropertyChange(nameof(LibrarySurfaces));
            NotifyOfPropertyChange(nameof(HasLibrarySurfaces));
        }

        private bool IsNameUnique()
        {
            // With no cache there is nothing to compare against, so the name counts as unique.
            if (Perspective?.QueryCache == null) return true;

            // The set is filled once. For example, "Main" clashes with an existing "MAIN".
            return existingRoadNames?.Value.Contains(road.Name) != true;
        }

        private string ValidateName()
        {
            // An empty string means the name is valid.
            if (road.Name.IsNullOrEmpty()) return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            if (IsNameUnique()) return string.Empty;
            return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
        }
    }
}
