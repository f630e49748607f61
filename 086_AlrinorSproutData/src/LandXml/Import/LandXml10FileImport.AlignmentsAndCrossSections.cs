using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Properties;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml10FileImport : LandXmlFileImport
    {
        #region Alignments

        private IList<Alrinor.Sprout.Dom.Infrastructure.Alignment> CreateAlignments(V10.Alignment landXmlAlignment)
        {
            if (string.IsNullOrEmpty(landXmlAlignment?.name) || landXmlAlignment.Items == null)
                return null;

            Alrinor.Sprout.Dom.Infrastructure.Alignment alignment = new Alrinor.Sprout.Dom.Infrastructure.Alignment
            {
                FeatureId = landXmlAlignment.name,
                Description = landXmlAlignment.desc,
                StartDistanceAlong = double.IsNaN(landXmlAlignment.staStart) ? 0d : landXmlAlignment.staStart.ToDistance(LinearUnit),
                DateTime = DateTime.Now
            };

            // Existing is the fallback state when neither the alignment nor its children specify
            // one.
            var alignmentState = AlignmentState.Existing;
            if (landXmlAlignment.stateSpecified)
                alignmentState = ToAlignmentState(landXmlAlignment.state);

            List<CoordGeom> coordGeomCollection = landXmlAlignment.Items.OfType<CoordGeom>().WhereNotNull().ToList();

            if (coordGeomCollection.Count == 0)
                return null;

            List<CurveInfo> curveInfoCollection = new List<CurveInfo>();
            CoordGeom coordGeom = null;
            foreach (CoordGeom item in coordGeomCollection)
            {
                if (item != null)
                {
#if OTHER_DOMAIN_VERSION
                    curveInfoCollection.AddRange(CreateCurves(item, CoordGeomKind.Alignment).Where(e => e.Curve is ICurve<IPoint3>));
#endif

                    // The first CoordGeom that contributes a usable curve supplies the name,
                    // description and state of the horizontal or 3D alignment; later ones only add
                    // curves.
                    if (curveInfoCollection.Count > 0 && coordGeom == null)
                        coordGeom = item;
                }
            }

            if (curveInfoCollection.Count == 0 || coordGeom == null)
                return null;

            // A 3D alignment is built only when the first contributing CoordGeom holds exactly one
            // item, that item is an IrregularLine with a 3D point list, and it yielded the only
            // curve; otherwise a horizontal alignment is built.
            if (curveInfoCollection.Count == 1 && coordGeom.Items.Length == 1)
            {
                // Only one CurveInfo entity and one IrregularLine geometry, so we create a 3D alignment
                if (coordGeom.Items.First() is IrregularLine irregularLine && irregularLine.ItemElementName == ItemChoiceType.PntList3D)
                {
                    Alignment3D alignment3D = new Alignment3D
                    {
                        Description = coordGeom.desc,
                        State = coordGeom.stateSpecified ? ToAlignmentState(coordGeom.state) : alignmentState,
                        Shape = curveInfoCollection.First().Curve.Simplified(true, 0.001, ShapeBuilder.MaxCollinearityError, 5)
                    };
                    alignment.Alignment3D = alignment3D;
                }
            }

            if (alignment.Alignment3D == null)
            {
                HorizontalAlignment horizontalAlignment = new HorizontalAlignment
                {
                    Name = string.IsNullOrEmpty(coordGeom.name) ? Resources.EntityLabel_HorizontalAlignment : coordGeom.name,
                    Description = coordGeom.desc,
                    State = coordGeom.stateSpecified ? ToAlignmentState(coordGeom.state) : alignmentState,
                    DateTime = DateTime.Now
                };
                IPoint3 endPoint = null;
                double deltaStartDistanceAlong = 0;
                // Only planimetric curves form horizontal segments; 3D curves collected above are
                // skipped here.
#if OTHER_DOMAIN_VERSION
                foreach (CurveInfo curveInfo in curveInfoCollection.Where(e => e.Curve is ICurve<IPoint2>))
                {
                    curveInfo.Curve.SetDimensionKind(DimensionKind.Planimetric);
                    IHorizontalAlignmentSegment segment = CreateHorizontalAlignmentSegment(curveInfo.Curve);
                    if (segment == null)
                        continue;

                    // A gap between the previous end point and this start point, when the curve
                    // carries its own station, marks a station jump; the offset becomes the curve
                    // station minus the alignment start, e.g. 1500 - 1000 = 500, and later
                    // touching segments keep that same offset.
                    if (endPoint != null
                        && !endPoint.AlmostEqual(curveInfo.Curve.GetStartPoint())
                        && !double.IsNaN(curveInfo.StartDistanceAlong))
                        segment.DeltaStartDistanceAlong = deltaStartDistanceAlong = curveInfo.StartDistanceAlong - alignment.StartDistanceAlong;
                    else
                        segment.DeltaStartDistanceAlong = deltaStartDistanceAlong;

                    endPoint = curveInfo.Curve.GetEndPoint();
                    horizontalAlignment.Segments.Add(segment);
                }
#endif

                horizontalAlignment.Shape = ShapeBuilder.CreateCurve(horizontalAlignment);
                alignment.Horizontal = horizontalAlignment;
            }

            var verticalAlignments = new List<IVerticalAlignment>();
            // Only the first Profile is read; further profiles are ignored.
            Profile profile = landXmlAlignment.Items.OfType<Profile>().WhereNotNull().ToList().FirstOrDefault();
            if (profile?.Items != null)
            {
                foreach (var item in profile.Items.OfType<ProfAlign>())
                {
#if OTHER_DOMAIN_VERSION
                    var verticalAlignment = CreateVerticalAlignment(item);
#endif
#if OTHER_DOMAIN_VERSION
                    if (verticalAlignment == null)
                        continue;
#endif

#if OTHER_DOMAIN_VERSION
                    if (string.IsNullOrEmpty(verticalAlignment.Name))
                        verticalAlignment.Name = string.IsNullOrEmpty(profile.name) ? Resources.EntityLabel_VerticalAlignment : profile.name;
#endif
#if OTHER_DOMAIN_VERSION
                    if (string.IsNullOrEmpty(verticalAlignment.Description))
                        verticalAlignment.Description = profile.desc;
#endif
                    // Existing is treated as unset, so a vertical alignment in that state takes
                    // the profile state, or the alignment state when the profile has none.
#if OTHER_DOMAIN_VERSION
                    if (verticalAlignment.State == AlignmentState.Existing)
                        verticalAlignment.State = profile.stateSpecified ? ToAlignmentState(profile.state) : alignmentState;
#endif

#if OTHER_DOMAIN_VERSION
                    verticalAlignments.Add(verticalAlignment);
#endif
                }
            }

            List<StaEquation> landXmlStaEquations = landXmlAlignment.Items.OfType<StaEquation>().WhereNotNull().ToList();
#if OTHER_DOMAIN_VERSION
            if (landXmlStaEquations.Count > 0)
                alignment.StationEquations = landXmlStaEquations.Select(e => new StationEquation(e.staAhead.ToDistance(LinearUnit), e.staBack.ToDistance(LinearUnit), e.staInternal)).Cast<IStationEquation>().ToList();
#endif

#if OTHER_DOMAIN_VERSION
            Feature landXmlFeature = landXmlAlignment.Items.OfType<Feature>().FirstOrDefault(item => item.Tagname == Tags.DesignStyle);
#endif
#if OTHER_DOMAIN_VERSION
            var attributes = landXmlFeature?.ToDictionary();
#endif
#if OTHER_DOMAIN_VERSION
            if (attributes != null)
            {
                FeatureStyle featureStyle = CreateFeatureStyle(attributes);
                if (featureStyle != null)
                    alignment.Style = featureStyle;
            }
#endif

            return AssignVerticalAlignments(alignment, verticalAlignments);
        }

        #endregion

        #region CrossSection

        private CrossSection CreateCrossSection(CrossSect crossSect, IAlignment alignment, IEnumerable<Pair<double, IHorizontalAlignment>> horizontalAlignmentPartitions, ICollection<CrossSectionDetail> crossSectionDetails)
        {
            if (crossSect == null || double.IsNaN(crossSect.sta) || crossSect.CrossSectSurf == null || crossSect.CrossSectSurf.Length == 0)
                return null;

            var crossSection = new CrossSection
            {
                Name = crossSect.name,
                Description = crossSect.name,
                DateTime = DateTime.Now
            };
            crossSection.Components.AddRange(CreateCrossSectionComponents(crossSect.CrossSectSurf, crossSectionDetails));
            if (crossSection.Components.Count == 0)
                return null;

            // A cross-section whose station cannot be placed on the alignment is dropped.
#if OTHER_DOMAIN_VERSION
            if (!crossSection.AssignCrossSectionTo(alignment, alignment, horizontalAlignmentPartitions, crossSect.sta.ToDistance(LinearUnit), null))
                return null;
#endif

            EnsureUniqueCrossSectionComponentTemplate(crossSection);
            return crossSection;
        }

        private IEnumerable<ICrossSectionComponent> CreateCrossSectionComponents(IEnumerable<CrossSectSurf> crossSectSurfCollection, ICollection<CrossSectionDetail> crossSectionDetails)
        {
            List<ICrossSectionComponent> crossSectionComponents = new List<ICrossSectionComponent>();
            var designCrossSectionDict = new Dictionary<string, DesignCrossSection>();
            var crossSectSurfDict = new Dictionary<string, IdentitySet<CrossSectSurf>>();

            var ignoredCrossSectSurf = new IdentitySet<CrossSectSurf>();
            foreach (var crossSectSurf in crossSectSurfCollection)
            {
                if (string.IsNullOrEmpty(crossSectSurf?.name) || crossSectSurf.PntList2D == null || crossSectSurf.PntList2D.Length == 0)
                    continue;

                // Surfaces in the existing state are not design data and are skipped here and in
                // the second pass.
                if (crossSectSurf.stateSpecified && crossSectSurf.state == stateType.existing)
                    continue;

                var crossSectSurfSet = crossSectSurfDict.GetOrAdd(crossSectSurf.name, _ => new IdentitySet<CrossSectSurf>());
                if (crossSectSurf.Feature != null)
                {
                    // Any earlier surface with this name that has an IgnoreBackslope feature is
                    // dropped once another surface of that name arrives with features, so the
                    // later one replaces it and it is skipped in the second pass.
#if OTHER_DOMAIN_VERSION
                    List<CrossSectSurf> ignoredItems = crossSectSurfSet.Where(e => e.Feature != null && e.Feature.Any(f => f.Tagname == Tags.IgnoreBackslope)).ToList();
#endif
#if OTHER_DOMAIN_VERSION
                    crossSectSurfSet.RemoveRange(ignoredItems);
#endif
#if OTHER_DOMAIN_VERSION
                    ignoredCrossSectSurf.AddRange(ignoredItems);
#endif
                }

                crossSectSurfSet.Add(crossSectSurf);
            }

            // A second pass is needed because a surface can only be known as ignored after every
            // later surface with the same name has been seen in the first pass.
            foreach (var crossSectSurf in crossSectSurfCollection.Where(e => !ignoredCrossSectSurf.Contains(e)))
            {
                if (string.IsNullOrEmpty(crossSectSurf?.name) || crossSectSurf.PntList2D == null || crossSectSurf.PntList2D.Length == 0)
                    continue;

                if (crossSectSurf.stateSpecified && crossSectSurf.state == stateType.existing)
                    continue;

#if OTHER_DOMAIN_VERSION
                Feature landXmlFeature = crossSectSurf.Feature?.FirstOrDefault(item => item.Tagname == Tags.CrossSectionSurfaceProfileNameMapping);
#endif
#if OTHER_DOMAIN_VERSION
                Dictionary<string, string> attributes = landXmlFeature?.ToDictionary(autoConvertToDesignData: false);
#endif

#if OTHER_DOMAIN_VERSION
                if (attributes != null)
                    crossSectionDetails.Add(CreateCrossSectionDetail(crossSectSurf.name, attributes));
#endif

                string name = null;
                if (crossSectSurf.Feature != null)
                {
#if OTHER_DOMAIN_VERSION
                    name = crossSectSurf.Feature.FirstOrDefault(item => item.Tagname == nameof(Attributes.Name))?.Value;
#endif
                    if (name == null)
                    {
                        Alrinor.Sprout.Data.LandXml.V10.Feature landXmlCrossSectionFeature = crossSectSurf.Feature.FirstOrDefault();
                        // Without a Name feature, the name is built from the first feature's
                        // non-empty values that are not boolean strings, joined by a minus sign,
                        // e.g. "Lane" and "Left" give "Lane−Left".
#if OTHER_DOMAIN_VERSION
                        List<string> values = landXmlCrossSectionFeature?.Items?.Where(item => !string.IsNullOrEmpty(item.Value) && item.Value != bool.TrueString && item.Value != bool.FalseString).Select(item => item.Value).ToList();
#endif
#if OTHER_DOMAIN_VERSION
                        if (values != null)
                            name = values.Count == 1 ? values[0] : string.Join(TextSymbol.MinusSign.ToWideString(), values);
#endif
                    }
                }

                // Surfaces sharing a name merge into one design cross-section, each adding its own
                // detail, and become a single component.
                var designCrossSection = designCrossSectionDict.GetOrAdd(crossSectSurf.name, _ => new DesignCrossSection());
                var designCrossSectionDetail = new DesignCrossSectionDetail();
                // Only the first 2D point list of a surface is used.
                foreach (var crossSectionConstructionPoint in CreateCrossSectionConstructionPoints(crossSectSurf.PntList2D.FirstOrDefault(), name))
                {
                    designCrossSectionDetail.TryAdd(crossSectionConstructionPoint);
                }

                designCrossSection.TryAdd(designCrossSectionDetail);
            }

#if OTHER_DOMAIN_VERSION
            crossSectionComponents.AddRange(CreateCrossSectionComponents(designCrossSectionDict));
#endif
            return crossSectionComponents;
        }

        private List<CrossSectionGroup> CreateCrossSectionGroups(IEnumerable<CrossSects> crossSectsCollection, IAlignment alignment)
        {
            var crossSectionGroups = new List<CrossSectionGroup>();
            foreach (CrossSects crossSects in crossSectsCollection)
            {
                var crossSections = CreateCrossSections(crossSects, alignment);
                // Groups without any valid cross-section are not created.
                if (crossSections == null || crossSections.Count <= 0)
                    continue;

                var crossSectionGroup = new CrossSectionGroup
                {
                    Name = crossSects.name,
                    Description = crossSects.desc
                };
                crossSectionGroup.CrossSections.AddRange(crossSections);
                crossSectionGroups.Add(crossSectionGroup);
            }

            return crossSectionGroups;
        }

        private List<CrossSection> CreateCrossSections(CrossSects crossSects, IAlignment alignment)
        {
            if (crossSects.CrossSect == null || crossSects.CrossSect.Length == 0)
                return null;

            // Partitions are computed once per group and shared by all its cross-sections.
            var horizontalAlignmentPartitions = alignment.Horizontal.Partition().ToList();
            CrossSection precedingCrossSection = null;
            var crossSections = new List<CrossSection>();
            foreach (var item in crossSects.CrossSect)
            {
                var crossSectionDetails = new List<CrossSectionDetail>();
                var crossSection = CreateCrossSection(item, alignment, horizontalAlignmentPartitions, crossSectionDetails);
                if (crossSection != null)
                {
                    crossSections.Add(crossSection);
                    // Connections link this cross-section to the one before it, using the details
                    // gathered while creating its components.
                    CreateCrossSectionPointConnections(crossSectionDetails, crossSection, precedingCrossSection);
                }

                // A failed cross-section resets the predecessor to null, so the next one is not
                // connected across the gap.
                precedingCrossSection = crossSection;
            }

            return crossSections;
        }

        #endregion
    }
}
