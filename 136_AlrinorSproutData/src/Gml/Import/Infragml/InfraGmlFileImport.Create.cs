using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Data.Gml.V321;
using Alrinor.Sprout.Data.InfraGml.V100;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using LinearElementProperty = Alrinor.Sprout.Data.Gml.V330.LinearElementPropertyType;

namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
    /// <summary>
    /// The alignments, string lines and cross sections of an InfraGML dataset, built on the road model of the domain.
    /// </summary>
    internal sealed partial class InfraGmlFileImport : InfraGmlFile
    {
        /// <summary>
        /// The name of a horizontal alignment that has none in the file.
        /// </summary>
        private static string _noneString => Workspace.Properties.Resources.EntityLabel_HorizontalAlignment;

        /// <summary>
        /// The name of a vertical alignment that has none in the file.
        /// </summary>
        private static string DefaultIntrVerticalAgmtName => Workspace.Properties.Resources.EntityLabel_VerticalAlignment;

        /// <summary>
        /// Builds the alignment of an InfraGML alignment from its horizontal and vertical geometry; an alignment
        /// without a horizontal geometry is skipped. It is kept under the xlink reference of its gml:id, so that
        /// road elements and cross sections find it.
        /// </summary>
        private void CreateAlignment(AlignmentType alignmentType)
        {
            var horizontal = GetOrCreateHorizontalAlignment(alignmentType);
            if (horizontal == null)
            {
                return;
            }

            var vertical = GetOrCreateVerticalAlignment(alignmentType);
            if (vertical is VerticalAlignment verticalAlignment && !verticalAlignment.IsReadOnly)
            {
                verticalAlignment.MeasuredAlong = horizontal;
            }

            var alignment = new Alignment
            {
                FeatureId = GetFeatureId(alignmentType.alignmentID),
                Description = alignmentType.description?.Value,
                Horizontal = horizontal,
                Vertical = vertical,
                DataSource = dataSource
            };

            alignments[!string.IsNullOrEmpty(alignmentType.id) ? "#" + alignmentType.id : alignment.FeatureId] = alignment;
        }

        /// <summary>
        /// Builds a string line from the 3D line string of an InfraGML string line; null when it has none.
        /// </summary>
        private IAlignment CreateStringline(StringLineType stringLineType)
        {
            var lineString = stringLineType.geometry?.LineString;
            if (lineString == null)
            {
                return null;
            }

            var curve = ((Gml321Import)gmlImport).CreateCurve(lineString, GetOrCreateConverter(lineString.srsName));
            if (curve == null)
            {
                return null;
            }

            var name = stringLineType.stringLineID?.identifier;
            return new Alignment
            {
                FeatureId = string.IsNullOrWhiteSpace(name) ? stringLineType.id ?? Workspace.Properties.Resources.EntityLabel_Alignment : name,
                AlignmentFlags = AlignmentFlags.StringLine,
                Alignment3D = new Alignment3D { Shape = curve },
                DataSource = dataSource
            };
        }

        /// <summary>
        /// Builds a cross section at its distance along the alignment it is located along, with one component per
        /// InfraGML component whose template could be built; null when no component could.
        /// </summary>
        private ICrossSection CreateCrossSection(CrossSectionType crossSectionType)
        {
            var crossSection = new CrossSection
            {
                Name = crossSectionType.name,
                Description = crossSectionType.description?.Value,
                DateTime = DateTime.Now,
                DistanceAlong = crossSectionType.distanceAlong?.DistanceExpression != null
                    ? Gml321Import.ToDistanceAlong(crossSectionType.distanceAlong.DistanceExpression, null)
                    : 0d
            };

            if (crossSectionType.locatedAlong != null && TryGetReferencedAlignment(crossSectionType.locatedAlong, out var alignment))
            {
                crossSection.LocatedAlong = alignment;
            }

            foreach (var componentType in (crossSectionType.component ?? new CrossSectionTypeComponent[0]).Select(c => c?.CrossSectionComponent).WhereNotNull())
            {
                var id = componentType.crossSectionComponentID?.ID?.identifier;
                if (string.IsNullOrEmpty(id) || !crossSectionComponentTemplates.TryGetValue(id, out var template))
                {
                    template = CreateCrossSectionComponentTemplate(componentType);
                    if (template == null)
                    {
                        continue;
                    }

                    ((CrossSectionComponentTemplate)template).Material = id;
                    crossSectionComponentTemplates[id] = template;
                }

                roadElements.TryGetValue(id, out var roadElement);
                crossSection.Components.Add(new CrossSectionComponent { Template = template, RoadElement = roadElement });
            }

            return crossSection.Components.Count > 0 ? crossSection : null;
        }

        /// <summary>
        /// Builds a construction point at the horizontal and vertical offset of an InfraGML cross section point.
        /// </summary>
        private static ICrossSectionConstructionPoint CreateCrossSectionConstructionPoint(CrossSectionPointType crossSectionPointType)
        {
            if (crossSectionPointType?.horizontalOffset == null || crossSectionPointType.verticalOffset == null)
            {
                return null;
            }

            return new CrossSectionConstructionPoint
            {
                Name = crossSectionPointType.name ?? crossSectionPointType.id,
                Description = crossSectionPointType.description?.Value,
                Position = new Vector2D(Gml321Import.ToDistance(crossSectionPointType.horizontalOffset, null), Gml321Import.ToDistance(crossSectionPointType.verticalOffset, null))
            };
        }

        /// <summary>
        /// A dataset-level linear element matches when it holds an element to refer to.
        /// </summary>
        private static bool IsMatchingLinearElementProperty(LinearElementProperty linearElementProperty)
            => linearElementProperty?.LinearElement?.Item != null;
    }
}
