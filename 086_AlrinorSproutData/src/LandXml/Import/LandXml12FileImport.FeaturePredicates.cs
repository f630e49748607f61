using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ExtendedDom = Alrinor.Sprout.Dom.Extended;
using LandXmlDom = Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal partial class LandXml12FileImport : LandXmlFileImport
  {
    /// <summary>
    ///   Checks if the survey has items and is not described as a project.
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    private bool IsProject(LandXmlDom.Survey s)
    {
      // A survey without items is rejected before the header is looked at, so a header alone never
      // makes it count.
      if (s.Items == null)
        return false;
      // With items but no header, the survey is accepted.
      if (s.SurveyHeader == null)
        return true;

      // This is an ordinal, case-sensitive match, so a header named "Project" or " project" is
      // still accepted; only the exact name "project" is rejected.
      return s.SurveyHeader.name != "project";
    }

    /// <summary>
    ///   Checks if the given object is parsed as a surface element
    /// </summary>
    /// <param name="f"></param>
    /// <returns></returns>
    internal bool IsSurface(LandXmlDom.Feature f)
    {
      return f.code == "infrastructure:ISurfaceElement";
    }

    /// <summary>
    ///   Checks if the given object is parsed as a survey feature element
    /// </summary>
    /// <param name="f"></param>
    /// <returns></returns>
    internal bool IsSurveyFeature(LandXmlDom.Feature f)
    {
      return f.code == "survey:SurveyFeature";
    }

    /// <summary>
    ///   Check if the given object is a surface child object (breaklines / boundaries)
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    internal bool IsSurfaceProperty(IRoadElement e)
    {
      return e.LocatedBy != null;
    }

    /// <summary>
    ///   Check if the given object is a road container (e.g. plan feature)
    ///   In Sprout it does not contain any direct data, but the list of other elements in the road definition.
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    internal bool IsRoadContainer(IRoadElement e)
    {
      return e.Components != null;
    }

    internal bool IsAlignments(LandXmlDom.Alignments s)
    {
      return s.Alignment != null;
    }

    /// <summary>
    ///   Gets the alignments from the project description.
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    internal IEnumerable<LandXmlDom.Alignment> GetAlignments(LandXmlDom.Alignments a)
    {
      return a.Alignment;
    }

    internal string GetFeatureId(IAlignment a)
    {
      return a.FeatureId;
    }

    /// <summary>
    /// This returns the same FeatureId as GetFeatureId.
    /// </summary>
    internal string GetRailPath(IAlignment a)
    {
      return a.FeatureId;
    }

    /// <summary>
    /// Each call returns a new empty list, so nothing is shared between calls with the same name.
    /// </summary>
    internal List<string> GetOrCreateRailPath(string a)
    {
      return new List<string>();
    }

    internal bool HasCurve(CurveInfo c)
    {
      return c.Curve != null;
    }

    internal bool HasCurveLength(CurveInfo c)
    {
      // The length must be strictly positive, so a zero-length curve counts as having no length.
      // The null check short-circuits before GetLength is called.
      return c.Curve != null && c.Curve.GetLength() > 0d;
    }

#if OTHER_DOMAIN_VERSION
    /// <summary>
    /// Check if a feature code is <see cref="LandXml.FeaturmiviLorFeature"/> or not.
    /// </summary>
    /// <param name="f">Feature object</param>
    /// <returns></returns>
    internal bool IsSrveyFeature(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return string.Equals(f.code, LandXml.FeaturmiviLorFeature);
#endif
    }
#endif

    internal IdentitySet<LandXmlDom.CrossSectSurf> GetOrCreateIgnoredCrossSetSurf(string name)
    {
      // Each call returns a new empty set, so items added to one result are not seen by the next
      // call.
      return new IdentitySet<LandXmlDom.CrossSectSurf>();
    }

#if OTHER_DOMAIN_VERSION
    internal bool IsPointInfo(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return string.Equals(f.code, LandXml.FeaturePointInfo);
#endif
    }
#endif

    /// <summary>
    /// Gets the code of the given <see cref="LandXmlDom.Feature"/>.
    /// </summary>
    /// <param name="t">Current <see cref="LandXmlDom.Feature"/>.</param>
    /// <returns>Code of the feature.</returns>
    internal string GetPType(LandXmlDom.Feature t)
    {
      return t.code;
    }

    /// <summary>
    /// Gets the value of the given <see cref="LandXmlDom.Feature"/>.
    /// </summary>
    /// <param name="t">Current <see cref="LandXmlDom.Feature"/>.</param>
    /// <returns>Value of the feature.</returns>
    internal string GetPName(LandXmlDom.Feature t)
    {
      return t.Value;
    }

    internal bool IsAlignmentPoint(LandXmlDom.Feature f)
    {
      // The code must exactly match one of the entries in VertexNames.
      return RoadRunnerFields.VertexNames.Contains(f.code);
    }

    /// <summary>
    ///   Checks if the property holds a non-empty value.
    /// </summary>
    /// <param name="e">Alignment name property</param>
    /// <returns>True if a value is stated.</returns>
    internal bool IsCrossSectAlignmentName(LandXmlDom.Property e)
    {
      // A null property is treated like an empty value, so both give false.
      var label = e == null ? null : e.value;
      return !string.IsNullOrEmpty(label);
    }

    /// <summary>
    /// Gets the name from <see cref="LandXmlDom.Property"/>
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    internal string GetDefaultAlignmentName( LandXmlDom.Property e )
    {
      return e.value;
    }

    /// <summary>
    ///   Gets or creates cross-section for the specified alignment name.
    /// </summary>
    /// <param name="name">Name of the alignment.</param>
    /// <returns>The cross-section of the alignment to the given name.</returns>
    internal DesignCrossSection GetOrCreateCrossSection(string name)
    {
      // Each call returns a new cross-section; the name is not used to look up an earlier one.
      return new DesignCrossSection();
    }

    /// <summary>
    ///   Checks if the design cross-section surface contains cross-section points.
    /// </summary>
    /// <param name="c"></param>
    /// <returns></returns>
    internal bool IsDesignCrossSectSurfOffsetElevation(LandXmlDom.DesignCrossSectSurf c)
    {
      return c.CrossSectPnt != null;
    }

    /// <summary>
    /// Gets or creates the cross-section for the given alignment name.
    /// </summary>
    /// <param name="name">The unique (guid) name of the alignment.</param>
    /// <returns>Cross-section for the alignment</returns>
    internal DesignCrossSection GetCrossSectionFeature(string name)
    {
      // Same as GetOrCreateCrossSection: a new cross-section each call, whatever the name.
      return new DesignCrossSection();
    }

    /// <summary>
    ///   Determines if the given land xml cross section point is of type offset and elevation.
    /// </summary>
    /// <param name="c"></param>
    /// <returns></returns>
    internal bool IsCrossSectPntOffsetElevation(LandXmlDom.CrossSectPnt c)
    {
      return c.dataFormat == LandXmlDom.dataFormatType.OffsetElevation;
    }

    internal bool IsAlignmentCrossSects(LandXmlDom.Alignment a)
    {
      // OfType throws ArgumentNullException when Items is null, so the alignment must already have
      // an item array.
      return a.Items.OfType<LandXmlDom.CrossSects>().Any();
    }

#if OTHER_DOMAIN_VERSION
    /// <summary>
    ///   Checks if the specified feature is an (upper) side slope
    /// </summary>
    /// <param name="f"></param>
    /// <returns></returns>
    internal bool IsUpperSideSlope(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return string.Equals(f.code, LandXml.FeatureUpperSideSlope);
#endif
    }
#endif

    internal bool IsAlignmentZone(LandXmlDom.Alignment a)
    {
      // Same test as IsAlignmentCrossSects; Items must not be null.
      return a.Items.OfType<LandXmlDom.CrossSects>().Any();
    }

    internal bool IsOrganizedAlignment(LandXmlDom.Alignment a)
    {
      // This is the negation of IsAlignmentZone, so every alignment with items is exactly one of
      // the two. Items must not be null.
      return !a.Items.OfType<LandXmlDom.CrossSects>().Any();
    }

    /// <summary>
    ///   Gets the surfaces from the survey's surfaces collection.
    /// </summary>
    /// <param name="s">The collection of the surfaces and the references.</param>
    /// <returns>The surfaces.</returns>
    internal IEnumerable<LandXmlDom.Surface> GetSurfaces(LandXmlDom.Surfaces s)
    {
      return s.Surface;
    }

    internal bool IsSourceData(LandXmlDom.SourceData src)
    {
      return src.Items != null;
    }

    internal IEnumerable<object> GetSurfaces(LandXmlDom.SourceData src)
    {
      return src.Items;
    }

    internal bool IsBreaklines(LandXmlDom.Breaklines b)
    {
      return b.Breakline != null;
    }

    /// <summary>
    /// Gets the breakline structures from the Land Xml object <see cref="LandXmlDom.Breaklines"/>.
    /// </summary>
    /// <param name="b"></param>
    /// <returns></returns>
    internal IEnumerable<LandXmlDom.Breakline> GetBreaklines(LandXmlDom.Breaklines b)
    {
      return b.Breakline;
    }

    internal List<IAlignment> GetOrCreatePlanFeature(string name)
    {
      // Each call returns a new empty list; the name does not select an existing plan feature.
      return new List<IAlignment>();
    }

    /// <summary>
    /// Returns the given list of <see cref="IAlignment"/>.
    /// </summary>
    /// <param name="t">List of <see cref="IAlignment"/>.</param>
    /// <returns>Sprout domain <see cref="IAlignment "/>.</returns>
    internal IEnumerable<IAlignment> CovertToSproutPlanFeature( List<IAlignment> t)
    {
      return t;
    }

    /// <summary>
    /// Get the reference or new create object for later reading <see cref="IAlignment"/>.
    /// </summary>
    /// <param name="name">Name of the <see cref="IAlignment"/>.</param>
    /// <returns><see cref="IAlignment"/>.</returns>
    internal IList<Alignment> GetOrCreateAlignmentObject(string name)
    {
      // Each call returns a new empty list, regardless of name.
      return new List<Alignment>();
    }

    /// <summary>Get the sprout object reference to read addition values.</summary>
    /// <param name="name">Name of the object.</param>
    /// <returns>Reference Sprout object.</returns>
    internal IList<Alignment> GetOrCreateGetReference(string name)
    {
      // Each call returns a new empty list, regardless of name.
      return new List<Alignment>();
    }

#if OTHER_DOMAIN_VERSION
    internal bool IsProjectSurveyFeature(LandXmlDom.Feature e)
    {
      // Same test as IsProjectFeature.
#if OTHER_DOMAIN_VERSION
      return string.Equals(e.code, LandXml.FeatureProject);
#endif
    }
#endif

#if OTHER_DOMAIN_VERSION
    internal bool IsProjectFeature(LandXmlDom.Feature e)
    {
#if OTHER_DOMAIN_VERSION
      return string.Equals(e.code, LandXml.FeatureProject);
#endif
    }
#endif

    internal bool IsSurvey(LandXmlDom.Survey s)
    {
      // Same rules as IsProject: no items gives false, no header gives true, and only the exact
      // header name "project" is rejected.
      if (s.Items == null)
        return false;
      if (s.SurveyHeader == null)
        return true;

      return s.SurveyHeader.name != "project";
    }

    internal bool IsObservationGroup(LandXmlDom.ObservationGroup g)
    {
      return g.Items != null;
    }

#if OTHER_DOMAIN_VERSION
    internal bool IsGenericPointFeature(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return string.Equals(f.code, LandXml.FeatureGenericPoint);
#endif
    }
#endif

#if OTHER_DOMAIN_VERSION
    internal bool IsAdditionalNameProperty(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return string.Equals(f.code, LandXml.FeatureAdditionalName);
#endif
    }
#endif

#if OTHER_DOMAIN_VERSION
    internal bool IsGenericAlignmentFeature(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return string.Equals(f.code, LandXml.FeatureGenericAlignment);
#endif
    }
#endif

#if OTHER_DOMAIN_VERSION
    internal bool IsTechnicalPointFeature(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return f.code == LandXml.FeatureTechnicalPoint;
#endif
    }
#endif

#if OTHER_DOMAIN_VERSION
    internal bool IsControlPointFeature(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return f.code == LandXml.FeatureControlPoint;
#endif
    }
#endif

#if OTHER_DOMAIN_VERSION
    internal bool IsMeasuredPointFeature(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return f.code == LandXml.FeatureMeasuredPoint;
#endif
    }
#endif

    internal bool IsValidTechnicalPoint(KeyValuePair<string, TechnicalPoint> kv)
    {
      // Both a null or empty key and a null point reject the entry.
      return !string.IsNullOrEmpty(kv.Key) && kv.Value != null;
    }

    /// <summary>
    ///   Checks if the reduced observation has a target point.
    /// </summary>
    /// <param name="ro"></param>
    internal bool IsReducedObservation(LandXmlDom.ReducedObservation ro)
    {
      // A null observation returns false instead of throwing, because of the null-conditional
      // access.
      return ro?.TargetPoint != null;
    }

    /// <summary>
    ///   Checks if the purpose of the raw observation is specified.
    /// </summary>
    /// <param name="rawObservation"></param>
    /// <returns></returns>
    internal bool IsSupplemented(LandXmlDom.RawObservation rawObservation)
    {
      // Following the XmlSerializer Specified pattern, purpose only holds a read value when this
      // flag is true.
      return rawObservation.purposeSpecified;
    }

    /// <summary>
    ///   Checks if the specified raw observation is a foresight.
    /// </summary>
    /// <param name="rawObservation"></param>
    /// <returns></returns>
    internal bool IsForesight(LandXmlDom.RawObservation rawObservation)
    {
      // When purposeSpecified is false, purpose keeps its default value, so check IsSupplemented
      // first.
      return rawObservation.purpose == LandXmlDom.purposeType.foresight;
    }

    internal bool IsStn(LandXmlDom.Feature f)
    {
      return f.code == "Stn";
    }

#if OTHER_DOMAIN_VERSION
    internal bool IsSystemInfo(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return f.code == LandXml.CODE_SYSTEM_INFO;
#endif
    }
#endif

    internal bool IsInstrumentSetup(LandXmlDom.InstrumentSetup s)
    {
      return s.Items != null;
    }

    internal bool IsMeasurementAvailable(LandXmlDom.ObservationGroup g)
    {
      return g.Items != null;
    }

    internal bool IsMeasurementAvailable(ITPSSetupObservation observation)
    {
      // A measurement whose DateTime is still DateTime.MinValue is treated as not available, the
      // same as a missing measurement.
      return observation.Measurement != null && observation.Measurement.DateTime != DateTime.MinValue;
    }

    internal bool IsTargetHeight(LandXmlDom.TargetSetup s)
    {
      // A null or empty id gives false.
      return !string.IsNullOrEmpty(s.id);
    }

    internal bool IsHoPointProperty(LandXmlDom.Property p)
    {
      return p.label == "HeightOfTarget";
    }

#if OTHER_DOMAIN_VERSION
    internal bool IsAlignmentFeature(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return f.code == LandXml.FeatureAlignment;
#endif
    }
#endif

    internal bool IsSurveyWithItems(LandXmlDom.Survey s)
    {
      return s.Items != null;
    }

    internal bool IsCgPoints(LandXmlDom.CgPoints p)
    {
      return p.CgPoint != null;
    }

    internal bool IsValidCgPoint(LandXmlDom.CgPoint p)
    {
      // Points with a null or empty name are rejected.
      return !string.IsNullOrEmpty(p.name);
    }

#if OTHER_DOMAIN_VERSION
    internal bool IsBlockProperty(LandXmlDom.Feature f)
    {
#if OTHER_DOMAIN_VERSION
      return f.code == LandXml.FeatureBlock;
#endif
    }
#endif

#if OTHER_DOMAIN_VERSION
    internal bool IsAttributeProperty(LandXmlDom.Feature f)
    {
      // Unlike the string.Equals checks, this calls Equals on code, so a feature with a null code
      // throws NullReferenceException.
#if OTHER_DOMAIN_VERSION
      return f.code.Equals(LandXml.FeatureAttribute);
#endif
    }
#endif

    internal bool IsCodeUnique(LandXmlDom.CgPoint p)
    {
      // Only checks that a code is stated; it does not compare it with other points.
      return !string.IsNullOrEmpty(p.code);
    }

#if OTHER_DOMAIN_VERSION
    internal ICode GetOrCreateCode(LandXmlDom.CgPoint p)
    {
      // The description is passed on together with the code.
#if OTHER_DOMAIN_VERSION
      return CreatePointCode(p.code, p.desc);
#endif
    }
#endif

    internal bool IsFacilityPartOfSurface(FacilityPart fp, Alrinor.Sprout.Dom.Features.Surface s)
    {
      // The names are compared case-insensitively with the invariant culture, so "Road1" matches
      // "ROAD1".
      return string.Equals(fp.Name, s.FeatureId, StringComparison.InvariantCultureIgnoreCase);
    }

#if OTHER_DOMAIN_VERSION
    internal IEnumerable<IPoint3> ParseBoundaryPoints(LandXmlDom.Boundary boundary)
    {
      // Only PntList2D is read as 2D and gets NaN elevations; every other choice goes to the 3D
      // parser. Item is cast to string, so a non-string item throws InvalidCastException.
#if OTHER_DOMAIN_VERSION
      return boundary.ItemElementName == LandXmlDom.ItemChoiceType.PntList2D
        ? ParsePntList2D((string)boundary.Item, double.NaN)
        : ParsePntList3D((string)boundary.Item);
#endif
    }
#endif

#if OTHER_DOMAIN_VERSION
    internal IEnumerable<IPoint3> ParseBreaklinePoints(LandXmlDom.Breakline breakline)
    {
      // Same rule as for boundaries: 2D lists get NaN elevations and anything else is parsed as
      // 3D.
#if OTHER_DOMAIN_VERSION
      return breakline.ItemElementName == LandXmlDom.ItemChoiceType.PntList2D
        ? ParsePntList2D((string)breakline.Item, double.NaN)
        : ParsePntList3D((string)breakline.Item);
#endif
    }
#endif

    internal void CreateAlignmentsInfrastructure(DataContext context, int totalNumberOfAlignments, LandXmlDom.Alignments a)
    {
      CreateInfrastructure(context, totalNumberOfAlignments, a);
    }

    internal bool IsNotIgnored(IdentitySet<LandXmlDom.CrossSectSurf> ignoredCrossSectSurf, LandXmlDom.CrossSectSurf c)
    {
      // Returns true when c is not in the given set; the set must not be null.
      return !ignoredCrossSectSurf.Contains(c);
    }
  }
}
