/*
 * Holds the feature providers, road element provider and road provider for a command that adds
 * features to a material surface, bound to a document context through the base class. Each
 * constructor copies the given providers into a private list, so later changes to the caller's
 * collection do not reach the instance. The private constructor rebinds an existing instance to
 * another document context. Convert and TryConvert turn an object array whose first entry is a
 * document context into an instance, or into null when the entries do not fit.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
// ReSharper disable RedundantNameQualifier
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Markup;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Workspace;

    public sealed class AddToMaterialSurfaceParameters : GenericCommandParameters
    {
        private readonly List<ObjectProvider<IFeature>> features;

        private readonly ObjectProvider<IRoad> road;

        private readonly ObjectProvider<IRoadElement> roadElement;

        public AddToMaterialSurfaceParameters(
            IDocumentContext documentContext,
            ObjectProvider<IFeature> feature,
            ObjectProvider<IRoadElement> roadElement,
            ObjectProvider<IRoad> road)
            : base(documentContext)
        {
            // A null feature leaves the list empty rather than holding a null entry.
            this.features = new List<ObjectProvider<IFeature>>();
            if (feature is not null)
            {
                this.features.Add(feature);
            }

            this.roadElement = roadElement;
            this.road = road;
        }

        public AddToMaterialSurfaceParameters(
            IDocumentContext documentContext,
            IEnumerable<ObjectProvider<IFeature>> features,
            ObjectProvider<IRoadElement> roadElement,
            ObjectProvider<IRoad> road)
            : base(documentContext)
        {
            this.features = new List<ObjectProvider<IFeature>>();
            // A null sequence gives an empty Features list, while entries inside a non-null
            // sequence are added as they are.
            if (features is not null)
            {
                this.features.AddRange(features);
            }

            this.roadElement = roadElement;
            this.road = road;
        }

        private AddToMaterialSurfaceParameters(IDocumentContext documentContext, AddToMaterialSurfaceParameters other)
            : base(documentContext)
        {
            // Only the list is new; the providers in it are the same objects as in other, and
            // other's document context is replaced.
            this.features = new List<ObjectProvider<IFeature>>();

            this.roadElement = other.RoadElement;
            this.road = other.Road;
            this.features.AddRange(other.features);
        }

        public IEnumerable<ObjectProvider<IFeature>> Features => this.features;

        public ObjectProvider<IRoad> Road => this.road;

        public ObjectProvider<IRoadElement> RoadElement => this.roadElement;

        private static object Convert(object[] values)
        {
            // At least the document context and one more entry are needed; fewer gives null.
            if (values.Length < 2)
            {
                return null;
            }

            var documentContext = values[0] as IDocumentContext;

            if (documentContext is null)
            {
                return null;
            }

            // An existing instance in the second slot is copied onto the new context, and any
            // later entries are ignored.
            if (values[1] is AddToMaterialSurfaceParameters)
            {
                return new AddToMaterialSurfaceParameters(documentContext, (AddToMaterialSurfaceParameters)values[1]);
            }

            if (TryConvert(values.Skip(1).ToArray(), out var features, out var roadElement, out var road))
            {
                return new AddToMaterialSurfaceParameters(documentContext, features, roadElement, road);
            }

            return null;
        }

        /// <summary>
        /// Scans the entries in order and fills each slot with the first value of its type; later
        /// matches for a filled slot are skipped, and null entries match nothing. It returns true
        /// only when features and road are found, so the road element may stay null: [road,
        /// features] succeeds without a road element, while [features, roadElement] fails.
        /// </summary>
        private static bool TryConvert(
            IEnumerable<object> values,
            out IEnumerable<ObjectProvider<IFeature>> features,
            out ObjectProvider<IRoadElement> roadElement,
            out ObjectProvider<IRoad> road)
        {
            features = null;
            roadElement = null;
            road = null;

            foreach (var value in values)
            {
                if (features is null && value is IEnumerable<ObjectProvider<IFeature>> objectProviders)
                {
                    features = objectProviders;
                    continue;
                }

                if (roadElement is null && value is ObjectProvider<IRoadElement> objectProvider)
                {
                    roadElement = objectProvider;
                    continue;
                }

                if (road is null && value is ObjectProvider<IRoad> objectProvider2)
                {
                    road = objectProvider2;
                }
            }

            return features is not null && road is not null;
        }
    }
}
