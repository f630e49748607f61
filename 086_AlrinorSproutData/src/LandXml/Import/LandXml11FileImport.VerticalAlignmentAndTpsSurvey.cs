using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class LandXml11FileImport : LandXmlFileImport
  {
    #region Private methods

#if OTHER_DOMAIN_VERSION
    private IVerticalAlignment CreateVerticalAlignment(ProfAlign profAlign)
    {
      // A profile with no items yields no alignment rather than an empty one.
      if (profAlign?.Items == null || profAlign.Items.Length == 0)
      {
        return null;
      }

      var segments = new List<IVerticalCurveSegment>();

      // NaN marks that no segment has been added yet, so the first item has no previous end point
      // to join.
      var currentEndElevation = double.NaN;
      var currentEndStation = double.NaN;

      for (int i = 0; i < profAlign.Items.Length; i++)
      {
        switch (profAlign.Items[i])
        {
          case PVI pvi:
            {
              // Station and elevation are carried by ref across items so each segment starts where
              // the previous one ended.
#if OTHER_DOMAIN_VERSION
              AddVerticalLineSegment(pvi.Text.ParseCsvLine(), segments, ref currentEndStation, ref currentEndElevation);
#endif
              break;
            }
          case CircCurve circCurve:
            {
              // A curve whose PVI cannot be parsed is skipped and leaves the running end point
              // unchanged.
#if OTHER_DOMAIN_VERSION
              if (TryParsePointOfVerticalIntersectionValue(circCurve.PVI?.Text.ParseCsvLine(),
                                                            out var pviStation,
                                                            out var pviElevation))
              {
                // The element after this curve is passed so the segment can be closed against what
                // follows; the last item gets null.
                AddVerticalArcSegment(circCurve.length.ToDistance(LinearUnit),
                                      circCurve.radius.ToDistance(LinearUnit),
                                      pviStation,
                                      pviElevation,
                                      profAlign.Items.Length > i + 1 ? profAlign.Items[i + 1] : null,
                                      segments,
                                      ref currentEndStation,
                                      ref currentEndElevation);
              }
#endif

              break;
            }
          case ParaCurve paraCurve:
            {
#if OTHER_DOMAIN_VERSION
              if (TryParsePointOfVerticalIntersectionValue(paraCurve.PVI?.Text.ParseCsvLine(),
                                                            out var pviStation,
                                                            out var pviElevation))
              {
                AddVerticalParabolicArcSegment(paraCurve.length.ToDistance(LinearUnit),
                                               pviStation,
                                               pviElevation,
                                               profAlign.Items.Length > i + 1 ? profAlign.Items[i + 1] : null,
                                               segments,
                                               ref currentEndStation,
                                               ref currentEndElevation);
              }
#endif

              break;
            }
          case UnsymParaCurve unsymParaCurve:
            {
              // Unlike the other curve types, the PVI text is read straight from the element, not
              // from a child PVI node.
              if (TryParsePointOfVerticalIntersectionValue(unsymParaCurve.Text, out var pviStation, out var pviElevation))
              {
                // The extra lengthIn value is passed for the incoming side, which may differ from
                // half the total length.
#if OTHER_DOMAIN_VERSION
                AddVerticalParabolicArcSegment(unsymParaCurve.length.ParseDouble(LinearUnit),
                                               unsymParaCurve.lengthIn.ToDistance(LinearUnit),
                                               pviStation,
                                               pviElevation,
                                               profAlign.Items.Length > i + 1 ? profAlign.Items[i + 1] : null,
                                               segments,
                                               ref currentEndStation,
                                               ref currentEndElevation);
#endif
              }

              break;
            }
          // Item types other than PVI and the three curve types add no segment.
          default:
            break;
        }
      }

      // When no static flag is given, the alignment is treated as working.
#if OTHER_DOMAIN_VERSION
      return CreateVerticalAlignment(profAlign.name,
                                     profAlign.desc,
                                     profAlign.staticSpecified
                                       ? profAlign.@static.ToAlignmentState()
                                       : AlignmentState.Working,
                                     segments);
#endif
    }
#endif

    /// <summary>
    /// Takes object so it can be passed where an untyped group is expected; any other type throws
    /// on the cast.
    /// </summary>
    private static string DetermineSetupID(object observationGroup)
    {
      var group = (ObservationGroup)observationGroup;

      //determine Setup Identifier of the group, else of backsight, reduced or first raw Observation
      string setUpId = group.setupID;

      if (!string.IsNullOrEmpty(setUpId))
      {
        return setUpId;
      }

      // Fallback order is group, then first backsight, then first reduced observation, then the
      // first raw observation with an ID. A missing backsight or reduced observation is passed
      // over and the search goes on.
      var backSight = group.Items.OfType<Backsight>().FirstOrDefault();

      if (backSight != null)
      {
        setUpId = backSight.setupID;
      }

      if (!string.IsNullOrEmpty(setUpId))
      {
        return setUpId;
      }

      var reducedObservation = group.Items.OfType<ReducedObservation>().FirstOrDefault();

      if (reducedObservation != null)
      {
        setUpId = reducedObservation.setupID;
      }

      if (!string.IsNullOrEmpty(setUpId))
      {
        return setUpId;
      }

      using (var ro = group.Items.OfType<RawObservation>().GetEnumerator())
      {
        // Stops at the first raw observation with a non-empty setup ID.
        while (ro.MoveNext() && string.IsNullOrEmpty(setUpId))
        {
          setUpId = ro.Current.setupID;
        }
      }

      return setUpId;
    }

    private void CreateTPSSurvey()
    {
      //handle each survey element
#if OTHER_DOMAIN_VERSION
      foreach (var survey in rawLandXml.Items.OfType<Survey>().Where(TypmiviLorPredicate))
      {
        ProcessTPSInstrumentSetups(survey, GetOrCreateTPSInstrumentDetails(survey));

        // Only groups holding raw observations are processed; others are ignored.
        foreach (var obsGroups in survey.Items.OfType<ObservationGroup>().Where(ObsGroups =>
                   ObsGroups.Items.OfType<RawObservation>().Any()))
        {
          string instrumentSetupId = DetermineSetupID(obsGroups);

          // Groups without any setup ID cannot be tied to a setup and are skipped.
          if (string.IsNullOrEmpty(instrumentSetupId))
          {
            continue;
          }

          TPSInstrumentSetup instrumentSetup = null;

          // Observations are added only when both a setup and its instrument details exist for the
          // ID.
          if (TPSInstrumentSetups.TryGetValue(instrumentSetupId, out instrumentSetup))
          {
            if (TPSInstrumentDetails.TryGetValue(instrumentSetupId, out var tpsTraverseStationPropertyValue))
            {
              ProcessObservationGroup(obsGroups, instrumentSetup, tpsTraverseStationPropertyValue);
              // Runs after each group so the setup reflects the observations just added.
              instrumentSetup.UpdateObservations();
            }
          }
        }

        // Features without an ID are not turned into traverse applications.
        var features = survey.Items.OfType<Feature>().Where(Feature => Feature.Id != null).ToList();

        //predefined tps traverse
        TPSTraverseApplications.AddRangeChecked(features.Select(CreateTPSTraverseApplication).WhereNotNull());
      }
#endif
    }

#if OTHER_DOMAIN_VERSION
    private TPSTraverseApplication CreateTPSTraverseApplication(Feature featureTraverse)
    {
      if (featureTraverse == null)
      {
        return null;
      }

      var tpsTraverseApplication = new TPSTraverseApplication();
      // Codes from the feature are applied first, then those of its AvgHARollAdjust child.
      ProcessTPSTraverseCodes(tpsTraverseApplication, featureTraverse.ToDictionary());
#if OTHER_DOMAIN_VERSION
      ProcessTPSTraverseCodes(tpsTraverseApplication,
                              featureTraverse.Children.FirstOrDefault(Child => Child.Code == Codes.AvgHARollAdjust)
                                .ToDictionary());
#endif

#if OTHER_DOMAIN_VERSION
      var tpsControlPoints =
        GetTPSTraverseControlPoints(featureTraverse.Children.FirstOrDefault(Child =>
                                      Child.Code == Codes.TPSTraverseControlPointMarks));
#endif

      //handle tps traverse applications
#if OTHER_DOMAIN_VERSION
      return ProcessTPSTraverseStations(tpsTraverseApplication,
                                        featureTraverse.Children.FirstOrDefault(Child =>
                                          Child.Code == Codes.TPSTraverseStations),
                                        tpsControlPoints)
        ? tpsTraverseApplication
        : null;
#endif
    }
#endif

    #endregion
  }
}
