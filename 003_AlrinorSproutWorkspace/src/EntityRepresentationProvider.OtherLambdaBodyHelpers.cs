/*
 * Turns loosely typed object arguments into the strongly typed calls that label, icon and tooltip
 * building needs. Each helper casts its argument to one domain interface, concrete entity class or
 * framework type. It then returns a single property, method result or resource string, or hands
 * the typed value to an image key or label method of the same partial class. The helpers keep no
 * state and have no order among themselves. A wrong argument type fails at the cast with
 * InvalidCastException, and a null argument fails when its member is accessed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Workspace
{
	/// <summary>
	/// The entity representation provider creates the strings and icons for entities
	/// </summary>
	public sealed partial class EntityRepresentationProvider
	{
		/// <summary>
		/// The cast is a direct reference cast, with no conversion, so the argument must already
		/// implement IGNSSProposedBaseline.
		/// </summary>
		internal static ProcessingTool GetProcessingTool(object baseline) => ((IGNSSProposedBaseline)baseline).ProcessingTool;

		internal static object GetSourceTechnicalPoint(object measurement) => ((IMeasurement)measurement).SourceTechnicalPoint();

		internal static bool IsControlPoint(object technicalPoint) => ((ITechnicalPoint)technicalPoint).IsControl();

		internal static DateTime GetSetupDateTime(object setup) => ((ISetup)setup).DateTime;

		/// <summary>
		/// Takes a typed DateTime rather than object, so a caller can pass in the result of any of
		/// the date helpers below.
		/// </summary>
		internal static bool IsUndefinedDateTime(DateTime dateTime) => dateTime.IsUndefined();

		internal static bool IsUserEnteredReferenceStation(object station) => ((IGNSSReferenceStation)station).IsUserEntered();

		internal static object GetReferenceStationDataProvider(object station) => ((IGNSSReferenceStation)station).DataProvider;

		internal static object GetReferenceStationId(object station) => ((IGNSSReferenceStation)station).StationId;

		internal static object GetReferenceStationName(object station) => ((IGNSSReferenceStation)station).Name;

		/// <summary>
		/// Casts to the concrete SetupEntity class rather than to an interface, so other ISetup
		/// implementations are rejected with InvalidCastException.
		/// </summary>
		internal static object GetSetupEntityTechnicalPoint(object setup) => ((SetupEntity)setup).TechnicalPoint;

		/// <summary>
		/// Resource properties are read on every call, so the text follows the resource culture in
		/// effect when the helper runs.
		/// </summary>
		internal static object GetMovingIntervalLabel() => Alrinor.Sprout.Workspace.Properties.Resources.GNSSIntervalLabel_Moving;

		internal static object GetMixedTrackLabel() => Alrinor.Sprout.Workspace.Properties.Resources.MixedTrack;

		/// <summary>
		/// The argument must be a string array itself, since a cast cannot turn a list or an object
		/// array into one. string.Concat treats null elements as empty and returns an empty string
		/// for an empty array. For example, {"P", "-", "12"} gives "P-12".
		/// </summary>
		internal static object ConcatStrings(object parts) => string.Concat((string[])parts);

		internal static object GetHorizontalAlignmentName(object alignment) => ((IHorizontalAlignment)alignment).Name;

		internal static object GetHorizontalAlignmentLabel() => Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_HorizontalAlignment;

		internal static object GetHorizontalAlignmentSegmentLabel() => Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_HorizontalAlignmentSegment;

		/// <summary>
		/// The cast happens here, so a wrong argument type fails in this helper before the image
		/// key method is reached.
		/// </summary>
		internal static object GetHorizontalAlignmentSegmentImageKey(object segment) => GetImageKeyForHorizontalAlignmentSegment((IHorizontalAlignmentSegment)segment);

		internal static object GetIfcRootName(object root) => ((IIfcRoot)root).Name;

		internal static object GetImageGroupLabelOf(object imageGroup) => GetImageGroupLabel((IImageGroup)imageGroup);

		/// <summary>
		/// Unlike the neighbouring helpers, it passes the argument on uncast, so any type check is
		/// left to the called method.
		/// </summary>
		internal static object GetImageGroupImageKey(object imageGroup) => GetImageKeyForImageGroup(imageGroup);

		/// <summary>
		/// The query cache comes first and the position second, matching the order of the image key
		/// method it calls.
		/// </summary>
		internal static object GetGNSSPositionImageKey(object cache, object position) => GetImageKeyForGNSSPosition((IQueryCache)cache, (IGNSSPosition)position);

		internal static object GetLevelLineTargetTechnicalPoint(object application, object measurement) => ((ILevelLineApplication)application).TargetTechnicalPoint((ILevelMeasurement)measurement);

		internal static object GetStereoPairTechnicalPoint(object stereoPair) => ((IStereoPair)stereoPair).TechnicalPoint;

		internal static bool IsTransientMetadataProvider(object metadataProvider) => ((IMetadataProvider)metadataProvider).IsTransientNoThrow();

		internal static object GetTPSSetupObservationImageKey(object observation) => GetImageKeyForTPSSetupObservation(observation);

		internal static bool IsStakedPoint(object technicalPoint) => ((ITechnicalPoint)technicalPoint).IsStaked();

		internal static bool IsTiltCompensatedPoint(object technicalPoint) => ((ITechnicalPoint)technicalPoint).IsTiltCompensated();

		/// <summary>
		/// Takes the PointRole enum directly, so no cast is needed and no boxed value is passed in.
		/// </summary>
		internal static object GetTiltCompensatedPointRoleImageKey(PointRole pointRole) => GetImageKeyForTiltCompensatedPointRole(pointRole);

		internal static object GetMeasureForesightSetup(object application) => ((ITPSMeasureForesightApplication)application).Setup();

		internal static object GetSetupImageKey(object setup) => GetImageKeyForSetup((ISetup)setup);

		internal static object GetSetsOfAnglesSetup(object application) => ((ITPSSetsOfAnglesApplication)application).Setup();

		internal static object GetTraverseInstrumentSetup(object traverseSetup) => ((ITPSTraverseSetup)traverseSetup).InstrumentSetup;

		internal static object GetImageName(object image) => ((IImage)image).Name;

		internal static object GetObservationImage(object observation) => ((IImageObservation)observation).Image;

		internal static object GetImageInstrumentSetup(object image) => ((IImage)image).InstrumentSetup;

		internal static object GetImageObservationSetupTechnicalPoint(object observation) => ((IImageObservation)observation).SetupTechnicalPoint();

		/// <summary>
		/// Uses the concrete ImageGroup class, so an IImageGroup from another implementation fails
		/// the cast here even though GetImageGroupLabelOf would accept it.
		/// </summary>
		internal static object GetImageGroupStereoPairApplication(object imageGroup) => ((ImageGroup)imageGroup).StereoPairApplication;

		/// <summary>
		/// Together with DisposeObject, this lets a caller that holds an enumerator only as object
		/// run a loop: call MoveNext until it returns false, then dispose the enumerator once. The
		/// current element is not exposed here.
		/// </summary>
		internal static bool MoveNext(object enumerator) => ((IEnumerator)enumerator).MoveNext();

		/// <summary>
		/// Disposes through the IDisposable interface, so explicitly implemented Dispose methods
		/// are reached as well.
		/// </summary>
		internal static void DisposeObject(object disposable) => ((IDisposable)disposable).Dispose();

		internal static object GetImageKeyOfImage(object image) => GetImageKeyForImage(image);

		internal static object GetLayerName(object layer) => ((ILayer)layer).Name;

		internal static object GetLevelLineId(object application) => ((ILevelLineApplication)application).LineId;

		internal static object GetLevelLineApplicationImageKey(object application) => GetImageKeyForLevelLineApplication(application);

		internal static object GetLevelMeasureApplicationName(object application) => ((ILevelMeasureApplication)application).Name;

		/// <summary>
		/// Returns the enum value typed rather than as object, so callers can compare kinds without
		/// unboxing.
		/// </summary>
		internal static LevelMeasurementKind GetLevelMeasurementKind(object measurement) => ((ILevelMeasurement)measurement).Kind;

		internal static DateTime GetMeasurementDateTime(object measurement) => ((IMeasurement)measurement).DateTime;

		internal static object GetTargetAbstractPoint(object measurement) => ((IMeasurement)measurement).TargetAbstractPoint();

		internal static object GetMeasurementToolTip(object measurement) => GetToolTipForMeasurement(measurement);

		internal static object GetMeshLabel() => Alrinor.Sprout.Workspace.Properties.Resources.MeshLabel;

		internal static object GetMeshImageKey() => GetImageKeyForMesh();

		internal static DateTime GetResultCreated(object result) => ((IResult)result).Created;

		internal static DateTime GetAuditLogEntryCreated(object entry) => ((IAuditLogEntry)entry).Created;

		internal static object GetDataSourceFormatLabel(object dataSource) => GetDataFormatLabel((IDataSource)dataSource);

		internal static object GetPanoramaImageKey() => GetImageKeyForPanorama();

		internal static object GetStereoPairPoint2Label() => GetPoint2Label();

		internal static object GetProjectionName(object projection) => ((IProjection)projection).Name;

		internal static object GetProjectMetadataName(object metadata) => ((IProjectMetadata)metadata).Name;

		internal static object GetFacilityPartName(object facilityPart) => ((IFacilityPart)facilityPart).Name;

		internal static object GetScanGroupImageKey() => GetImageKeyForScanGroup();

		internal static object GetFaceTwo(object observation) => ((ITPSSetsOfAnglesObservation)observation).FaceTwo;

		internal static OrientationAzimuthSource GetOrientationAzimuthSource(object instrumentSetup) => ((ITPSInstrumentSetup)instrumentSetup).OrientationAzimuthSource;

		/// <summary>
		/// Gives the runtime type, not the declared one, and throws on null because no instance
		/// exists to ask.
		/// </summary>
		internal static Type GetObjectType(object value) => value.GetType();

		internal static TPSSetupMethod GetSetupMethod(object application) => ((ITPSSetupApplication)application).SetupMethod;

		/// <summary>
		/// The key is cast to string, so a non-string key throws, while a null key passes the cast
		/// as a null string.
		/// </summary>
		internal static object GetResourceString(object key, Type type) => ResourceProvider.GetResourceStringByType((string)key, type);

		/// <summary>
		/// DateTime equality compares only the tick count and ignores Kind. A UTC and a local value
		/// showing the same clock time therefore count as equal.
		/// </summary>
		internal static bool AreDateTimesEqual(DateTime first, DateTime second) => first == second;

		internal static DateTime GetTechnicalPointDateTime(object technicalPoint) => ((ITechnicalPoint)technicalPoint).DateTime;

		/// <summary>
		/// This is the exact negation of AreDateTimesEqual, with the same Kind-blind comparison.
		/// </summary>
		internal static bool AreDateTimesDifferent(DateTime first, DateTime second) => first != second;

		internal static object GetStationEquationLabel() => Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_StationEquation;

		internal static object GetVerticalAlignmentSegmentLabel() => Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_VerticalAlignmentSegment;

		internal static object GetStationEquationImageKey(object stationEquation) => GetImageKeyForStationEquation((IStationEquation)stationEquation);

		/// <summary>
		/// Returns the same StringBuilder instance that Append returns, so results can be fed back
		/// in to chain calls. Appending a null string adds nothing.
		/// </summary>
		internal static object AppendText(object builder, object text) => ((StringBuilder)builder).Append((string)text);

		/// <summary>
		/// Reads Source from the concrete MeasurementEntity class, so plain IMeasurement objects
		/// are rejected, unlike in GetMeasurementDateTime.
		/// </summary>
		internal static object GetMeasurementEntitySource(object measurement) => ((MeasurementEntity)measurement).Source;

		internal static DateTime GetApplicationDateTime(object application) => ((IApplication)application).DateTime;

		internal static object GetTransformationName(object transformation) => ((ITransformation)transformation).Name;

		internal static object GetTraverseId(object application) => ((ITPSTraverseApplication)application).TraverseId;

		internal static object GetTraverseApplicationImageKey(object application) => GetImageKeyForTPSTraverseApplication(application);

		/// <summary>
		/// PointId is called as a method on the setup rather than read as a property, so its value
		/// is worked out at each call.
		/// </summary>
		internal static object GetSetupPointId(object setup) => ((ISetup)setup).PointId();

		internal static object GetTraverseSetupLabel() => Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_TraverseSetup;

		internal static object GetVerticalAlignmentName(object alignment) => ((IVerticalAlignment)alignment).Name;

		internal static object GetVerticalAlignmentLabel() => Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_VerticalAlignment;

		internal static object GetCurveLabel() => Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Curve;

		internal static object GetParabolaLabel() => Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_Parabola;

		internal static object GetVerticalAlignmentSegmentImageKey(object segment) => GetImageKeyForVerticalAlignmentSegment((IVerticalAlignmentSegment)segment);

		internal static object GetSetsOfAnglesObservationLabel() => Alrinor.Sprout.Workspace.Properties.Resources.EntityLabel_SetsOfAnglesObservation;
	}
}
