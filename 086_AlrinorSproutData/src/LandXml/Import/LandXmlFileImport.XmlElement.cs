/*
 * Gives the rest of LandXmlFileImport a set of static helpers that take untyped Object arguments,
 * cast each to the domain, geometry, logging or framework type the call needs, and forward to one
 * property, method or static service. Callers can therefore hold points, measurements, alignments,
 * cross-sections, transformation sets and GNSS records as Object and still read or write their
 * members through these methods. No helper keeps state of its own. A value of the wrong type fails
 * at the cast with InvalidCastException, and a null passes the cast of a reference type but throws
 * once a member is used on it. The nested CurveInfo struct pairs a curve with its start distance
 * along, using NaN when that distance is unknown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.LandXml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Properties;
using NLog;
using Feature = Alrinor.Sprout.Dom.Features.Feature;

// ReSharper disable AssignNullToNotNullAttribute
// ReSharper disable UnusedVariable
// ReSharper disable LocalizableElement
// ReSharper disable SuggestVarOrType_SimpleTypes
// ReSharper disable RedundantStringFormatCall

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal partial class LandXmlFileImport : LandXmlFile
	{
		#region internal static Object CreateTechnicalPointFrom (Object abstractPoint, Object position, PointRole pointRole, DateTime dateTime, Object dataSource, AveragingUsage averagingUsage)

		/// <summary>
		/// Builds a technical point through Conversion.CreateTechnicalPoint. The abstract point is
		/// cast to the IAbstractPoint interface, but position and data source are cast to the
		/// concrete Position and DataSource classes, so an IPosition or IDataSource that is not one
		/// of those classes fails here. The role, time and averaging usage pass through unchanged.
		/// </summary>
		internal static Object CreateTechnicalPointFrom (Object abstractPoint, Object position, PointRole pointRole, DateTime dateTime, Object dataSource, AveragingUsage averagingUsage)
		{
			return Alrinor.Sprout.Data.LandXml.Conversion.CreateTechnicalPoint (((IAbstractPoint) abstractPoint), ((Position) position), pointRole, dateTime, ((DataSource) dataSource), averagingUsage);
		}

		#endregion

		#region internal static Object GetQualityProvider (Object dataContext)

		/// <summary>
		/// Reads the QualityProvider of a concrete DataContext. The returned object fits as the
		/// first argument of ApplyDefaultTpsErrors or ApplyDefaultLevelErrors, which cast it back
		/// to QualityProvider.
		/// </summary>
		internal static Object GetQualityProvider(Object dataContext)
		{
			return ((DataContext) dataContext).QualityProvider;
		}

		#endregion

		#region internal static void ApplyDefaultTpsErrors (Object qualityProvider, Object measurement)

		/// <summary>
		/// Passes the measurement as ITPSMeasurement to QualityProvider.ApplyDefaultErrors.
		/// ApplyDefaultLevelErrors is the counterpart that passes an ILevelMeasurement to the
		/// same-named method, so a level measurement given here fails the cast.
		/// </summary>
		internal static void ApplyDefaultTpsErrors(Object qualityProvider, Object measurement)
		{
			((QualityProvider) qualityProvider).ApplyDefaultErrors ((ITPSMeasurement) measurement);
		}

		#endregion

		#region internal static Boolean MoveEnumeratorNext (Object enumerator)

		/// <summary>
		/// Advances a non-generic IEnumerator. It returns false once the sequence is exhausted, and
		/// Current is meaningful only after a true result.
		/// </summary>
		internal static Boolean MoveEnumeratorNext(Object enumerator)
		{
			return ((IEnumerator) enumerator).MoveNext ();
		}

		#endregion

		#region internal static void ApplyDefaultLevelErrors (Object qualityProvider, Object measurement)

		internal static void ApplyDefaultLevelErrors(Object qualityProvider, Object measurement)
		{
			((QualityProvider) qualityProvider).ApplyDefaultErrors ((ILevelMeasurement) measurement);
		}

		#endregion

        #region internal static Object GetAbstractPointId (Object point)

        /// <summary>
        /// Casts to the concrete AbstractPoint class rather than IAbstractPoint, so only that class
        /// or a subclass is accepted.
        /// </summary>
        internal static Object GetAbstractPointId(Object point)
		{
			return ((AbstractPoint) point).PointId;
		}

		#endregion

		#region internal static Object GetTechnicalPointPosition (Object technicalPoint)

		/// <summary>
		/// Needs the concrete TechnicalPoint class. GetPointRole and GetAbstractPoint accept any
		/// ITechnicalPoint.
		/// </summary>
		internal static Object GetTechnicalPointPosition(Object technicalPoint)
		{
			return ((TechnicalPoint) technicalPoint).Position;
		}

		#endregion

		#region internal static Boolean IsPositionEllipsoidal (Object position)

		/// <summary>
		/// Accepts any IPosition and defers the test to PositionExtensions.IsEllipsoidal, unlike
		/// SetPositionCrs, which needs the concrete Position class.
		/// </summary>
		internal static Boolean IsPositionEllipsoidal(Object position)
		{
			return Alrinor.Sprout.Dom.PositionExtensions.IsEllipsoidal((IPosition) position);
		}

		#endregion

		#region internal static Boolean ArePointsAlmostEqual (Object first, Object second, Double tolerance)

		/// <summary>
		/// Both arguments must implement IPoint3. The tolerance goes unchanged to
		/// Point3.AlmostEqual, which decides how it is applied to the coordinates.
		/// </summary>
		internal static Boolean ArePointsAlmostEqual(Object first, Object second, Double tolerance)
		{
			return Point3.AlmostEqual((IPoint3) first, (IPoint3) second, tolerance);
		}

		#endregion

		#region internal static AveragingUsage GetAveragingUsage (Object technicalPoint)

		internal static AveragingUsage GetAveragingUsage(Object technicalPoint)
		{
			return ((TechnicalPoint) technicalPoint).AveragingUsage;
		}

		#endregion

		#region internal static Double ConvertToAngle (Double value, AngularUnit unit)

		/// <summary>
		/// Hands the raw number and the unit it was read in to the ToAngle extension.
		/// ConvertToDistance is the linear counterpart using ToDistance and a LinearUnit.
		/// </summary>
		internal static Double ConvertToAngle(Double value, AngularUnit unit)
		{
			return value.ToAngle (unit);
		}

		#endregion

		#region internal static Double ConvertToDistance (Double value, LinearUnit unit)

		internal static Double ConvertToDistance(Double value, LinearUnit unit)
		{
			return value.ToDistance (unit);
		}

		#endregion

		#region internal static Object TrimText (Object text)

		/// <summary>
		/// A non-string argument throws InvalidCastException. A null passes the cast and then
		/// throws NullReferenceException at Trim.
		/// </summary>
		internal static Object TrimText(Object text)
		{
			return ((string) text).Trim ();
		}

		#endregion

		#region internal static Object SplitText (Object text, Object separators)

		/// <summary>
		/// String.Split keeps empty entries, so "1,,2" split on ',' gives three items: "1", "",
		/// "2". A null or empty separator array makes Split break on white space instead.
		/// </summary>
		internal static Object SplitText(Object text, Object separators)
		{
			return ((string) text).Split ((Char[]) separators);
		}

		#endregion

		#region internal static void SetPositionCrs (Object position, Object crs)

		/// <summary>
		/// Requires the concrete Position class. A null crs is stored as given, clearing the
		/// reference system.
		/// </summary>
		internal static void SetPositionCrs(Object position, Object crs)
		{
			((Position) position).CRS = (ICoordinateReferenceSystem) crs;
		}

		#endregion

		#region internal static Double ParseDouble (Object text, Object formatProvider)

		/// <summary>
		/// The format provider decides the decimal and group separators; with
		/// CultureInfo.InvariantCulture the text "1.5" parses to 1.5. Text that is not a number
		/// throws FormatException, and null text throws ArgumentNullException.
		/// </summary>
		internal static Double ParseDouble(Object text, Object formatProvider)
		{
			return Double.Parse ((String) text, (IFormatProvider) formatProvider);
		}

		#endregion

		#region internal static Object GetFeatureEntityId (Object feature)

		/// <summary>
		/// Uses the concrete FeatureEntity class. GetFeatureId reads the same-named member through
		/// IFeature.
		/// </summary>
		internal static Object GetFeatureEntityId(Object feature)
		{
			return ((FeatureEntity) feature).FeatureId;
		}

		#endregion

		#region internal static void SetFeatureEntityId (Object feature, Object featureId)

		/// <summary>
		/// The id must be a String or null; any other type fails the cast.
		/// </summary>
		internal static void SetFeatureEntityId(Object feature, Object featureId)
		{
			((FeatureEntity) feature).FeatureId = (String) featureId;
		}

		#endregion

		#region internal static Boolean IsCodeTableModified (Object builder)

		/// <summary>
		/// Reports the builder's IsModified state; it can be checked before deciding whether the
		/// builder's table is worth adding.
		/// </summary>
		internal static Boolean IsCodeTableModified(Object builder)
		{
			return ((CodeTableBuilder) builder).IsModified;
		}

		#endregion

		#region internal static void RemoveDuplicateCodes (Object builder)

		/// <summary>
		/// Delegates the duplicate removal in the builder's default code group to the builder's own
		/// method; nothing is returned.
		/// </summary>
		internal static void RemoveDuplicateCodes(Object builder)
		{
			((CodeTableBuilder) builder).RemoveDuplicatesFromDefaultCodeCroup ();
		}

		#endregion

		#region internal static void AddFieldCodeTableTo (Object lookupTable, Object dataSource, Object builder, Boolean flag)

		/// <summary>
		/// The flag is forwarded unchanged as the third argument of AddFieldCodeTable, which
		/// decides its meaning.
		/// </summary>
		internal static void AddFieldCodeTableTo(Object lookupTable, Object dataSource, Object builder, Boolean flag)
		{
			((CodeLookupTable) lookupTable).AddFieldCodeTable (((IDataSource) dataSource), ((CodeTableBuilder) builder), flag);
		}

		#endregion

		#region internal static Int32 GetCogoApplicationCount (Object applications)

		/// <summary>
		/// The argument must be exactly a Dictionary&lt;string, CogoApplication&gt;. Another
		/// dictionary type holding the same values fails the cast.
		/// </summary>
		internal static Int32 GetCogoApplicationCount(Object applications)
		{
			return ((Dictionary <string, CogoApplication>) applications).Count;
		}

		#endregion

		#region internal static Boolean IsTransformationSetValid (Object transformationSet)

		internal static Boolean IsTransformationSetValid(Object transformationSet)
		{
			// Validity is decided by Alrinor.Sprout.Data.LandXml.Conversion.IsValidTransformationSet, so this wrapper adds no
			// checks of its own.
			return Alrinor.Sprout.Data.LandXml.Conversion.IsValidTransformationSet((ITransformationSet) transformationSet);
		}

		#endregion

		#region internal static Boolean AddTransformationSetOwner (Object transformationSet, Object owner)

		/// <summary>
		/// Returns the Boolean result of TransformationSetExtensions.AddOwner, with the owner
		/// passed as IEntity.
		/// </summary>
		internal static Boolean AddTransformationSetOwner(Object transformationSet, Object owner)
		{
			return Alrinor.Sprout.Dom.TransformationSetExtensions.AddOwner((ITransformationSet) transformationSet, (IEntity) owner);
		}

		#endregion

		#region internal static Object GetDataSource (Object groupable)

		/// <summary>
		/// Groupable must be the concrete class. The returned data source fits SetDataSource on
		/// another groupable.
		/// </summary>
		internal static Object GetDataSource(Object groupable)
		{
			return ((Groupable) groupable).DataSource;
		}

		#endregion

		#region internal static void SetDataSource (Object groupable, Object dataSource)

		/// <summary>
		/// The setter takes any IDataSource, whereas GetDataSourceName needs the concrete
		/// DataSource class.
		/// </summary>
		internal static void SetDataSource(Object groupable, Object dataSource)
		{
			((Groupable) groupable).DataSource = ((IDataSource) dataSource);
		}

		#endregion

		#region internal static Object GetCscsModel (Object transformationSet)

		/// <summary>
		/// The returned model fits GetCscsModelFileName and SetCscsModelFileName, which both need
		/// the concrete CscsModel class.
		/// </summary>
		internal static Object GetCscsModel(Object transformationSet)
		{
			return ((TransformationSet) transformationSet).CscsModel;
		}

		#endregion

		#region internal static Object CombinePath (Object first, Object second)

		/// <summary>
		/// Path.Combine drops earlier parts when a later part is rooted; on Windows, combining
		/// "data" with "C:\\models" gives "C:\\models". A null part throws ArgumentNullException.
		/// </summary>
		internal static Object CombinePath(Object first, Object second)
		{
			return Path.Combine ((String) first, (String) second);
		}

		#endregion

		#region internal static Boolean FileExists (Object path)

		/// <summary>
		/// File.Exists returns false instead of throwing for a null, empty or invalid path, and
		/// when the caller lacks permission to see the file.
		/// </summary>
		internal static Boolean FileExists(Object path)
		{
			return File.Exists ((String) path);
		}

		#endregion

		#region internal static Object CombinePath (Object first, Object second, Object third)

		/// <summary>
		/// The same rooting rule applies to each part. If the third part is rooted, the first two
		/// are discarded.
		/// </summary>
		internal static Object CombinePath(Object first, Object second, Object third)
		{
			return Path.Combine ((String) first, (String) second, (String) third);
		}

		#endregion

		#region internal static Object GetCscsModelFileName (Object model)

		/// <summary>
		/// Reads the FileName of a concrete CscsModel. A model that is only an ICscsModel fails the
		/// cast.
		/// </summary>
		internal static Object GetCscsModelFileName(Object model)
		{
			return ((CscsModel) model).FileName;
		}

		#endregion

		#region internal static Object GetExistingCscsModelFullFileName (Object fileName)

		/// <summary>
		/// Asks the static CscsModelManager to resolve the file name. The result is passed back as
		/// Object, and its meaning is decided by the manager.
		/// </summary>
		internal static Object GetExistingCscsModelFullFileName(Object fileName)
		{
			return CscsModelManager.GetExistingCscsModelFullFileName ((String) fileName);
		}

		#endregion

		#region internal static void SetCscsModelFileName (Object model, Object fileName)

		/// <summary>
		/// Writes the FileName of a concrete CscsModel. Together with
		/// GetExistingCscsModelFullFileName this lets a stored name be replaced by the resolved
		/// one.
		/// </summary>
		internal static void SetCscsModelFileName(Object model, Object fileName)
		{
			((CscsModel) model).FileName = (String) fileName;
		}

		#endregion

		#region internal static Object GetCscsModelManager ()

		/// <summary>
		/// Returns the shared CscsModelManager.Instance, so every caller gets the same manager
		/// object.
		/// </summary>
		internal static Object GetCscsModelManager()
		{
			return CscsModelManager.Instance;
		}

		#endregion

		#region internal static void SetCscsModel (Object transformationSet, Object model)

		/// <summary>
		/// Stores the model as ICscsModel on a concrete TransformationSet; a null model clears it.
		/// </summary>
		internal static void SetCscsModel(Object transformationSet, Object model)
		{
			((TransformationSet) transformationSet).CscsModel = ((ICscsModel) model);
		}

		#endregion

		#region internal static Object GetGeoidModel (Object transformationSet)

		/// <summary>
		/// Geoid counterpart of GetCscsModel on the same concrete TransformationSet.
		/// </summary>
		internal static Object GetGeoidModel(Object transformationSet)
		{
			return ((TransformationSet) transformationSet).GeoidModel;
		}

		#endregion

		#region internal static Object GetExistingGeoidModelFullFileName (Object fileName)

		/// <summary>
		/// Asks the static GeoidModelManager to resolve the file name, mirroring
		/// GetExistingCscsModelFullFileName.
		/// </summary>
		internal static Object GetExistingGeoidModelFullFileName(Object fileName)
		{
			return GeoidModelManager.GetExistingGeoidModelFullFileName ((String) fileName);
		}

		#endregion

		#region internal static void SetGeoidModel (Object transformationSet, Object model)

		/// <summary>
		/// Accepts any IGeoidModel, while SetGeoidModelFileName below needs the concrete GeoidModel
		/// class.
		/// </summary>
		internal static void SetGeoidModel(Object transformationSet, Object model)
		{
			((TransformationSet) transformationSet).GeoidModel = ((IGeoidModel) model);
		}

		#endregion

		#region internal static void SetGeoidModelFileName (Object model, Object fileName)

		/// <summary>
		/// Writes the FileName of a concrete GeoidModel, mirroring SetCscsModelFileName.
		/// </summary>
		internal static void SetGeoidModelFileName(Object model, Object fileName)
		{
			((GeoidModel) model).FileName = (String) fileName;
		}

		#endregion

		#region internal static Object GetGeoidModelManager ()

		/// <summary>
		/// Returns the shared GeoidModelManager.Instance.
		/// </summary>
		internal static Object GetGeoidModelManager()
		{
			return GeoidModelManager.Instance;
		}

		#endregion

		#region internal static Object GetTargetTechnicalPoint (Object measurement)

		/// <summary>
		/// Uses the TargetTechnicalPoint extension on IMeasurement. GetSourceTechnicalPoint reads
		/// the other end of the same measurement.
		/// </summary>
		internal static Object GetTargetTechnicalPoint(Object measurement)
		{
			return ((IMeasurement) measurement).TargetTechnicalPoint ();
		}

		#endregion

		#region internal static void EnsureMeasurementValid (Object measurement)

		internal static void EnsureMeasurementValid(Object measurement)
		{
			// No cast happens here. The Object goes straight to EnsureMeasurementIsValid, which
			// does its own checking.
			EnsureMeasurementIsValid (measurement);
		}

		#endregion

		#region internal static Boolean IsInfoLoggingEnabled (Object logger)

		internal static Boolean IsInfoLoggingEnabled(Object logger)
		{
			// Reading IsInfoEnabled first lets a caller skip building an Info message that NLog
			// would discard anyway.
			return ((NLog.Logger) logger).IsInfoEnabled;
		}

		#endregion

		#region internal static Int32 GetImageCount (Object images)

		internal static Int32 GetImageCount(Object images)
		{
			// The argument must be exactly a Dictionary<string, Image>.
			return ((Dictionary <string, Image>) images).Count;
		}

		#endregion

		#region internal static Object GetImageThumbnail (Object image)

		internal static Object GetImageThumbnail(Object image)
		{
			// Thumbnail of a concrete Image. SetImageInstrumentSetup works through IImage instead.
			return ((Image) image).Thumbnail;
		}

		#endregion

		#region internal static Int32 GetCrossSectionCount (Object crossSections)

		internal static Int32 GetCrossSectionCount(Object crossSections)
		{
			// The argument must be exactly a List<ICrossSection>.
			return ((List <ICrossSection>) crossSections).Count;
		}

		#endregion

		#region internal static Object GetRoadElementFeature (Object component)

		internal static Object GetRoadElementFeature(Object component)
		{
			// Returns the feature of any IRoadElementComponent.
			return ((IRoadElementComponent) component).Feature;
		}

		#endregion

		#region internal static RoadElementComponentFlags GetRoadElementComponentFlags (Object component)

		internal static RoadElementComponentFlags GetRoadElementComponentFlags(Object component)
		{
			// Get and set of the flags are separate calls. Changing one flag means reading the
			// value here, combining it, and writing it back with SetRoadElementComponentFlags.
			return ((IRoadElementComponent) component).RoadElementComponentFlags;
		}

		#endregion

		#region internal static void SetRoadElementComponentFlags (Object component, RoadElementComponentFlags flags)

		internal static void SetRoadElementComponentFlags(Object component, RoadElementComponentFlags flags)
		{
			((IRoadElementComponent) component).RoadElementComponentFlags = flags;
		}

		#endregion

		#region internal static Object GetCurrentServiceProvider ()

		internal static Object GetCurrentServiceProvider()
		{
			// Returns the static ServiceProvider.Current as Object; nothing is resolved from it
			// here.
			return ServiceProvider.Current;
		}

		#endregion

		#region internal static Boolean HasTransformationParam (Object measurement)

		internal static Boolean HasTransformationParam(Object measurement)
		{
			// Uses the HasTransformationParam extension on IMeasurement and returns its result.
			return ((IMeasurement) measurement).HasTransformationParam ();
		}

		#endregion

		#region internal static Object GetTargetPosition (Object measurement)

		internal static Object GetTargetPosition(Object measurement)
		{
			// Target-side position of the measurement, through the TargetPosition extension.
			// GetSourcePosition gives the source side.
			return ((IMeasurement) measurement).TargetPosition ();
		}

		#endregion

		#region internal static MeasurementFlags GetMeasurementFlags (Object measurement)

		internal static MeasurementFlags GetMeasurementFlags(Object measurement)
		{
			// Requires the concrete MeasurementEntity class, unlike the IMeasurement helpers
			// around it.
			return ((MeasurementEntity) measurement).MeasurementFlags;
		}

		#endregion

		#region internal static void DeleteFile (Object path)

		internal static void DeleteFile(Object path)
		{
			// File.Delete does nothing when the file is absent. It throws when the path is
			// invalid, its directory is missing, or the file is in use or read-only.
			File.Delete ((String) path);
		}

		#endregion

		#region internal static Int64 GetStreamPosition (Object stream)

		internal static Int64 GetStreamPosition(Object stream)
		{
			// Stream.Position throws NotSupportedException on a stream that cannot seek.
			return ((Stream) stream).Position;
		}

		#endregion

		#region internal static Object GetSourceTechnicalPoint (Object measurement)

		internal static Object GetSourceTechnicalPoint(Object measurement)
		{
			// Source-side technical point through the SourceTechnicalPoint extension on
			// IMeasurement.
			return ((IMeasurement) measurement).SourceTechnicalPoint ();
		}

		#endregion

		#region internal static void SetSetupTechnicalPoint (Object setup, Object technicalPoint)

		/// <summary>
		/// Assigns through the ISetup interface. SetSetupEntityTechnicalPoint does the same through
		/// the concrete Setup class.
		/// </summary>
		internal static void SetSetupTechnicalPoint(Object setup, Object technicalPoint)
		{
			((ISetup) setup).TechnicalPoint = ((ITechnicalPoint) technicalPoint);
		}

		#endregion

		#region internal static Int32 GetCrossSectionComponentCount (Object components)

		internal static Int32 GetCrossSectionComponentCount(Object components)
		{
			// The argument must be exactly a List<ICrossSectionComponent>.
			return ((List <ICrossSectionComponent>) components).Count;
		}

		#endregion

		#region internal static void ClearComponentTemplates (Object templates)

		internal static void ClearComponentTemplates(Object templates)
		{
			((HashSet <ICrossSectionComponentTemplate>) templates).Clear ();
		}

		#endregion

		#region internal static Object GetComponentTemplate (Object component)

		internal static Object GetComponentTemplate(Object component)
		{
			// Returns the template of a component, which can be added to a template set and
			// counted with GetComponentTemplateCount.
			return ((ICrossSectionComponent) component).Template;
		}

		#endregion

		#region internal static Int32 GetComponentTemplateCount (Object templates)

		internal static Int32 GetComponentTemplateCount(Object templates)
		{
			// Counts distinct templates. The HashSet keeps one entry per template under its
			// equality comparer, so duplicates added to it are counted once.
			return ((HashSet <ICrossSectionComponentTemplate>) templates).Count;
		}

		#endregion

		#region internal static Object GetCrossSectionName (Object crossSection)

		internal static Object GetCrossSectionName(Object crossSection)
		{
			// Name of any ICrossSection. Template names use the concrete CrossSectionTemplate
			// class instead.
			return ((ICrossSection) crossSection).Name;
		}

		#endregion

		#region internal static void SetCrossSectionTemplateName (Object template, Object name)

		/// <summary>
		/// Requires the concrete CrossSectionTemplate class for the setter.
		/// </summary>
		internal static void SetCrossSectionTemplateName(Object template, Object name)
		{
			((CrossSectionTemplate) template).Name = (String) name;
		}

		#endregion

		#region internal static Object GetCrossSectionTemplateName (Object template)

		internal static Object GetCrossSectionTemplateName(Object template)
		{
			// Read counterpart of SetCrossSectionTemplateName on the same concrete class.
			return ((CrossSectionTemplate) template).Name;
		}

		#endregion

		#region internal static void SetImageInstrumentSetup (Object image, Object setup)

		/// <summary>
		/// Links an image to a setup; a null setup clears the link.
		/// </summary>
		internal static void SetImageInstrumentSetup(Object image, Object setup)
		{
			((IImage) image).InstrumentSetup = ((ISetup) setup);
		}

		#endregion

		#region internal static Object GetFeatureEntityShape (Object feature)

		internal static Object GetFeatureEntityShape(Object feature)
		{
			// Shape of a concrete FeatureEntity. GetFeatureShape reads the same through IFeature.
			return ((FeatureEntity) feature).Shape;
		}

		#endregion

		#region internal static void SetGdop (Object dop, Double value)

		internal static void SetGdop(Object dop, Double value)
		{
			((GNSSDOP) dop).GDOP = value;
		}

		#endregion

		#region internal static void SetVdop (Object dop, Double value)

		internal static void SetVdop(Object dop, Double value)
		{
			((GNSSDOP) dop).VDOP = value;
		}

		#endregion

		#region internal static Boolean IsDopCreated (Object lazyDop)

		internal static Boolean IsDopCreated(Object lazyDop)
		{
			// IsValueCreated stays false until the Lazy's Value is first read, and checking it
			// does not create the value. It reports whether any DOP object exists without forcing
			// one into being.
			return ((Lazy <GNSSDOP>) lazyDop).IsValueCreated;
		}

		#endregion

		#region internal static Object CreateSvInfo (Int32 satTracked, Int32 satUsed)

		internal static Object CreateSvInfo(Int32 satTracked, Int32 satUsed)
		{
			// Delegates to CreateGNSSSvInfo with the tracked and used counts in that order. The
			// available count is set afterwards with SetSvAvailableCount.
			return CreateGNSSSvInfo (satTracked, satUsed);
		}

		#endregion

		#region internal static Object GetSourcePosition (Object measurement)

		internal static Object GetSourcePosition(Object measurement)
		{
			// Source-side position through the SourcePosition extension on IMeasurement.
			return ((IMeasurement) measurement).SourcePosition ();
		}

		#endregion

		#region internal static Boolean IsPositionWgs84 (Object position)

		internal static Boolean IsPositionWgs84(Object position)
		{
			// Tests the position through PositionExtensions.IsWGS84 before any WGS84-specific
			// conversion.
			return PositionExtensions.IsWGS84 ((IPosition) position);
		}

		#endregion

		#region internal static Boolean ConvertWgs84ToCartesian (Object position)

		internal static Boolean ConvertWgs84ToCartesian(Object position)
		{
			// Returns the Boolean result of PositionExtensions.ConvertWGS84EllipsoidalToCartesian
			// for the given position.
			return PositionExtensions.ConvertWGS84EllipsoidalToCartesian ((IPosition) position);
		}

		#endregion

		#region internal static Double GetPointX (Object point)

		internal static Double GetPointX(Object point)
		{
			// The point must be the concrete Point3 struct or class; GetPointY and GetPointZ read
			// the other two axes the same way.
			return ((Point3) point).GetX ();
		}

		#endregion

		#region internal static Double GetPointY (Object point)

		internal static Double GetPointY(Object point)
		{
			// Same concrete Point3 requirement as GetPointX.
			return ((Point3) point).GetY ();
		}

		#endregion

		#region internal static Double GetPointZ (Object point)

		internal static Double GetPointZ(Object point)
		{
			// Same concrete Point3 requirement as GetPointX.
			return ((Point3) point).GetZ ();
		}

		#endregion

		#region internal static PointRole GetPointRole (Object technicalPoint)

		internal static PointRole GetPointRole(Object technicalPoint)
		{
			// Reads the role through ITechnicalPoint, so any implementation is accepted.
			return ((ITechnicalPoint) technicalPoint).PointRole;
		}

		#endregion

		#region internal static void SetMeasurementSource (Object measurement, Object setup)

		internal static void SetMeasurementSource(Object measurement, Object setup)
		{
			((MeasurementEntity) measurement).Source = ((ISetup) setup);
		}

		#endregion

		#region internal static void SetSvAvailableCount (Object svInfo, Int32 count)

		internal static void SetSvAvailableCount(Object svInfo, Int32 count)
		{
			((GNSSSvInfo) svInfo).SvAvailableCount = count;
		}

		#endregion

		#region internal static void SetTangentialContinuity (Object segment, Boolean value)

		internal static void SetTangentialContinuity(Object segment, Boolean value)
		{
			((HorizontalAlignmentSegment) segment).TangentialContinuity = value;
		}

		#endregion

		#region internal static Object SimplifyCurve2D (Object curve, Boolean distinct, Double maximumLinearError, Double maximumCollinearityError, Double maximumLengthForCollinearityCheck)

		internal static Object SimplifyCurve2D(Object curve, Boolean distinct, Double maximumLinearError, Double maximumCollinearityError, 
		Double maximumLengthForCollinearityCheck)
		{
			// All three tolerances and the distinct flag go unchanged to
			// LandXmlFileExtensions.Simplified2D, which returns the simplified curve.
			return LandXmlFileExtensions.Simplified2D ((ICurve) curve, distinct, maximumLinearError, maximumCollinearityError, maximumLengthForCollinearityCheck);
		}

		#endregion

		#region internal static void SetHorizontalCurveShape (Object segment, Object shape)

		internal static void SetHorizontalCurveShape(Object segment, Object shape)
		{
			((HorizontalCurveSegment) segment).Shape = ((ICurve) shape);
		}

		#endregion

		#region internal static void SetHorizontalSegmentGeometry (Object segment, Object geometry)

		internal static void SetHorizontalSegmentGeometry(Object segment, Object geometry)
		{
			((HorizontalAlignmentSegment) segment).Geometry = ((IHorizontalCurveSegment) geometry);
		}

		#endregion

		#region internal static Double GetVerticalStartGradient (Object segment)

		internal static Double GetVerticalStartGradient(Object segment)
		{
			// Start gradient of a concrete VerticalCurveSegment. SetVerticalStartGradient writes
			// the same field.
			return ((VerticalCurveSegment) segment).StartGradient;
		}

		#endregion

		#region internal static Double GetVerticalStartDistanceAlong (Object segment)

		internal static Double GetVerticalStartDistanceAlong(Object segment)
		{
			// Start distance along the alignment of a concrete VerticalCurveSegment;
			// GetCurveStartDistanceAlong reads it through the interface.
			return ((VerticalCurveSegment) segment).StartDistanceAlong;
		}

		#endregion

		#region internal static Double GetVerticalStartHeight (Object segment)

		internal static Double GetVerticalStartHeight(Object segment)
		{
			// Start height of a concrete VerticalCurveSegment.
			return ((VerticalCurveSegment) segment).StartHeight;
		}

		#endregion

		#region internal static Double CalculateGradeOf (Double stationIn, Double elevationIn, Double stationOut, Double elevationOut)

		internal static Double CalculateGradeOf(Double stationIn, Double elevationIn, Double stationOut, Double elevationOut)
		{
			// Forwards the two station and elevation pairs, in order in then out, to
			// CalculateGrade and returns its value unchanged.
			return CalculateGrade (stationIn, elevationIn, stationOut, elevationOut);
		}

		#endregion

		#region internal static void SetVerticalStartGradient (Object segment, Double value)

		internal static void SetVerticalStartGradient(Object segment, Double value)
		{
			((VerticalCurveSegment) segment).StartGradient = value;
		}

		#endregion

		#region internal static void SetVerticalHorizontalLength (Object segment, Double value)

		internal static void SetVerticalHorizontalLength(Object segment, Double value)
		{
			((VerticalCurveSegment) segment).HorizontalLength = value;
		}

		#endregion

		#region internal static Object GetCenterlineAbbreviation ()

		internal static Object GetCenterlineAbbreviation()
		{
			// Resource lookup, so the abbreviation returned depends on the current UI culture.
			return Alrinor.Sprout.Data.LandXml.Properties.Resources.CrossSectionVertexAbbreviationCenterline;
		}

		#endregion

		#region internal static Int32 GetCrossSectionPointCount (Object points)

		internal static Int32 GetCrossSectionPointCount(Object points)
		{
			// The argument must be exactly a List<ICrossSectionPoint>.
			return ((List <ICrossSectionPoint>) points).Count;
		}

		#endregion

		#region internal static Int32 GetStringCount (Object list)

		internal static Int32 GetStringCount(Object list)
		{
			// The argument must be exactly a List<string>.
			return ((List <string>) list).Count;
		}

		#endregion

		#region internal static void SetCrossSectionPointName (Object point, Object name)

		internal static void SetCrossSectionPointName(Object point, Object name)
		{
			((ICrossSectionPoint) point).Name = (String) name;
		}

		#endregion

		#region internal static void SetConstructionPointName (Object point, Object name)

		internal static void SetConstructionPointName(Object point, Object name)
		{
			((CrossSectionConstructionPoint) point).Name = (String) name;
		}

		#endregion

		#region internal static void SetConstructionPointDescription (Object point, Object description)

		internal static void SetConstructionPointDescription(Object point, Object description)
		{
			((CrossSectionConstructionPoint) point).Description = (String) description;
		}

		#endregion

		#region internal static void SetConstructionPointPosition (Object point, Vector2D position)

		internal static void SetConstructionPointPosition(Object point, Vector2D position)
		{
			((CrossSectionConstructionPoint) point).Position = position;
		}

		#endregion

		#region internal static void SetFacilityPartName (Object part, Object name)

		internal static void SetFacilityPartName(Object part, Object name)
		{
			((FacilityPart) part).Name = (String) name;
		}

		#endregion

		#region internal static void SetFacilityPartDescription (Object part, Object description)

		internal static void SetFacilityPartDescription(Object part, Object description)
		{
			((FacilityPart) part).Description = (String) description;
		}

		#endregion

		#region internal static DateTime GetNow ()

		internal static DateTime GetNow()
		{
			// DateTime.Now is local time, not UTC. A value stored with SetFacilityPartDateTime
			// carries the local clock of the importing machine.
			return DateTime.Now;
		}

		#endregion

		#region internal static void SetFacilityPartDateTime (Object part, DateTime dateTime)

		internal static void SetFacilityPartDateTime(Object part, DateTime dateTime)
		{
			((FacilityPart) part).DateTime = dateTime;
		}

		#endregion

		#region internal static Object GetCrossSectionLocatedAlong (Object crossSection)

		internal static Object GetCrossSectionLocatedAlong(Object crossSection)
		{
			// Returns what the cross-section is located along, as Object.
			return ((ICrossSection) crossSection).LocatedAlong;
		}

		#endregion

		#region internal static Object GetFeatureId (Object feature)

		internal static Object GetFeatureId(Object feature)
		{
			// Reads the id through IFeature. GetFeatureEntityId reads the same-named member on the
			// concrete FeatureEntity.
			return ((IFeature) feature).FeatureId;
		}

		#endregion

		#region internal static Object GetComponentTemplateName (Object template)

		internal static Object GetComponentTemplateName(Object template)
		{
			// Name of any ICrossSectionComponentTemplate.
			return ((ICrossSectionComponentTemplate) template).Name;
		}

		#endregion

		#region internal static Object ConcatStrings (Object parts)

		internal static Object ConcatStrings(Object parts)
		{
			// String.Concat treats null elements as empty, so {"A", null, "B"} gives "AB". A null
			// array throws ArgumentNullException, and a non-string[] argument fails the cast.
			return string.Concat ((String[]) parts);
		}

		#endregion

		#region internal static void SetComponentTemplate (Object component, Object template)

		internal static void SetComponentTemplate(Object component, Object template)
		{
			((ICrossSectionComponent) component).Template = ((ICrossSectionComponentTemplate) template);
		}

		#endregion

		#region internal static void SetSurfaceElementName (Object element, Object name)

		internal static void SetSurfaceElementName(Object element, Object name)
		{
			((SurfaceElement) element).Name = (String) name;
		}

		#endregion

		#region internal static void SetAlignmentVertical (Object alignment, Object vertical)

		internal static void SetAlignmentVertical(Object alignment, Object vertical)
		{
			((Alignment) alignment).Vertical = ((IVerticalAlignment) vertical);
		}

		#endregion

		#region internal static Object GetAlignmentHorizontal (Object alignment)

		internal static Object GetAlignmentHorizontal(Object alignment)
		{
			// Horizontal part of a concrete Alignment. It fits as the first argument of
			// CreateAlignmentCurve.
			return ((Alignment) alignment).Horizontal;
		}

		#endregion

		#region internal static Object GetVerticalAlignmentLabel ()

		internal static Object GetVerticalAlignmentLabel()
		{
			// Resource label taken from the workspace resources, not from this assembly's
			// resources, and it follows the UI culture.
			return Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_VerticalAlignment;
		}

		#endregion

		#region internal static void SetVerticalAlignmentName (Object alignment, Object name)

		internal static void SetVerticalAlignmentName(Object alignment, Object name)
		{
			((IVerticalAlignment) alignment).Name = (String) name;
		}

		#endregion

		#region internal static Object CreateVerticalAlignmentCurve (Object alignment)

		internal static Object CreateVerticalAlignmentCurve(Object alignment)
		{
			// Builds a curve from the vertical alignment alone through ShapeBuilder. The result
			// fits SetVerticalAlignmentShape.
			return ShapeBuilder.CreateCurve ((IVerticalAlignment) alignment);
		}

		#endregion

		#region internal static void SetVerticalAlignmentShape (Object alignment, Object shape)

		internal static void SetVerticalAlignmentShape(Object alignment, Object shape)
		{
			((IVerticalAlignment) alignment).Shape = ((ICurve) shape);
		}

		#endregion

		#region internal static Object GetHorizontalAlignmentDescription (Object alignment)

		internal static Object GetHorizontalAlignmentDescription(Object alignment)
		{
			// Description of the horizontal alignment. It can be copied onto the 3D alignment with
			// SetAlignment3DDescription.
			return ((IHorizontalAlignment) alignment).Description;
		}

		#endregion

		#region internal static void SetAlignment3DDescription (Object alignment, Object description)

		internal static void SetAlignment3DDescription(Object alignment, Object description)
		{
			((Alignment3D) alignment).Description = (String) description;
		}

		#endregion

		#region internal static AlignmentState GetHorizontalAlignmentState (Object alignment)

		internal static AlignmentState GetHorizontalAlignmentState(Object alignment)
		{
			// Returns the State of the horizontal alignment as an AlignmentState value.
			return ((IHorizontalAlignment) alignment).State;
		}

		#endregion

		#region internal static Object GetAlignmentVertical (Object alignment)

		internal static Object GetAlignmentVertical(Object alignment)
		{
			// Vertical part of a concrete Alignment; null if none was set.
			return ((Alignment) alignment).Vertical;
		}

		#endregion

		#region internal static Double GetAlignmentStartDistanceAlong (Object alignment)

		internal static Double GetAlignmentStartDistanceAlong(Object alignment)
		{
			// Start distance along of a concrete Alignment. It is the third argument
			// CreateAlignmentCurve expects.
			return ((Alignment) alignment).StartDistanceAlong;
		}

		#endregion

		#region internal static Object CreateAlignmentCurve (Object horizontal, Object vertical, Double startDistanceAlong)

		internal static Object CreateAlignmentCurve(Object horizontal, Object vertical, Double startDistanceAlong)
		{
			// Combines the horizontal and vertical alignments, starting at the given distance
			// along, into one curve through ShapeBuilder. The result fits SetAlignment3DShape.
			return ShapeBuilder.CreateCurve ((IHorizontalAlignment) horizontal, (IVerticalAlignment) vertical, startDistanceAlong);
		}

		#endregion

		#region internal static void SetAlignment3DShape (Object alignment, Object shape)

		internal static void SetAlignment3DShape(Object alignment, Object shape)
		{
			((Alignment3D) alignment).Shape = ((ICurve) shape);
		}

		#endregion

		#region internal static void SetAlignment3D (Object alignment, Object alignment3D)

		internal static void SetAlignment3D(Object alignment, Object alignment3D)
		{
			((Alignment) alignment).Alignment3D = ((IAlignment3D) alignment3D);
		}

		#endregion

		#region internal static Object GetAlignment3D (Object alignment)

		internal static Object GetAlignment3D(Object alignment)
		{
			// Read counterpart of SetAlignment3D.
			return ((Alignment) alignment).Alignment3D;
		}

		#endregion

		#region internal static void SetAlignment3DVertical (Object alignment3D, Object vertical)

		internal static void SetAlignment3DVertical(Object alignment3D, Object vertical)
		{
			((IAlignment3D) alignment3D).Vertical = ((IVerticalAlignment) vertical);
		}

		#endregion

		#region internal static Object GetMeasuredAlong (Object alignment)

		internal static Object GetMeasuredAlong(Object alignment)
		{
			// Returns what the vertical alignment is measured along.
			return ((IVerticalAlignment) alignment).MeasuredAlong;
		}

		#endregion

		#region internal static Int32 GetVerticalSegmentCount (Object segments)

		internal static Int32 GetVerticalSegmentCount(Object segments)
		{
			// The argument must be exactly a List<IVerticalAlignmentSegment>.
			return ((List <IVerticalAlignmentSegment>) segments).Count;
		}

		#endregion

		#region internal static Object GetVerticalSegmentGeometry (Object segment)

		internal static Object GetVerticalSegmentGeometry(Object segment)
		{
			// Geometry of a vertical segment. GetCurveStartDistanceAlong and
			// GetCurveHorizontalLength read it as an IVerticalCurveSegment.
			return ((IVerticalAlignmentSegment) segment).Geometry;
		}

		#endregion

		#region internal static Double GetCurveStartDistanceAlong (Object segment)

		internal static Double GetCurveStartDistanceAlong(Object segment)
		{
			// Interface counterpart of GetVerticalStartDistanceAlong.
			return ((IVerticalCurveSegment) segment).StartDistanceAlong;
		}

		#endregion

		#region internal static Double GetCurveHorizontalLength (Object segment)

		internal static Double GetCurveHorizontalLength(Object segment)
		{
			// Length of the segment measured horizontally.
			return ((IVerticalCurveSegment) segment).HorizontalLength;
		}

		#endregion

		#region internal static Boolean AreAlmostEqual (Double first, Double second)

		internal static Boolean AreAlmostEqual(Double first, Double second)
		{
			// Uses MathPrecision.AlmostEqual with its own built-in tolerance. AreAnglesEqual and
			// ArePointsAlmostEqual take an explicit one.
			return MathPrecision.AlmostEqual (first, second);
		}

		#endregion

		#region internal static Object GetDataSourceName (Object dataSource)

		internal static Object GetDataSourceName(Object dataSource)
		{
			// Requires the concrete DataSource class.
			return ((DataSource) dataSource).Name;
		}

		#endregion

		#region internal static Object GetFileNameWithoutExtension (Object path)

		internal static Object GetFileNameWithoutExtension(Object path)
		{
			// Only the last extension is removed: "C:\\data\\site.xml" gives "site", and
			// "site.v2.xml" gives "site.v2".
			return Path.GetFileNameWithoutExtension ((String) path);
		}

		#endregion

		#region internal static Double GetStaffReading (Object measurement)

		internal static Double GetStaffReading(Object measurement)
		{
			// Staff reading of any ILevelMeasurement.
			return ((ILevelMeasurement) measurement).StaffReading;
		}

		#endregion

		#region internal static void SetSequentialHeightDifference (Object measurement, Double value)

		internal static void SetSequentialHeightDifference(Object measurement, Double value)
		{
			((ILevelMeasurement) measurement).SequentialHeightDifference = value;
		}

		#endregion

		#region internal static LevelMeasurementKind GetLevelMeasurementKind (Object measurement)

		internal static LevelMeasurementKind GetLevelMeasurementKind(Object measurement)
		{
			// Kind of a level measurement. SetLevelMeasurementKind writes it back.
			return ((ILevelMeasurement) measurement).Kind;
		}

		#endregion

		#region internal static void SetLevelMeasurementKind (Object measurement, LevelMeasurementKind kind)

		internal static void SetLevelMeasurementKind(Object measurement, LevelMeasurementKind kind)
		{
			((ILevelMeasurement) measurement).Kind = kind;
		}

		#endregion

		#region internal static Int32 GetLevelMeasurementCount (Object measurements)

		internal static Int32 GetLevelMeasurementCount(Object measurements)
		{
			// The argument must be exactly a List<ILevelMeasurement>.
			return ((List <ILevelMeasurement>) measurements).Count;
		}

		#endregion

		#region internal static Object GetSetupApplication (Object setup)

		internal static Object GetSetupApplication(Object setup)
		{
			// Setup application of a TPS instrument setup.
			return ((ITPSInstrumentSetup) setup).SetupApplication;
		}

		#endregion

		#region internal static void SetReflectorHeight (Object target, Double height)

		internal static void SetReflectorHeight(Object target, Double height)
		{
			((TPSTarget) target).ReflectorHeight = height;
		}

		#endregion

		#region internal static void SetReflector (Object target, Object reflector)

		internal static void SetReflector(Object target, Object reflector)
		{
			((TPSTarget) target).Reflector = ((ITPSReflector) reflector);
		}

		#endregion

		#region internal static Double GetReflectorHeight (Object target)

		internal static Double GetReflectorHeight(Object target)
		{
			// Read counterpart of SetReflectorHeight.
			return ((TPSTarget) target).ReflectorHeight;
		}

		#endregion

		#region internal static void SetSetupEntityTechnicalPoint (Object setup, Object technicalPoint)

		internal static void SetSetupEntityTechnicalPoint(Object setup, Object technicalPoint)
		{
			((Setup) setup).TechnicalPoint = ((ITechnicalPoint) technicalPoint);
		}

		#endregion

		#region internal static Boolean AreAnglesEqual (Double first, Double second, Double tolerance)

		internal static Boolean AreAnglesEqual(Double first, Double second, Double tolerance)
		{
			// Compares two angle values with the given tolerance through Angle.AsAnglesEqual.
			return Angle.AsAnglesEqual (first, second, tolerance);
		}

		#endregion

		#region internal static Object GetFeatureShape (Object feature)

		internal static Object GetFeatureShape(Object feature)
		{
			// Shape of any IFeature.
			return ((IFeature) feature).Shape;
		}

		#endregion

		#region internal static Object GetAbstractPoint (Object technicalPoint)

		internal static Object GetAbstractPoint(Object technicalPoint)
		{
			// Abstract point behind a technical point, read through ITechnicalPoint.
			return ((ITechnicalPoint) technicalPoint).AbstractPoint;
		}

		#endregion

		#region internal static Object GetTechnicalPointId (Object technicalPoint)

		internal static Object GetTechnicalPointId(Object technicalPoint)
		{
			// Id of a technical point, through the PointId extension. GetAbstractPointId reads the
			// id on an AbstractPoint.
			return TechnicalPointExtensions.PointId ((ITechnicalPoint) technicalPoint);
		}

		#endregion

		#region internal static Object GetMeasurementSource (Object measurement)

		internal static Object GetMeasurementSource(Object measurement)
		{
			// Source of any IMeasurement, read counterpart of SetMeasurementSource.
			return ((IMeasurement) measurement).Source;
		}

		#endregion

		#region internal static Object CreateClassLogger ()

		internal static Object CreateClassLogger()
		{
			// GetCurrentClassLogger names the logger after the class in which it is called. The
			// logger is named for LandXmlFileImport whichever class calls this helper.
			return LogManager.GetCurrentClassLogger ();
		}

		#endregion

		protected internal partial struct CurveInfo
		{
			/// <summary>
			/// Null until a constructor or the Curve setter assigns it; default(CurveInfo) leaves
			/// it null.
			/// </summary>
			private ICurve curve;

			/// <summary>
			/// NaN means the start is unknown. default(CurveInfo) leaves it at 0, not NaN.
			/// </summary>
			private double startDistanceAlong;

			/// <summary>
			/// The : this() call zero-initializes both fields, so the property setters may be used
			/// before every field has been assigned.
			/// </summary>
			public CurveInfo (ICurve curve, double distanceAlong)
				: this ()
			{
				StartDistanceAlong = distanceAlong;
				Curve = curve;
			}

			/// <summary>
			/// Marks the start as unknown with NaN. Test for it with double.IsNaN, because NaN ==
			/// NaN is false.
			/// </summary>
			public CurveInfo (ICurve curve)
				: this ()
			{
				Curve = curve;
				StartDistanceAlong = double.NaN;
			}

			/// <summary>
			/// CurveInfo is a struct, so setting Curve on a copy, such as one read from a list
			/// indexer or a property, does not change the stored value.
			/// </summary>
			public ICurve Curve
			{
				get { return curve; }

				set { curve = value; }
			}

			/// <summary>
			/// Same copy rule as Curve. Either constructor's value can be overwritten, including
			/// replacing NaN with a known start.
			/// </summary>
			public double StartDistanceAlong
			{
				get { return startDistanceAlong; }

				set { startDistanceAlong = value; }
			}
		}
	}
}
