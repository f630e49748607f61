/*
 * Converts an InfraGML 1.0.0 road record into a Road domain object as one step of the partial file
 * import. CreateRoad collects road elements from direct road-element items and from road-element
 * sets. It turns each string-line set into alignments attached to a road element looked up or made
 * by the set's identifier. Free-standing string lines are grouped under a road element with an
 * empty name. The road is then named, given its alignments and elements through AddRoadComponents,
 * and stored in the shared roads collection under the record's id or the road's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Data.InfraGml.V100;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Utility.Collections;
using System.Collections.Concurrent;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
    /// <summary>
    /// This is a class to handle the InfraGML Data of Version 1.0.0 that can be handled by the Workspaces Library
    /// </summary>
    internal sealed partial class InfraGmlFileImport : InfraGmlFile
    {
        #region fields


        #endregion fields

        /// <summary>
        /// Contains all <see cref="Road"/>s
        /// </summary>

        /// <summary>
        /// Creates a <see cref="Road"/>
        /// </summary>
        /// <param name="roadType">the <see cref="RoadType"/> of the <see cref="Road"/></param>
        private void CreateRoad(RoadType roadType)
        {
            string roadName;
            // A record with no items produces no road, so nothing is stored in roads.
            if (roadType?.Items == null || roadType.Items.Length == 0)
            {
                return;
            }

            var alignments = new List<IAlignment>();
            var looseAlignments = new List<IAlignment>();

            //create roadelementset. If preexisting reuse
            var roadElements = new IdentitySet<IRoadElement>();
            // Road elements nested directly in the road are converted first, and null results of
            // CreateRoadElement are not added.
            foreach (var roadElementType in roadType.Items.OfType<Data.InfraGml.V100.RoadElementPropertyType>().Select(a => a.RoadElement).WhereNotNull())
            {
                roadElements.AddIfNotNull(CreateRoadElement(roadElementType));
            }

            foreach (var roadElementSetType in roadType.Items.OfType<RoadElementSetPropertyType>().Select(a => a.RoadElementSet).WhereNotNull())
            {
                // A set with a missing or empty element list adds nothing.
                if (roadElementSetType.roadElement == null || roadElementSetType.roadElement.Length == 0)
                {
                    continue;
                }

                foreach (var roadElementType in roadElementSetType.roadElement.Select(a => a.RoadElement).WhereNotNull())
                {
                    roadElements.AddIfNotNull(CreateRoadElement(roadElementType));
                }
            }

            //create alignment
            foreach (var stringLineSetType in roadType.Items.OfType<StringLineSetPropertyType>().Select(a => a.StringLineSet).WhereNotNull())
            {
                // A string-line set without string lines is skipped, so it never creates or reuses
                // a road element.
                if (stringLineSetType.stringLine == null || stringLineSetType.stringLine.Length == 0)
                {
                    continue;
                }

                // The element name comes from the set's identifier first and from its GML id only
                // when that identifier is blank. For example, identifier "A" with id "s1" gives
                // the element "A".
                var roadElementName = stringLineSetType.StringLineSetID?.ID?.identifier;
                if (string.IsNullOrWhiteSpace(roadElementName))
                {
                    roadElementName = stringLineSetType.id;
                }

                var roadElement = GetOrCreateRoadElement(roadElementName);
                // The element joins the set even if every string line in this set then fails to
                // convert.
                roadElements.Add(roadElement);

                foreach (var stringLineType in stringLineSetType.stringLine.Select(a => a.StringLine).WhereNotNull())
                {
                    var alignment = CreateStringline(stringLineType);
                    if (alignment == null)
                    {
                        continue;
                    }

                    alignments.Add(alignment);
                    roadElement.Components.Add(new RoadElementComponent { Feature = alignment });
                    roadElements.Add(roadElement);
                }
            }

            // String lines outside any set still count as alignments, but they belong to no
            // element until the default element is chosen below.
            foreach (var stringLineType in roadType.Items.OfType<StringLinePropertyType>().Select(a => a.StringLine).WhereNotNull())
            {
                var alignment = CreateStringline(stringLineType);
                if (alignment == null)
                {
                    continue;
                }

                alignments.Add(alignment);
                looseAlignments.Add(alignment);
            }

            // A road with no convertible string line is dropped here, even if road elements were
            // collected above.
            if (alignments.Count == 0)
            {
                return;
            }

            if (looseAlignments.Count > 0)
            {
                // Loose alignments go to the first collected element whose name is null or empty,
                // or else to the one obtained for the empty name. Two loose lines therefore become
                // two components of a single element.
                var defaultRoadElement = roadElements.FirstOrDefault(element => string.IsNullOrEmpty(element.Name)) ?? GetOrCreateRoadElement(string.Empty);
                looseAlignments.ForEach(alignment => defaultRoadElement.Components.Add(new RoadElementComponent { Feature = alignment }));
                roadElements.Add(defaultRoadElement);
            }

            roadName = roadType.name;
            if (string.IsNullOrWhiteSpace(roadName))
            {
                // A blank or whitespace-only name is replaced by the predefined name.
                roadName = GetPredefinedRoadName();
            }

            //create road
            var road = new Road
            {
                Name = roadName,
                DateTime = DateTime.Now,
                DataSource = dataSource,
                Description = roadType.description?.Value
            };

            //create road component
            AddRoadComponents(road, null, null, null, alignments, roadElements);

            // The key is the record's GML id when it is not blank, and otherwise the road name
            // chosen above.
            roads.AddOrUpdate(!string.IsNullOrWhiteSpace(roadType.id) ? roadType.id : road.Name, road);
        }
    }
}
