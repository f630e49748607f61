/*
 * Provides the shared state and helpers for importing road-design XML files into the catalog.
 * Static members probe a file for its format version and header details. Instance members collect
 * points, alignments, cross-section templates, road elements and roads while the file is parsed.
 * An import opens a read-write unit with BeginImport, which preloads catalog points and
 * transformation sets so that imported data can reuse them. The collected objects are then written
 * with the Put methods. Geometry helpers turn parsed numbers into positions, arcs, clothoids, line
 * segments and vertical profile segments.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.NilimXml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;
using Road = Alrinor.Sprout.Dom.Infrastructure.Road;

namespace Alrinor.Sprout.Data.NilimXml.Import
{
	class NilimXmlFileImport : NilimXmlFile
	{
		/// <summary>
		/// AlignmentToRoad uses IdentityComparer, so alignment keys match by object identity rather
		/// than by Alignment equality.
		/// </summary>
		public NilimXmlFileImport ()
		{
			abstractPoints = new Dictionary<string, AbstractPoint> ();
			existingTransformationSets = new List<ITransformationSet> ();
			Alignments = new Dictionary<Tuple<string, string>, Alignment> ();
			AlignmentToRoad = new Dictionary<Alignment, Road.Road> (IdentityComparer.Instance);
			CrossSectionComponentTemplates = new Dictionary<string, HashSet<ICrossSectionComponentTemplate>> ();
			// Template usages are keyed per template object; PutRoads later counts how many
			// components use each one.
			CrossSectionComponentTemplateUsages = new IdentityDictionary<ICrossSectionComponentTemplate, List<ICrossSectionComponent>> ();
			RoadElements = new Dictionary<string, RoadElement> ();
			Roads = new List<Road.Road> ();
			TechnicalPoints = new ChunkedCollection<TechnicalPoint> ();
		}

		/// <summary>
		/// The four version instances are the values that TryGetVersion returns and GetType
		/// compares against. UndefinedPosition holds NaN coordinates with an Undefined dimension
		/// kind in a local-grid CRS.
		/// </summary>
		static NilimXmlFileImport ()
		{
			RoadGMXml10Type = typeof (RoadGM.V10.RoadGmxml);
			RoadGMXml11Type = typeof (RoadGM.V11.RoadGmxml);

			TSFormControlData40Type = typeof (V40.TSFormControlData);
			TSFormControlData41Type = typeof (V41.TSFormControlData);

			RoadGMXmlVersion10 = new VersionInfo { Major = 1, Minor = 0 };
			RoadGMXmlVersion11 = new VersionInfo { Major = 1, Minor = 1 };

			TSFormControlDataVersion40 = new VersionInfo { Major = 4, Minor = 0 };
			TSFormControlDataVersion41 = new VersionInfo { Major = 4, Minor = 1 };

			UndefinedPosition = new Position (double.NaN, double.NaN, double.NaN, DimensionKind.Undefined) { CRS = new CoordinateReferenceSystem (CoordinateReferenceSystem.LocalGrid) };

			Logger = NLog.LogManager.GetCurrentClassLogger ();
		}

		public static readonly VersionInfo RoadGMXmlVersion10;
		public static readonly VersionInfo RoadGMXmlVersion11;
		public static readonly VersionInfo TSFormControlDataVersion40;
		public static readonly VersionInfo TSFormControlDataVersion41;

		private static readonly Type RoadGMXml10Type;
		private static readonly Type RoadGMXml11Type;
		private static readonly Type TSFormControlData40Type;
		private static readonly Type TSFormControlData41Type;

		protected internal ChunkedCollection<TechnicalPoint> TechnicalPoints { get; }

		/// <summary>
		/// Scans the XML only until it reaches a header. An element ending in "data" supplies
		/// project and creator from its attributes and ends the scan. Otherwise an element ending
		/// in "name" supplies the project name, and one ending in "project" supplies the creator
		/// from its inner XML and ends the scan. An element ending in "TSFormControlData" ends the
		/// scan without values. The result always holds file name, size, last-modified time and the
		/// given format; project and creator are added only when non-empty.
		/// </summary>
		internal static Dictionary<string, string> GetDetails (string fileName, string format)
		{
			if (fileName == null)
				throw new ArgumentNullException ("fileName");

			using (var fileStream = File.OpenRead (fileName))
			{
				var projectName = default (string);
				var creator = default (string);

				var reader = new XmlTextReader (fileStream);

				while (reader.Read ())
					if (reader.NodeType == XmlNodeType.Element)
					{
						var name = reader.Name.Trim ();
						if (name.EndsWith ("data"))
						{
							for (var i = 0; i < reader.AttributeCount; i++)
							{
								reader.MoveToAttribute (i);
								if (reader.Name.Equals ("project"))
									projectName = reader.Value;
								else if (reader.Name.Equals ("creator"))
									creator = reader.Value;
							}

							break;
						}
						else if (name.EndsWith ("name"))
							projectName = reader.ReadInnerXml ();
						else if (name.EndsWith ("project"))
						{
							creator = reader.ReadInnerXml ();
							break;
						}
						else if (name.EndsWith ("TSFormControlData"))
							break;
					}

				var dictionary = new Dictionary<string, string>();

				dictionary[Strings.FileNotificationMessage_GeneratedForFile] = Path.GetFileName (fileName);

				if (!string.IsNullOrEmpty (projectName))
					dictionary.Add (Strings.File_Properties_Project_Name, projectName);

				if (!string.IsNullOrEmpty (creator))
					dictionary.Add (Strings.File_Properties_Project_Creator, creator);

				var fileInfo = new FileInfo (fileName);
				dictionary.Add (Strings.File_Properties_File_Size, Utility.FileSizeConverter.ToDisplayString (fileInfo.Length));
				dictionary.Add (Strings.File_Properties_Last_Modified, Alrinor.Sprout.Math.Units.DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime));
				dictionary.Add (Strings.File_Properties_File_Format, format);

				return dictionary;
			}
		}

		/// <summary>
		/// Maps a detected version to the root type handed to XmlSerializer. Any version other than
		/// the four known ones gives null.
		/// </summary>
		internal static Type GetType (Alrinor.Sprout.Dom.VersionInfo versionInfo)
		{
			if (versionInfo.Equals (TSFormControlDataVersion40))
				return TSFormControlData40Type;
			else if (versionInfo.Equals (RoadGMXmlVersion10))
				return RoadGMXml10Type;
			else if (versionInfo.Equals (RoadGMXmlVersion11))
				return RoadGMXml11Type;
			else if (versionInfo.Equals (TSFormControlDataVersion41))
				return TSFormControlData41Type;
			else
				return null;
		}

		/// <summary>
		/// Detection works in two ways. An element ending in "data" is classified by its attribute
		/// values: a value containing "Inner" gives 4.0, and one containing "Center-of-line" gives
		/// 4.1, checked in that order for each attribute. An element ending in "project" instead
		/// triggers full deserialization, trying 1.1 before 1.0, so those two formats are told
		/// apart only by whether the whole document fits the type. The stream must support seeking.
		/// The finally block restores the caller's position on every path.
		/// </summary>
		internal static bool TryGetVersion (Stream stream, out VersionInfo versionInfo)
		{
			if (stream == null)
				throw new ArgumentNullException ("stream");

			var start = stream.Position;

			try
			{
				// The scan reads from offset 0, while the deserialization attempts rewind to the
				// caller's start position.
				stream.Seek (0, SeekOrigin.Begin);

				var reader = new XmlTextReader (stream);

				while (reader.Read ())
					if (reader.NodeType == XmlNodeType.Element || reader.HasAttributes)
					{
						var name = reader.Name.Trim ();
						if (name.EndsWith ("data"))
						{
							for (var i = 0; i < reader.AttributeCount; i++)
							{
								reader.MoveToAttribute (i);
								if (reader.Value.Contains ("Inner"))
								{
									versionInfo = TSFormControlDataVersion40;
									return true;
								}
								else if (reader.Value.Contains ("Center-of-line"))
								{
									versionInfo = TSFormControlDataVersion41;
									return true;
								}
							}
						}
						else if (name.EndsWith ("project"))
						{
							// XmlTextReader reads the stream ahead in buffered blocks, so the
							// stream position lies past the current element. Rewinding lets the
							// serializer see the document from the start position.
							stream.Seek (start, SeekOrigin.Begin);

							// The second attempt also starts from the caller's start position.
							if (CanDeserialize (stream, RoadGMXml11Type))
							{
								versionInfo = RoadGMXmlVersion11;
								return true;
							}
							stream.Seek (start, SeekOrigin.Begin);
							if (CanDeserialize (stream, RoadGMXml10Type))
							{
								versionInfo = RoadGMXmlVersion10;
								return true;
							}
						}
					}

				// Reached when the document ends without a matching attribute value or a
				// successful deserialization.
				versionInfo = default (VersionInfo);
				return false;
			}
			finally
			{
				stream.Seek (start, SeekOrigin.Begin);
			}
		}

		/// <summary>
		/// Opens the file read-only and disposes it after detection. A FileStream can seek, which
		/// the stream overload needs.
		/// </summary>
		internal static bool TryGetVersion (string fileName, out VersionInfo versionInfo)
		{
			if (fileName == null)
				throw new ArgumentNullException ("fileName");

			using (var fileStream = File.OpenRead (fileName))
				return TryGetVersion (fileStream, out versionInfo);
		}

		/// <summary>
		/// Runs a full deserialization and discards the result, so the whole document is parsed.
		/// Any exception, XML or IO alike, counts as a mismatch. The reader is left undisposed, so
		/// the caller's stream stays open for the next attempt.
		/// </summary>
		private static bool CanDeserialize (Stream stream, Type type)
		{
			try
			{
				var serializer = new XmlSerializer (type);
				var reader = XmlReader.Create (stream);
				serializer.Deserialize (reader);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Opens a read-write unit and loads the existing AbstractPoint and TransformationSet
		/// entities. GetOrCreateAbstractPoint then reuses catalog points by PointId, and
		/// PutCoordinateSystems can match predefined systems. The returned unit is the one the Put
		/// methods write into.
		/// </summary>
		protected internal ICatalogOperationUnit BeginImport (DataContext context)
		{
			if (context == null)
				throw new ArgumentNullException ("context");

			var unit = context.Catalog.BeginReadWrite ();
			var entities = unit.Get<Entity> (new[] { typeof (AbstractPoint), typeof (TransformationSet) });
			entities.OfType<AbstractPoint> ().ForEach (point => abstractPoints.TryAdd (point.PointId, point));
			entities.OfType<TransformationSet> ().ForEach (transformationSet => existingTransformationSets.Add (transformationSet));
			return unit;
		}

		/// <summary>
		/// Assigned to each technical point and string line created here and passed to each Put
		/// call, so it must be set before those are created.
		/// </summary>
		protected internal DataSource DataSource { get; set; }


		/// <summary>
		/// Points sharing a name share one AbstractPoint; a note, when given, goes to the point info.
		/// </summary>
		protected internal TechnicalPoint CreateTechnicalPoint (string pointId, IPosition position, PointRole pointRole, string note)
		{
			// A null or empty pointId gives a point whose AbstractPoint is null. The point is only
			// returned; PutTechnicalPoints writes just what has been added to TechnicalPoints.
			var technicalPoint = new TechnicalPoint
			{
				AbstractPoint = GetOrCreateAbstractPoint (pointId),
				PointRole = pointRole,
				Position = position,
				DataSource = DataSource
			};
			if (!string.IsNullOrEmpty (note))
				technicalPoint.Info = new PointInfo { Note = note };
			return technicalPoint;
		}

		/// <summary>
		/// For an ellipsoidal CRS the raw values are converted from decimal degrees with
		/// ToLatitude; otherwise they are stored as given. The dimension kind depends on which
		/// values are NaN, so x=100, y=200, z=NaN gives XY.
		/// </summary>
		protected internal static IPosition CreatePosition (ICoordinateReferenceSystem coordinateReferenceSystem, double x, double y, double z)
		{
			return new Position (
				coordinateReferenceSystem,
				coordinateReferenceSystem.IsEllipsoidal () ? x.ToLatitude (AngularUnit.DecimalDegrees) : x,
				coordinateReferenceSystem.IsEllipsoidal () ? y.ToLatitude (AngularUnit.DecimalDegrees) : y,
				z, GetDimensionKind (x, y, z));
		}

		/// <summary>
		/// Returns null when either planar value is NaN, and CreateLineSegment and CreateClothoid
		/// then return null too. Z defaults to NaN, which gives an XY point.
		/// </summary>
		protected internal static IPoint3 CreateElementPoint (ICoordinateReferenceSystem coordinateReferenceSystem, double x, double y, double z = double.NaN)
		{
			if (double.IsNaN (x) || double.IsNaN (y))
				return null;

			var resX = coordinateReferenceSystem.IsEllipsoidal () ? x.ToLatitude (AngularUnit.DecimalDegrees) : x;
			var resY = coordinateReferenceSystem.IsEllipsoidal () ? y.ToLatitude (AngularUnit.DecimalDegrees) : y;

			return new Point3 (resX, resY, z, GetDimensionKind (x, y, z));
		}

		/// <summary>
		/// A lone x or y counts for nothing. For example, (NaN, 5, 3) gives Z, and (1, NaN, NaN)
		/// gives Undefined.
		/// </summary>
		protected internal static DimensionKind GetDimensionKind (double x, double y, double z)
		{
			if (!double.IsNaN (x) && !double.IsNaN (y) && !double.IsNaN (z))
				return DimensionKind.XYZ;

			else if (!double.IsNaN (x) && !double.IsNaN (y))
				return DimensionKind.XY;

            else if (!double.IsNaN (z))
				return DimensionKind.Z;

			else
				return DimensionKind.Undefined;
		}

		
		protected internal bool HasDataImported { get; set; }

		#region Protected Member

		protected internal static readonly Position UndefinedPosition;
		protected static readonly NLog.Logger Logger;

		/// <summary>
		/// Keyed by PointId. It is seeded from the catalog in BeginImport and extended by
		/// GetOrCreateAbstractPoint, so one id maps to one AbstractPoint across the import.
		/// </summary>
		private readonly Dictionary<string, AbstractPoint> abstractPoints;
		/// <summary>
		/// Catalog transformation sets loaded in BeginImport. PutCoordinateSystems matches against
		/// them and makes new names unique against them.
		/// </summary>
		private readonly IList<ITransformationSet> existingTransformationSets;
		
		/// <summary>
		/// A new point is registered immediately, so later calls with the same id get the same
		/// instance. A null or empty id returns null.
		/// </summary>
		protected internal AbstractPoint GetOrCreateAbstractPoint (string pointId)
		{
			AbstractPoint abstractPoint = null;
			if (!string.IsNullOrEmpty (pointId))
			{
				if (!abstractPoints.TryGetValue (pointId, out abstractPoint))
				{
					abstractPoint = new AbstractPoint (pointId);
					abstractPoints.AddChecked (abstractPoint.PointId, abstractPoint);
				}
			}
			return abstractPoint;
		}

		protected internal void PutTechnicalPoints (ICatalogOperationUnit unit)
		{
			foreach (var technicalPoint in TechnicalPoints)
				unit.Put (DataSource, technicalPoint, false);
		}

		/// <summary>
		/// Finds the center from the chord and the central angle deltaPsi, which is length divided
		/// by the radius magnitude. The radius sign is ignored, and isClockwise alone decides which
		/// side of the chord the center lies on. The result is a planar point.
		/// </summary>
		private static IPoint3 CalculateArcCenter (object startPoint, object endPoint, double radius, double length, bool isClockwise)
		{
			const double almostZero = 0.001;
			var dRadius = System.Math.Abs (radius);
			double deltaPsi; // Richtungsänderung
			// Endpoints closer than 0.001 mean a closed circle; a zero chord cannot locate a
			// center, so the angle is set just short of a full turn.
			if (Point3.AlmostEqual ((IPoint3) startPoint, (IPoint3) endPoint, almostZero))
				deltaPsi = (System.Math.PI * 2 * dRadius - almostZero) / dRadius;
			else
				deltaPsi = length / dRadius;
			// Caps the angle just below 2π, where the quarter-angle tangent below would reach
			// zero.
			if (deltaPsi >= System.Math.PI * 2)
				deltaPsi = System.Math.PI * 2 + -almostZero / dRadius;

			// 0.5·(1/t − t) with t = tan(δ/4) equals cot(δ/2), the ratio of the center's offset
			// from the chord midpoint to half the chord.
			var tandPsi = System.Math.Tan (deltaPsi / 4) * (isClockwise ? -1 : 1);

			// Center = chord midpoint plus the perpendicular (−dy, dx) times 0.5·cot(δ/2).
			// Example: start (0,0), end (20,0), radius 10, length 10π gives δ = π, t = 1, factor
			// 0, so the center is (10,0).
			var x = 0.5 * (((IPoint2) startPoint).GetX () + ((IPoint2) endPoint).GetX ()
						   - (((IPoint2) endPoint).GetY () - ((IPoint2) startPoint).GetY ()) * (.5 * (1 / tandPsi - tandPsi)));
			var y = 0.5 * (((IPoint2) startPoint).GetY () + ((IPoint2) endPoint).GetY ()
						   + (((IPoint2) endPoint).GetX () - ((IPoint2) startPoint).GetX ()) * (.5 * (1 / tandPsi - tandPsi)));
			return new Point3 (x, y);
		}

		/// <summary>
		/// The center comes only from the chord, the radius magnitude and the length, so the radius
		/// sign has no effect and direction comes from isClockwise.
		/// </summary>
		protected internal static Arc CreateArc (IPoint3 startPoint, IPoint3 endPoint, double radius, double length
												 , bool isClockwise, DimensionKind dimensionKind = DimensionKind.XY)
		{
			var arcCenter = CalculateArcCenter (startPoint, endPoint, radius, length, isClockwise);
			if (arcCenter == null)
                return null;

			return new Arc (startPoint, arcCenter, endPoint, isClockwise, dimensionKind);
		}

		/// <summary>
		/// Null endpoints give null. Negative infinity, zero and NaN radii all become positive
		/// infinity, meaning a straight end. For a counterclockwise curve, finite positive radii
		/// are negated, so radiusIn 300 and radiusOut 0 become −300 and +∞. Clockwise curves keep
		/// their signs as given.
		/// </summary>
		protected internal static Clothoid CreateClothoid (IPoint3 startPoint, IPoint3 endPoint, double radiusIn, double radiusOut
														   , double length, bool isClockwise, DimensionKind dimensionKind = DimensionKind.XY)
		{
			if ((startPoint == null) || (endPoint == null))
				return null;
			if (!double.IsNaN (radiusIn) && double.IsNegativeInfinity (radiusIn)) // InfinityIn
				radiusIn = double.PositiveInfinity;
			else if (!double.IsNaN (radiusIn) && radiusIn == 0)
				radiusIn = double.PositiveInfinity;
			else if (double.IsNaN (radiusIn))
				radiusIn = double.PositiveInfinity;

			if (!double.IsNaN (radiusOut) && double.IsNegativeInfinity (radiusOut)) // InfinityOut
				radiusOut = double.PositiveInfinity;
			else if (!double.IsNaN (radiusOut) && radiusOut == 0)
				radiusOut = double.PositiveInfinity;
			else if (double.IsNaN (radiusOut))
				radiusOut = double.PositiveInfinity;

			// Create Z-Axis, because clothoid will be calculated with 3 dimension
			var zAxis = Vector3D.UnitZ;
			if (!isClockwise) {
				if (!double.IsInfinity (radiusIn))
					if (System.Math.Sign (radiusIn) > 0)
						radiusIn = -radiusIn;
				if (!double.IsInfinity (radiusOut))
					if (System.Math.Sign (radiusOut) > 0)
						radiusOut = -radiusOut;
			}
			return new Clothoid (zAxis, startPoint, endPoint, radiusIn, radiusOut, length, dimensionKind);
		}

		/// <summary>
		/// A null endpoint from CreateElementPoint propagates as a null segment.
		/// </summary>
		protected internal static LineSegment CreateLineSegment (IPoint3 start, IPoint3 end, DimensionKind dimensionKind = DimensionKind.XY)
		{
			if ((start == null) || (end == null))
				return null;
			return new LineSegment (start, end, dimensionKind);
		}

		/// <summary>
		/// Keyed by a pair of strings; every value is written by PutAlignments, which may rename
		/// its FeatureId.
		/// </summary>
		protected internal IDictionary<Tuple<string, string>, Alignment> Alignments { get; }

		/// <summary>
		/// The managers take the ellipsoid and projection by ref. When they report a catalog match,
		/// that instance replaces the parsed one on the set. A null projection ends processing
		/// after the ellipsoid step.
		/// </summary>
		protected internal void ProcessCoordinateSystemComponents (ICatalogOperationUnit unit, ITransformationSet transformationSet)
		{
			if (transformationSet == null)
				return;

			var ellipsoid = (Ellipsoid) transformationSet.Ellipsoid;
			if (ellipsoid != null && EllipsoidManager.Instance.TryGetEllipsoid (unit, ref ellipsoid))
				transformationSet.Ellipsoid = ellipsoid;

			var projection = (Projection) transformationSet.Projection;
			if (projection == null)
				return;

			if (ProjectionManager.Instance.TryGetProjection (unit, ref projection))
				transformationSet.Projection = projection;
		}

		/// <summary>
		/// Handles each named CRS whose set is a concrete TransformationSet. A catalog set with the
		/// same name that compares equal gains this DataSource as owner and is written in place of
		/// the parsed set. Otherwise the parsed set gets names made unique against the catalog sets
		/// and catalog ellipsoid and projection instances. It is then written, and DataSource is
		/// attached only when it has none.
		/// </summary>
		protected internal void PutCoordinateSystems (ICatalogOperationUnit unit)
		{
			foreach (var kv in CoordinateReferenceSystems)
			{
				TransformationSet transformationSet;

				var crsInfo = kv.Value;

				transformationSet = crsInfo.TransformationSet as TransformationSet;

				if (transformationSet == null)
					continue;

				#region Lookup for predefined CRS

				// Both the name (the dictionary key) and TransformationSetComparer must match. A
				// same-named set with different parameters takes the EnsureUniqueNames path.
				var existingTransformationSet = existingTransformationSets.FirstOrDefault (trfSet => string.Equals (trfSet.Name, kv.Key) && TransformationSetComparer.Instance.Equals (trfSet, transformationSet));

				if (existingTransformationSet != null)
				{
					existingTransformationSet.AddOwner (DataSource);
					unit.Put ((TransformationSet) existingTransformationSet, true);
					// continue moves on to the remaining coordinate systems.
					continue;
				}

				#endregion

				transformationSet.EnsureUniqueNames (existingTransformationSets);

				ProcessCoordinateSystemComponents (unit, transformationSet);
				transformationSet.AddOwner (DataSource);

				// A set that already has a DataSource keeps it; only unassigned sets are attached
				// to this import's DataSource.
				if (transformationSet.DataSource == null)
					unit.Put (DataSource, transformationSet, true);
				else
					unit.Put (transformationSet, true);
			}
		}

		/// <summary>
		/// FeatureIds are trimmed and made unique within this call, so a second alignment named "A"
		/// gets a number appended. featureIds starts empty, so the check covers only the alignments
		/// written here.
		/// </summary>
		protected internal void PutAlignments (ICatalogOperationUnit unit)
		{
			var featureIds = new StringIdSet ();
			foreach (var alignment in Alignments.Values)
			{
				alignment.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits (alignment.FeatureId.Trim (), featureIds);
				featureIds.Add (alignment.FeatureId);
				unit.Put (DataSource, alignment, true);
			}
		}

		protected internal void PutRoads (ICatalogOperationUnit unit)
		{
			// Templates used by exactly one component are detached, so only templates shared by
			// two or more components stay linked.
			foreach (var crossSectionComponents in CrossSectionComponentTemplateUsages.Values.Where (u => u.Count == 1))
				crossSectionComponents.ForEach (c => c.Template = null);

			var topSurfaceComponents = default (List<IRoadElementComponent>);
			foreach (var road in Roads)
			{
				foreach (var roadElement in road.RoadElements.Where (e => e.Components.Count > 0))
				{
					// Road elements without ordered top-surface lines are skipped; one list variable
					// is filled by each call.
					if (!InfrastructureBuilder.TryGetOrderedTopSurfaceStringLines (road, roadElement, true, out topSurfaceComponents))
						continue;

					// Features are compared by identity, so an excluded top-surface line marks
					// every component of the element that points to the same feature object.
					var excludedFeatures = new IdentitySet<IFeature> (topSurfaceComponents.Where (c => c.ExcludeFromSurface ()).Select (c => c.Feature));
					foreach (var component in roadElement.Components)
						if (excludedFeatures.Contains (component.Feature))
							component.RoadElementComponentFlags |= RoadElementComponentFlags.ExcludeFromSurface;
				}

				// Each road is written after all of its road elements have been flagged.
				unit.Put (DataSource, road, true);
			}
		}

		protected internal Dictionary<string, HashSet<ICrossSectionComponentTemplate>> CrossSectionComponentTemplates { get; }

		protected internal Dictionary<ICrossSectionComponentTemplate, List<ICrossSectionComponent>> CrossSectionComponentTemplateUsages { get; }

		protected internal Dictionary<string, RoadElement> RoadElements { get; }

		protected internal List<Road.Road> Roads { get; }

		/// <summary>
		/// Cross sections are sorted by DistanceAlong only within the new batch before being
		/// appended; string lines are appended as given. Road elements already on the road are
		/// dropped from the batch by identity. Any element referenced by a cross-section component
		/// but missing from the road is added last, so the road lists every element its cross
		/// sections use.
		/// </summary>
		protected void AddRoadComponents (Road.Road road, IList<ICrossSection> crossSections
										  , List<IAlignment> stringLines, List<IRoadElement> roadElements)
		{
			if ((crossSections != null) && (crossSections.Count > 0))
				road.CrossSections.AddRange (crossSections.OrderBy (cs => cs.DistanceAlong));

			if ((stringLines != null) && (stringLines.Count > 0))
				road.StringLines.AddRange (stringLines);

			if ((roadElements != null) && (roadElements.Count > 0))
			{
				var filteredRoadElements = new IdentitySet<IRoadElement> (roadElements);
				filteredRoadElements.RemoveRange (road.RoadElements);
				road.RoadElements.AddRange (filteredRoadElements);
			}

			var identifiedRoadElements = new IdentitySet<IRoadElement> (road.CrossSections.SelectMany (cs => cs.Components).Select (c => c.RoadElement));
			identifiedRoadElements.RemoveRange (road.RoadElements);
			if (identifiedRoadElements.Count > 0)
				road.RoadElements.AddRange (identifiedRoadElements);
		}

		protected internal Dictionary<Alignment, Road.Road> AlignmentToRoad { get; }

		/// <summary>
		/// Builds string lines from the cross sections along the alignment and groups them by
		/// Material. Each material becomes a road element, fetched by name, located by this
		/// alignment, with one component per string line and the boundary polygon stored under the
		/// same key, or null. Both out lists are empty, not null, when no lines are built. An
		/// element reused for another alignment is relocated to it and keeps adding components.
		/// </summary>
		protected void CreateRoadElementComponents (Alignment alignment
													, List<ICrossSection> crossSections
													, out List<IAlignment> stringLines
													, out List<IRoadElement> roadElements)
		{
			stringLines = new List<IAlignment> ();
			roadElements = new List<IRoadElement> ();
			Dictionary<string, Polygon> polygons;
			var calculatedStringLines = StringLineBuilder.CreateStringLines (crossSections, alignment, default(Octree<Triangle>) ,out polygons);
			if (calculatedStringLines != null)
				foreach (var item in calculatedStringLines.GroupBy (s => s.Material)) {
					var currentStringLines = new List<IAlignment> ();
					foreach (var stringLine in item) {
						var actualStringLine = stringLine.StringLine;
						actualStringLine.DataSource = DataSource;
						stringLines.Add (actualStringLine);
						currentStringLines.Add (actualStringLine);
					}
					if (currentStringLines.Count > 0) {
						var roadElement = GetOrCreateRoadElement (item.Key);
						roadElement.LocatedBy = alignment;
						roadElement.Components.AddRange (currentStringLines.Select (f => new RoadElementComponent { Feature = f }));

						Polygon pg;
						roadElement.Boundary = polygons != null && polygons.TryGetValue (item.Key, out pg) ? pg : null;
						roadElements.Add (roadElement);
					}
				}
		}

		/// <summary>
		/// The description applies only when the element is first created; later calls return the
		/// existing element unchanged. A null name throws from the dictionary lookup.
		/// </summary>
		protected internal RoadElement GetOrCreateRoadElement (string name, string description = null)
		{
			RoadElement roadElement;
			if (!RoadElements.TryGetValue (name, out roadElement))
				RoadElements.Add (name, roadElement = new RoadElement { Name = name, Description = description });
			return roadElement;
		}

		/// <summary>
		/// Deduplicates templates per key of alignment FeatureId, cross-section name and template
		/// name, for example "A1::CS1::Lane". A component whose template equals one already stored
		/// under the key switches to the stored instance; otherwise its template is stored.
		/// crossSectionTemplates stops two components of one cross section from sharing an
		/// instance. Each component is recorded in CrossSectionComponentTemplateUsages for
		/// PutRoads.
		/// </summary>
		protected void EnsureUniqueCrossSectionComponentTemplate (ICrossSection crossSection)
		{
			var crossSectionTemplates = new IdentitySet ();
			foreach (ICrossSectionComponent crossSectionComponent in crossSection.Components)
			{
				var template = crossSectionComponent.Template;
				var templates = CrossSectionComponentTemplates.GetOrAdd (crossSection.LocatedAlong.FeatureId + "::" + crossSection.Name + "::" + template.Name
					, (key) => new HashSet<ICrossSectionComponentTemplate> (CrossSectionComponentTemplateComparer.Instance));
				var existingTemplate = templates.FirstOrDefault (t => !crossSectionTemplates.Contains (t) && CrossSectionComponentTemplateComparer.Instance.Equals (template, t));
				if (existingTemplate == null)
					templates.Add (template);
				else
					crossSectionComponent.Template = existingTemplate;
				CrossSectionComponentTemplateUsages.GetOrAdd (crossSectionComponent.Template, (key) => new List<ICrossSectionComponent> ()).Add (crossSectionComponent);
				crossSectionTemplates.Add (crossSectionComponent.Template);
			}
		}

		/// <summary>
		/// Returning false with NaN outputs here means AddVerticalParabolicArcSegment adds no
		/// segments unless a derived class overrides this lookup.
		/// </summary>
		protected internal virtual bool GetPointOfVerticalIntersection (object item, out double station, out double elevation)
		{
			station = double.NaN;
			elevation = double.NaN;
			return false;
		}

		/// <summary>
		/// Rise over run, so (100, 10) to (200, 12) gives 0.02. Equal stations give infinity or NaN
		/// under double division rather than an exception.
		/// </summary>
		private static double CalculateGrade (double stationIn, double elevationIn, double stationOut, double elevationOut)
		{
			return (elevationOut - elevationIn) / (stationOut - stationIn);
		}

		/// <summary>
		/// The curve is symmetric about the PVI, so the PVC lies half the length back along the
		/// incoming grade. Example: length 100, PVI 500/20, previous PVI 300/16 gives grade 0.02,
		/// PVC station 450 and elevation 19.
		/// </summary>
		private static void GetPointOfVerticalCurveComponents (double length, double station, double elevation, double previousStation, double previousElevation, out double pvcStation, out double pvcElevation, out double curveGradeIn)
		{
			var deltaLength = length / 2;
			pvcStation = station - deltaLength;
			curveGradeIn = CalculateGrade (previousStation, previousElevation, station, elevation);
			pvcElevation = elevation - deltaLength * curveGradeIn;
		}

		/// <summary>
		/// Mirrors the PVC case forward. With PVI 500/20, next PVI 700/14 and length 100, the grade
		/// is −0.03, the PVT station 550 and the elevation 18.5.
		/// </summary>
		private static void GetPointOfVerticalTangencyComponents (double length, double station, double elevation, double nextStation, double nextElevation, out double pvtStation, out double pvtElevation, out double curveGradeOut)
		{
			var deltaLength = length / 2;
			pvtStation = station + deltaLength;
			curveGradeOut = CalculateGrade (station, elevation, nextStation, nextElevation);
			pvtElevation = elevation + deltaLength * curveGradeOut;
		}

		/// <summary>
		/// Reads the next PVI through the virtual lookup; on false all outputs stay NaN.
		/// </summary>
		private bool GetPointOfVerticalTangencyComponents (object profAlignItem, double horizontalLength, double station, double elevation, out double pvtStation, out double pvtElevation, out double curveGradeOut)
		{
			pvtStation = double.NaN;
			pvtElevation = double.NaN;
			curveGradeOut = double.NaN;

			double nextStation;
			double nextElevation;
			if (!GetPointOfVerticalIntersection (profAlignItem, out nextStation, out nextElevation))
				return false;

			GetPointOfVerticalTangencyComponents (horizontalLength, station, elevation, nextStation, nextElevation, out pvtStation, out pvtElevation, out curveGradeOut);
			return true;
		}

		/// <summary>
		/// Starts a tangent at the given point, and a preceding VerticalLineSegment gets its
		/// missing gradient and length from this start. A station more than 0.001 behind the last
		/// segment's start is logged, but the segment is still added.
		/// </summary>
		protected internal void AddVerticalLineSegment (double station, double elevation, ICollection<IVerticalCurveSegment> verticalCurveSegments)
		{
			var verticalLineSegment = new VerticalLineSegment { StartDistanceAlong = station, StartHeight = elevation };

			var verticalCurveSegment = verticalCurveSegments.LastOrDefault ();
			if (verticalCurveSegment != null)
				if ((station - verticalCurveSegment.StartDistanceAlong) < -0.001)
					Logger.Info (CultureInfo.InvariantCulture, Strings.VertiCalAlignments_Warn_Unable_To_Import_Element_2_separeted_by_1, verticalCurveSegment.StartDistanceAlong, station);
			ProcessVerticalLineSegment (verticalCurveSegments.LastOrDefault() as VerticalLineSegment, verticalLineSegment);
			verticalCurveSegments.Add (verticalLineSegment);
		}

		/// <summary>
		/// Fills only NaN values, so values already set survive. Example: predecessor at 450/19 and
		/// next start at 550/18.5 give gradient −0.005 and length 100.
		/// </summary>
		private static void ProcessVerticalLineSegment (object predecessorVerticalLineSegment, object verticalCurveSegment) {
			if (predecessorVerticalLineSegment == null)
				return;
			if (double.IsNaN (((IVerticalCurveSegment) predecessorVerticalLineSegment).StartGradient))
				((IVerticalCurveSegment)predecessorVerticalLineSegment).StartGradient = CalculateGrade (((IVerticalCurveSegment)predecessorVerticalLineSegment).StartDistanceAlong, ((IVerticalCurveSegment)predecessorVerticalLineSegment).StartHeight, ((IVerticalCurveSegment)verticalCurveSegment).StartDistanceAlong, ((IVerticalCurveSegment)verticalCurveSegment).StartHeight);
			if (double.IsNaN (((IVerticalCurveSegment) predecessorVerticalLineSegment).HorizontalLength))
				((IVerticalCurveSegment)predecessorVerticalLineSegment).HorizontalLength = ((IVerticalCurveSegment)verticalCurveSegment).StartDistanceAlong - ((IVerticalCurveSegment)predecessorVerticalLineSegment).StartDistanceAlong;
		}

		/// <summary>
		/// Turns a PVI with a curve length into three pieces: the preceding line is closed at the
		/// PVC, a parabola starts there with the incoming grade, and a new line starts at the PVT.
		/// K is length over grade change, so with the figures above 100 / (0.02 − (−0.03)) = 2000.
		/// With no next PVI nothing is added and previousStation/previousElevation are not updated.
		/// </summary>
		protected internal void AddVerticalParabolicArcSegment (double horizontalLength, double station, double elevation, object nextProfAlignItem, ICollection<IVerticalCurveSegment> verticalCurveSegments, ref double previousStation, ref double previousElevation)
		{
			double pvcStation;
			double pvcElevation;
			double curveGradeIn;
			GetPointOfVerticalCurveComponents (horizontalLength, station, elevation, previousStation, previousElevation, out pvcStation, out pvcElevation, out curveGradeIn);
			double pvtStation;
			double pvtElevation;
			double curveGradeOut;
			if ((nextProfAlignItem == null) || !GetPointOfVerticalTangencyComponents (nextProfAlignItem, horizontalLength, station, elevation, out pvtStation, out pvtElevation, out curveGradeOut))
				return;

			var verticalParabolicArcSegment = new VerticalParabolicArcSegment { StartHeight = pvcElevation, StartDistanceAlong = pvcStation, HorizontalLength = horizontalLength, StartGradient = curveGradeIn, K = horizontalLength / (curveGradeIn - curveGradeOut) };

			var verticalCurveSegment = verticalCurveSegments.LastOrDefault ();
			if (verticalCurveSegment != null)
				if ((station - verticalCurveSegment.StartDistanceAlong) < -0.001)
					Logger.Info (CultureInfo.InvariantCulture, Strings.VertiCalAlignments_Warn_Unable_To_Import_Element_2_separeted_by_1, verticalCurveSegment.StartDistanceAlong, station);
			ProcessVerticalLineSegment (verticalCurveSegments.LastOrDefault () as VerticalLineSegment, verticalParabolicArcSegment);
			verticalCurveSegments.Add (verticalParabolicArcSegment);

			verticalCurveSegments.Add (new VerticalLineSegment { StartDistanceAlong = pvtStation, StartHeight = pvtElevation });

			previousStation = station;
			previousElevation = elevation;
		}

		/// <summary>
		/// Wraps a line, arc or clothoid in a segment marked tangentially continuous; a null curve
		/// from failed geometry creation gives null.
		/// </summary>
		protected internal static IHorizontalAlignmentSegment CreateHorizontalAlignmentSegment (ICurve curve)
		{
			if (curve == null)
				return null;
			return new HorizontalAlignmentSegment { Geometry = new HorizontalCurveSegment { Shape = curve }, TangentialContinuity = true };
		}

		/// <summary>
		/// Compares each component with the one kept before it. Neighbours with the same road
		/// element, side and side position are merged when TryMergeCrossSectionComponents allows,
		/// and the later one takes the combined template and replaces the earlier in the result.
		/// Otherwise the later one's SidePosition rises by one. Three chaining left components thus
		/// collapse into the last. Components in the input list are changed in place.
		/// </summary>
		protected internal static IList<ICrossSectionComponent> ProcessCrossSectionComponents (List<ICrossSectionComponent> crossSectionComponents)
		{
			var result = new List<ICrossSectionComponent> ();
			ICrossSectionComponent previousCrossSectionComponent = null;
			for (var index = 0; index < crossSectionComponents.Count; index++)
			{
				var crossSectionComponent = crossSectionComponents[index];
				if ((previousCrossSectionComponent != null) && (previousCrossSectionComponent.RoadElement == crossSectionComponent.RoadElement) && previousCrossSectionComponent.Side == crossSectionComponent.Side && previousCrossSectionComponent.SidePosition == crossSectionComponent.SidePosition)
				{
					ICrossSectionComponentTemplate mergedTemplate;
					if (TryMergeCrossSectionComponents (previousCrossSectionComponent, crossSectionComponent, out mergedTemplate))
					{
						crossSectionComponent.Template = mergedTemplate;
						result.RemoveAt (result.Count - 1);
					}
					else
						crossSectionComponent.SidePosition += 1;
				}
				result.Add (crossSectionComponent);
				previousCrossSectionComponent = crossSectionComponent;
			}
			return result;
		}

		/// <summary>
		/// Only left-side components of the same road element with same-named templates qualify.
		/// The first template's last X must not exceed the second's first X, so 3.5 then 4.0
		/// merges, while 3.5 then 3.0 does not. The result is a clone of the first template with
		/// the second's points appended.
		/// </summary>
		protected internal static bool TryMergeCrossSectionComponents (ICrossSectionComponent first, ICrossSectionComponent second, out ICrossSectionComponentTemplate template)
		{
			template = null;
			if ((first == null) || (second == null))
				return false;
			if ((first.Template == null) || (second.Template == null))
				return false;
			if (first.RoadElement != second.RoadElement)
				return false;
			if ((first.Side != SideOfAlignment.Left) || (second.Side != SideOfAlignment.Left))
				return false;

			var firstTemplate = first.Template;
			var nextTemplate = second.Template;
			if (!string.Equals (firstTemplate.Name, nextTemplate.Name))
				return false;

			var lastPoint = firstTemplate.Points.LastOrDefault ();
			var firstPoint = nextTemplate.Points.FirstOrDefault ();
			if (lastPoint == null) return false;
			if (firstPoint == null) return false;
			if (lastPoint.Position.X > firstPoint.Position.X)
				return false;

			template = firstTemplate.Clone ();
			template.Points.AddRange (nextTemplate.Points);
			return true;
		}

		/// <summary>
		/// Parses the first two space-separated tokens with invariant culture and ignores extra
		/// tokens. Double spaces create empty tokens, so "1.5  2" fails. NumberStyles.Any accepts
		/// group separators, so "1,5" reads as 15. On failure the output is Vector2D.NaN.
		/// </summary>
		protected internal static bool TryParseComposedPnt (string value, out Vector2D vector2D)
		{
			vector2D = Vector2D.NaN;
			if (string.IsNullOrEmpty (value))
				return false;
			value = value.Trim ();
			var elements = value.Split (' ');
			if (elements.Length < 2)
				return false;

			double x;
			if (!double.TryParse (elements[0], NumberStyles.Any, CultureInfo.InvariantCulture, out x))
				return false;

			double y;
			if (!double.TryParse (elements[1], NumberStyles.Any, CultureInfo.InvariantCulture, out y))
				return false;

			vector2D = new Vector2D (x, y);
			return true;
		}

		#endregion
	}
}
