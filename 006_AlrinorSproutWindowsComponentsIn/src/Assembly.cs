using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
    public abstract partial class Assembly
    {
        /// <summary>
        /// Resolution is deferred until first use, so the bootstrapper must be able to supply these
        /// services by then.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() => Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);
        private static readonly Lazy<IWindowPersistence> WindowPersistenceField = new Lazy<IWindowPersistence>(() => Core.Modularity.ServiceProvider.Current.GetExport<IWindowPersistence>().Value);

        internal static Assembly Instance;

        internal static IWindowPersistence WindowPersistence
        {
            get { return WindowPersistenceField.Value; }
        }

        public static void Initialize()
        {
            RegisterAllCommands();
            RegisterGovernor();
        }

        public static void Uninitialize()
        {
        }
        
        /// <summary>
        /// Both arguments are cast to ICrossSection without a type check, so any other non-null
        /// object throws InvalidCastException. A null first throws, while a null second just means
        /// not continuous.
        /// </summary>
        internal static bool AreContinuous(object first, object second)
        {
            if (first == null) throw new ArgumentNullException(nameof(first));
            if (second == null) return false;
            if (first == second) return true;

            // Two sections with no components at all count as continuous before any alignment test
            // is made.
            if (((ICrossSection)first).Components == null && ((ICrossSection)second).Components == null) return true;
            if (GetLocatedAlong(first) == null) return false;
            if (((ICrossSection)second).LocatedAlong == null) return false;
            if (GetLocatedAlong(first) != GetLocatedAlong(second)) return false;
            // Past this point both component lists exist; one missing and one present is a
            // mismatch.
            if (((ICrossSection)first).Components == null || ((ICrossSection)second).Components == null) return false;

            var components1LandNear = new IdentityDictionary<IRoadElement, List<ICrossSectionComponent>>();
            var components2LandFar = new IdentityDictionary<IRoadElement, List<ICrossSectionComponent>>();

            // Only design components with a road element take part; grouping is by element
            // identity, not equality, and keeps source order within each group.
            foreach (var component in ((ICrossSection)first).Components.Where(c => 
#if OTHER_DOMAIN_VERSION
                c.IsDesign &&
#endif
                c.RoadElement != null))
            {
                components1LandNear.GetOrAdd(component.RoadElement, k => new List<ICrossSectionComponent>()).Add(component);
            }

            foreach (var component in ((ICrossSection)second).Components.Where(c => 
#if OTHER_DOMAIN_VERSION
                c.IsDesign &&
#endif
                c.RoadElement != null))
            {
                components2LandFar.GetOrAdd(component.RoadElement, k => new List<ICrossSectionComponent>()).Add(component);
            }

            // A first section with no qualifying components is never continuous, even if the
            // second is empty too.
            if (components1LandNear.Count == 0 || components1LandNear.Count != components2LandFar.Count)
            {
                return false;
            }

            var matched = true;
            foreach (var kvp in components1LandNear)
            {
                List<ICrossSectionComponent> components2;

                if (!components2LandFar.TryGetValue(kvp.Key, out components2))
                {
                    matched = false;
                    break;
                }

                if (kvp.Value.Count != components2.Count)
                {
                    matched = false;
                    break;
                }

                for (var i = 0; i < kvp.Value.Count; i++)
                {
                    var component1 = kvp.Value[i];

                    ICrossSectionComponent component2;
                    if (component1.Side != default(SideOfAlignment))
                    {
                        // A directed side matches the first component of the other list on that
                        // side, not the one at the same index, so order within a side does not
                        // matter here.
                        component2 = components2.FirstOrDefault(c => c.Side == component1.Side);

                        if (component2 == null)
                        {
                            matched = false;
                            break;
                        }
                    }
                    else
                    {
                        // An undirected side falls back to pairing by position; the count check
                        // above guarantees index i exists in the other list.
                        component2 = components2[i];

                        if (component2.Side != component1.Side)
                        {
                            matched = false;
                            break;
                        }
                    }

                    var templates1 = component1.Template;
                    if (templates1 == null)
                    {
                        // A component without a template gets one built from its alignment and
                        // section, so sections with and without stored templates can still be
                        // compared.
                        templates1 = InfrastructureBuilder.CreateCrossSectionComponentTemplate((IAlignment)GetLocatedAlong(first), (ICrossSection) first, component1);
                    }
                    var templates2 = component2.Template;
                    if (templates2 == null)
                    {
                        templates2 = InfrastructureBuilder.CreateCrossSectionComponentTemplate(((ICrossSection)second).LocatedAlong, (ICrossSection) second, component2);
                    }
                    // Both tolerances are switched on, so small offsets between the two templates
                    // still count as similar.
                    if (!CrossSectionComponentTemplateComparer.Instance.Equals(templates1, templates2))
                    {
                        matched = false;
                        break;
                    }
                }

                if (!matched)
                {
                    break;
                }
            }

            return matched;
        }

        private static void AddPointsOfInterestFromAlignmentToLibrary(object o)
        {
            AddPointsOfInterestToLibrary(o);
        }
    }
}
