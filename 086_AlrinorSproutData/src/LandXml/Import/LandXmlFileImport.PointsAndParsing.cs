using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXmlFileImport : LandXmlFile
    {
#if OTHER_VERSION // another version of CRS, on a Project this domain lacks; the one built is in LandXmlFileImport.State.cs
        /// <summary>
        /// Keyed by point id; GetOrCreateAbstractPoint returns the same instance for repeated ids
        /// within one import.
        /// </summary>
#if OTHER_VERSION // another version of abstractPoints and virtualTechnicalPoints; the ones built are in LandXmlFileImport.State.cs
        private readonly Dictionary<string, AbstractPoint> abstractPoints = new Dictionary<string, AbstractPoint>();
        private readonly Dictionary<string, VirtualTechnicalPoint>
            virtualTechnicalPoints = new Dictionary<string, VirtualTechnicalPoint>();
#endif

#if OTHER_VERSION // another version of AngularUnit; the one built is in LandXmlFileImport.State.cs
        protected AngularUnit AngularUnit { get; set; }
#endif

        protected CoordinateReferenceSystem CRS { get { return Project.Land.Horizontal.CoordinateReferenceSystem; } }
#endif

#if OTHER_VERSION // another version of GNSSBaselines, on a Project this domain lacks; the one built is in LandXmlFileImport.State.cs
        protected ChunkedCollection<IGNSSBaseline> GNSSBaselines { get { return Project.PlanarMeasurements.GNSSBaselines; } }
#endif

#if OTHER_VERSION // another version of Images, on a Project this domain lacks; the one built is in LandXmlFileImport.State.cs
        protected Dictionary<string, Image> Images { get { return Project.Media.Images; } }
#endif

        protected LinearUnit LinearUnit { get; set; }

#if OTHER_VERSION // another version of Measurements, on a Project this domain lacks; the one built is in LandXmlFileImport.DetailsAndProperties.cs
        protected ChunkedCollection<IMeasurement> Measurements { get { return Project.PlanarMeasurements.Measurements; } }
#endif

#if OTHER_VERSION // another version of TechnicalPoints, on a Project this domain lacks; the one built is in LandXmlFileImport.DetailsAndProperties.cs
        protected Dictionary<string, TechnicalPoint> TechnicalPoints { get { return Project.Land.Horizontal.TechnicalPoints; } }
#endif
        
#if OTHER_VERSION // another version of LevelLineApplications, on a Project this domain lacks; the one built is in LandXmlFileImport.CrossSectionTemplates.cs
        protected Dictionary<string, LevelLineApplication> LevelLineApplications { get { return Project.Land.Vertical.LevelLineApplications; } }
#endif

#if OTHER_VERSION // another version of TPSInstrumentSetups, on a Project this domain lacks; the one built is in LandXmlFileImport.LevelAndTps.cs
        protected Dictionary<string, TPSInstrumentSetup> TPSInstrumentSetups { get { return Project.PlanarMeasurements.TPSInstrumentSetups; } }
#endif

        /// <summary>
        /// Runs over everything currently in the project collections, including level measurements
        /// nested inside each level line's setups.
        /// </summary>
        protected void EnsureQualitySet(DataContext dataContext)
        {
#if OTHER_DOMAIN_VERSION
            foreach (var technicalPoint in TPSInstrumentSetups.Values)
                dataContext.Current<QualityProvider>().ApplyDefaultErrors(technicalPoint);
#endif
            foreach (var gnssBaseLine in GNSSBaselines)
            {
#if OTHER_DOMAIN_VERSION
                dataContext.Current<QualityProvider>().ApplyDefaultErrors(gnssBaseLine);
#endif
            }
#if OTHER_DOMAIN_VERSION
            foreach (var measurement in Measurements.OfType<ITPSMeasurement>())
                dataContext.Current<QualityProvider>().ApplyDefaultErrors(measurement);
#endif
            foreach (var levelLineSetup in LevelLineApplications.Values)
            {
#if OTHER_DOMAIN_VERSION
                dataContext.Current<QualityProvider>().ApplyDefaultErrors(levelLineSetup);
#endif
#if OTHER_DOMAIN_VERSION
                foreach (var levelMeasurement in levelLineSetup.LevelSetups.SelectMany(x => x.Measurements))
                    dataContext.Current<QualityProvider>().ApplyDefaultErrors(levelMeasurement);
#endif
            }
        }

        /// <summary>
        /// Returns null for an empty id or an id not present in the project's images.
        /// </summary>
        protected Image GetImage(string hexagonImageReferenceId)
        {
            Image image;
            if (!string.IsNullOrEmpty(hexagonImageReferenceId) &&
                Images.TryGetValue(hexagonImageReferenceId, out image))
                return image;
            return null;
        }

        /// <summary>
        /// Empty or null ids give null rather than a point.
        /// </summary>
        protected AbstractPoint GetOrCreateAbstractPoint(string pointId)
        {
            AbstractPoint abstractPoint;
            if (string.IsNullOrEmpty(pointId))
                return null;

            if (!abstractPoints.TryGetValue(pointId, out abstractPoint))
            {
                abstractPoint = new AbstractPoint(pointId);
                abstractPoints.AddChecked(pointId, abstractPoint);
            }

            return abstractPoint;
        }

        protected TechnicalPoint GetOrCreateTechnicalPoint(string pntRef, string pointId, Position position,
            PointRole pointRole, DateTime dateTime)
        {
            TechnicalPoint technicalPoint;
            if (!string.IsNullOrEmpty(pntRef))
            {
                technicalPoint = GetTechnicalPoint(pntRef);
                if (technicalPoint != null)
                {
                    if (position != null)
                    {
                        // An existing point is reused only when the incoming position matches it
                        // within this tolerance. The tolerance is tighter when IsSurveyed holds
                        // for the dimension kind. Otherwise a further position is taken from the
                        // same abstract point, carrying over the existing description, and that
                        // position is returned in place of the stored one.
#if OTHER_DOMAIN_VERSION
                        var checkValueIsClose = IsSurveyed(position.DimensionKind) ? 1e-10 : 1e-5;
#endif
#if OTHER_DOMAIN_VERSION
                        if (!technicalPoint.Position.IsEqualTo(position, checkValueIsClose))
                            technicalPoint = technicalPoint.AbstractPoint.GetPosition(position, pointRole, dateTime, DataSource,
                                O.SafeTypecast(technicalPoint.Description));
#endif
                    }
                }
                else
                {
                    technicalPoint = CreateTechnicalPoint(pointId, position, pointRole, dateTime);
                    // Registered under the file's reference, not the point id, so later lookups
                    // must use pntRef.
                    TechnicalPoints.AddChecked(pntRef, technicalPoint);
                }
            }
            else
                technicalPoint = CreateTechnicalPoint(pointId, position, pointRole, dateTime);

            return technicalPoint;
        }

        protected VirtualTechnicalPoint GetOrCreateVirtualTechnicalPoint(string pntRef)
        {
            if (string.IsNullOrEmpty(pntRef))
                return null;

            var virtualTechnicalPoint = GetVirtualTechnicalPoint(pntRef);
            if (virtualTechnicalPoint == null)
            {
                var technicalPoint = GetTechnicalPoint(pntRef);
                if (technicalPoint != null)
                {
                    virtualTechnicalPoint = new VirtualTechnicalPoint(technicalPoint);

                    // Once wrapped, the point leaves TechnicalPoints, so each reference resolves
                    // through exactly one of the two dictionaries. Later GetTechnicalPoint calls
                    // for this reference return null.
                    RemoveTechnicalPoint(pntRef);
                }
                else
                    return null;

                virtualTechnicalPoints.AddChecked(pntRef, virtualTechnicalPoint);
            }

            return virtualTechnicalPoint;
        }

        protected ITechnicalPoint GetTechnicalOrVirtualTechnicalPoint(string pointId)
        {
            var technicalPoint = GetTechnicalPoint(pointId);
            // Plain technical points are looked up first; the virtual dictionary is consulted only
            // when that lookup misses.
            return technicalPoint ?? ((ITechnicalPoint)GetVirtualTechnicalPoint(pointId));
        }

        protected TechnicalPoint GetTechnicalPoint(string pointId)
        {
            if (string.IsNullOrEmpty(pointId))
                return null;

            TechnicalPoint technicalPoint;
            if (!TechnicalPoints.TryGetValue(pointId, out technicalPoint))
                return null;

            return technicalPoint;
        }

        protected VirtualTechnicalPoint GetVirtualTechnicalPoint(string pointId)
        {
            if (string.IsNullOrEmpty(pointId))
                return null;

            VirtualTechnicalPoint virtualTechnicalPoint;
            if (!virtualTechnicalPoints.TryGetValue(pointId, out virtualTechnicalPoint))
                return null;

            return virtualTechnicalPoint;
        }

        /// <summary>
        /// Empty or unparseable text gives NaN instead of throwing. NumberStyles.Any with the
        /// invariant culture accepts a dot as decimal separator and commas as group separators, so
        /// "1,000.5" reads as 1000.5. The number is then converted from the file's angular unit.
        /// </summary>
        protected double ParseAngle(string value)
        {
            if (string.IsNullOrEmpty(value))
                return double.NaN;

            double number;
            if (!double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                return double.NaN;

            return NativeValue2GlobalValue(number, AngularUnit);
        }

        /// <summary>
        /// Same NaN rules as ParseAngle, converted from the file's linear unit.
        /// </summary>
        protected double ParseDistance(string value)
        {
            if (string.IsNullOrEmpty(value))
                return double.NaN;

            double number;
            if (!double.TryParse(value, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out number))
                return double.NaN;

            return NativeValue2GlobalValue(number, LinearUnit);
        }

        /// <summary>
        /// Same parsing rules, but no unit conversion.
        /// </summary>
        protected double ParseDouble(string value)
        {
            if (string.IsNullOrEmpty(value))
                return double.NaN;

            double number;
            if (!double.TryParse(value, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out number))
                return double.NaN;

            return number;
        }
#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Iterated lazily. Nothing is parsed, and CRS and LinearUnit are not read, until the
        /// result is enumerated.
        /// </summary>
        protected IEnumerable<IPoint2> ParsePntList2D(string value)
        {
            // the string may spread over several lines, thus remove the carriage return
            value = value.Replace("\r", "\t");
            value = value.Replace("\n", "\t");
            // Tabs and spaces both separate values and empty entries are dropped, so "1  2\r\n3 4"
            // yields four tokens.
            var tokens = value.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var numberOfTokens = tokens.Length;
            // Tokens are consumed as x,y pairs, so the text is expected to hold an even number of
            // values.
            for (var index = 0; index < numberOfTokens; index += 2)
            {
                var x = ParseDistance(tokens[index]);
                var y = ParseDistance(tokens[index + 1]);
#if OTHER_DOMAIN_VERSION
                yield return new GeoPoint2((XYZ)CRS.Type, x, y);
#endif
            }
        }
#endif

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// The elevation is used as passed, without unit conversion. Every point gets the same
        /// height.
        /// </summary>
        protected IEnumerable<IPoint3> ParsePntList2D(string value, double elevation)
        {
            // the string may spread over several lines, thus remove the carriage return
            value = value.Replace("\r", "\t");
            value = value.Replace("\n", "\t");
            var tokens = value.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var numberOfTokens = tokens.Length;
            for (var index = 0; index < numberOfTokens; index += 2)
            {
                var x = ParseDistance(tokens[index]);
                var y = ParseDistance(tokens[index + 1]);
#if OTHER_DOMAIN_VERSION
                yield return new GeoPoint3((XYZ)CRS.Type, x, y, elevation);
#endif
            }
        }
#endif

#if OTHER_DOMAIN_VERSION
        protected IEnumerable<IPoint3> ParsePntList3D(string value)
        {
            // the string may spread over several lines, thus remove the carriage return
            value = value.Replace("\r", "\t");
            value = value.Replace("\n", "\t");
            var tokens = value.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var numberOfTokens = tokens.Length;
            // Tokens are consumed as x,y,h triples, so the count is expected to be a multiple of
            // three.
            for (var index = 0; index < numberOfTokens; index += 3)
            {
                var x = ParseDistance(tokens[index]);
                var y = ParseDistance(tokens[index + 1]);
                var h = ParseDistance(tokens[index + 2]);
#if OTHER_DOMAIN_VERSION
                yield return new GeoPoint3((XYZ)CRS.Type, x, y, h);
#endif
            }
        }
#endif

        protected IEnumerable<IPoint3> ParsePntRefList(string value)
        {
            // the string may spread over several lines, thus remove the carriage return
            value = value.Replace("\r", "\t");
            value = value.Replace("\n", "\t");
            var pntRefs = value.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // References not found among technical points are skipped, so the result can be
            // shorter than the list.
            foreach (var pntRef in pntRefs)
            {
                var technicalPoint = GetTechnicalPoint(pntRef);
                if (technicalPoint != null)
                    yield return technicalPoint.Position;
            }
        }

        /// <summary>
        /// One token gives a height-only OneD position, two give TwoD with NaN height, and three or
        /// more give TwoAndAHalf with any extra tokens ignored. For example, "10 20" becomes x=10,
        /// y=20 in global units. Unlike ParseDistance, bad numbers throw here.
        /// </summary>
        protected Position ParsePointTypeCoords(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            value = value.Trim();
            // Spaces, tabs and line breaks all separate values and empty entries are dropped.
            var tokens = value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length < 2)
            {
                var height = NativeValue2GlobalValue(double.Parse(tokens[0], NumberFormatInfo.InvariantInfo), LinearUnit);
                var heightPosition = new Position(double.NaN, double.NaN, height, DimensionKind.OneD);
#if OTHER_DOMAIN_VERSION
                heightPosition.AttachCoordinateReferenceSystem(CRS);
#endif
                return heightPosition;
            }

            var x = NativeValue2GlobalValue(double.Parse(tokens[0], NumberFormatInfo.InvariantInfo), LinearUnit);
            var y = NativeValue2GlobalValue(double.Parse(tokens[1], NumberFormatInfo.InvariantInfo), LinearUnit);
            if (tokens.Length > 2)
            {
                var h = NativeValue2GlobalValue(
                    double.Parse(tokens[2], NumberFormatInfo.InvariantInfo), LinearUnit);
                var position = new Position(x, y, h, DimensionKind.TwoAndAHalf);
#if OTHER_DOMAIN_VERSION
                position.AttachCoordinateReferenceSystem(CRS);
#endif
                return position;
            }

            var position2 = new Position(x, y, double.NaN, DimensionKind.TwoD);
#if OTHER_DOMAIN_VERSION
            position2.AttachCoordinateReferenceSystem(CRS);
#endif
            return position2;
        }

        protected void ProcessAnnotations(TechnicalPoint technicalPoint, Dictionary<string, string> annotations)
        {
            if (annotations == null || technicalPoint == null)
                return;

            // Info is created on demand, so points without annotations keep a null Info.
            if (technicalPoint.Info == null)
                technicalPoint.Info = new PointInfo();

            // Only keys present in the map overwrite an annotation; absent keys leave earlier
            // values in place.
            if (annotations.ContainsKey("an1"))
                technicalPoint.Info.Annotation1 = annotations["an1"];
            if (annotations.ContainsKey("an2"))
                technicalPoint.Info.Annotation2 = annotations["an2"];
            if (annotations.ContainsKey("an3"))
                technicalPoint.Info.Annotation3 = annotations["an3"];
            if (annotations.ContainsKey("an4"))
                technicalPoint.Info.Annotation4 = annotations["an4"];
        }
    }
}
