/*
 * Builds the label and description pairs shown for GNSS tracks, horizontal alignments and their
 * segments, IFC objects and image groups, and picks an icon key for comparison map references. The
 * GNSS track builder reads intervals and instrument setups from the shared queryCache. It records
 * each technical point and setup that its label is built from in a StringIdSet, which goes out
 * with the representation as its dependencies. The other builders set only the representation and
 * leave the dependencies unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Properties;

namespace Alrinor.Sprout.Workspace
{
    public sealed partial class EntityRepresentationProvider
    {


        /// <summary>
        /// Chooses the label by interval count: exactly one interval is labelled by its occupation
        /// kind, and any other count takes the network path. An empty set also takes the network
        /// path, where no interval starts in the infinite past, so the label falls back to the
        /// track's setup name or the unknown network text.
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetGNSSTrackRepresentation(IGNSSTrack gnssTrack)
        {
            // Only AddDependency and GetAbstractPointLabel receive this by ref, and they run only
            // when a technical point is found; on every other path the item returns with null
            // dependencies.
            StringIdSet stringIdSet = (StringIdSet)null;
            ISet<GNSSInterval> gnssIntervalSet = ((IDictionary<IGNSSTrack, ISet<GNSSInterval>>)this.queryCache.GNSSTrackToGNSSIntervals)[gnssTrack];
            string label;
            string description;
            if (gnssIntervalSet.Count == 1)
            {
                OccupationKind occupationKind = gnssIntervalSet.First<GNSSInterval>().Kind;
                if (occupationKind == OccupationKind.Static)
                {
                    ISet<GNSSInstrumentSetupEntity> instrumenSetups = ((IDictionary<IGNSSTrack, ISet<GNSSInstrumentSetupEntity>>)this.queryCache.GNSSTrackToGNSSInstrumentSetups)[gnssTrack];
                    // SingleOrDefault yields null for an empty set and throws if the track has
                    // more than one setup; the null-conditional covers a missing set.
                    GNSSInstrumentSetupEntity setupEntity = instrumenSetups?.SingleOrDefault<GNSSInstrumentSetupEntity>();
                    IGNSSVRSInfo gnssvrsInfo = setupEntity?.VRSInfo;
                    // A static occupation whose setup carries VRS info is described as a VRS rover
                    // setup; otherwise it gets the plain static description.
                    description = gnssvrsInfo == null ? Resources.GNSSIntervalLabel_Static : Resources.GNSSEntityLabel_VrsRoverSetup;
                    ITechnicalPoint technicalPoint = setupEntity?.TechnicalPoint;
                    if (technicalPoint != null)
                    {
                        // The point and its setup are recorded because the label text comes from
                        // the point.
                        AddDependency(ref stringIdSet, technicalPoint);
                        AddDependency(ref stringIdSet, setupEntity);
                        label = GetAbstractPointLabel((IAbstractPoint)technicalPoint, ref stringIdSet);
                    }
                    else
                        label = gnssTrack.SetupEntityName ?? Resources.GNSSIntervalLabel_Static;
                }
                else if (occupationKind == OccupationKind.Kinematic)
                {
                    label = gnssTrack.SetupEntityName ?? Resources.EntityLabel_Unknown;
                    description = Resources.GNSSIntervalLabel_Moving;
                }
                else
                {
                    // Occupation kinds other than static and kinematic fall back to the setup name
                    // or unknown, with the GPS description.
                    string setupEntityName = gnssTrack.SetupEntityName;
                    if (setupEntityName == null)
                        setupEntityName = Resources.EntityLabel_Unknown;
                    label = setupEntityName;
                    description = Resources.GNSSIntervalLabel_GPS;
                }
            }
            else
            {
                // Every multi-interval track gets the RTK network description; only the label
                // varies below.
                description = Resources.GnssTrackLabelFormat_RtkNetwork;
                // Sorting by start time makes FirstOrDefault and LastOrDefault below pick the
                // earliest and latest matching intervals.
                List<GNSSInterval> list = ((IEnumerable<GNSSInterval>)gnssIntervalSet).OrderBy<GNSSInterval, GPSTime>((Func<GNSSInterval, GPSTime>)(gnssInterval => gnssInterval.StartTime)).ToList<GNSSInterval>();
                System.Func<GNSSInterval, bool> func = (System.Func<GNSSInterval, bool>)(gnssInterval => gnssInterval.StartTime.IsInfinityPastTime);
                GNSSInterval gnssStaticInterval = list.FirstOrDefault<GNSSInterval>(func);
                // The second interval is searched only when the first was found, so when
                // gnssStaticInterval is null this is null too.
                GNSSInterval gnssKinematicInterval = gnssStaticInterval != null ? list.LastOrDefault<GNSSInterval>((Func<GNSSInterval, bool>)(gnssInterval => gnssInterval.StartTime.IsInfinityFutureTime)) : (GNSSInterval)null;
                if (gnssStaticInterval == null)
                {
                    label = gnssTrack.SetupEntityName ?? Resources.RtkNetworkTrackLabel_Unknown;
                }
                else if (gnssStaticInterval.IsIdentical(gnssKinematicInterval))
                {
                    GNSSInstrumentSetupEntity setupEntity = ((IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>>)this.queryCache.GNSSIntervalToGNSSInstrumentSetups)[(IGNSSInterval)gnssStaticInterval]?.SingleOrDefault<GNSSInstrumentSetupEntity>();
                    ITechnicalPoint technicalPoint = setupEntity?.TechnicalPoint;
                    if (technicalPoint != null)
                    {
                        AddDependency(ref stringIdSet, technicalPoint);
                        AddDependency(ref stringIdSet, setupEntity);
                        // For example, setup name "Base" and point label "P1" give "Base [P1]"; a
                        // null setup name is replaced by the unknown network text.
                        label = (gnssTrack.SetupEntityName ?? Resources.RtkNetworkTrackLabel_Unknown) + " [" + GetAbstractPointLabel((IAbstractPoint)technicalPoint, ref stringIdSet) + "]";
                    }
                    else
                        label = gnssTrack.SetupEntityName ?? Resources.MixedTrack;
                }
                else if (gnssKinematicInterval == null)
                {
                    label = gnssTrack.SetupEntityName ?? Resources.GnssTrackLabel_Unknown;
                }
                else
                {
                    // Each interval's setup is looked up separately, and each lookup has the same
                    // single-setup rule as above.
                    GNSSInstrumentSetupEntity setupEntity1 = ((IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>>)this.queryCache.GNSSIntervalToGNSSInstrumentSetups)[(IGNSSInterval)gnssStaticInterval]?.SingleOrDefault<GNSSInstrumentSetupEntity>();
                    ITechnicalPoint technicalPoint1 = setupEntity1?.TechnicalPoint;
                    GNSSInstrumentSetupEntity setupEntity2 = ((IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>>)this.queryCache.GNSSIntervalToGNSSInstrumentSetups)[(IGNSSInterval)gnssKinematicInterval]?.SingleOrDefault<GNSSInstrumentSetupEntity>();
                    ITechnicalPoint technicalPoint2 = setupEntity2?.TechnicalPoint;
                    // Both points must exist; if either is missing, no dependency is recorded and
                    // the label is just the name or unknown text.
                    if (technicalPoint1 != null && technicalPoint2 != null)
                    {
                        AddDependency(ref stringIdSet, technicalPoint1);
                        AddDependency(ref stringIdSet, setupEntity1);
                        AddDependency(ref stringIdSet, technicalPoint2);
                        AddDependency(ref stringIdSet, setupEntity2);
                        // The six parts join as name, " [", first point, " - ", second point, "]".
                        // For example, "Base", "P1" and "P2" give "Base [P1 - P2]".
                        string[] strArray = new string[6];
                        int index1 = 0;
                        string str1 = gnssTrack.SetupEntityName;
                        if (str1 == null)
                            str1 = Resources.MixedTrack;
                        strArray[index1] = str1;
                        strArray[1] = " [";
                        strArray[2] = GetAbstractPointLabel((IAbstractPoint)technicalPoint1, ref stringIdSet);
                        strArray[3] = " - ";
                        strArray[4] = GetAbstractPointLabel((IAbstractPoint)technicalPoint2, ref stringIdSet);
                        strArray[5] = "]";
                        label = string.Concat(strArray);
                    }
                    else
                        label = gnssTrack.SetupEntityName ?? Resources.RtkNetworkTrackLabel_Unknown;
                }
            }
            // The description chosen at the top of each branch pairs with the label, and the
            // dependency set goes with them, possibly still null.
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
                EntityRepresentation = new EntityRepresentation(label, description),
                EntityDependencies = stringIdSet
            };
        }

        /// <summary>
        /// A null or empty alignment name is shown as the missing alignment text; the description
        /// is the fixed alignment text.
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetHorizontalAlignmentRepresentation(
          IHorizontalAlignment horizontalAlignment)
        {
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
                EntityRepresentation = new EntityRepresentation(string.IsNullOrEmpty(horizontalAlignment.Name) ? Resources.MissingHorizontalAlignment : horizontalAlignment.Name, Resources.EntityDescription_HorizontalAlignment)
            };
        }

        /// <summary>
        /// The description is the segment's runtime type name, so it follows whatever concrete
        /// segment class is passed in.
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetHorizontalAlignmentSegmentRepresentation(
          IHorizontalAlignmentSegment horizontalAlignmentSegment)
        {
            // A null or empty result from the segment label helper is replaced by the unknown
            // segment text below.
            string labelForHorizontalAlignmentSegment = this.GetLabelForHorizontalAlignmentSegment(horizontalAlignmentSegment);
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
                EntityRepresentation = new EntityRepresentation(string.IsNullOrEmpty(labelForHorizontalAlignmentSegment) ? Resources.UnknownHorizontalAlignmentSegment : labelForHorizontalAlignmentSegment, horizontalAlignmentSegment.GetType().Name)
            };
        }

        /// <summary>
        /// Both the name and the fixed IFC description are set; no dependencies are recorded.
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetIfcObjectRepresentation(
          IIfcObject ifcObject)
        {
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
                EntityRepresentation = new EntityRepresentation(this.GetIfcObjectName(ifcObject), Resources.EntityDescription_IfcObject)
            };
        }

        /// <summary>
        /// The description is delegated to imageGroupService, so it can vary by group rather than
        /// being fixed text.
        /// </summary>
        private EntityRepresentationProvider.EntityRepresentationCacheItem GetImageGroupRepresentation(
          IImageGroup imageGroup)
        {
            return new EntityRepresentationProvider.EntityRepresentationCacheItem()
            {
                EntityRepresentation = new EntityRepresentation(this.GetImageGroupName(imageGroup), this.imageGroupService.GetImageGroupDescription(imageGroup))
            };
        }

        /// <summary>
        /// Maps a reference's kind to an icon key string. Some kinds share a key: height system and
        /// geoid share one, and prism and instrument setup share another.
        /// </summary>
        private string GetImageKeyForComparisonMapReference(
      IComparisonMapReference comparisonMapReference)
        {
            switch (comparisonMapReference.Kind)
            {
                case ComparisonMapReferenceKind.Time:
                    return "Time_16";
                case ComparisonMapReferenceKind.Distance:
                    return "Distance_16";
                case ComparisonMapReferenceKind.Temperature:
                    return "Temperature_16";
                case ComparisonMapReferenceKind.HeightSystem:
                case ComparisonMapReferenceKind.Geoid:
                    return "HeightSystem_16";
                case ComparisonMapReferenceKind.DesignSurface:
                    // Design surfaces are keyed by plane kind. For example, Slope gives
                    // "Circle_16"; None and any unlisted plane kind give "Time_16".
                    switch (comparisonMapReference.PlaneKind)
                    {
                        case ComparisonMapReferencePlaneKind.None:
                            return "Time_16";
                        case ComparisonMapReferencePlaneKind.Horizontal:
                            return "LinesAndArcs_16";
                        case ComparisonMapReferencePlaneKind.Slope:
                            return "Circle_16";
                        case ComparisonMapReferencePlaneKind.Sphere:
                            return "Graduation_16";
                        default:
                            return "Time_16";
                    }
                case ComparisonMapReferenceKind.Prism:
                case ComparisonMapReferenceKind.InstrumentSetup:
                    return "InstrumentSetup_16";
                case ComparisonMapReferenceKind.ImageRaster:
                    return "ImageDetailOverview_16";
                case ComparisonMapReferenceKind.Scanner:
                    return "EmbeddedScanner_16";

                // Any kind not listed above also gets "Time_16", so the method always returns a
                // key and never throws on an unknown kind.
                default:
                    return "Time_16";
            }
        }
    }
}
