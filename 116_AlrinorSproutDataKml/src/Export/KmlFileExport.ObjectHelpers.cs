/*
 * Provides small static accessors that each take object-typed arguments, cast them to a concrete
 * domain, geometry, SharpKml or framework type, and then do one thing: read or write a property,
 * call a method, or hand off to a schema class or to ColladaFileExport. Elsewhere in the KML
 * export, values held as object reach their typed members only through these methods, so each
 * explicit cast is where a wrong runtime type shows up as an InvalidCastException. Every member is
 * static and this class part declares no fields, so the helpers share no state and need no call
 * order among themselves. Where a helper reads or writes an instance member, a null argument
 * passes the cast but throws NullReferenceException at that access. Helpers that pass the value on
 * to another method leave null handling to that method.
 */
using SharpKml.Dom;
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Data.Kml.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using NLog;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using System.Globalization;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Data.Kml.Base;

namespace Alrinor.Sprout.Data.Kml.Export
{
    internal partial class KmlFileExport : KmlFile
    {
        /// <summary>
        /// Reads Position through the ITechnicalPoint interface, so any implementation works, not
        /// only one concrete point class; the result is returned as object and the caller must cast
        /// it again.
        /// </summary>
        internal static object GetTechnicalPointPosition(object point)
        {
            return ((Alrinor.Sprout.Dom.ITechnicalPoint)point).Position;
        }

        /// <summary>
        /// Calls the IsLocalGrid extension as a plain static method; the argument must implement
        /// IPosition, and what a null position yields is decided by that extension.
        /// </summary>
        internal static bool IsLocalGridPosition(object position)
        {
            return Alrinor.Sprout.Dom.PositionExtensions.IsLocalGrid((Alrinor.Sprout.Dom.IPosition)position);
        }

        /// <summary>
        /// Picks the ITransformationSetProvider.Convert overload that takes a whole
        /// ITechnicalPoint; ConvertPosition below uses the overload that takes a data source plus a
        /// bare position instead.
        /// </summary>
        internal static object ConvertTechnicalPoint(object provider, object point)
        {
            return ((Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider)provider).Convert((Alrinor.Sprout.Dom.ITechnicalPoint)point);
        }

        /// <summary>
        /// Reads one of the two positions that a transformation result carries;
        /// GetWGS84EllipsoidalResultPosition reads the other from the same
        /// ICoordinateTransformationResult.
        /// </summary>
        internal static object GetLocalGridPosition(object result)
        {
            return ((Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ICoordinateTransformationResult)result).LocalGridPosition;
        }

        /// <summary>
        /// The casts select the Convert overload that takes IDataSource and then IPosition; if the
        /// two arguments are swapped, both casts fail unless one object implements both interfaces.
        /// </summary>
        internal static object ConvertPosition(object provider, object dataSource, object position)
        {
            return ((Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider)provider).Convert((Alrinor.Sprout.Dom.IDataSource)dataSource, (Alrinor.Sprout.Dom.IPosition)position);
        }

        /// <summary>
        /// Works like IsLocalGridPosition but delegates to the
        /// PositionExtensions.IsWGS84Ellipsoidal check.
        /// </summary>
        internal static bool IsWGS84EllipsoidalPosition(object position)
        {
            return Alrinor.Sprout.Dom.PositionExtensions.IsWGS84Ellipsoidal((Alrinor.Sprout.Dom.IPosition)position);
        }

        /// <summary>
        /// Returns Z as a typed double, so unlike the object-returning helpers the caller needs no
        /// further unboxing.
        /// </summary>
        internal static double GetPositionZ(object position)
        {
            return ((Alrinor.Sprout.Dom.IPosition)position).Z;
        }

        internal static object GetWGS84EllipsoidalResultPosition(object result)
        {
            return ((Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ICoordinateTransformationResult)result).WGS84EllipsoidalPosition;
        }

        /// <summary>
        /// Changes the position object that is passed in, so every holder of that reference sees
        /// the new CRS; a null crs passes the cast and is assigned as is.
        /// </summary>
        internal static void SetPositionCrs(object position, object crs)
        {
            ((Alrinor.Sprout.Dom.IPosition)position).CRS = (Alrinor.Sprout.Dom.ICoordinateReferenceSystem)crs;
        }

        /// <summary>
        /// Casts to the concrete DataContext, so a context of any other type throws.
        /// GetShapeStyleFactory, GetLayerFactory, GetPredefinedLayers, GetGNSSSettings and
        /// GetProjectSettings use the same cast for their properties.
        /// </summary>
        internal static object GetContextTransformationSetProvider(object context)
        {
            return ((DataContext)context).TransformationSetProvider;
        }

        internal static object GetBlockReferenceBlock(object blockReference)
        {
            return ((Alrinor.Sprout.Dom.Features.IBlockReference)blockReference).Block;
        }

        internal static object GetBlockShape(object block)
        {
            return ((Alrinor.Sprout.Dom.Features.IBlock)block).Shape;
        }

        internal static object GetShapeStyleFactory(object context)
        {
            return ((DataContext)context).ShapeStyleFactory;
        }

        /// <summary>
        /// Casts to the IGroupable interface, while GetDataSource casts to the concrete Groupable
        /// class; an object that implements IGroupable without deriving from Groupable works only
        /// here.
        /// </summary>
        internal static object GetGroupableDataSource(object groupable)
        {
            return ((Alrinor.Sprout.Dom.IGroupable)groupable).DataSource;
        }

        internal static object GetLayerFactory(object context)
        {
            return ((DataContext)context).LayerFactory;
        }

        internal static object GetLayerStyle(object layer)
        {
            return ((Alrinor.Sprout.Dom.Features.ILayer)layer).Style;
        }

        internal static object GetPredefinedLayers(object context)
        {
            return ((DataContext)context).PredefinedLayers;
        }

        /// <summary>
        /// Reads one predefined layer; GetAreaLayer, GetLineLayer, GetGNSSObservationLayer and
        /// GetGNSSChainLayer read the others from the same PredefinedLayers object.
        /// </summary>
        internal static object GetBlockReferenceLayer(object predefinedLayers)
        {
            return ((Alrinor.Sprout.Workspace.PredefinedLayers)predefinedLayers).BlockReference;
        }

        /// <summary>
        /// Returns the style's own stroke color, with no fallback; GetEffectiveStrokeColor is the
        /// variant that also takes a layer color and a shape-style query result.
        /// </summary>
        internal static Alrinor.Sprout.Media.Color GetStyleStrokeColor(object style)
        {
            return ((Alrinor.Sprout.Dom.Features.IFeatureStyle)style).StrokeColor;
        }

        /// <summary>
        /// Passes the style on still untyped to Extensions.GetStrokeColor together with the
        /// predefined layer color and the query result; how these three are weighed is decided
        /// there.
        /// </summary>
        internal static Alrinor.Sprout.Media.Color GetEffectiveStrokeColor(object style, Alrinor.Sprout.Media.Color predefinedLayerColor, Alrinor.Sprout.Dom.Features.ShapeStyleQueryResult shapeStyleQueryResult)
        {
            return Alrinor.Sprout.Data.Kml.Base.Extensions.GetStrokeColor(style, predefinedLayerColor, shapeStyleQueryResult);
        }

        /// <summary>
        /// Returns the raw StrokeThickness of the style as an int; GetEffectiveStrokeThickness is
        /// the variant that combines it with a layer thickness.
        /// </summary>
        internal static int GetStyleStrokeThickness(object style)
        {
            return ((Alrinor.Sprout.Dom.Features.IFeatureStyle)style).StrokeThickness;
        }

        /// <summary>
        /// Assigns the whole collection as the line string's coordinates and replaces any previous
        /// one; GetLineStringCoordinates reads the property back.
        /// </summary>
        internal static void SetLineStringCoordinates(object lineString, object coordinates)
        {
            ((SharpKml.Dom.LineString)lineString).Coordinates = (SharpKml.Dom.CoordinateCollection)coordinates;
        }

        /// <summary>
        /// Reads Y through IPoint2; GetPointX does the same for X, while GetPointZ needs the point
        /// to implement IPoint3.
        /// </summary>
        internal static double GetPointY(object point)
        {
            return ((Alrinor.Sprout.Geometry.Contracts.IPoint2)point).GetY();
        }

        internal static double GetPointZ(object point)
        {
            return ((Alrinor.Sprout.Geometry.Contracts.IPoint3)point).GetZ();
        }

        /// <summary>
        /// The vector must be a SharpKml.Base.Vector; a domain type such as Vector3D fails the
        /// cast, so coordinates have to be converted to SharpKml vectors before they are added.
        /// </summary>
        internal static void AddCoordinate(object coordinates, object vector)
        {
            ((SharpKml.Dom.CoordinateCollection)coordinates).Add((SharpKml.Base.Vector)vector);
        }

        /// <summary>
        /// Advances a non-generic IEnumerator; a false result means the sequence is exhausted, and
        /// Current must not be read after that.
        /// </summary>
        internal static bool MoveNext(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Calls Dispose through IDisposable; a null argument throws NullReferenceException here,
        /// so a caller with an optional disposable must check for null first.
        /// </summary>
        internal static void DisposeObject(object disposable)
        {
            ((System.IDisposable)disposable).Dispose();
        }

        internal static object GetLineStringCoordinates(object lineString)
        {
            return ((SharpKml.Dom.LineString)lineString).Coordinates;
        }

        /// <summary>
        /// Appends to the MultipleGeometry; the argument can be any SharpKml Geometry subclass, for
        /// example a LineString or a Polygon.
        /// </summary>
        internal static void AddGeometry(object multipleGeometry, object geometry)
        {
            ((SharpKml.Dom.MultipleGeometry)multipleGeometry).AddGeometry((SharpKml.Dom.Geometry)geometry);
        }

        /// <summary>
        /// Returns a string from the assembly's generated resources, so the text can differ with
        /// the resource culture; the other resource accessors in this file work the same way.
        /// </summary>
        internal static object GetBlocksCategory()
        {
            return Alrinor.Sprout.Data.Kml.Properties.Resources.Category_Blocks;
        }

        internal static object GetBlockName(object block)
        {
            return ((Alrinor.Sprout.Dom.Features.IBlock)block).Name;
        }

        /// <summary>
        /// Casts the name to string before passing it and the replacement character to
        /// FileUtils.ReplaceInvalidFileNameChars; a name that is not a string throws
        /// InvalidCastException here rather than inside FileUtils.
        /// </summary>
        internal static object ReplaceInvalidFileNameChars(object fileName, char replacement)
        {
            return Alrinor.Sprout.Utility.FileUtils.ReplaceInvalidFileNameChars((string)fileName, replacement);
        }

        /// <summary>
        /// string.Concat treats null as empty: ConcatStrings("a", "b") returns "ab", and
        /// ConcatStrings(null, "b") returns "b".
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Replaces every occurrence, not just the first. A null oldValue throws
        /// ArgumentNullException and an empty one throws ArgumentException, while a null newValue
        /// removes the matches, so ReplaceString("a b c", " ", null) returns "abc".
        /// </summary>
        internal static object ReplaceString(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        /// <summary>
        /// File.Exists returns false instead of throwing for null, empty or malformed paths and for
        /// paths the process cannot reach, so false does not prove that no file is there.
        /// </summary>
        internal static bool FileExists(object path)
        {
            return System.IO.File.Exists((string)path);
        }

        /// <summary>
        /// Hands all four untyped arguments to ColladaFileExport.TryExportBlock and returns its
        /// bool unchanged; TryExportSurface does the same for surfaces.
        /// </summary>
        internal static bool TryExportBlock(object block, object path, object context, object result)
        {
            return ColladaFileExport.TryExportBlock(block, path, context, result);
        }

        /// <summary>
        /// Sets the Link of a SharpKml Model; SetModelLocation and SetModelOrientation set its
        /// other two parts in the same way.
        /// </summary>
        internal static void SetModelLink(object model, object link)
        {
            ((SharpKml.Dom.Model)model).Link = (SharpKml.Dom.Link)link;
        }

        internal static double GetPointX(object point)
        {
            return ((Alrinor.Sprout.Geometry.Contracts.IPoint2)point).GetX();
        }

        internal static void SetModelLocation(object model, object location)
        {
            ((SharpKml.Dom.Model)model).Location = (SharpKml.Dom.Location)location;
        }

        /// <summary>
        /// Sets the id attribute on any KmlObject, so the same helper works for styles, placemarks
        /// and schemas; GetKmlObjectId reads it back.
        /// </summary>
        internal static void SetKmlObjectId(object kmlObject, object id)
        {
            ((SharpKml.Dom.KmlObject)kmlObject).Id = (string)id;
        }

        /// <summary>
        /// Works like SetLineStringCoordinates but for a LinearRing; GetLinearRingCoordinates reads
        /// the collection back.
        /// </summary>
        internal static void SetLinearRingCoordinates(object linearRing, object coordinates)
        {
            ((SharpKml.Dom.LinearRing)linearRing).Coordinates = (SharpKml.Dom.CoordinateCollection)coordinates;
        }

        internal static object GetFeatureEntityShape(object feature)
        {
            return ((Alrinor.Sprout.Dom.Features.FeatureEntity)feature).Shape;
        }

        /// <summary>
        /// Reads CRS through the concrete FeatureEntity class; GetFeatureCrs and GetBlockCrs read
        /// the same kind of property through the IFeature and IBlock interfaces.
        /// </summary>
        internal static object GetFeatureEntityCrs(object feature)
        {
            return ((Alrinor.Sprout.Dom.Features.FeatureEntity)feature).CRS;
        }

        /// <summary>
        /// Calls the IsUndefined extension as a static method; what it returns for a null reference
        /// system is decided by that extension.
        /// </summary>
        internal static bool IsUndefinedCrs(object crs)
        {
            return Alrinor.Sprout.Dom.CoordinateReferenceSystemExtensions.IsUndefined((Alrinor.Sprout.Dom.ICoordinateReferenceSystem)crs);
        }

        internal static object GetDataSource(object groupable)
        {
            return ((Alrinor.Sprout.Dom.Groupable)groupable).DataSource;
        }

        internal static object GetTransformationSetProvider(object domainObject)
        {
            return ((Alrinor.Sprout.Dom.Extended.ExtendedDomainObject)domainObject).TransformationSetProvider;
        }

        /// <summary>
        /// Passes its four untyped arguments unchanged and in the same order to this class's
        /// GetWGS84EllipsoidalPosition and returns that result as object.
        /// </summary>
        internal static object ResolveWGS84EllipsoidalPosition(object first, object second, object third, object fourth)
        {
            return GetWGS84EllipsoidalPosition(first, second, third, fourth);
        }

        internal static object GetLinearRingCoordinates(object linearRing)
        {
            return ((SharpKml.Dom.LinearRing)linearRing).Coordinates;
        }

        /// <summary>
        /// Together with SetPolygonOuterBoundary, this gives a polygon its outer ring: the ring is
        /// placed in an OuterBoundary, and that boundary is then attached to the Polygon.
        /// </summary>
        internal static void SetOuterBoundaryRing(object outerBoundary, object linearRing)
        {
            ((SharpKml.Dom.OuterBoundary)outerBoundary).LinearRing = (SharpKml.Dom.LinearRing)linearRing;
        }

        internal static void SetPolygonOuterBoundary(object polygon, object outerBoundary)
        {
            ((SharpKml.Dom.Polygon)polygon).OuterBoundary = (SharpKml.Dom.OuterBoundary)outerBoundary;
        }

        /// <summary>
        /// Replaces the feature's ExtendedData; GetExtendedData reads it back, and AddSchemaData
        /// appends SchemaData entries to it.
        /// </summary>
        internal static void SetExtendedData(object feature, object extendedData)
        {
            ((SharpKml.Dom.Feature)feature).ExtendedData = (SharpKml.Dom.ExtendedData)extendedData;
        }

        /// <summary>
        /// Asks an AreaSchema instance for the data of one IArea within a DataContext;
        /// AddSchemaData casts its second argument to SchemaData, so the returned value can go
        /// there only if it is one.
        /// </summary>
        internal static object GetAreaSchemaData(object schema, object area, object context)
        {
            return ((AreaSchema)schema).GetSchemaData((Alrinor.Sprout.Dom.Features.IArea)area, (DataContext)context);
        }

        /// <summary>
        /// Appends rather than replaces, so calling it twice with the same ExtendedData adds two
        /// SchemaData entries.
        /// </summary>
        internal static void AddSchemaData(object extendedData, object schemaData)
        {
            ((SharpKml.Dom.ExtendedData)extendedData).AddSchemaData((SharpKml.Dom.SchemaData)schemaData);
        }

        internal static bool QueryExtensionFlag(object value)
        {
            return Alrinor.Sprout.Data.Kml.Base.Extensions.lu(value);
        }

        internal static void SetBalloonStyle(object style, object balloonStyle)
        {
            ((SharpKml.Dom.Style)style).Balloon = (SharpKml.Dom.BalloonStyle)balloonStyle;
        }

        /// <summary>
        /// Takes a StyleSelector rather than a Style, so either a Style or a StyleMap can be
        /// attached, and each call adds one more selector to the feature.
        /// </summary>
        internal static void AddStyle(object feature, object styleSelector)
        {
            ((SharpKml.Dom.Feature)feature).AddStyle((SharpKml.Dom.StyleSelector)styleSelector);
        }

        internal static object GetExtendedData(object feature)
        {
            return ((SharpKml.Dom.Feature)feature).ExtendedData;
        }

        /// <summary>
        /// Returns the CoordinateOrder as its declared type, so it can go straight into the
        /// balloon-style helpers that take a CoordinateOrder parameter.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder GetCoordinateOrder(object settings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.ICoordinateSystemSettings)settings).CoordinateOrder;
        }

        internal static void AddSchema(object document, object schema)
        {
            ((SharpKml.Dom.Document)document).AddSchema((SharpKml.Dom.Schema)schema);
        }

        internal static object GetDataSourceName(object dataSource)
        {
            return ((Alrinor.Sprout.Dom.DataSource)dataSource).Name;
        }

        /// <summary>
        /// The EntityRepresentationProvider builds the representation from an IMetadataProvider;
        /// GetRepresentationLabel and GetRepresentationImageKey then read fields from the
        /// EntityRepresentation that comes back.
        /// </summary>
        internal static object GetRepresentation(object provider, object metadataProvider)
        {
            return ((Alrinor.Sprout.Workspace.EntityRepresentationProvider)provider).GetRepresentation((Alrinor.Sprout.Model.IMetadataProvider)metadataProvider);
        }

        /// <summary>
        /// Unlike the other schema-data helpers, this one takes no DataContext: it needs the data
        /// source, a representation provider and an IQueryCache instead.
        /// </summary>
        internal static object GetDataSourceSchemaData(object schema, object dataSource, object representationProvider, object queryCache)
        {
            return ((DataSourceSchema)schema).GetSchemaData((Alrinor.Sprout.Dom.IDataSource)dataSource, (Alrinor.Sprout.Workspace.EntityRepresentationProvider)representationProvider, (Alrinor.Sprout.Dom.Cache.IQueryCache)queryCache);
        }

        /// <summary>
        /// The shared balloon styles for DataSource, Area and Surface take no arguments, while
        /// those for TPS measurements, GNSS baselines and GNSS instrument setups depend on a
        /// CoordinateOrder.
        /// </summary>
        internal static object GetDataSourceSharedBalloonStyle()
        {
            return DataSourceSchema.GetSharedBalloonStyle();
        }

        internal static object GetRepresentationLabel(object representation)
        {
            return ((Alrinor.Sprout.Dom.EntityRepresentation)representation).Label;
        }

        internal static object GetRepresentationImageKey(object representation)
        {
            return ((Alrinor.Sprout.Dom.EntityRepresentation)representation).ImageKey;
        }

        /// <summary>
        /// Reads CoordinateSystemSettings from ProjectSettings; GetProjectCoordinateSystemSettings
        /// does the same cast and the same read.
        /// </summary>
        internal static object GetCoordinateSystemSettings(object projectSettings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings)projectSettings).CoordinateSystemSettings;
        }

        /// <summary>
        /// Resolves a measurement's source technical point through the MeasurementExtensions
        /// helper; GetTargetTechnicalPoint resolves the other end of the same measurement.
        /// </summary>
        internal static object GetSourceTechnicalPoint(object measurement)
        {
            return Alrinor.Sprout.Dom.MeasurementExtensions.SourceTechnicalPoint((Alrinor.Sprout.Dom.IMeasurement)measurement);
        }

        internal static object GetTargetTechnicalPoint(object measurement)
        {
            return Alrinor.Sprout.Dom.MeasurementExtensions.TargetTechnicalPoint((Alrinor.Sprout.Dom.IMeasurement)measurement);
        }

        /// <summary>
        /// Passes both untyped arguments unchanged to this class's GetVector and returns its result
        /// as object.
        /// </summary>
        internal static object ResolveVector(object first, object second)
        {
            return GetVector(first, second);
        }

        /// <summary>
        /// Assigns a single Geometry to the placemark and replaces any previous one; to put several
        /// shapes in one placemark, use a MultipleGeometry filled through AddGeometry.
        /// </summary>
        internal static void SetPlacemarkGeometry(object placemark, object geometry)
        {
            ((SharpKml.Dom.Placemark)placemark).Geometry = (SharpKml.Dom.Geometry)geometry;
        }

        internal static bool CheckCodeAttributes(object value)
        {
            return Alrinor.Sprout.Data.Kml.Base.Extensions.HasCodeAttributes(value);
        }

        /// <summary>
        /// Casts to the ICollection&lt;Image&gt; interface, so a List&lt;Image&gt;, an Image[] or
        /// any other collection that implements it is accepted.
        /// </summary>
        internal static int GetImageCount(object images)
        {
            return ((System.Collections.Generic.ICollection<Alrinor.Sprout.Dom.Imaging.Image>)images).Count;
        }

        internal static object GetTPSMeasurementSchemaData(object schema, object measurement, object context)
        {
            return ((TPSMeasurementSchema)schema).GetSchemaData((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)measurement, (DataContext)context);
        }

        /// <summary>
        /// Takes two untyped values plus a CoordinateOrder and passes them through as they are; the
        /// meaning of the first two is defined by TPSMeasurementSchema.GetInlineBalloonStyle.
        /// </summary>
        internal static object GetTPSMeasurementInlineBalloonStyle(object first, object second, Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder coordinateOrder)
        {
            return TPSMeasurementSchema.GetInlineBalloonStyle(first, second, coordinateOrder);
        }

        internal static object GetGNSSBaselineSchemaData(object schema, object baseline, object context)
        {
            return ((GNSSBaselineSchema)schema).GetSchemaData((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)baseline, (DataContext)context);
        }

        internal static object GetGNSSBaselineInlineBalloonStyle(object first, object second, Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder coordinateOrder)
        {
            return GNSSBaselineSchema.GetInlineBalloonStyle(first, second, coordinateOrder);
        }

        /// <summary>
        /// Passes the requested DateTimeKind straight to GPSTime.ToDateTime, so the caller decides
        /// how the resulting DateTime is tagged.
        /// </summary>
        internal static System.DateTime ToDateTime(object gpsTime, System.DateTimeKind kind)
        {
            return ((Alrinor.Sprout.Math.Units.GPSTime)gpsTime).ToDateTime(kind);
        }

        internal static object GetGNSSTrackText()
        {
            return Alrinor.Sprout.Data.Kml.Properties.Resources.GNSSTrack;
        }

        internal static object GetDefaultDateTimeFormatter()
        {
            return Alrinor.Sprout.Math.Units.DateTimeFormatter.Default;
        }

        internal static object GetGNSSSettings(object context)
        {
            return ((DataContext)context).GNSSSettings;
        }

        /// <summary>
        /// Reads DateTimeFormat from GNSSSettings; GetDefaultDateTimeFormat performs the identical
        /// cast and read, usually on the object from GetDefaultGNSSSettings.
        /// </summary>
        internal static object GetDateTimeFormat(object settings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.GNSSSettings)settings).DateTimeFormat;
        }

        internal static object GetDefaultGNSSSettings()
        {
            return Alrinor.Sprout.Dom.Persistence.Settings.GNSSSettings.Default;
        }

        internal static object GetDefaultDateTimeFormat(object settings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.GNSSSettings)settings).DateTimeFormat;
        }

        /// <summary>
        /// Resolves the Id through the MetadataProviderExtensions.Id extension, called as a static
        /// method.
        /// </summary>
        internal static object GetMetadataId(object metadataProvider)
        {
            return Alrinor.Sprout.Model.MetadataProviderExtensions.Id((Alrinor.Sprout.Model.IMetadataProvider)metadataProvider);
        }

        /// <summary>
        /// Casts to the concrete List&lt;GNSSChain&gt;, so an array or any other
        /// ICollection&lt;GNSSChain&gt; throws InvalidCastException; GetSetupCount, GetLineCount
        /// and GetSurfaceCount need exact List types in the same way.
        /// </summary>
        internal static int GetGNSSChainCount(object chains)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Gnss.GNSSChain>)chains).Count;
        }

        internal static object GetGNSSTracksFolderName()
        {
            return Alrinor.Sprout.Data.Kml.Properties.Resources.Folder_GNSSTracks;
        }

        /// <summary>
        /// Returns the shared DefaultInstance rather than creating a comparer, so sorting names
        /// with it orders text with embedded numbers by the comparer's own rules.
        /// </summary>
        internal static object GetNaturalStringComparer()
        {
            return Alrinor.Sprout.Utility.Comparer.NaturalStringComparer.DefaultInstance;
        }

        internal static int GetSetupCount(object setups)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.SetupEntity>)setups).Count;
        }

        internal static object GetFeatureEntityId(object feature)
        {
            return ((Alrinor.Sprout.Dom.Features.FeatureEntity)feature).FeatureId;
        }

        internal static object GetLineSchemaData(object schema, object line, object context)
        {
            return ((LineSchema)schema).GetSchemaData((Alrinor.Sprout.Dom.Features.ILine)line, (DataContext)context);
        }

        /// <summary>
        /// Unlike the other inline balloon-style helpers, the line variant takes no
        /// CoordinateOrder: only two untyped values are passed on to LineSchema.
        /// </summary>
        internal static object GetLineInlineBalloonStyle(object first, object second)
        {
            return LineSchema.GetInlineBalloonStyle(first, second);
        }

        internal static object GetLinesAreasFolderName()
        {
            return Alrinor.Sprout.Data.Kml.Properties.Resources.Folder_Lines_Areas;
        }

        /// <summary>
        /// Returns the SharpKml Schema held by the AreaSchema wrapper; AddSchema expects a SharpKml
        /// Schema, which this value has to be in order to go into a Document.
        /// </summary>
        internal static object GetAreaSchema(object schema)
        {
            return ((AreaSchema)schema).Schema;
        }

        internal static int GetLineCount(object lines)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Features.Line>)lines).Count;
        }

        internal static object GetLineSchema(object schema)
        {
            return ((LineSchema)schema).Schema;
        }

        /// <summary>
        /// Href must already be a System.Uri; a string path throws InvalidCastException, so the
        /// caller has to build the Uri first.
        /// </summary>
        internal static void SetItemIconHref(object itemIcon, object href)
        {
            ((SharpKml.Dom.ItemIcon)itemIcon).Href = (System.Uri)href;
        }

        /// <summary>
        /// Appends an ItemIcon to the ListStyle, so repeated calls add more icons instead of
        /// replacing the first one.
        /// </summary>
        internal static void AddItemIcon(object listStyle, object itemIcon)
        {
            ((SharpKml.Dom.ListStyle)listStyle).AddItemIcon((SharpKml.Dom.ItemIcon)itemIcon);
        }

        internal static object GetListStylePrefix()
        {
            return Alrinor.Sprout.Data.Kml.Properties.Resources.Prefix_ListStyle;
        }

        internal static void SetListStyle(object style, object listStyle)
        {
            ((SharpKml.Dom.Style)style).List = (SharpKml.Dom.ListStyle)listStyle;
        }

        internal static object GetProjectSettings(object context)
        {
            return ((DataContext)context).ProjectSettings;
        }

        /// <summary>
        /// Resolves the point's identifier through the TechnicalPointExtensions.PointId extension
        /// rather than through a property.
        /// </summary>
        internal static object GetPointId(object point)
        {
            return Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId((Alrinor.Sprout.Dom.ITechnicalPoint)point);
        }

        internal static object GetTechnicalPointSchemaData(object schema, object point, object context)
        {
            return ((TechnicalPointSchema)schema).GetSchemaData((Alrinor.Sprout.Dom.ITechnicalPoint)point, (DataContext)context);
        }

        internal static object GetTechnicalPointInlineBalloonStyle(object first, object second, Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder coordinateOrder)
        {
            return TechnicalPointSchema.GetInlineBalloonStyle(first, second, coordinateOrder);
        }

        internal static void SetLabelStyle(object style, object labelStyle)
        {
            ((SharpKml.Dom.Style)style).Label = (SharpKml.Dom.LabelStyle)labelStyle;
        }

        /// <summary>
        /// Needs an exact List&lt;ITechnicalPoint&gt;. Because List&lt;T&gt; is invariant, a
        /// List&lt;TechnicalPoint&gt; cannot be passed here, and GetTechnicalPointCount below
        /// rejects a List&lt;ITechnicalPoint&gt; in the same way.
        /// </summary>
        internal static int GetTechnicalPointInterfaceCount(object points)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.ITechnicalPoint>)points).Count;
        }

        internal static int GetTechnicalPointCount(object points)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.TechnicalPoint>)points).Count;
        }

        internal static object GetTechnicalPointSchema(object schema)
        {
            return ((TechnicalPointSchema)schema).Schema;
        }

        internal static object GetPointsFolderName()
        {
            return Alrinor.Sprout.Data.Kml.Properties.Resources.Folder_Points;
        }

        internal static object GetGNSSInstrumentSetupSchemaData(object schema, object setup, object context)
        {
            return ((GNSSInstrumentSetupSchema)schema).GetSchemaData((Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup)setup, (DataContext)context);
        }

        internal static object GetSetupTechnicalPoint(object setup)
        {
            return ((Alrinor.Sprout.Dom.ISetup)setup).TechnicalPoint;
        }

        /// <summary>
        /// Only this setup schema exposes a shared balloon style keyed by CoordinateOrder among the
        /// instrument-setup helpers; the TPS setup helpers here offer schema data and inline styles
        /// only.
        /// </summary>
        internal static object GetGNSSInstrumentSetupSharedBalloonStyle(Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder coordinateOrder)
        {
            return GNSSInstrumentSetupSchema.GetSharedBalloonStyle(coordinateOrder);
        }

        internal static object GetGNSSInstrumentSetupInlineBalloonStyle(object first, object second, Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder coordinateOrder)
        {
            return GNSSInstrumentSetupSchema.GetInlineBalloonStyle(first, second, coordinateOrder);
        }

        internal static object GetGNSSBaselineSchema(object schema)
        {
            return ((GNSSBaselineSchema)schema).Schema;
        }

        internal static object GetTPSInstrumentSetupSchema(object schema)
        {
            return ((TPSInstrumentSetupSchema)schema).Schema;
        }

        internal static object GetTPSInstrumentSetupSchemaData(object schema, object setup, object context)
        {
            return ((TPSInstrumentSetupSchema)schema).GetSchemaData((Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup)setup, (DataContext)context);
        }

        internal static object GetTPSInstrumentSetupInlineBalloonStyle(object first, object second, Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder coordinateOrder)
        {
            return TPSInstrumentSetupSchema.GetInlineBalloonStyle(first, second, coordinateOrder);
        }

        /// <summary>
        /// Casts to ICollection&lt;TPSMeasurement&gt;, so, unlike the List-based count helpers, any
        /// collection that implements that interface is accepted.
        /// </summary>
        internal static int GetTPSMeasurementCount(object measurements)
        {
            return ((System.Collections.Generic.ICollection<Alrinor.Sprout.Dom.Tps.TPSMeasurement>)measurements).Count;
        }

        internal static object GetTPSMeasurementSchema(object schema)
        {
            return ((TPSMeasurementSchema)schema).Schema;
        }

        /// <summary>
        /// The icon must be the nested IconStyle.IconLink type; any other SharpKml link object
        /// fails the cast.
        /// </summary>
        internal static void SetIconStyleIcon(object iconStyle, object icon)
        {
            ((SharpKml.Dom.IconStyle)iconStyle).Icon = (SharpKml.Dom.IconStyle.IconLink)icon;
        }

        internal static object GetProjectCoordinateSystemSettings(object projectSettings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings)projectSettings).CoordinateSystemSettings;
        }

        /// <summary>
        /// Sets the IconStyle of a Style; SetLineStyle, SetLabelStyle, SetListStyle and
        /// SetBalloonStyle each set one other sub-style, and each replaces whatever that slot held
        /// before.
        /// </summary>
        internal static void SetIconStyle(object style, object iconStyle)
        {
            ((SharpKml.Dom.Style)style).Icon = (SharpKml.Dom.IconStyle)iconStyle;
        }

        internal static void SetLineStyle(object style, object lineStyle)
        {
            ((SharpKml.Dom.Style)style).Line = (SharpKml.Dom.LineStyle)lineStyle;
        }

        internal static object GetFeatureStyle(object feature)
        {
            return ((Alrinor.Sprout.Dom.Features.IFeature)feature).Style;
        }

        internal static object GetAreaLayer(object predefinedLayers)
        {
            return ((Alrinor.Sprout.Workspace.PredefinedLayers)predefinedLayers).Area;
        }

        internal static Alrinor.Sprout.Media.Color GetStyleShadingColor(object style)
        {
            return ((Alrinor.Sprout.Dom.Features.IFeatureStyle)style).ShadingColor;
        }

        internal static object GetLineLayer(object predefinedLayers)
        {
            return ((Alrinor.Sprout.Workspace.PredefinedLayers)predefinedLayers).Line;
        }

        internal static Alrinor.Sprout.Media.Color GetEffectiveShadingColor(object style, Alrinor.Sprout.Media.Color predefinedLayerColor, Alrinor.Sprout.Dom.Features.ShapeStyleQueryResult shapeStyleQueryResult)
        {
            return Alrinor.Sprout.Data.Kml.Base.Extensions.GetShadingColor(style, predefinedLayerColor, shapeStyleQueryResult);
        }

        /// <summary>
        /// Combines the style, the layer's stroke thickness and the query result through
        /// Extensions.GetStrokeThickness and returns the thickness it settles on.
        /// </summary>
        internal static int GetEffectiveStrokeThickness(object style, int layerStrokeThickness, Alrinor.Sprout.Dom.Features.ShapeStyleQueryResult shapeStyleQueryResult)
        {
            return Alrinor.Sprout.Data.Kml.Base.Extensions.GetStrokeThickness(style, layerStrokeThickness, shapeStyleQueryResult);
        }

        internal static object GetSurfacesCategory()
        {
            return Alrinor.Sprout.Data.Kml.Properties.Resources.Category_Surfaces;
        }

        /// <summary>
        /// Directory.Exists returns false instead of throwing for null or malformed paths, as
        /// File.Exists does.
        /// </summary>
        internal static bool DirectoryExists(object path)
        {
            return System.IO.Directory.Exists((string)path);
        }

        internal static object CreateDirectory(object path)
        {
            // Directory.CreateDirectory does nothing when the directory already exists and creates
            // any missing parent folders. It returns a DirectoryInfo and throws for a null or
            // invalid path.
            return System.IO.Directory.CreateDirectory((string)path);
        }

        internal static object GetFeatureId(object feature)
        {
            return ((Alrinor.Sprout.Dom.Features.IFeature)feature).FeatureId;
        }

        /// <summary>
        /// Behaves exactly like ReplaceString: every occurrence is replaced, and a null or empty
        /// oldValue throws.
        /// </summary>
        internal static object ReplaceText(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        internal static object GetInvariantCulture()
        {
            // With the invariant culture, numbers format the same on every machine, for example
            // 1.5 becomes "1.5" and not "1,5".
            return System.Globalization.CultureInfo.InvariantCulture;
        }

        internal static object GetSurfaceText()
        {
            return Alrinor.Sprout.Data.Kml.Properties.Resources.Surface;
        }

        /// <summary>
        /// Formats two values with the given provider, so FormatWithTwoArguments(invariant, "{0}
        /// {1}", "A", 2.5) gives "A 2.5"; a placeholder such as {2} throws FormatException.
        /// </summary>
        internal static object FormatWithTwoArguments(object provider, object format, object firstArgument, object secondArgument)
        {
            return string.Format((System.IFormatProvider)provider, (string)format, firstArgument, secondArgument);
        }

        internal static bool TryExportSurface(object surface, object path, object context, object result)
        {
            return ColladaFileExport.TryExportSurface(surface, path, context, result);
        }

        internal static object GetFeatureCrs(object feature)
        {
            return ((Alrinor.Sprout.Dom.Features.IFeature)feature).CRS;
        }

        /// <summary>
        /// Reads X directly from the concrete Point3 class; SetPoint3X and SetPoint3Z write into
        /// the same instance.
        /// </summary>
        internal static double GetPoint3X(object point)
        {
            return ((Alrinor.Sprout.Geometry.Shapes.Point3)point).X;
        }

        /// <summary>
        /// Because the assignment goes through a cast on a reference, it changes the Point3 object
        /// the caller passed in, and every holder of that reference sees the new X.
        /// </summary>
        internal static void SetPoint3X(object point, double value)
        {
            ((Alrinor.Sprout.Geometry.Shapes.Point3)point).X = value;
        }

        internal static double ComputeAzimuth(object from, object to)
        {
            // Passes the two positions to Numerics.ComputeAzimuth in the order given, as from and
            // to; both must implement IPosition.
            return Alrinor.Sprout.Geomatics.Math.Numerics.ComputeAzimuth((Alrinor.Sprout.Dom.IPosition)from, (Alrinor.Sprout.Dom.IPosition)to);
        }

        internal static void SetModelOrientation(object model, object orientation)
        {
            ((SharpKml.Dom.Model)model).Orientation = (SharpKml.Dom.Orientation)orientation;
        }

        /// <summary>
        /// Needs an exact List&lt;Surface&gt;, just as the other List-based count helpers need
        /// their exact List types.
        /// </summary>
        internal static int GetSurfaceCount(object surfaces)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Features.Surface>)surfaces).Count;
        }

        internal static object GetSurfaceSchema(object schema)
        {
            return ((SurfaceSchema)schema).Schema;
        }

        internal static object GetKmlObjectId(object kmlObject)
        {
            return ((SharpKml.Dom.KmlObject)kmlObject).Id;
        }

        /// <summary>
        /// Reads Source through the IMeasurement interface, whereas GetSourceTechnicalPoint
        /// resolves the source point through an extension method.
        /// </summary>
        internal static object GetMeasurementSource(object measurement)
        {
            return ((Alrinor.Sprout.Dom.IMeasurement)measurement).Source;
        }

        internal static object GetSetupStyle(object setup)
        {
            return ((Alrinor.Sprout.Dom.ISetup)setup).SetupStyle;
        }

        internal static object GetGNSSObservationLayer(object predefinedLayers)
        {
            return ((Alrinor.Sprout.Workspace.PredefinedLayers)predefinedLayers).GNSSObservation;
        }

        /// <summary>
        /// Returns the predefined black color from Alrinor.Sprout.Media.Color as a typed value, so
        /// it needs no cast.
        /// </summary>
        internal static Alrinor.Sprout.Media.Color GetBlackColor()
        {
            return Alrinor.Sprout.Media.Color.Black;
        }

        internal static object GetTPSMeasurementSharedBalloonStyle(Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder coordinateOrder)
        {
            return TPSMeasurementSchema.GetSharedBalloonStyle(coordinateOrder);
        }

        internal static object GetGNSSBaselineSharedBalloonStyle(Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder coordinateOrder)
        {
            return GNSSBaselineSchema.GetSharedBalloonStyle(coordinateOrder);
        }

        internal static object GetLineText()
        {
            return Alrinor.Sprout.Data.Kml.Properties.Resources.Line;
        }

        internal static object GetAreaText()
        {
            return Alrinor.Sprout.Data.Kml.Properties.Resources.Area;
        }

        /// <summary>
        /// Array covariance lets a string[] pass the object[] cast. A null array throws
        /// ArgumentNullException from string.Format, and a format whose placeholder index is larger
        /// than the array length throws FormatException.
        /// </summary>
        internal static object FormatWithArguments(object provider, object format, object arguments)
        {
            return string.Format((System.IFormatProvider)provider, (string)format, (object[])arguments);
        }

        internal static object GetAreaSharedBalloonStyle()
        {
            return AreaSchema.GetSharedBalloonStyle();
        }

        internal static object GetSurfaceSharedBalloonStyle()
        {
            return SurfaceSchema.GetSharedBalloonStyle();
        }

        internal static object GetGNSSChainLayer(object predefinedLayers)
        {
            return ((Alrinor.Sprout.Workspace.PredefinedLayers)predefinedLayers).GNSSChain;
        }

        internal static object GetBlockCrs(object block)
        {
            return ((Alrinor.Sprout.Dom.Features.IBlock)block).CRS;
        }

        internal static Alrinor.Sprout.Math.Vector3D GetBlockOrigin(object block)
        {
            // Returns the block origin as a typed Vector3D; to use it as a KML coordinate, a
            // caller must turn it into a SharpKml Vector.
            return ((Alrinor.Sprout.Dom.Features.IBlock)block).Origin;
        }

        /// <summary>
        /// Changes Z on the Point3 object that is passed in, just as SetPoint3X changes X.
        /// </summary>
        internal static void SetPoint3Z(object point, double value)
        {
            ((Alrinor.Sprout.Geometry.Shapes.Point3)point).Z = value;
        }

        internal static object CreateLogger()
        {
            // GetCurrentClassLogger names the logger after the class whose method calls it, so the
            // logger is named after KmlFileExport whichever class calls CreateLogger.
            return NLog.LogManager.GetCurrentClassLogger();
        }
    }
}
