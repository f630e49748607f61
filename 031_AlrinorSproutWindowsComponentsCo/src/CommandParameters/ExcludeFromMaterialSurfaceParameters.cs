/*
 * Holds an exclude flag with parallel arrays of alignment, road element and road providers for a
 * material-surface command. Entry i of each array describes one element, and ElementCount says how
 * many there are. The single-item constructor wraps each provider in a one-element array, while
 * the array constructor requires all three arrays to be non-null and of equal length.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using System;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Workspace;

    public sealed class ExcludeFromMaterialSurfaceParameters : GenericCommandParameters
    {
        private readonly ObjectProvider<IAlignment>[] alignment;
        private readonly int elementCount;
        private readonly bool exclude;
        private readonly ObjectProvider<IRoad>[] road;
        private readonly ObjectProvider<IRoadElement>[] roadElement;

        public ExcludeFromMaterialSurfaceParameters(
            IDocumentContext documentContext,
            bool exclude,
            ObjectProvider<IAlignment> alignment,
            ObjectProvider<IRoadElement> roadElement,
            ObjectProvider<IRoad> road)
            : base(documentContext)
        {
            this.exclude = exclude;
            this.alignment = new[] { alignment };
            this.roadElement = new[] { roadElement };
            this.road = new[] { road };
            // Providers are not null-checked here; a null argument becomes the array's only entry
            // and the count stays 1.
            this.elementCount = 1;
        }

        public ExcludeFromMaterialSurfaceParameters(
            IDocumentContext documentContext,
            bool exclude,
            ObjectProvider<IAlignment>[] alignments,
            ObjectProvider<IRoadElement>[] roadElements,
            ObjectProvider<IRoad>[] roads)
            : base(documentContext)
        {
            if (alignments == null)
            {
                throw new ArgumentNullException(nameof(alignments));
            }

            if (roadElements == null)
            {
                throw new ArgumentNullException(nameof(roadElements));
            }

            if (roads == null)
            {
                throw new ArgumentNullException(nameof(roads));
            }

            // Both checks compare against alignments, so together they force equal lengths:
            // alignments 2, road elements 3, roads 2 pass this check and fail the next. Empty
            // arrays pass, giving ElementCount 0.
            if (alignments.Length != roads.Length)
            {
                throw new ArgumentException();
            }

            if (alignments.Length != roadElements.Length)
            {
                throw new ArgumentException();
            }

            this.exclude = exclude;
            // The arrays are stored by reference and returned as they are by the properties, so
            // later changes by the caller show through.
            this.alignment = alignments;
            this.roadElement = roadElements;
            this.road = roads;
            this.elementCount = alignments.Length;
        }

        public ObjectProvider<IAlignment>[] Alignment => this.alignment;

        public int ElementCount => this.elementCount;

        public bool Exclude => this.exclude;

        public ObjectProvider<IRoad>[] Road => this.road;

        public ObjectProvider<IRoadElement>[] RoadElement => this.roadElement;
    }
}
