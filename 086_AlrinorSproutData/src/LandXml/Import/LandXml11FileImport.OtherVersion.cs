/*
 * Imports a LandXML 1.1 survey into the domain model. It covers GNSS vectors and positions with
 * their quality and covariances, TPS observations with instrument data and resolved targets,
 * alignments with profiles and cant, and surfaces. ImportObservations sets the order: features
 * first, then alignment groups and their vertical elements, then repairs for missing PVIs and
 * alignment points, then the surfaces in SurfaceList, and finally the job properties. Many helpers
 * first rewrite raw V11 objects in place (setupID, Text, name and code, desc) so that later steps
 * read the rewritten values. The methods share Alignments, Alignments2, SurfaceList, Entries,
 * Points and PointCache, so the call order decides what each one finds there.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Pcl;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml11FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Fills an empty setupID in place from the enclosing observation group, so the setup
        /// lookup done later with the observation's own setupID can succeed. For example, an
        /// observation with setupID "" in a group with setupID "S1" ends up with "S1". A non-empty
        /// ID is kept, and a group with an empty ID leaves it empty.
        /// </summary>
        private static void DetermineSetupID(
          V11.ReducedObservation rawObservation,
          V11.ObservationGroup rawObservations)
        {
            rawObservation.setupID = string.IsNullOrEmpty(rawObservation.setupID) ? rawObservations.setupID : rawObservation.setupID;
        }

        /// <summary>
        /// Copies the GNSS covariance terms into the quality matrix by axis index (X=1, Y=2, Z=3):
        /// XY goes to Q12, XZ to Q13, YY to Q22, YZ to Q23 and ZZ to Q33. Each term is written only
        /// when its Specified flag is set; an absent term keeps whatever value the quality object
        /// already held.
        /// </summary>
        private static void ProcessGPSQualityInfoLevel2(
          IQuality quality,
          V11.GPSQCInfoLevel2 gpsQcInfoLevel)
        {
            if (gpsQcInfoLevel.covarianceXYSpecified)
                quality.Q12 = gpsQcInfoLevel.covarianceXY;
            if (gpsQcInfoLevel.covarianceXZSpecified)
                quality.Q13 = gpsQcInfoLevel.covarianceXZ;
            if (gpsQcInfoLevel.covarianceYYSpecified)
                quality.Q22 = gpsQcInfoLevel.covarianceYY;
            if (gpsQcInfoLevel.covarianceYZSpecified)
                quality.Q23 = gpsQcInfoLevel.covarianceYZ;
            // The early return is the same Specified test as above, only inverted, so any code
            // added after the Q33 assignment would be skipped whenever ZZ is absent.
            if (!gpsQcInfoLevel.covarianceZZSpecified)
                return;
            quality.Q33 = gpsQcInfoLevel.covarianceZZ;
        }

        /// <summary>
        /// Writes the WGS84 latitude, longitude and ellipsoidal height from the raw GPSPosition
        /// into the measurement's existing position, touching only the parts that position already
        /// has.
        /// </summary>
        private void ProcessGPSPosition(
          IGNSSMeasurement measurement,
          V11.GPSPosition gpsPosition)
        {
            IPosition position = measurement.Position;
            // pntRef becomes the position's Info only when the measurement is offline or computed
            // and its target setup is offline too. A null Target gives a null bool?, which
            // GetValueOrDefault turns into false, so no Info is written.
            bool isOffline1 = measurement.IsOffline() || measurement.IsComputed();
            bool? isOffline2 = measurement.Target?.IsOffline();
            bool valueOrDefault = isOffline2.GetValueOrDefault();
            if (isOffline1 && valueOrDefault && !string.IsNullOrEmpty(gpsPosition.pntRef))
                position.Info = gpsPosition.pntRef;
            // Horizontal values are overwritten only if the position already has XY; otherwise X,
            // Y and the CRS stay as they were.
            if (position.HasXY())
            {
                AngularUnit angularUnit = this.UserSettings.Units.AngleUnit;
                // A negative longitude on an offline measurement forces decimal degrees instead of
                // the user's angle unit when reading both coordinates.
                if (gpsPosition.wgsLongitude < 0.0 && measurement.IsOffline())
                    angularUnit = AngularUnit.DecimalDegree;
                // Y takes the latitude and X the longitude, each converted with the angle unit
                // chosen above.
                position.Y = gpsPosition.wgsLatitude.ToLatitude(angularUnit);
                position.X = gpsPosition.wgsLongitude.ToLongitude(angularUnit);
                // The CRS is replaced with WGS84 here. When XY was set, the height kind assigned
                // below lands on this WGS84 object; when XY was skipped, it lands on the
                // position's previous CRS.
                position.CRS = CoordinateReferenceSystem.WGS84;
            }
            if (!position.HasZ())
                return;
            position.Z = gpsPosition.wgsHeight;
            position.CRS.HeightKind = HeightKind.Ellipsoidal;
        }

        /// <summary>
        /// Same WGS84 transfer for a technical point. Here any negative longitude switches to
        /// decimal degrees with no offline check, and no Info is written.
        /// </summary>
        private void ProcessGPSPosition(
          TechnicalPoint technicalPoint,
          V11.GPSPosition gpsPosition)
        {
            IPosition position = technicalPoint.Position;
            if (position.HasXY())
            {
                AngularUnit angleUnit = this.UserSettings.Units.AngleUnit;
                if (gpsPosition.wgsLongitude < 0.0)
                    angleUnit = AngularUnit.DecimalDegree;
                position.Y = gpsPosition.wgsLatitude.ToLatitude(angleUnit);
                position.X = gpsPosition.wgsLongitude.ToLongitude(angleUnit);
                position.CRS = CoordinateReferenceSystem.WGS84;
            }
            if (!position.HasZ())
                return;
            position.Z = gpsPosition.wgsHeight;
            position.CRS.HeightKind = HeightKind.Ellipsoidal;
        }

        /// <summary>
        /// A null or empty Text leaves the measurement's Quality untouched; otherwise the parsed
        /// level 1 quality replaces the whole Quality object.
        /// </summary>
        private static void ProcessGPSQualityInfoLevel1(
          IGNSSMeasurement measurement,
          V11.GPSQCInfoLevel1 gpsQcInfoLevel1)
        {
            if (string.IsNullOrEmpty(gpsQcInfoLevel1.Text))
                return;
            measurement.Quality = ParseGPSQualityInfoLevel1(gpsQcInfoLevel1);
        }

        /// <summary>
        /// Sets the position kind from the solution type only when GPSSolnType is specified, then
        /// writes the covariances into whatever object measurement.Quality holds at that moment.
        /// </summary>
        private static void ProcessGPSQualityInfoLevel2(
          IGNSSMeasurement measurement,
          V11.GPSQCInfoLevel2 gpsQcInfoLevel2)
        {
            if (gpsQcInfoLevel2.GPSSolnTypeSpecified)
                measurement.PositionKind = ParseGPRSolutionType(gpsQcInfoLevel2.GPSSolnType);
            ProcessGPSQualityInfoLevel2(measurement.Quality, gpsQcInfoLevel2);
        }

        /// <summary>
        /// Turns a raw GPSVector into a baseline measurement: deltas copied, setup A as Source,
        /// setup B as Target, plus DOP, times, satellites and quality. Both setup IDs must be
        /// non-empty; otherwise the measurement is left entirely unchanged.
        /// </summary>
        private void ProcessGNSSVectorObservation(
          IGNSSMeasurement measurement,
          V11.GPSVector gpsVector)
        {
            if (string.IsNullOrEmpty(gpsVector.setupID_A) || string.IsNullOrEmpty(gpsVector.setupID_B))
                return;
            // The target technical point is the one the point cache returns for
            // TargetPoint.pntRef.
            measurement.TechnicalPoint = PointCache.GetPointByTechnicalPointID(gpsVector.TargetPoint.pntRef);
            measurement.DX = gpsVector.dX;
            measurement.DY = gpsVector.dY;
            measurement.DZ = gpsVector.dZ;
            measurement.Source = GetSetupByID(gpsVector.setupID_A);
            measurement.Target = GetSetupByID(gpsVector.setupID_B);
            measurement.DOP = CreateGNSSDOP(gpsVector);
            // Duration is computed only when both times exist, and an end time without a start
            // time is ignored. For example, start 10:00:00 and end 10:05:30 give a duration of 5
            // min 30 s.
            if (gpsVector.startTimeSpecified)
            {
                measurement.DateTime = gpsVector.startTime;
                if (gpsVector.endTimeSpecified)
                    measurement.Duration = gpsVector.endTime - gpsVector.startTime;
            }
            // The occupation start prefers the source setup's DateTime and falls back to the
            // vector's own start time when there is no source setup; the result is converted to
            // GPS time.
            measurement.StartOfOccupation = Conversion.DateTimeToGPSTime(measurement.Source?.DateTime ?? measurement.DateTime, 0.1);
            ProcessGNSSSatelliteInfo(measurement, gpsVector);
            // Order matters here. Level 1 may replace the Quality object, so level 2 must run
            // afterwards, or its solution type and covariances would go into an object that is
            // then discarded.
            ProcessGPSQualityInfoLevel1(measurement, gpsVector.GPSQCInfoLevel1);
            ProcessGPSQualityInfoLevel2(measurement, gpsVector.GPSQCInfoLevel2);
        }

        /// <summary>
        /// A null Alignment array means the group has no alignments and nothing is built.
        /// </summary>
        private void ProcessGeometries(V11.Alignments alignments)
        {
            if (alignments.Alignment == null)
                return;
            foreach (V11.Alignment alignment in alignments.Alignment)
                ProcessAlignment(alignments, alignment);
        }

        /// <summary>
        /// Surfaces without boundaries or without features are skipped. Every feature is cast to
        /// Feature1D, so a feature of another runtime type throws InvalidCastException here.
        /// </summary>
        private void ProcessGeometries(V11.Civil3DSurface.SurfaceType surface)
        {
            if (surface.Boundaries == null || surface.Feature == null || surface.Feature.Count <= 0)
                return;
            foreach (V11.Feature feature in surface.Feature)
                ProcessFeature((V11.Feature1D)feature, surface);
        }

        /// <summary>
        /// Replaces the curve's Text with the first string of its first double line; an empty
        /// result makes the index access throw.
        /// </summary>
        private static void ProcessParaCurve(V11.ParaCurve curve)
        {
            curve.Text = curve.GetFirstDoubleLineAsStringList_Text()[0];
        }

        private static void ProcessUnsymParaCurve(V11.UnsymParaCurve curve)
        {
            curve.Text = curve.GetFirstDoubleLineAsStringList_Text()[0];
        }

        /// <summary>
        /// Makes name and code identical. An empty name falls back to code and then to Text, and
        /// code is then overwritten with that name. Example: name "" and code "CP7" give both
        /// "CP7"; name "", code "" and Text "A" give both "A".
        /// </summary>
        private static void ProcessPointType(V11.PointType pointType)
        {
            pointType.name = string.IsNullOrEmpty(pointType.name) ? (string.IsNullOrEmpty(pointType.code) ? pointType.Text : pointType.code) : pointType.name;
            pointType.code = pointType.name;
        }

        /// <summary>
        /// Rebuilds alignment geometry from a raw alignment's features. Polylines with at least two
        /// points are collected and sorted by size, and an existing alignment with matching
        /// endpoints is reused or a new one created. Each polyline is then assigned to that
        /// alignment, to a same-named alignment in Alignments2 with the same endpoints, or split
        /// off into newly created alignments.
        /// </summary>
        private void ProcessAlignment(
          V11.Alignments alignmentCollection,
          V11.Alignment alignment)
        {
            if (alignment.Feature == null || alignment.Feature.Count <= 0)
                return;
            List<IList<IPoint3>> source = new List<IList<IPoint3>>();
            foreach (V11.Feature1D feature1d in alignment.Feature)
            {
                // Each feature inherits the collection's description before its points are read.
                feature1d.desc = alignmentCollection.desc;
                IList<IPoint3> pointsFromGeometry = GetPoints3FromGeometry(feature1d);
                if (pointsFromGeometry != null && pointsFromGeometry.Count >= 2)
                    source.Add(pointsFromGeometry);
            }
            // num is the number of usable polylines; a raw alignment with none changes nothing.
            int num = source.Count<IList<IPoint3>>();
            if (num < 1)
                return;
            // Sorted by ascending point count, so two-point segments come first and the longest
            // polyline is the one treated as last in the loop below. List.Sort is not stable, so
            // polylines of equal length may come in any order.
            source.Sort((Comparison<IList<IPoint3>>)((a, b) => a.Count - b.Count));
            IAlignment alignment1 = (IAlignment)null;
            // Looks for an existing alignment with geometry whose start and end points equal those
            // of every collected polyline; one mismatching polyline rules that candidate out. The
            // first full match is reused.
            foreach (IAlignment current in Alignments)
            {
                if (current.HasGeometry())
                {
                    bool flag = true;
                    foreach (IList<IPoint3> source1 in source)
                    {
                        ICurve geometry = current.GetGeometry();
                        IPoint3 start = source1.First<IPoint3>();
                        IPoint3 end = source1.Last<IPoint3>();
                        IPoint3 pointStart = ((Curve)geometry).GetStartPoint();
                        IPoint3 pointEnd = ((Curve)geometry).GetEndPoint();
                        if (!Point3.AreEqual(start, pointStart) || !Point3.AreEqual(end, pointEnd))
                        {
                            flag = false;
                            break;
                        }
                    }
                    if (flag)
                    {
                        alignment1 = current;
                        break;
                    }
                }
            }
            // With no match, a new 3D alignment is created from the raw element; a reused one has
            // its flags cleared.
            if (alignment1 == null)
                alignment1 = alignment.CreateAlignment3D(false);
            else
                ((Alignment)alignment1).AlignmentFlags = AlignmentFlags.None;
            IList<IAlignment> alignmentList;
            // Candidates are the alignments in Alignments2 that have geometry and the raw
            // alignment's name, ordered by control point count. ToLookup returns an empty group
            // for an unknown name, so alignment2 is null only when Alignments2 itself is empty.
            if (Alignments2.Count > 0)
            {
                List<IAlignment> alignments2 = Alignments2;
                Func<IAlignment, string> keySelector = (Func<IAlignment, string>)(x => x.Name);
                Func<IAlignment, bool> func1 = (Func<IAlignment, bool>)(x => x.HasGeometry());
                Func<IAlignment, int> func2 = (Func<IAlignment, int>)(x => ((Curve)x.GetGeometry()).ControlPoints.Count);

                alignmentList = alignments2.Where(func1).OrderBy(func2).ToLookup(keySelector)[alignment.name].ToList<IAlignment>();
            }
            else
                alignmentList = (IList<IAlignment>)null;
            IList<IAlignment> alignment2 = alignmentList;
            for (int index2 = 0; index2 < num; ++index2)
            {
                IList<IPoint3> source1 = source[index2];
                Curve3D shape = new Curve3D((ICollection<IPoint3>)source1);
                // A two-point segment goes to the first candidate with identical start and end
                // points. Without such a candidate, it overwrites the shape of the alignment
                // currently being built.
                if (source1.Count == 2)
                {
                    if (alignment2 != null)
                    {
                        IAlignment alignment3 = alignment2.FirstOrDefault<IAlignment>((Func<IAlignment, bool>)(x => Point3.AreEqual((IPoint3)shape.GetStartPoint(), (IPoint3)((Curve)x.GetGeometry()).GetStartPoint()) && Point3.AreEqual((IPoint3)shape.GetEndPoint(), (IPoint3)((Curve)x.GetGeometry()).GetEndPoint())));
                        if (alignment3 != null)
                        {
                            alignment3.Shape = (ICurve)shape;
                            continue;
                        }
                    }
                    alignment1.Shape = (ICurve)shape;
                }
                else
                {
                    // flag marks the last, longest polyline. The first polyline becomes the
                    // current alignment's shape; at the last one, when it is not also the first,
                    // the current alignment is taken out of Alignments2.
                    bool flag = index2 == num - 1;
                    if (index2 == 0)
                        alignment1.Shape = (ICurve)shape;
                    else if (flag)
                        Alignments2.Remove(alignment1);
                    IAlignment alignment3 = null;
                    // When candidates exist but none shares this polyline's endpoints, the current
                    // alignment's shape is cut instead of being replaced.
                    if (alignment2 != null && alignment2.Count<IAlignment>() > 0)
                    {
                        alignment3 = alignment2.FirstOrDefault<IAlignment>((Func<IAlignment, bool>)(x => Point3.AreEqual((IPoint3)shape.GetStartPoint(), (IPoint3)((Curve)x.GetGeometry()).GetStartPoint()) && Point3.AreEqual((IPoint3)shape.GetEndPoint(), (IPoint3)((Curve)x.GetGeometry()).GetEndPoint())));
                        if (alignment3 == null)
                        {
                            // num1 ends as the highest matching control point index. For the last
                            // polyline, a match is a point that starts some alignment in
                            // Alignments2; otherwise it is a point equal to this polyline's start
                            // or end. The shape is then cut to begin at num1, and with no match
                            // num1 stays 0 and nothing is cut.
                            int num1 = 0;
                            for (int index3 = 0; index3 < ((Curve)((Alignment3D)alignment1).Shape).ControlPoints.Count; ++index3)
                            {
                                IPoint3 controlPoint = ((Curve)((Alignment3D)alignment1).Shape).ControlPoints[index3];
                                if (flag)
                                {
                                    if (Alignments2.Any<IAlignment>((Func<IAlignment, bool>)(x => Point3.AreEqual((IPoint3)((Curve)x.GetGeometry()).ControlPoints[0], controlPoint))))
                                        num1 = index3;
                                }
                                else if (Point3.AreEqual((IPoint3)((Curve)((Alignment3D)alignment1).Shape).ControlPoints[index3], (IPoint3)shape.GetStartPoint()) || Point3.AreEqual((IPoint3)((Curve)((Alignment3D)alignment1).Shape).ControlPoints[index3], (IPoint3)shape.GetEndPoint()))
                                    num1 = index3;
                            }
                            ((Alignment)alignment1).Shape = (ICurve)new Curve3D((ICollection<IPoint3>)((IEnumerable<IPoint3>)((Curve)((Alignment3D)alignment1).Shape).ControlPoints).Skip<IPoint3>(num1).ToList<IPoint3>());
                            // If the cut leaves a single control point while handling the first
                            // polyline, the alignment is removed from Alignments2 and the whole
                            // method stops.
                            if (((Curve)((Alignment3D)alignment1).Shape).ControlPoints.Count == 1 && index2 == 0)
                            {
                                Alignments2.Remove(alignment1);
                                return;
                            }
                            // For any polyline but the last, a new alignment is split off with the
                            // same description and point code properties, taking the first num2
                            // points of the cut shape. It then becomes the current alignment for
                            // the next polyline. Example: 10 control points with num1 = 3 leave
                            // original points 3–9 after the cut, and num2 = 4 gives the new
                            // alignment original points 3–6. num1 = 0 gives num2 = 0, so its shape
                            // has no points.
                            if (!flag)
                            {
                                Alignment alignment4 = this.CreateAlignment((IDataSource)this.DataSource);
                                int num2 = num1 == 0 ? 0 : num1 + 1;
                                alignment4.DescriptionProperties = alignment1.DescriptionProperties;
                                alignment4.SurveyPointCodeProperties = alignment1.SurveyPointCodeProperties;
                                alignment4.DescriptionProperties = alignment1.DescriptionProperties;
                                alignment4.SurveyPointCodeProperties = alignment1.SurveyPointCodeProperties;
                                ((Alignment)alignment4).AlignmentFlags = AlignmentFlags.None;
                                ((Alignment3D)alignment4).Shape = (ICurve)new Curve3D((ICollection<IPoint3>)((IEnumerable<IPoint3>)((Curve)((Alignment3D)alignment1).Shape).ControlPoints).Take<IPoint3>(num2).ToList<IPoint3>());
                                alignment1 = alignment4;
                                continue;
                            }
                            // The last polyline stops here once the shape has been cut, without
                            // creating another alignment.
                            continue;
                        }
                    }
                    // At the last polyline, when there are no candidates or one shares its
                    // endpoints, the polyline becomes the shape of a fresh alignment, which takes
                    // over as the current one.
                    if (flag && (alignment2 == null || alignment2.Count<IAlignment>() == 0 || alignment3 != null))
                    {
                        Alignment alignment5 = this.CreateAlignment((IDataSource)this.DataSource);
                        alignment5.DescriptionProperties = alignment1.DescriptionProperties;
                        alignment5.SurveyPointCodeProperties = alignment1.SurveyPointCodeProperties;
                        alignment5.DescriptionProperties = alignment1.DescriptionProperties;
                        alignment5.SurveyPointCodeProperties = alignment1.SurveyPointCodeProperties;
                        ((Alignment)alignment5).AlignmentFlags = AlignmentFlags.None;
                        ((Alignment3D)alignment5).Shape = (ICurve)shape;
                        alignment1 = alignment5;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a surface to SurfaceList when the feature has a name and a code and yields at least
        /// two points, and no surface with the surface's name is already listed. That name check
        /// keeps one surface from being added once per feature.
        /// </summary>
        private void ProcessFeature(V11.Feature1D feature, V11.Civil3DSurface.SurfaceType surface)
        {
            if (string.IsNullOrEmpty(feature.name) || string.IsNullOrEmpty(feature.code) || SurfaceList.Any(x => x.Name == surface.name))
                return;
            IList<IPoint3> points3FromGeometry = GetPoints3FromGeometry(feature);
            if (points3FromGeometry == null || points3FromGeometry.Count < 2)
                return;
            SurfaceList.Add(surface.CreateSurface(DataSource));
        }

        /// <summary>
        /// Same Text rewrite as for curves: the PVI keeps only the first string of its first double
        /// line.
        /// </summary>
        private void ProcessPVI(V11.PVI pvi)
        {
            pvi.Text = pvi.GetFirstDoubleLineAsStringList_Text()[0];
        }

        /// <summary>
        /// Defaults an empty description to the name and maps the raw state, using Unknown when
        /// none is specified. The result of TrimAndAdd becomes the alignment's state. The
        /// IAlignment3D overload below does exactly the same for 3D alignments.
        /// </summary>
        private void ProcessProfAlign(IAlignment alignment, V11.ProfAlign rawAlignment)
        {
            rawAlignment.desc = string.IsNullOrEmpty(rawAlignment.desc) ? rawAlignment.name : rawAlignment.desc;
            AlignmentState alignmentState = !rawAlignment.stateSpecified ? AlignmentState.Unknown : ToAlignmentState(rawAlignment.state);
            alignment.State = TrimAndAdd(alignmentState);
        }

        private void ProcessProfAlign(IAlignment3D alignment, V11.ProfAlign rawAlignment)
        {
            rawAlignment.desc = string.IsNullOrEmpty(rawAlignment.desc) ? rawAlignment.name : rawAlignment.desc;
            AlignmentState alignmentState = !rawAlignment.stateSpecified ? AlignmentState.Unknown : ToAlignmentState(rawAlignment.state);
            alignment.State = TrimAndAdd(alignmentState);
        }

        /// <summary>
        /// Completes a reduced TPS observation. It resolves the measurement and its setup and
        /// attaches projection, instrument details and corrections. It then resolves the target
        /// point, derives a reflector height, or copies the slope distance.
        /// </summary>
        private void ProcessMeasureObservation(
          V11.ObservationGroup rawObservations,
          V11.ReducedObservation rawMeasure)
        {
            // Must run before the setup lookup below, since an observation without its own setupID
            // takes the group's.
            DetermineSetupID(rawMeasure, rawObservations);
            TPSMeasurement tpsMeasurement = GetTPSMeasurement(rawMeasure, GetSetupByID(rawMeasure.targetSetupID));
            ITPSInstrumentSetup setupByID = (ITPSInstrumentSetup)GetSetupByID(rawMeasure.setupID);
            // Nothing is attached if either the measurement or the setup cannot be resolved.
            if (tpsMeasurement == null || setupByID == null)
                return;
            setupByID.Projection = GetGPSProjection((V11.Survey)LandXmlWorkspace.Item);
            string targetSetupId = (string)null;
            bool afterReading = true;
            // The vertical distance is scaled once here by LengthFactorMetrepettyPrinterToMetre
            // and is used only for the reflector height further down.
            double verticalDistance = Conversion.ApplyFactor(rawMeasure.vertDistance, LengthFactorMetrepettyPrinterToMetre);
            // Each InstrumentDetails element is registered and then overwrites the measurement's
            // instrument info and correction, so with several instruments the last one in the
            // equipment list wins.
            foreach (V11.Equipment equipment in ((V11.Survey)LandXmlWorkspace.Item).Equipment)
            {
                if (equipment.Item is V11.InstrumentDetails)
                {
                    V11.InstrumentDetails rawMountingsInstrumentDetails = (V11.InstrumentDetails)equipment.Item;
                    AutoRegisterInstrument(rawMountingsInstrumentDetails);
                    TPSInstrumentInfo tpsInstrumentInfo = new TPSInstrumentInfo()
                    {
                        Name = rawMountingsInstrumentDetails.model,
                        Manufacturer = rawMountingsInstrumentDetails.manufacturer,
                        SerialNumber = rawMountingsInstrumentDetails.serialNumber,
                        Id = rawMountingsInstrumentDetails.id,
                        Type = rawMountingsInstrumentDetails.classification
                    };
                    if (rawMountingsInstrumentDetails.zenithAnglePrecisionSpecified)
                        tpsInstrumentInfo.VerticalAngleAccuracy = rawMountingsInstrumentDetails.zenithAnglePrecision.ToAngle(UserSettings.Units.AngleUnit);
                    if (rawMountingsInstrumentDetails.horizAnglePrecisionSpecified)
                        tpsInstrumentInfo.HorizontalAngleAccuracy = rawMountingsInstrumentDetails.horizAnglePrecision.ToAngle(UserSettings.Units.AngleUnit);
                    TPSCorrection tpsCorrection = TPSCorrection.Default;
                    // A calibration is built when at least one collimation is given; a missing one
                    // falls back to the matching angle accuracy from the instrument info.
                    if (rawMountingsInstrumentDetails.horizCollimationSpecified || rawMountingsInstrumentDetails.vertCollimationSpecified)
                    {
                        TPSCalibration hCalibration = new TPSCalibration();
                        hCalibration.HzCollimationError = rawMountingsInstrumentDetails.horizCollimationSpecified ? rawMountingsInstrumentDetails.horizCollimation : tpsInstrumentInfo.HorizontalAngleAccuracy;
                        hCalibration.VerticalIndexError = rawMountingsInstrumentDetails.vertCollimationSpecified ? rawMountingsInstrumentDetails.vertCollimation : tpsInstrumentInfo.VerticalAngleAccuracy;
                        TPSCalibration tpsCalibration = hCalibration;
                        tpsInstrumentInfo.Calibration = tpsCalibration;
                    }
                    // Refraction, environmental influences and the file creation date are applied
                    // only when the Corrections element has at least one item; otherwise the
                    // default correction is kept.
                    if (rawMountingsInstrumentDetails.Corrections != null && rawMountingsInstrumentDetails.Corrections.Items != null && rawMountingsInstrumentDetails.Corrections.Items.Length > 0)
                    {
                        if (rawMountingsInstrumentDetails.Corrections.refractionCoefficientSpecified)
                            tpsCorrection.RefractionCoefficient = rawMountingsInstrumentDetails.Corrections.refractionCoefficient;
                        tpsCorrection.Influences = environmentalCorrections;
                        tpsCorrection.Created = LandXmlWorkspace.FileHeader.DateTimeCreated;
                    }
                    tpsMeasurement.InstrumentInfo = tpsInstrumentInfo;
                    tpsMeasurement.Correction = tpsCorrection;
                }
            }
            // A target setup ID starting with "TH_" is remembered, and the measurement's target
            // technical point becomes the setup's target override.
            if (rawMeasure.targetSetupID != null && rawMeasure.targetSetupID.StartsWith("TH_"))
            {
                targetSetupId = rawMeasure.targetSetupID;
                setupByID.TargetPointOverride = tpsMeasurement.TargetTechnicalPoint();
            }
            // Non-reflector targets, and any target with a target setup, go on to target
            // resolution or a reflector height. A reflector without a target setup only gets its
            // raw slope distance copied.
            if (tpsMeasurement.TargetKind != TargetKind.Reflector || rawMeasure.targetSetupID != null)
            {
                // An observation whose target setup is its own setup and that has a target height
                // is handled by the else branch as a height measurement; all others resolve the
                // target point. The single & evaluates both operands.
                if (!(rawMeasure.setupID.Equals(rawMeasure.targetSetupID, StringComparison.Ordinal) & rawMeasure.targetHeightSpecified))
                {
                    try
                    {
                        TPSTarget target1 = (TPSTarget)tpsMeasurement.Target;
                        if (target1 != null)
                        {
                            // For a "TH_" target, the technical point is taken from the first
                            // other TPS measurement whose target has the same reflector height,
                            // and it is marked as a temporary point.
                            if (targetSetupId != null)
                            {
                                foreach (TPSMeasurement entry in Entries.OfType<TPSMeasurement>())
                                {
                                    if (entry != tpsMeasurement && entry.Target is TPSTarget && entry.Target.ReflectorHeight == tpsMeasurement.Target.ReflectorHeight)
                                    {
                                        target1.TechnicalPoint = entry.TargetTechnicalPoint();
                                        target1.PointType = TargetPointType.TemportaryPoint;
                                        break;
                                    }
                                }
                            }
                            if (targetSetupId == null)
                            {
                                // With a pntRef, the measurement's own target point is used, set
                                // to the Target position kind and registered in the point cache.
                                // Without one, the target takes that point only if another TPS
                                // measurement resolves to the same target point; otherwise
                                // TechnicalPoint is left as it was.
                                if (rawMeasure.TargetPoint != null && !string.IsNullOrEmpty(rawMeasure.TargetPoint.pntRef))
                                {
                                    target1.TechnicalPoint = tpsMeasurement.TargetTechnicalPoint();
                                    // Transience is read before PositionKind changes, so whether
                                    // the point gets registered depends on its state as found.
                                    int num = !target1.TechnicalPoint.IsTransient() ? 1 : 0;
                                    target1.TechnicalPoint.PositionKind = PositionKind.Target;
                                    if (num != 0)
                                        PointCache.RegisterPoint(target1.TechnicalPoint);
                                }
                                else
                                {
                                    foreach (TPSMeasurement entry in Entries.OfType<TPSMeasurement>())
                                    {
                                        if (entry != tpsMeasurement && entry.Target is TPSTarget && tpsMeasurement.TargetTechnicalPoint() == entry.TargetTechnicalPoint())
                                        {
                                            target1.TechnicalPoint = tpsMeasurement.TargetTechnicalPoint();
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while resolving the target is logged with the source and
                        // target names and not rethrown, so the import carries on with the next
                        // observation.
                        Logger.FileLog(nameof(LandXml11FileImport), "Problem with observation source: " + tpsMeasurement.Source.Name + " and target: " + tpsMeasurement.Target.Name + " -  as it was found to be incorrect");
                    }
                }
                else
                {
                    // A non-positive vertical distance leaves the reflector height unchanged.
                    // Otherwise reflector height = instrument height + scaled vertical distance;
                    // for example, 1.50 + 0.30 gives 1.80 with a factor of 1.
                    if (rawMeasure.vertDistance <= 0.0)
                        return;
                    tpsMeasurement.Target.ReflectorHeight = setupByID.InstrumentHeight + verticalDistance;
                }
            }
            else
                tpsMeasurement.SlopeDistance = rawMeasure.slopeDistance;
        }

        /// <summary>
        /// Starts from the WGS 1984 lat/long projection and applies whichever survey header values
        /// are specified; without a header the default is returned unchanged.
        /// </summary>
        private GPSProjection GetGPSProjection(V11.Survey rawSurvey)
        {
            V11.SurveyHeader surveyHeader = rawSurvey.SurveyHeader;
            GPSProjection gpsProjection = GPSProjection.WGS1984LatLong;
            if (surveyHeader == null)
                return gpsProjection;
            if (surveyHeader.startTimeSpecified)
                gpsProjection.DateTime = DateTime.SpecifyKind(surveyHeader.startTime, DateTimeKind.Local);
            // Temperature and pressure are read in the user's configured units, and the header
            // scale factor is stored as ScaleHeight.
            if (surveyHeader.temperatureSpecified)
                gpsProjection.Temperature = surveyHeader.temperature.ToTemperature(UserSettings.Units.TemperatureUnit);
            if (surveyHeader.pressureSpecified)
                gpsProjection.Pressure = surveyHeader.pressure.ToPressure(UserSettings.Units.PressureUnit);
            if (surveyHeader.scaleFactorSpecified)
                gpsProjection.ScaleHeight = surveyHeader.scaleFactor;
            return gpsProjection;
        }

        /// <summary>
        /// Runs the observation import in a fixed order: survey features, then each Alignments
        /// group with its profiles and cant, then repairs for alignments with missing PVIs and
        /// missing alignment points, then the surfaces held in SurfaceList, and last the job fields
        /// from the extended properties.
        /// </summary>
        protected override void ImportObservations()
        {
            V11.Feature[] feature = ((V11.Survey)LandXmlWorkspace.Item).Feature;
            Func<V11.Feature, bool> func1;
            Func<V11.Feature, IEnumerable<V11.Feature1D>> func2;
            if (feature != null && feature.Any<V11.Feature>())
            {
                IEnumerable<V11.Feature> source1 = (IEnumerable<V11.Feature>)((V11.Survey)LandXmlWorkspace.Item).Feature;
                // Features without a Feature1 array are filtered out first, so the selector never
                // hands null to SelectMany.
                func1 = (Func<V11.Feature, bool>)(x => x.Feature1 != null);
                func2 = (Func<V11.Feature, IEnumerable<V11.Feature1D>>)(x =>
                {
                    V11.Feature1D[] features = x.Feature1;
                    return features != null ? ((IEnumerable<V11.Feature1D>)features) : (IEnumerable<V11.Feature1D>)null;
                });
                foreach (V11.Feature1D feature1 in source1.Where<V11.Feature>(func1).SelectMany<V11.Feature, V11.Feature1D>(func2))
                {
                    this.ProcessFeatures(feature1);
                }
            }
            if (((V11.Survey)LandXmlWorkspace.Item).Alignments != null && ((V11.Survey)LandXmlWorkspace.Item).Alignments.Length != 0)
            {
                V11.Alignments[] alignments = ((V11.Survey)LandXmlWorkspace.Item).Alignments;
                for (int i = 0; i < alignments.Length; i++)
                {
                    V11.Alignments alignmentList = alignments[i];
                    // The group name is replaced by its description when one is present, before
                    // the group itself is processed.
                    alignmentList.name = string.IsNullOrEmpty(alignmentList.desc) ? alignmentList.name : alignmentList.desc;
                    ProcessAlignments(alignmentList);
                    V11.Alignment[] alignment = alignmentList.Alignment;
                    foreach (V11.Alignment alignment1 in alignment)
                    {
                        // Each alignment inherits its group's description; the cant alignment
                        // copies it further down.
                        alignment1.desc = alignmentList.desc;
                        if (alignment1.Profile != null)
                        {
                            // Vertical elements are rewritten first. The first ProfAlign is
                            // processed as the main profile, and each further one is passed with
                            // its position: 1 for the second, 2 for the third, and so on.
                            ProcessProfileVerticals(alignment1);
                            int num = 0;
                            V11.ProfAlign[] items = alignment1.Profile.Items;
                            foreach (V11.ProfAlign profileAlignment in items)
                            {
                                if (num == 0)
                                    ProcessProfileAlignment(alignment1, profileAlignment);
                                else
                                    ProcessProfileAlignments(alignment1, profileAlignment, num);

                                num++;
                            }
                        }
                        // Cant is processed only when it has PVIs. Its PVIs and the referenced
                        // profile's elements are rewritten before the cant alignment is built.
                        if (alignment1.CantAlignment != null && alignment1.CantAlignment.PVI != null)
                        {
                            ProcessCantVerticals(alignment1);
                            alignment1.CantAlignment.desc = alignment1.desc;
                            ProcessCantAlignment(alignment1, alignment1.CantAlignment);
                        }
                    }
                }
            }
            try
            {
                // Alignments reported with missing PVIs are looked up by name in Alignments. When
                // GetRadius gives a positive radius, each is rebuilt from its feature shape with
                // that radius. Any exception ends this repair without a message and the import
                // continues.
                if (Alignments2.Count > 0)
                {
                    foreach (Alignment alignment2 in ((IEnumerable<string>)DataIntegrityChecker.GetMissingPVIs(Alignments2)).Select<string, Alignment>((Func<string, Alignment>)(x => (Alignment)Alignments.Find(a => a.Name == x))).ToList<Alignment>())
                    {
                        double radius = GetRadius(alignment2);
                        if (radius > 0.0)
                            alignment2.FromShape((Curve3D)alignment2.GetFeature().Shape, radius);
                    }
                }
            }
            catch
            {
            }
            try
            {
                // Missing alignment points are filled from GNSS data only when at least one GNSS
                // measurement is computed. Each GNSS entry with geometry whose source point name
                // is in the missing list has that point registered. Its position is added to the
                // 3D alignment in Alignments2 whose name equals the point's survey point code.
                IEnumerable<string> missingAlignmentPoints = DataIntegrityChecker.GetMissingAlignmentPoints(Alignments2);
                if (missingAlignmentPoints != null)
                {
                    if (missingAlignmentPoints.Any())
                    {
                        Func<GNSSMeasurement, bool> func = (Func<GNSSMeasurement, bool>)(x => x.IsComputed());
                        if (Entries.OfType<GNSSMeasurement>().Any(func))
                        {
                            foreach (IMeasurement entry in Entries)
                            {
                                GNSSMeasurement current = entry as GNSSMeasurement;
                                if (current != null && current.GetGeometry() != null && current.Source != null && current.Source.TechnicalPoint != null && !string.IsNullOrEmpty(current.Source.TechnicalPoint.Name) && missingAlignmentPoints.Any<string>((Func<string, bool>)(point => string.Equals(point, current.Source.TechnicalPoint.Name))))
                                {
                                    ITechnicalPoint point3 = current.Source.TechnicalPoint;
                                    List<IAlignment> list = Alignments2.Where<IAlignment>((Func<IAlignment, bool>)(x => x is Alignment3D)).Cast<IAlignment>().ToList<IAlignment>();
                                    RegisterAlignmentPoint(current.Source.TechnicalPoint);
                                    IAlignment alignment = list.FirstOrDefault((Func<IAlignment, bool>)(x => x.Name.Equals(point3.SurveyPointCode, StringComparison.Ordinal)));
                                    if (alignment != null)
                                        alignment.AddInternalGeometry(current.Source.TechnicalPoint.Position);
                                }
                            }
                            // Registering points changes the cache, so it is reindexed once after
                            // the loop.
                            PointCache.ReindexPointCache();
                        }
                    }
                }
            }
            catch
            {
            }
            // Each queued surface is built from its features.
            List<V11.Civil3DSurface.SurfaceType> surfaceList = SurfaceList;
            if (surfaceList != null && surfaceList.Count > 0)
            {
                foreach (V11.Civil3DSurface.SurfaceType Surface in SurfaceList)
                    ProcessGeometries(Surface);
            }
            // Known keys in the extended properties are copied onto the workspace's JobNumber,
            // CreatedBy, Location, BelongsTo and Phase; absent keys leave those fields unchanged.
            Dictionary<string, object> extendedProperties = LandxmlHelper.ExtendedProperties;
            if (extendedProperties.Count > 0)
            {
                if (extendedProperties.Keys.Any(x => x == "ImportJobNumber"))
                    LandXmlWorkspace.Item.JobNumber = extendedProperties["ImportJobNumber"].ToString();
                if (extendedProperties.Keys.Any(x => x == "ImportJobCreator"))
                    LandXmlWorkspace.Item.CreatedBy = extendedProperties["ImportJobCreator"].ToString();
                if (extendedProperties.Keys.Any(x => x == "ImportJobLocation"))
                    LandXmlWorkspace.Item.Location = extendedProperties["ImportJobLocation"].ToString();
                if (extendedProperties.Keys.Any(x => x == "ImportJobCreatorBelongsTo"))
                    LandXmlWorkspace.Item.BelongsTo = extendedProperties["ImportJobCreatorBelongsTo"].ToString();
                if (extendedProperties.Keys.Any(x => x == "ImportJobPhase"))
                    LandXmlWorkspace.Item.Phase = extendedProperties["ImportJobPhase"].ToString();
            }
        }

        /// <summary>
        /// Returns the setupID, or a new GUID string when it is empty. Unlike the two-argument
        /// overload, it leaves the raw observation unchanged, and each call on an empty ID yields a
        /// different value.
        /// </summary>
        private static string DetermineSetupID(V11.ReducedObservation rawObservation)
        {
            return !string.IsNullOrEmpty(rawObservation.setupID) ? rawObservation.setupID : Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Rewrites the Text of the PVIs and curves in the first ProfAlign only; other item types
        /// and later ProfAlign elements are left as they are.
        /// </summary>
        private void ProcessProfileVerticals(V11.Alignment rawAlignment)
        {
            if(rawAlignment.Profile.Items.Count() >0)
            { 
                if(rawAlignment.Profile.Items.First().Items != null)
                {
                foreach(var x in rawAlignment.Profile.Items.First().Items)
                {
                    if(x is V11.PVI)
                        ProcessPVI((V11.PVI) x);
                    else if(x is V11.Curve)
                        ProcessCurve((V11.Curve) x);
                }
              }

            }
        }

        /// <summary>
        /// Rewrites the cant PVIs, then the PVIs and curves of the profile whose name equals the
        /// cant's refSurface. With no such profile, only the cant PVIs are touched.
        /// </summary>
        private void ProcessCantVerticals(V11.Alignment rawAlignment)
        {
            if (rawAlignment.CantAlignment.PVI != null)
            {
                foreach (V11.PVI pvi in rawAlignment.CantAlignment.PVI)
                    ProcessPVI(pvi);
            }
            if (rawAlignment.Profile == null || rawAlignment.Profile.Items == null)
                return;
            V11.ProfAlign profileByName = (V11.ProfAlign)rawAlignment.Profile.Items.FirstOrDefault(x => x.name.Equals(rawAlignment.CantAlignment.refSurface));
            if (profileByName == null || profileByName.Items == null)
                return;
            foreach (object obj in profileByName.Items)
            {
                if (obj is V11.PVI)
                    ProcessPVI((V11.PVI)obj);
                else if (obj is V11.Curve)
                    ProcessCurve((V11.Curve)obj);
            }
        }

        /// <summary>
        /// Links TPS measurements to a setup's points. When a measurement's source or target data
        /// source is missing from the queue's source list, the matching source's survey items are
        /// first added to the queue's data source, and a pending cancellation then stops the loop.
        /// Afterwards the setup and the target are added to the Sources of their technical points,
        /// for points already present in Points.
        /// </summary>
        private void ProcessObservationsAndTechnicalPoints(
          TPSInstrumentSetup setup,
          IEnumerable<TPSMeasurement> entities)
        {
            foreach (TPSMeasurement entity in entities)
            {
                // The source to load is picked by GUID with First, which throws when no entry in
                // SourceList has that GUID.
                if (!(entity.SourceID == setup.SourceID) && !((DataSource[])BackgroundTaskQueue.SourceList).Contains(entity.Source.DataSource))
                {
                    ((DataSource)BackgroundTaskQueue.DataSource).AddSurveyItemsFromSource(((DataSource[])BackgroundTaskQueue.SourceList).First<DataSource>((Func<DataSource, bool>)(x => x.Guid == entity.Source.SourceID)));
                    if (BackgroundTaskQueue.FeedbackHandler.IsCancellationPending)
                        break;
                }
                if (entity.SourceID != setup.SourceID && !((DataSource[])BackgroundTaskQueue.SourceList).Contains(entity.Target.DataSource))
                {
                    ((DataSource)BackgroundTaskQueue.DataSource).AddSurveyItemsFromSource(((DataSource[])BackgroundTaskQueue.SourceList).First<DataSource>((Func<DataSource, bool>)(x => x.Guid == entity.Target.SourceID)));
                    if (BackgroundTaskQueue.FeedbackHandler.IsCancellationPending)
                        break;
                }
                if (Points.Keys.Contains(entity.Source.TechnicalPoint))
                    Points[entity.Source.TechnicalPoint].Sources.Add((ISetup)setup);
                if (Points.Keys.Contains(entity.Target.TechnicalPoint))
                    Points[entity.Target.TechnicalPoint].Sources.Add(entity.Target);
            }
        }
    }
}
