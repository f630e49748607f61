/*
 * Wraps a comparison map reference and exposes its three point representations, plane height,
 * reference type and display label as lazily evaluated values, so each is computed once, on first
 * read. The static helper builds that label from the reference kind, refining it by plane kind or
 * by the label of the referenced entity.
 */
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System;

namespace Alrinor.Sprout.Dom.Extended.Features
{
    public sealed class ExtendedComparisonMapReference : ExtendedDomainObject
    {
        private readonly IComparisonMapReference comparisonMapReference;
        /// <summary>
        /// Each Lazy field evaluates its factory only on the first read of Value and then returns
        /// the stored result.
        /// </summary>
        private readonly Lazy<EntityRepresentation> firstPointRepresentation;
        private readonly Lazy<double> horizontalPlaneHeight;
        private readonly Lazy<string> referenceFeatureId;
        private readonly Lazy<string> referenceType;
        private readonly Lazy<EntityRepresentation> secondPointRepresentation;
        private readonly Lazy<EntityRepresentation> thirdPointRepresentation;
        public EntityRepresentation FirstPointRepresentation { get { return firstPointRepresentation.Value; } }
        public double HorizontalPlaneHeight { get { return horizontalPlaneHeight.Value; } }
        /// <summary>
        /// The null-conditional returns null when the Lazy field itself is null, whereas the other
        /// properties would throw in that case.
        /// </summary>
        public string ReferenceFeatureId { get { return referenceFeatureId?.Value; } }
        public string ReferenceType { get { return referenceType?.Value; } }
        public EntityRepresentation SecondPointRepresentation { get { return secondPointRepresentation.Value; } }
        public EntityRepresentation ThirdPointRepresentation { get { return thirdPointRepresentation.Value; } }

        /// <summary>
        /// Both arguments are typed object and cast on use, so any object that does not implement
        /// the interface throws InvalidCastException; perspective is only cast in the entity
        /// branch.
        /// </summary>
        private static string GetReferenceFeatureId(object comparisonMapReference, object perspective)
        {
            // The translated kind is the default label, kept for Point and for any kind not listed
            // below.
            var label = EnumTranslationProvider.GetTranslation<ComparisonMapReferenceKind>(((IComparisonMapReference)comparisonMapReference).ReferenceKind);

            switch (((IComparisonMapReference)comparisonMapReference).ReferenceKind)
            {
                case ComparisonMapReferenceKind.Point:
                    break;
                case ComparisonMapReferenceKind.HorizontalPlane:
                    label = EnumTranslationProvider.GetTranslation<ComparisonMapReferencePlaneKind>(((IComparisonMapReference)comparisonMapReference).PlaneKind());
                    break;
                case ComparisonMapReferenceKind.Solid:
                case ComparisonMapReferenceKind.Line:
                case ComparisonMapReferenceKind.Sphere:
                case ComparisonMapReferenceKind.Control:
                case ComparisonMapReferenceKind.Circle:
                case ComparisonMapReferenceKind.HeightLevel:
                case ComparisonMapReferenceKind.Fixed:
                    // The entity is resolved through the perspective's query cache; if it is null
                    // or its label is empty, for example a Sphere whose entity has no label, the
                    // translated kind stays.
                    var entity = ((IComparisonMapReference)comparisonMapReference).GetItem<Entity>(((IPerspective)perspective).QueryCache);
                    var entityLabel = entity?.Representation().Label;
                    if (!string.IsNullOrEmpty(entityLabel))
                    {
                        label = entityLabel;
                    }
                    break;
            }

            return label;
        }

    }
}
