/*
 * Static helpers that move survey data from HeXML 1.9 objects (level corrections, level setups,
 * stakeout results, generic results, scans, scan areas and GPS hidden points) onto the program's
 * own domain objects (level line applications, level setups and their results, staff corrections,
 * scan parameters and cogo traverse parameters). Each helper takes its targets typed as object and
 * casts them to one concrete type, so a caller can handle nodes without static typing, and a wrong
 * type only shows up at run time as an InvalidCastException. Most file-side values come as a
 * getter plus an IsXxxSpecified check, following the XmlSerializer convention for optional
 * value-type elements, and a caller checks the flag before it reads the value. Setters that write
 * onto a level line's Parameter or Result, or onto a setup's Result, need that object assigned
 * first.
 */
using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Data.LandXml.V12;
    using System;
    using System.Collections.Generic;

    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Reads collimationError from a HexagonLandXMLSurveyLevelCorrection. Any other type throws
        /// InvalidCastException, and null throws NullReferenceException when the field is read. The
        /// value is a plain double with no unit conversion applied here.
        /// </summary>
        internal static double GetCorrectionCollimationError(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelCorrection)correction).collimationError;
        }
        /// <summary>
        /// Reads the collimation error from the domain side, an ILevelInstrumentInfo such as the
        /// one GetLevelSetupInstrumentInfo returns. Together with GetCorrectionCollimationError,
        /// this lets the value already on the instrument be compared with the value from the file.
        /// </summary>
        internal static double GetInstrumentCollimationError(object instrumentInfo)
        {
            return ((Alrinor.Sprout.Dom.Level.ILevelInstrumentInfo)instrumentInfo).CollimationError;
        }
        /// <summary>
        /// Writes onto the same ILevelInstrumentInfo that GetInstrumentCollimationError reads, so a
        /// value copied from a correction becomes visible through that getter.
        /// </summary>
        internal static void SetInstrumentCollimationError(object instrumentInfo, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelInstrumentInfo)instrumentInfo).CollimationError = value;
        }
        /// <summary>
        /// Passes both doubles unchanged to MathPrecision.AlmostEqualNaNAware and returns its
        /// answer as is; no tolerance is chosen at this level.
        /// </summary>
        internal static bool AlmostEqualNaNAware(double first, double second)
        {
            return Alrinor.Sprout.Math.MathPrecision.AlmostEqualNaNAware(first, second);
        }
        /// <summary>
        /// Under the XmlSerializer convention, calibrationTemperatureSpecified records whether the
        /// optional element was present. Check it before calling
        /// GetCorrectionCalibrationTemperature, because that getter returns whatever the field
        /// holds either way.
        /// </summary>
        internal static bool IsCorrectionCalibrationTemperatureSpecified(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelCorrection)correction).calibrationTemperatureSpecified;
        }
        /// <summary>
        /// Presence flag for earthCurvature. A false from GetCorrectionEarthCurvature means "off"
        /// only when this flag is true, so the two calls are meant to be used together.
        /// </summary>
        internal static bool IsCorrectionEarthCurvatureSpecified(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelCorrection)correction).earthCurvatureSpecified;
        }
        /// <summary>
        /// Returns the raw bool from the correction. It is only meaningful after
        /// IsCorrectionEarthCurvatureSpecified has reported true.
        /// </summary>
        internal static bool GetCorrectionEarthCurvature(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelCorrection)correction).earthCurvature;
        }
        /// <summary>
        /// The (string) cast accepts null, which sets LineId to null, but any non-string object,
        /// for example a boxed int, throws InvalidCastException.
        /// </summary>
        internal static void SetLevelLineId(object application, object lineId)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication)application).LineId = (string)lineId;
        }
        /// <summary>
        /// Returns the file's own LevelMethodType enum. It has to go through ConvertLevelMethod
        /// before SetLevelLineMethod can take it, because that setter expects the domain
        /// LevelMethod.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.LevelMethodType GetLevelSetupsLevelMethod(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetups)setups).levelMethod;
        }
        /// <summary>
        /// Forwards to ToLevelMethod, which maps the HeXML 1.9 enum onto the domain enum; the
        /// mapping itself lives in that method.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Level.LevelMethod ConvertLevelMethod(Alrinor.Sprout.Data.LandXml.HeXml.V19.LevelMethodType levelMethod)
        {
            return ToLevelMethod(levelMethod);
        }
        internal static void SetLevelLineMethod(object application, Alrinor.Sprout.Dom.Level.LevelMethod method)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication)application).Method = method;
        }
        /// <summary>
        /// Returns staff1 untyped. SetLevelLineStaffOneId accepts it only if it is a string or
        /// null, because of that setter's cast.
        /// </summary>
        internal static object GetLevelSetupsStaff1(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetups)setups).staff1;
        }
        /// <summary>
        /// Same string-cast rule as SetLevelLineId: null is stored as null, and a non-string
        /// throws.
        /// </summary>
        internal static void SetLevelLineStaffOneId(object application, object staffId)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication)application).StaffOneId = (string)staffId;
        }
        /// <summary>
        /// Writes the second staff id. Its reader is not the one that feeds StaffOneId, so the two
        /// staffs stay separate.
        /// </summary>
        internal static void SetLevelLineStaffTwoId(object application, object staffId)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication)application).StaffTwoId = (string)staffId;
        }
        /// <summary>
        /// Casts to ILevelLineParameter. Parameter setters further down, such as
        /// SetLevelLineParameterBalanceMethod, work on the object returned by
        /// GetLevelLineParameter, so this call must come first.
        /// </summary>
        internal static void SetLevelLineParameter(object application, object parameter)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication)application).Parameter = (Alrinor.Sprout.Dom.Level.Applications.ILevelLineParameter)parameter;
        }
        /// <summary>
        /// Assigns the line's result object. SetLevelLineResultDistanceBalance and
        /// SetLevelLineResultUsedBalanceMethod act on what GetLevelLineResult returns, which stays
        /// null until this runs.
        /// </summary>
        internal static void SetLevelLineResult(object application, object result)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication)application).Result = (Alrinor.Sprout.Dom.Level.Applications.ILevelLineResult)result;
        }
        /// <summary>
        /// Counts entries in a Dictionary keyed by string. An empty dictionary gives 0; a null
        /// argument throws NullReferenceException; any other collection type throws
        /// InvalidCastException.
        /// </summary>
        internal static int GetLevelInstrumentDetailCount(object details)
        {
            return ((System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Data.LandXml.Import.LandXmlFileImport.LevelInstrumentDetail>)details).Count;
        }
        /// <summary>
        /// Hands back the Parameter assigned by SetLevelLineParameter, as object, so it can be
        /// passed to the parameter setters. If no parameter was set, null is returned and those
        /// setters would throw NullReferenceException.
        /// </summary>
        internal static object GetLevelLineParameter(object application)
        {
            return ((Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication)application).Parameter;
        }
        /// <summary>
        /// Presence flag for the setups' timeStamp. GetLevelSetupsTimeStamp should be read only
        /// when this is true.
        /// </summary>
        internal static bool IsLevelSetupsTimeStampSpecified(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetups)setups).timeStampSpecified;
        }
        /// <summary>
        /// Returns the raw DateTime from the file object. Its Kind reflects how it was
        /// deserialized, which is why SpecifyDateTimeKind exists alongside it.
        /// </summary>
        internal static DateTime GetLevelSetupsTimeStamp(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetups)setups).timeStamp;
        }
        /// <summary>
        /// DateTime.SpecifyKind changes only the Kind tag and leaves the ticks alone. For example,
        /// 10:00 Unspecified passed with Utc comes back as 10:00 Utc, not shifted by any offset.
        /// </summary>
        internal static DateTime SpecifyDateTimeKind(DateTime dateTime, DateTimeKind kind)
        {
            return DateTime.SpecifyKind(dateTime, kind);
        }
        /// <summary>
        /// Casts to the ApplicationEntity base type rather than LevelLineApplication, so any
        /// application entity can receive a timestamp through it.
        /// </summary>
        internal static void SetApplicationDateTime(object application, DateTime dateTime)
        {
            ((Alrinor.Sprout.Dom.ApplicationEntity)application).DateTime = dateTime;
        }
        /// <summary>
        /// Writes the line's height difference directly onto the application, not onto its Result
        /// object.
        /// </summary>
        internal static void SetLevelLineHeightDifference(object application, double value)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication)application).HeightDifference = value;
        }
        /// <summary>
        /// Presence flag for distanceBalance on the setups element; guards
        /// GetLevelSetupsDistanceBalance.
        /// </summary>
        internal static bool IsLevelSetupsDistanceBalanceSpecified(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetups)setups).distanceBalanceSpecified;
        }
        /// <summary>
        /// Returns the Result assigned by SetLevelLineResult as object, for use with
        /// SetLevelLineResultDistanceBalance and SetLevelLineResultUsedBalanceMethod.
        /// </summary>
        internal static object GetLevelLineResult(object application)
        {
            return ((Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication)application).Result;
        }
        /// <summary>
        /// Raw distanceBalance; only valid when IsLevelSetupsDistanceBalanceSpecified is true.
        /// </summary>
        internal static double GetLevelSetupsDistanceBalance(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetups)setups).distanceBalance;
        }
        /// <summary>
        /// Casts to ILevelLineResult, so the argument must be the object from GetLevelLineResult or
        /// another implementation of that interface; null throws NullReferenceException.
        /// </summary>
        internal static void SetLevelLineResultDistanceBalance(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.ILevelLineResult)result).DistanceBalance = value;
        }
        /// <summary>
        /// Presence flag for distanceTotal on the whole setups element, as opposed to
        /// IsLevelSetupDistanceTotalSpecified, which checks a single setup.
        /// </summary>
        internal static bool IsLevelSetupsDistanceTotalSpecified(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetups)setups).distanceTotalSpecified;
        }
        /// <summary>
        /// Raw distanceTotal of the setups element; read it only after
        /// IsLevelSetupsDistanceTotalSpecified returns true.
        /// </summary>
        internal static double GetLevelSetupsDistanceTotal(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetups)setups).distanceTotal;
        }
        /// <summary>
        /// Returns the Items array untyped. Under the XmlSerializer choice pattern, the entry at
        /// the same index in ItemsElementName names which element each item came from.
        /// </summary>
        internal static object GetLevelSetupsItems(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetups)setups).Items;
        }
        /// <summary>
        /// Companion to GetLevelSetupsItems. The element names are needed to tell apart items that
        /// share one array, such as start and end points.
        /// </summary>
        internal static object GetLevelSetupsItemsElementName(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetups)setups).ItemsElementName;
        }
        /// <summary>
        /// Casts the point to ITechnicalPoint; any other type throws InvalidCastException, and null
        /// is stored as null.
        /// </summary>
        internal static void SetLevelLineStartPoint(object application, object point)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication)application).StartPoint = (Alrinor.Sprout.Dom.ITechnicalPoint)point;
        }
        /// <summary>
        /// Reads pntRef from the LandXML 1.2 PointType, not from a HeXML 1.9 class, so this also
        /// works on points inherited from the 1.2 schema.
        /// </summary>
        internal static object GetPointReference(object point)
        {
            return ((Alrinor.Sprout.Data.LandXml.V12.PointType)point).pntRef;
        }
        /// <summary>
        /// Counterpart of SetLevelLineStartPoint with the same cast rule.
        /// </summary>
        internal static void SetLevelLineEndPoint(object application, object point)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication)application).EndPoint = (Alrinor.Sprout.Dom.ITechnicalPoint)point;
        }
        /// <summary>
        /// Reads uniqueID of the whole setups element. GetLevelSetupUniqueId reads the same-named
        /// field from a single setup.
        /// </summary>
        internal static object GetLevelSetupsUniqueId(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetups)setups).uniqueID;
        }
        /// <summary>
        /// Returns the ApplicationStakeout child of an application results element, or whatever
        /// that field holds when absent.
        /// </summary>
        internal static object GetApplicationStakeout(object results)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResults)results).ApplicationStakeout;
        }
        /// <summary>
        /// Staked point id from a plain stakeout, as opposed to GetLevelStakeoutStakedPointId,
        /// which reads a level stakeout.
        /// </summary>
        internal static object GetStakeoutStakedPointId(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakedPointID;
        }
        /// <summary>
        /// Level stakeout child of the same results object that GetApplicationStakeout reads.
        /// </summary>
        internal static object GetApplicationLevelStakeout(object results)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResults)results).ApplicationLevelStakeout;
        }
        /// <summary>
        /// Staked point id from a level stakeout; it has a different class from the plain stakeout,
        /// so the two getters cannot be swapped.
        /// </summary>
        internal static object GetLevelStakeoutStakedPointId(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedPointID;
        }
        /// <summary>
        /// Sets which kind of delta the LevelSetoutResult carries. The delta values themselves go
        /// through the three setters that follow.
        /// </summary>
        internal static void SetSetoutResultDeltaKind(object setoutResult, Alrinor.Sprout.Dom.Level.SetoutResultDeltaKind kind)
        {
            ((Alrinor.Sprout.Dom.Level.LevelSetoutResult)setoutResult).DeltaKind = kind;
        }
        /// <summary>
        /// Writes the distance delta, for example the value from
        /// GetLevelStakeoutDistanceDifference.
        /// </summary>
        internal static void SetSetoutResultDeltaDistance(object setoutResult, double value)
        {
            ((Alrinor.Sprout.Dom.Level.LevelSetoutResult)setoutResult).DeltaDistance = value;
        }
        /// <summary>
        /// Reads StakeoutHeightDiff from a plain stakeout, not from a level stakeout, and has no
        /// presence flag to check.
        /// </summary>
        internal static double GetStakeoutHeightDifference(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutHeightDiff;
        }
        /// <summary>
        /// Writes the height delta onto the LevelSetoutResult.
        /// </summary>
        internal static void SetSetoutResultDeltaHeight(object setoutResult, double value)
        {
            ((Alrinor.Sprout.Dom.Level.LevelSetoutResult)setoutResult).DeltaHeight = value;
        }
        /// <summary>
        /// Writes the delta of height differences, a separate property from DeltaHeight.
        /// </summary>
        internal static void SetSetoutResultDeltaHeightDifference(object setoutResult, double value)
        {
            ((Alrinor.Sprout.Dom.Level.LevelSetoutResult)setoutResult).DeltaHeightDifference = value;
        }
        /// <summary>
        /// Presence flag for StakedDeltaHeightDiff; guards GetLevelStakeoutDeltaHeightDifference.
        /// </summary>
        internal static bool IsLevelStakeoutDeltaHeightDifferenceSpecified(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedDeltaHeightDiffSpecified;
        }
        /// <summary>
        /// Presence flag for StakedDistDiff; guards GetLevelStakeoutDistanceDifference.
        /// </summary>
        internal static bool IsLevelStakeoutDistanceDifferenceSpecified(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedDistDiffSpecified;
        }
        /// <summary>
        /// Raw StakedDistDiff; read only after IsLevelStakeoutDistanceDifferenceSpecified returns
        /// true.
        /// </summary>
        internal static double GetLevelStakeoutDistanceDifference(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedDistDiff;
        }
        /// <summary>
        /// Checks StakedHeightDiffSpecified, which is a different flag from
        /// StakedDeltaHeightDiffSpecified even though the names are close.
        /// </summary>
        internal static bool IsLevelStakeoutHeightDifferenceSpecified(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedHeightDiffSpecified;
        }
        /// <summary>
        /// Raw StakedDeltaHeightDiff, paired with IsLevelStakeoutDeltaHeightDifferenceSpecified.
        /// </summary>
        internal static double GetLevelStakeoutDeltaHeightDifference(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedDeltaHeightDiff;
        }
        /// <summary>
        /// Reads uniqueID of one setup inside the setups element.
        /// </summary>
        internal static object GetLevelSetupUniqueId(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).uniqueID;
        }
        /// <summary>
        /// String cast as for the line ids: null passes through, and a non-string throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetLevelSetupStationId(object setup, object stationId)
        {
            ((Alrinor.Sprout.Dom.Level.LevelSetup)setup).StationId = (string)stationId;
        }
        /// <summary>
        /// Assigns the setup's result. Every SetSetupResult… setter needs the object that
        /// GetLevelSetupResult returns after this call.
        /// </summary>
        internal static void SetLevelSetupResult(object setup, object result)
        {
            ((Alrinor.Sprout.Dom.Level.LevelSetup)setup).Result = (Alrinor.Sprout.Dom.Level.ILevelSetupResult)result;
        }
        /// <summary>
        /// Presence flag for a single setup's timeStamp.
        /// </summary>
        internal static bool IsLevelSetupTimeStampSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).timeStampSpecified;
        }
        /// <summary>
        /// Raw setup timestamp; the same SpecifyDateTimeKind step applies as for the setups
        /// timestamp.
        /// </summary>
        internal static DateTime GetLevelSetupTimeStamp(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).timeStamp;
        }
        /// <summary>
        /// Returns the Result set by SetLevelSetupResult, as object; it stays null before that
        /// call.
        /// </summary>
        internal static object GetLevelSetupResult(object setup)
        {
            return ((Alrinor.Sprout.Dom.Level.LevelSetup)setup).Result;
        }
        /// <summary>
        /// Presence flag for instrumentHorizon.
        /// </summary>
        internal static bool IsLevelSetupInstrumentHorizonSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).instrumentHorizonSpecified;
        }
        /// <summary>
        /// Raw instrument horizon, which the caller can pass on to SetSetupResultInstrumentHorizon.
        /// </summary>
        internal static double GetLevelSetupInstrumentHorizon(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).instrumentHorizon;
        }
        /// <summary>
        /// Casts to the ILevelSetupResult interface, so null throws NullReferenceException and a
        /// non-implementing object throws InvalidCastException; the same holds for the setters
        /// below.
        /// </summary>
        internal static void SetSetupResultInstrumentHorizon(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).InstrumentHorizon = value;
        }
        /// <summary>
        /// Writes TotalDistanceBalance onto the setup result.
        /// </summary>
        internal static void SetSetupResultTotalDistanceBalance(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).TotalDistanceBalance = value;
        }
        /// <summary>
        /// Writes StationDistance onto the setup result.
        /// </summary>
        internal static void SetSetupResultStationDistance(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).StationDistance = value;
        }
        /// <summary>
        /// Presence flag for a single setup's distanceTotal.
        /// </summary>
        internal static bool IsLevelSetupDistanceTotalSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceTotalSpecified;
        }
        /// <summary>
        /// Raw distanceTotal of one setup.
        /// </summary>
        internal static double GetLevelSetupDistanceTotal(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceTotal;
        }
        /// <summary>
        /// Writes TotalDistance onto the setup result.
        /// </summary>
        internal static void SetSetupResultTotalDistance(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).TotalDistance = value;
        }
        /// <summary>
        /// Presence flag for distanceBalanceStn.
        /// </summary>
        internal static bool IsLevelSetupDistanceBalanceStationSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceBalanceStnSpecified;
        }
        /// <summary>
        /// Raw station distance balance of one setup.
        /// </summary>
        internal static double GetLevelSetupDistanceBalanceStation(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceBalanceStn;
        }
        /// <summary>
        /// Presence flag for checkB1B2.
        /// </summary>
        internal static bool IsLevelSetupCheckB1B2Specified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkB1B2Specified;
        }
        /// <summary>
        /// Raw checkB1B2 value, available for SetSetupResultStationBacksightsDifference.
        /// </summary>
        internal static double GetLevelSetupCheckB1B2(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkB1B2;
        }
        /// <summary>
        /// Writes into the property spelled StationBacksigthsDifference on ILevelSetupResult.
        /// </summary>
        internal static void SetSetupResultStationBacksightsDifference(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).StationBacksigthsDifference = value;
        }
        /// <summary>
        /// Presence flag for checkF1F2, the foresight counterpart of checkB1B2.
        /// </summary>
        internal static bool IsLevelSetupCheckF1F2Specified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkF1F2Specified;
        }
        /// <summary>
        /// Writes into the property spelled StationForesigthsDifference.
        /// </summary>
        internal static void SetSetupResultStationForesightsDifference(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).StationForesigthsDifference = value;
        }
        /// <summary>
        /// Reads checkStation directly; no presence flag for it is checked at this point.
        /// </summary>
        internal static double GetLevelSetupCheckStation(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkStation;
        }
        /// <summary>
        /// Writes StationDifference onto the setup result.
        /// </summary>
        internal static void SetSetupResultStationDifference(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).StationDifference = value;
        }
        /// <summary>
        /// Presence flag for checkAllStations.
        /// </summary>
        internal static bool IsLevelSetupCheckAllStationsSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkAllStationsSpecified;
        }
        /// <summary>
        /// Writes TotalStationDifference onto the setup result.
        /// </summary>
        internal static void SetSetupResultTotalStationDifference(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).TotalStationDifference = value;
        }
        /// <summary>
        /// Presence flag for deltaHeight.
        /// </summary>
        internal static bool IsLevelSetupDeltaHeightSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).deltaHeightSpecified;
        }
        /// <summary>
        /// Raw deltaHeight of one setup.
        /// </summary>
        internal static double GetLevelSetupDeltaHeight(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).deltaHeight;
        }
        /// <summary>
        /// Writes the setup result's HeightDifference, which is separate from the line-level
        /// HeightDifference set by SetLevelLineHeightDifference.
        /// </summary>
        internal static void SetSetupResultHeightDifference(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).HeightDifference = value;
        }
        /// <summary>
        /// Returns the InstrumentPoint element untyped.
        /// </summary>
        internal static object GetLevelSetupInstrumentPoint(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).InstrumentPoint;
        }
        /// <summary>
        /// Casts to the Setup base type, so this accepts a LevelSetup or any other Setup subtype.
        /// </summary>
        internal static void SetSetupTechnicalPoint(object setup, object technicalPoint)
        {
            ((Alrinor.Sprout.Dom.Setup)setup).TechnicalPoint = (Alrinor.Sprout.Dom.ITechnicalPoint)technicalPoint;
        }
        /// <summary>
        /// Reads back the point that SetSetupTechnicalPoint stored, as object.
        /// </summary>
        internal static object GetSetupTechnicalPoint(object setup)
        {
            return ((Alrinor.Sprout.Dom.Setup)setup).TechnicalPoint;
        }
        /// <summary>
        /// Calls the PointId extension method in static form, on the point cast to ITechnicalPoint.
        /// </summary>
        internal static object GetTechnicalPointId(object technicalPoint)
        {
            return Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId((Alrinor.Sprout.Dom.ITechnicalPoint)technicalPoint);
        }
        /// <summary>
        /// Returns the setup's LevelRawObservation member untyped.
        /// </summary>
        internal static object GetLevelSetupRawObservations(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).LevelRawObservation;
        }
        /// <summary>
        /// Returns the domain LevelSetup's InstrumentInfo as object, which fits the object
        /// parameter of GetInstrumentCollimationError and SetInstrumentCollimationError.
        /// </summary>
        internal static object GetLevelSetupInstrumentInfo(object setup)
        {
            return ((Alrinor.Sprout.Dom.Level.LevelSetup)setup).InstrumentInfo;
        }
        /// <summary>
        /// Presence flag for expansionCoeff.
        /// </summary>
        internal static bool IsCorrectionExpansionCoefficientSpecified(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelCorrection)correction).expansionCoeffSpecified;
        }
        /// <summary>
        /// Writes ExpansionCoefficient onto a LevelStaffCorrection from the domain model.
        /// </summary>
        internal static void SetStaffCorrectionExpansionCoefficient(object staffCorrection, double value)
        {
            ((Alrinor.Sprout.Dom.Level.LevelStaffCorrection)staffCorrection).ExpansionCoefficient = value;
        }
        /// <summary>
        /// Raw calibrationTemperature; read only after IsCorrectionCalibrationTemperatureSpecified
        /// returns true.
        /// </summary>
        internal static double GetCorrectionCalibrationTemperature(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyLevelCorrection)correction).calibrationTemperature;
        }
        /// <summary>
        /// The call must stay qualified with UnitExtensions. An unqualified ToTemperature would
        /// bind to this method itself, because members of the class win over the using static
        /// import, and it would recurse until the stack overflows.
        /// </summary>
        internal static double ToTemperature(double value, Alrinor.Sprout.Math.Units.TemperatureUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToTemperature(value, unit);
        }
        /// <summary>
        /// Writes CalibrationTemperature onto the staff correction.
        /// </summary>
        internal static void SetStaffCorrectionCalibrationTemperature(object staffCorrection, double value)
        {
            ((Alrinor.Sprout.Dom.Level.LevelStaffCorrection)staffCorrection).CalibrationTemperature = value;
        }
        /// <summary>
        /// Returns GenericApplResult from a generic application element, untyped.
        /// </summary>
        internal static object GetGenericApplicationResults(object application)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationGeneric)application).GenericApplResult;
        }
        /// <summary>
        /// Reads the name of one generic result entry; StringEquals can compare it with a name the
        /// caller expects.
        /// </summary>
        internal static object GetGenericResultName(object genericResult)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult)genericResult).name;
        }
        /// <summary>
        /// string.Equals on two strings compares ordinally and case-sensitively: (null, null) gives
        /// true, ("A", "a") gives false, and a non-string argument throws InvalidCastException.
        /// </summary>
        internal static bool StringEquals(object first, object second)
        {
            return string.Equals((string)first, (string)second);
        }
        /// <summary>
        /// Reads the value that belongs to the name matched through GetGenericResultName.
        /// </summary>
        internal static object GetGenericResultValue(object genericResult)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult)genericResult).value;
        }
        /// <summary>
        /// Needs the parameter object from GetLevelLineParameter; null throws
        /// NullReferenceException.
        /// </summary>
        internal static void SetLevelLineParameterBalanceMethod(object parameter, Alrinor.Sprout.Dom.Level.LevelLineBalanceMethod method)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.ILevelLineParameter)parameter).BalanceMethod = method;
        }
        /// <summary>
        /// Writes UsedBalanceMethod onto the line result, a separate field from the parameter's
        /// BalanceMethod.
        /// </summary>
        internal static void SetLevelLineResultUsedBalanceMethod(object result, Alrinor.Sprout.Dom.Level.LevelLineBalanceMethod method)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.ILevelLineResult)result).UsedBalanceMethod = method;
        }
        /// <summary>
        /// Writes UseLevelLineTolerance onto the line parameter.
        /// </summary>
        internal static void SetLevelLineParameterUseTolerance(object parameter, bool value)
        {
            ((Alrinor.Sprout.Dom.Level.Applications.ILevelLineParameter)parameter).UseLevelLineTolerance = value;
        }
        /// <summary>
        /// Casts to FeatureEntity and ICoordinateReferenceSystem; null for the CRS is stored as
        /// null.
        /// </summary>
        internal static void SetFeatureCrs(object feature, object crs)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureEntity)feature).CRS = (Alrinor.Sprout.Dom.ICoordinateReferenceSystem)crs;
        }
        /// <summary>
        /// Returns the scan's name untyped.
        /// </summary>
        internal static object GetScanName(object scan)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyInstrumentSetupScan)scan).name;
        }
        /// <summary>
        /// Returns the scan's description untyped.
        /// </summary>
        internal static object GetScanDescription(object scan)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyInstrumentSetupScan)scan).description;
        }
        /// <summary>
        /// Presence flag for TimeCreated.
        /// </summary>
        internal static bool IsScanTimeCreatedSpecified(object scan)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyInstrumentSetupScan)scan).TimeCreatedSpecified;
        }
        /// <summary>
        /// Raw TimeCreated of the scan.
        /// </summary>
        internal static DateTime GetScanTimeCreated(object scan)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyInstrumentSetupScan)scan).TimeCreated;
        }
        /// <summary>
        /// Presence flag for TimeStarted.
        /// </summary>
        internal static bool IsScanTimeStartedSpecified(object scan)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyInstrumentSetupScan)scan).TimeStartedSpecified;
        }
        /// <summary>
        /// Raw TimeStarted of the scan, which can be copied into the domain scan with
        /// SetScanStartDateTime.
        /// </summary>
        internal static DateTime GetScanTimeStarted(object scan)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyInstrumentSetupScan)scan).TimeStarted;
        }
        /// <summary>
        /// Writes onto the domain Scan, not the HeXML scan class that the getters above read.
        /// </summary>
        internal static void SetScanStartDateTime(object scan, DateTime dateTime)
        {
            ((Alrinor.Sprout.Dom.Features.Scan)scan).StartDateTime = dateTime;
        }
        /// <summary>
        /// Presence flag for TimeEnded.
        /// </summary>
        internal static bool IsScanTimeEndedSpecified(object scan)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyInstrumentSetupScan)scan).TimeEndedSpecified;
        }
        /// <summary>
        /// Raw TimeEnded of the scan.
        /// </summary>
        internal static DateTime GetScanTimeEnded(object scan)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyInstrumentSetupScan)scan).TimeEnded;
        }
        /// <summary>
        /// Writes EndDateTime onto the domain Scan.
        /// </summary>
        internal static void SetScanEndDateTime(object scan, DateTime dateTime)
        {
            ((Alrinor.Sprout.Dom.Features.Scan)scan).EndDateTime = dateTime;
        }
        /// <summary>
        /// Returns the PanoramaImage element untyped.
        /// </summary>
        internal static object GetScanPanoramaImage(object scan)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyInstrumentSetupScan)scan).PanoramaImage;
        }
        /// <summary>
        /// Returns the DocFileRef element untyped.
        /// </summary>
        internal static object GetScanDocFileReference(object scan)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyInstrumentSetupScan)scan).DocFileRef;
        }
        /// <summary>
        /// Casts to the IScanParameters interface, while the scan-parameter setters below cast to
        /// the concrete ScanParameters class, so only a ScanParameters instance works with both.
        /// </summary>
        internal static void SetScanParameters(object scan, object parameters)
        {
            ((Alrinor.Sprout.Dom.Features.Scan)scan).Parameters = (Alrinor.Sprout.Dom.Scanning.IScanParameters)parameters;
        }
        /// <summary>
        /// Horizontal angle resolution of a scan area, read with no unit conversion here.
        /// </summary>
        internal static double GetScanAreaHorizontalAngleResolution(object scanArea)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanArea)scanArea).AngleResolutionHz;
        }
        /// <summary>
        /// Vertical angle resolution of the scan area.
        /// </summary>
        internal static double GetScanAreaVerticalAngleResolution(object scanArea)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanArea)scanArea).AngleResolutionV;
        }
        /// <summary>
        /// Returns the file's ScanDirectionType enum.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanDirectionType GetScanAreaScanDirection(object scanArea)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanArea)scanArea).ScanDirection;
        }
        /// <summary>
        /// Takes the domain ScanDirection enum, not the file enum from GetScanAreaScanDirection.
        /// </summary>
        internal static void SetScanParametersScanDirection(object parameters, Alrinor.Sprout.Dom.Scanning.ScanDirection direction)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)parameters).ScanDirection = direction;
        }
        /// <summary>
        /// Returns the file's ScanModeType enum; ConvertScanMode maps it to the domain enum.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanModeType GetScanAreaScanMode(object scanArea)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanArea)scanArea).ScanMode;
        }
        /// <summary>
        /// Forwards to ToScanMode.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Scanning.ScanMode ConvertScanMode(Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanModeType scanMode)
        {
            return ToScanMode(scanMode);
        }
        /// <summary>
        /// Takes the domain ScanMode that ConvertScanMode produces.
        /// </summary>
        internal static void SetScanParametersScanMode(object parameters, Alrinor.Sprout.Dom.Scanning.ScanMode mode)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)parameters).ScanMode = mode;
        }
        /// <summary>
        /// Returns the file's ScanRateType; ConvertScanRate maps it to the domain ScanRate.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanRateType GetScanAreaScanRate(object scanArea)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanArea)scanArea).ScanRate;
        }
        /// <summary>
        /// Forwards to ToScanRate.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Scanning.ScanRate ConvertScanRate(Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanRateType scanRate)
        {
            return ToScanRate(scanRate);
        }
        /// <summary>
        /// Under the XmlSerializer choice pattern, ItemElementName says which element the scan
        /// definition's single item holds.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemChoiceType GetScanDefinitionItemElementName(object scanDefinition)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyInstrumentSetupScanScanDefinition)scanDefinition).ItemElementName;
        }
        /// <summary>
        /// Scan velocity of the area, read with no presence flag.
        /// </summary>
        internal static double GetScanAreaScanVelocity(object scanArea)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanArea)scanArea).ScanVelocity;
        }
        /// <summary>
        /// Writes ScanVelocity onto the concrete ScanParameters.
        /// </summary>
        internal static void SetScanParametersScanVelocity(object parameters, double value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)parameters).ScanVelocity = value;
        }
        /// <summary>
        /// Presence flag for MaxDistance.
        /// </summary>
        internal static bool IsScanAreaMaxDistanceSpecified(object scanArea)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanArea)scanArea).MaxDistanceSpecified;
        }
        /// <summary>
        /// Presence flag for MinDistance, checked separately from MaxDistance, so a file can give
        /// one bound without the other.
        /// </summary>
        internal static bool IsScanAreaMinDistanceSpecified(object scanArea)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanArea)scanArea).MinDistanceSpecified;
        }
        /// <summary>
        /// Raw MinDistance; valid only when IsScanAreaMinDistanceSpecified returns true.
        /// </summary>
        internal static double GetScanAreaMinDistance(object scanArea)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanArea)scanArea).MinDistance;
        }
        /// <summary>
        /// Raw MaxDistance; valid only when IsScanAreaMaxDistanceSpecified returns true.
        /// </summary>
        internal static double GetScanAreaMaxDistance(object scanArea)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanArea)scanArea).MaxDistance;
        }
        /// <summary>
        /// Stores the distance filter as one Vector2D on ScanParameters.
        /// </summary>
        internal static void SetScanParametersFilterDistanceRange(object parameters, Alrinor.Sprout.Math.Vector2D range)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)parameters).FilterDistanceRange = range;
        }
        /// <summary>
        /// Returns the ScanDefPoints member untyped.
        /// </summary>
        internal static object GetScanAreaDefinitionPoints(object scanArea)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanArea)scanArea).ScanDefPoints;
        }
        /// <summary>
        /// Horizontal distance of one ScanAreaScanDefPoints entry.
        /// </summary>
        internal static double GetScanDefinitionPointHorizontalDistance(object definitionPoint)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanAreaScanDefPoints)definitionPoint).horizDistance;
        }
        /// <summary>
        /// Horizontal angle read from the file's definition point class.
        /// </summary>
        internal static double GetScanDefinitionPointHorizontalAngle(object definitionPoint)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanAreaScanDefPoints)definitionPoint).horizAngle;
        }
        /// <summary>
        /// Writes onto the domain ScanDefinitionPoint, a different type from the one the
        /// neighbouring getters read.
        /// </summary>
        internal static void SetScanDefinitionPointHorizontalAngle(object definitionPoint, double value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanDefinitionPoint)definitionPoint).HorizontalAngle = value;
        }
        /// <summary>
        /// Zenith angle of the file's definition point.
        /// </summary>
        internal static double GetScanDefinitionPointZenithAngle(object definitionPoint)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.ScanAreaScanDefPoints)definitionPoint).zenithAngle;
        }
        /// <summary>
        /// Returns the GPS hidden point's auxiliary point untyped.
        /// </summary>
        internal static object GetHiddenPointAuxiliaryPoint(object hiddenPoint)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointAuxPoint;
        }
        /// <summary>
        /// Casts the point to IPoint3 from the geometry contracts.
        /// </summary>
        internal static void SetTraversePoint(object parameter, object point)
        {
            ((Alrinor.Sprout.Dom.Cogo.Applications.CogoTraverseParameter)parameter).Point = (Alrinor.Sprout.Geometry.Contracts.IPoint3)point;
        }
        /// <summary>
        /// Casts to the CogoParameter base type, so any cogo parameter, traverse or not, can
        /// receive a distance kind.
        /// </summary>
        internal static void SetCogoDistanceKind(object parameter, Alrinor.Sprout.Dom.Cogo.Applications.CogoDistanceKind kind)
        {
            ((Alrinor.Sprout.Dom.Cogo.Applications.CogoParameter)parameter).DistanceKind = kind;
        }
        /// <summary>
        /// Also works on the CogoParameter base type.
        /// </summary>
        internal static void SetCogoUseArbitraryCoordinateSystem(object parameter, bool value)
        {
            ((Alrinor.Sprout.Dom.Cogo.Applications.CogoParameter)parameter).UseArbitraryCoordinateSystem = value;
        }
        /// <summary>
        /// Returns the hidden point's bearing point untyped.
        /// </summary>
        internal static object GetHiddenPointBearingPoint(object hiddenPoint)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointBearingPoint;
        }
        /// <summary>
        /// Sets the traverse's backsight point with the same IPoint3 cast as SetTraversePoint.
        /// </summary>
        internal static void SetTraverseBacksightPoint(object parameter, object point)
        {
            ((Alrinor.Sprout.Dom.Cogo.Applications.CogoTraverseParameter)parameter).BacksightPoint = (Alrinor.Sprout.Geometry.Contracts.IPoint3)point;
        }
        /// <summary>
        /// Writes the traverse method enum.
        /// </summary>
        internal static void SetTraverseMethod(object parameter, Alrinor.Sprout.Dom.Cogo.Applications.CogoTraverseMethod method)
        {
            ((Alrinor.Sprout.Dom.Cogo.Applications.CogoTraverseParameter)parameter).Method = method;
        }
        /// <summary>
        /// Writes Angle onto a CogoTraverseParameter.
        /// </summary>
        internal static void SetTraverseAngle(object parameter, double value)
        {
            ((Alrinor.Sprout.Dom.Cogo.Applications.CogoTraverseParameter)parameter).Angle = value;
        }
        /// <summary>
        /// Reads Angle back from the domain parameter, so it returns whatever SetTraverseAngle last
        /// stored.
        /// </summary>
        internal static double GetTraverseAngle(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Cogo.Applications.CogoTraverseParameter)parameter).Angle;
        }
        /// <summary>
        /// Horizontal distance from the GPS hidden point, which can be passed on to
        /// SetTraverseDistance.
        /// </summary>
        internal static double GetHiddenPointHorizontalDistance(object hiddenPoint)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointHzDistance;
        }
        /// <summary>
        /// Writes Distance onto the traverse parameter.
        /// </summary>
        internal static void SetTraverseDistance(object parameter, double value)
        {
            ((Alrinor.Sprout.Dom.Cogo.Applications.CogoTraverseParameter)parameter).Distance = value;
        }
        /// <summary>
        /// Reads back the Distance stored by SetTraverseDistance.
        /// </summary>
        internal static double GetTraverseDistance(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Cogo.Applications.CogoTraverseParameter)parameter).Distance;
        }
    }
}
