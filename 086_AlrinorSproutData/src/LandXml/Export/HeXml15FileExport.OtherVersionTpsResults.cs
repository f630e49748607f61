/*
 * Converts the domain's TPS scan, traverse, setup, correction and raw-observation data into the
 * Hexagon LandXML 1.5 serialization types. LandXmlApplication15Res walks the ApplicationResults
 * pairs and casts each result to traverse or setup interfaces. For each pair it fills an
 * ApplicationResultsType whose Item holds the matching Hexagon object, and it returns null when
 * the list stays empty. The other helpers build a scan area result, a correction block, a
 * raw-observation extension, or backsight and height-transfer results from a single setup
 * application. They share _logger for warnings and _dataContext, and the many XxxSpecified flags
 * follow the XmlSerializer convention that a false flag leaves the paired Xxx value out of the
 * output.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TPSSetupMethod = Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Implements the Hexagon LandXML 1.5 export.
    /// </summary>
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        #region ////////////// methods /////////////////////////////////////////////////

        /// <summary>
        /// Builds a ScanAreaResults1 that copies each scan definition point's HorizontalAngle into
        /// horizAngle and its VerticalAngle into zenithAngle, in the acquisition's own order.
        /// uniqueID is always scanUniqueId, and setupID is filled only when a setup id is passed.
        /// The return type is object and the result is null after any exception, so callers must be
        /// ready for a null result.
        /// </summary>
        private object LandXmlScanResultExtended(IScanAcquisition scanAcq, string scanUniqueId,
            string scanSetupUniqueId = null)
        {
            // The try covers the enumeration too, so a failure while reading ScanDefinitionPoints
            // (a null collection throws when foreach starts) ends in the catch below instead of
            // reaching the caller.
            try
            {
                var scanDefPoints = new List<ScanAreaScanDefPoints>();

                // An acquisition with no definition points still produces a result: the list stays
                // empty and ToArray gives a zero-length array, not null.
                foreach (var scanDefPoint in scanAcq.ScanDefinitionPoints)
                {
                    scanDefPoints.Add(new ScanAreaScanDefPoints()
                    {
                        horizAngle = scanDefPoint.HorizontalAngle,
                        zenithAngle = scanDefPoint.VerticalAngle
                    });
                }

                var result = new ScanAreaResults1()
                {
                    scanDefPoints = scanDefPoints.ToArray(),
                    uniqueID = scanUniqueId
                };

                // Only null suppresses setupID. An empty string is still assigned, so the
                // attribute would then be written with an empty value.
                if (scanSetupUniqueId != null)
                    result.setupID = scanSetupUniqueId;

                return result;
            }
            catch (Exception ex)
            {
                // The exception is logged as a warning, not rethrown. The null returned next is
                // the only sign of failure the caller gets.
                _logger.Warn(ex, "Could not write Hexagon ScanAcq.");
                return null;
            }
        }

        /// <summary>
        /// Turns every entry of ApplicationResults into an ApplicationResultsType keyed by the
        /// entry's value string. Traverse results get a traverse element as Item. Setup results
        /// whose method is Resection get a TPS setup result as Item, and because that block runs
        /// second it replaces a traverse Item on an object that implements both interfaces. Entries
        /// matching neither interface are still added with a null Item. Before returning, it makes
        /// sure _dataContext carries application information.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override object[] LandXmlApplication15Res()
        {
            var applicationResults = new List<ApplicationResultsType>();

            // Each pair maps a domain result (Key) to the application id string (Value). The Value
            // becomes applicationID unchanged, so duplicate ids in the dictionary values give
            // duplicate applicationID entries.
            foreach (KeyValuePair<IApplicationResult, string> result in ApplicationResults)
            {
                var currentApplicationResult = new ApplicationResultsType()
                {
                    applicationID = result.Value
                };

                // The three as-casts are independent: a plain traverse result leaves the adjusted
                // and Hlmrt views null. The adjusted and Hlmrt views are only read inside the
                // traverse block, so they have no effect when idResult itself is null.
                ITPSTraverseResult idResult = result.Key as ITPSTraverseResult;
                var idAdjustedResult = result.Key as ITPSTraverseAdjustmentResult;
                var idAdjustedHlmrtResult = result.Key as ITPSTraverseAdjustmentHlmrtResult;

                if (idResult != null)
                {
                    // The angular misclosure has no adjusted variant, so its Specified flag is
                    // always true for any traverse result.
                    var travClosedAngMisc = idResult.AngularMisclosure;

                    bool travClosedAngMiscSpecified = true;

                    double travClosedDircError = idResult.LengthOfError;

                    // For a plain traverse result the flag stays true. For an adjustment result,
                    // the element is written only when LengthOfErrorIfAdjusted has a value, but
                    // the number written still comes from idResult, not from the IfAdjusted
                    // property.
                    bool travClosedDircErrorSpecified = true;
                    if (idAdjustedResult != null)
                        travClosedDircErrorSpecified = idAdjustedResult.LengthOfErrorIfAdjusted.HasValue;

                    double travClosedLenError = idResult.LengthOfError;
                    bool travClosedLenErrorSpecified = true;

                    // East, north and height errors follow the same rule: the value is read from
                    // the base result, and an adjustment result can switch the element off when
                    // its matching IfAdjusted property is null.
                    double travClosedEastError = idResult.EastError;

                    bool travClosedEastErrorSpecified = true;
                    if (idAdjustedResult != null)
                        travClosedEastErrorSpecified = idAdjustedResult.EastErrorIfAdjusted.HasValue;

                    double travClosedNorthError = idResult.NorthError;

                    bool travClosedNorthErrorSpecified = true;
                    if (idAdjustedResult != null)
                        travClosedNorthErrorSpecified = idAdjustedResult.NorthErrorIfAdjusted.HasValue;

                    double travClosedHeightError = idResult.HeightError;

                    bool travClosedHeightErrorSpecified = true;
                    if (idAdjustedResult != null)
                        travClosedHeightErrorSpecified = idAdjustedResult.HeightErrorIfAdjusted.HasValue;

                    // Both accuracy figures go out as their ToString text, so the output is
                    // whatever that ToString produces, with no format or culture given here.
                    string travClosed1DAcc = idResult.Accuracy1D.ToString();
                    string travClosed2DAcc = idResult.Accuracy2D.ToString();

                    // Trav2DMethod receives the ToString text of this adjustment method, which is
                    // written for every traverse result, adjusted or not.
                    var travMethod = idResult.Parameter.AdjustmentMethod;
                    // Defaults for a traverse without an ITPSTraverseAdjustmentHlmrtResult:
                    // rotation 0 (it has no Specified flag, so it is always written) and north
                    // shift, east shift and scale factor all omitted.
                    double trav2DHlmrtRotAngle = 0;
                    double trav2DHlmrtNorthShft = 0;
                    bool trav2DHlmrtNorthShftSpecified = false;
                    double trav2DHlmrtEastShft = 0;
                    bool trav2DHlmrtEastShftSpecified = false;
                    bool trav2DHlmrtScaleFactSpecified = false;
                    double trav2DHlmrtScaleFact = 0;

                    if (idAdjustedHlmrtResult != null)
                    {
                        trav2DHlmrtRotAngle = idAdjustedHlmrtResult.RotationIfUsed;

                        // A north shift of exactly 0 is treated as absent and left out. For
                        // example, 0.0 gives no element, while 0.012 sets the flag and the value.
                        if (idAdjustedHlmrtResult.NorthShift != 0)
                        {
                            trav2DHlmrtNorthShftSpecified = true;
                            trav2DHlmrtNorthShft = idAdjustedHlmrtResult.NorthShift;
                        }

                        // The same zero rule as north shift, written as an expression. The value
                        // is copied even when it is 0, which is harmless because the flag alone
                        // decides whether it is serialized.
                        trav2DHlmrtEastShftSpecified = (idAdjustedHlmrtResult.EastShift != 0);
                        trav2DHlmrtEastShft = idAdjustedHlmrtResult.EastShift;

                        // The scale factor is written only when it differs from exactly 1. For
                        // example, 1.0 is omitted and 0.99996 is written. The comparison is exact,
                        // so a value off by floating-point rounding still counts as specified.
                        trav2DHlmrtScaleFactSpecified = (idAdjustedHlmrtResult.ScaleFactor != 1);

                        trav2DHlmrtScaleFact = idAdjustedHlmrtResult.ScaleFactor;
                    }

                    // Every value and flag gathered above lands in one traverse element, and the
                    // Specified pairs must stay together, or XmlSerializer will either drop a
                    // value or write a default 0.
                    var newApplicationResult = new HexagonLandXMLApplicationResultsApplicationTraverse()
                    {
                        TravClosedAngMisc = travClosedAngMisc,
                        TravClosedAngMiscSpecified = travClosedAngMiscSpecified,
                        TravClosedDircError = travClosedDircError,
                        TravClosedDircErrorSpecified = travClosedDircErrorSpecified,
                        TravClosedLengthError = travClosedLenError,
                        TravClosedLengthErrorSpecified = travClosedLenErrorSpecified,
                        TravClosedEastError = travClosedEastError,
                        TravClosedEastErrorSpecified = travClosedEastErrorSpecified,
                        TravClosedNorthError = travClosedNorthError,
                        TravClosedNorthErrorSpecified = travClosedNorthErrorSpecified,
                        TravClosedHeightError = travClosedHeightError,
                        TravClosedHeightErrorSpecified = travClosedHeightErrorSpecified,
                        TravClosed1DAcc = travClosed1DAcc,
                        TravClosed2DAcc = travClosed2DAcc,
                        Trav2DMethod = travMethod.ToString(),
                        Trav2DHlmrtRotAngle = trav2DHlmrtRotAngle,
                        Trav2DHlmrtNorthShft = trav2DHlmrtNorthShft,
                        Trav2DHlmrtNorthShftSpecified = trav2DHlmrtNorthShftSpecified,
                        Trav2DHlmrtEastShft = trav2DHlmrtEastShft,
                        Trav2DHlmrtEastShftSpecified = trav2DHlmrtEastShftSpecified,
                        Trav2DHlmrtScaleFactSpecified = trav2DHlmrtScaleFactSpecified,
                        Trav2DHlmrtScaleFact = trav2DHlmrtScaleFact
                    };

                    // A result that is also an ITPSSetupApplication will have this Item replaced
                    // by the setup block below.
                    currentApplicationResult.Item = newApplicationResult;
                }

                // The setup cast is tested separately from the traverse cast, not in an else
                // branch, so both blocks can run for one object.
                var idSetup = result.Key as ITPSSetupApplication;

                if (idSetup != null)
                {
                    var freeStationSolutionKind = idSetup.FreeStationSolutionKind;
                    var setupMethod = idSetup.SetupMethod;

                    // Only the Resection method produces a setup result here. Every other setup
                    // method leaves Item as it was: null, or the traverse element set above.
                    switch (setupMethod)
                    {
                        case Dom.Tps.Applications.TPSSetupMethod.Resection:

                            List<BacksightResultsType> bsResults = new List<BacksightResultsType>();

                            // This stays null unless the calculation options ask for the
                            // Sophisticated or Simple method. A null value controls three things
                            // below: whether deltaHz and useKind are written, and whether the
                            // final Item is a multiple-backsight element or a bare backsight
                            // array.
                            MuchFreeStation multipleResectionMethod = null;

                            // Null SetupCalculationOptions, or any method other than the two
                            // listed, leaves multipleResectionMethod null. The short-circuit &&
                            // keeps the null options object from being dereferenced.
                            if (idSetup.SetupCalculationOptions != null &&
                                (idSetup.SetupCalculationOptions.MuchFreeResectionMethod == MuchFreeResectionMethod.Sophisticated ||
                                 idSetup.SetupCalculationOptions.MuchFreeResectionMethod == MuchFreeResectionMethod.Simple))
                            {
                                multipleResectionMethod = idSetup.SetupCalculationOptions.MuchFreeResectionMethod == MuchFreeResectionMethod.Sophisticated
                                    ? MuchFreeStation.Sophisticated
                                    : MuchFreeStation.Simple;
                            }

                            // One backsight entry per target observation, in collection order. An
                            // empty collection gives an empty list, which is carried into the
                            // arrays below.
                            foreach (var bsTargetObservationResult in idSetup.TargetObservationResults)
                            {
                                var sdTargetSource = (string)bsTargetObservationResult.TargetSource;

                                // deltaHgt is stored as text via ToString. deltaHz and useKind are
                                // always filled but only serialized when a multiple resection
                                // method was chosen.
                                var bsResult = new BacksightResultsType
                                {
                                    id = sdTargetSource,
                                    deltaHgt = bsTargetObservationResult.DeltaHeight.ToString(),
                                    deltaHzSpecified = multipleResectionMethod != null,
                                    deltaHz = bsTargetObservationResult.DeltaAzimuth,
                                    useKindSpecified = multipleResectionMethod != null,
                                    useKind = ToUseKind(bsTargetObservationResult.FreeStationTargetUsage)
                                };

                                bsResults.Add(bsResult);
                            }

                            // The free-station solution kind is mapped to the LandXML resection
                            // type, which then decides whether height-transfer results are built
                            // and whether the Hlmrt height method flag is set.
                            ResectionType resType = ToResectionType(freeStationSolutionKind);

                            // The switch compares the enum value's name as a string. A renamed
                            // enum member would silently fall into the default branch.
                            switch (resType.ToString())
                            {
                                // For this one resection type no height-transfer object is built,
                                // and Item keeps whatever was assigned earlier in this loop pass.
                                case "orientationOnlyKnownBacksightNaN":
                                    break;
                                default:
                                    HeightTransferMethod heightMethod = idSetup.HeightTransfer;

                                    List<HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults> heightResults = new List<
                                        HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults
                                    >();

                                    // Every observation's Source is hard-cast to IMeasurement, so
                                    // a source of another type throws InvalidCastException, and
                                    // this method has no catch around it.
                                    foreach (var resultObservation in idSetup.TargetObservationResults)
                                    {
                                        var heightTargetPositionRef = ((IMeasurement)resultObservation.Source).TargetTechnicalPoint().UniqueId;

                                        // A null calculated height is written as the text "NaN" in
                                        // calcHgt, while heightUsedForTransfer receives the
                                        // nullable value itself.
                                        var calculatedHeight = ((IMeasurement)resultObservation.Source).CalculatedHeight();

                                        string calcHgtString;

                                        if (calculatedHeight != null)
                                            calcHgtString = calculatedHeight.ToString();
                                        else
                                            calcHgtString = "NaN";

                                        string heightStdDevString;

                                        // A missing height standard deviation is likewise written
                                        // as "NaN" rather than being left out.
                                        var stdDevHgt = resultObservation.StdDevHgt;

                                        if (stdDevHgt != null)
                                            heightStdDevString = stdDevHgt.ToString();
                                        else
                                            heightStdDevString = "NaN";

                                        var heightResult =
                                            new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults()
                                            {
                                                targetRef = heightTargetPositionRef,
                                                heightUsedForTransfer = calculatedHeight,
                                                calcHgt = calcHgtString,
                                                stdDevHgt = heightStdDevString
                                            };

                                        heightResults.Add(heightResult);
                                    }

                                    // Reference-point orientation reports a single height:
                                    // FirstOrDefault takes the first observation's entry, or null
                                    // when there were no observations.
                                    if (heightMethod == HeightTransferMethod.RefPointOrientation)
                                    {
                                        var refPntResultHeight =
                                            new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults()
                                            {
                                                HeightResults = heightResults.FirstOrDefault()
                                            };

                                        var refPntResult =
                                            new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferRefPointOrientationResults();

                                        refPntResult.Item = refPntResultHeight;

                                        var newApplicationResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult1()
                                        {
                                            Item = refPntResult
                                        };

                                        currentApplicationResult.Item = newApplicationResult;
                                    }
                                    else
                                    {
                                        // Other height-transfer methods report the known-backsight
                                        // form. calcHgt is the source position's Z as text, and
                                        // becomes null through ?. when SourcePosition() returns
                                        // null. SdHeight is always written as text, including
                                        // "NaN".
                                        var newResectionResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults()
                                        {
                                            position = idSetup.SourcePosition(),
                                            deltaHzDist = idSetup.SdHorizontalAngle,
                                            calcHgt = idSetup.SourcePosition()?.Z.ToString(),
                                            stdDevHgt = idSetup.SdHeight.ToString(),
                                        };

                                        var newApplicationResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult1()
                                        {
                                            Item = newResectionResult
                                        };

                                        currentApplicationResult.Item = newApplicationResult;
                                    }

                                    break;
                            }

                            // calcScale is always assigned, but it is serialized only when the
                            // setup scale differs from exactly 1.
                            var newResultsItem = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                            {
                                calcScale = idSetup.Scale,
                                calcScaleSpecified = idSetup.Scale != 1
                            };

                            // The Hlmrt height-method flag is raised only for the Trigonometric
                            // resection type. The helmertHgtMethod value itself is not assigned in
                            // this method.
                            if (resType.Equals(ResectionType.Trigonometric))
                                newResultsItem.helmertHgtMethodSpecified = true;

                            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults
                                resectionResultsExtendedOriResults;

                            string resectionResultsUniqueId;

                            // The enclosing case already fixed setupMethod to Resection, so the
                            // results below are keyed by idSetup.UniqueId in the default branch.
                            switch (setupMethod)
                            {
                                case Dom.Tps.Applications.TPSSetupMethod.MultipleResection:

                                    resectionResultsUniqueId = Guid.NewGuid().ToString();

                                    // import stdDevs and add result to item
                                    var resectionResultsExtendedT = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                                    {
                                        uniqueID = resectionResultsUniqueId,
                                        StationResults = idSetup.Position != null
                                            ? new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsStationResults()
                                            {
                                                position = idSetup.Position
                                            }
                                            : null,
                                        OrientationResults = idSetup.AzimuthToBacksight != null
                                            ? new OrientationResultsType()
                                            {
                                                stdDevHzOrientation = idSetup.SdHorizontalAngle
                                            }
                                            : null,
                                        BacksightResults = bsResults != null
                                            ? bsResults.ToArray()
                                            : null
                                    };

                                    if (resectionResultsExtendedT.StationResults != null)
                                    {
                                        resectionResultsExtendedT.StationResults.stdDevEast = idSetup.SdEasting.ToString();
                                        resectionResultsExtendedT.StationResults.stdDevNorth = idSetup.SdNorthing.ToString();
                                        resectionResultsExtendedT.StationResults.stdDevHgt = idSetup.SdHeight.ToString();
                                    }

                                    resectionResultsExtendedOriResults = resectionResultsExtendedT;

                                    break;

                                default:

                                    // The outer resection results and the nested extended results
                                    // share the setup's UniqueId, which ties the two elements
                                    // together in the output.
                                    resectionResultsUniqueId = idSetup.UniqueId;
                                    newResultsItem.uniqueID = resectionResultsUniqueId;

                                    // import stdDevs and add result to item
                                    var resectionResultsExtended = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                                    {
                                        uniqueID = resectionResultsUniqueId
                                    };

                                    // Station results exist only when the setup has a position.
                                    // East and north standard deviations are then always written
                                    // as text, and height is added only when SdHeight is not NaN.
                                    if (idSetup.Position != null)
                                    {
                                        resectionResultsExtended.StationResults =
                                            new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsStationResults()
                                            {
                                                position = idSetup.Position
                                            };

                                        resectionResultsExtended.StationResults.stdDevEast = idSetup.SdEasting.ToString();
                                        resectionResultsExtended.StationResults.stdDevNorth = idSetup.SdNorthing.ToString();

                                        if (!double.IsNaN(idSetup.SdHeight))
                                            resectionResultsExtended.StationResults.stdDevHgt = idSetup.SdHeight.ToString();
                                    }

                                    // The presence of AzimuthToBacksight decides whether
                                    // orientation results appear, but the value written is
                                    // SdHorizontalAngle, not the azimuth.
                                    if (idSetup.AzimuthToBacksight != null)
                                        resectionResultsExtended.OrientationResults = new OrientationResultsType()
                                        {
                                            stdDevHzOrientation = idSetup.SdHorizontalAngle
                                        };

                                    // bsResults was created unconditionally above, so this always
                                    // attaches the backsight array, which may have length zero.
                                    if (bsResults != null)
                                        resectionResultsExtended.BacksightResults = bsResults.ToArray();

                                    resectionResultsExtendedOriResults = resectionResultsExtended;

                                    break;
                            }

                            // The extended results are nested as Item of the outer resection
                            // results, giving a two-level structure with the same uniqueID on both
                            // levels.
                            newResultsItem.Item = resectionResultsExtendedOriResults;

                            // scaleUsed mirrors the scale-not-1 rule. Height transfer counts as
                            // used only when a method other than NoTransfer is set and
                            // TransferHeight is true. The position is null without a Position,
                            // three-dimensional when HasZ(), and otherwise X and Y only.
                            var multipleBsResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults()
                            {
                                scaleUsed = idSetup.Scale != 1,
                                useHgtTransfer = idSetup.HeightTransfer != HeightTransferMethod.NoTransfer && idSetup.TransferHeight,
                                stdDevEast = idSetup.SdEasting.ToString(),
                                stdDevNorth = idSetup.SdNorthing.ToString(),
                                stdDevHgt = idSetup.SdHeight.ToString(),
                                position = idSetup.Position == null ? null : idSetup.Position.HasZ()
                                    ? new TypesCoordinate3DOptHAngRAngType()
                                    {
                                        X = idSetup.Position.X,
                                        Y = idSetup.Position.Y,
                                        Z = idSetup.Position.Z
                                    }
                                    : new TypesCoordinate3DOptHAngRAngType()
                                    {
                                        X = idSetup.Position.X,
                                        Y = idSetup.Position.Y
                                    },
                                OrientationResults = new OrientationResultsType()
                                {
                                    stdDevHzOrientation = idSetup.SdHorizontalAngle
                                }
                            };

                            var setupionType = new HexagonLandXMLSurveyInstrumentSetupTPSSetup()
                            {
                                resectionResults = newResultsItem
                            };

                            // use abstractSetupResult

                            var setupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult()
                            {
                                Item = multipleResectionMethod != null
                                    ? (object)multipleBsResults
                                    : bsResults.ToArray(),
                                uniqueID = currentApplicationResult.applicationID
                            };

                            // A multiple resection method yields the multiple-backsight element,
                            // and otherwise a bare BacksightResultsType array. uniqueID repeats
                            // the application id. This assignment comes after the height-transfer
                            // branch, so a resection always ends with this setup result as its
                            // Item.
                            currentApplicationResult.Item = setupResult;
                            break;
                    }
                }

                // Every pair is appended, whatever its type, so the output keeps one entry per
                // ApplicationResults entry, in enumeration order.
                applicationResults.Add(currentApplicationResult);
            }

            foreach (KeyValuePair<IApplication, string> application in Applications)
            {
                var currentApplicationResult = new ApplicationType()
                {
                    ApplicationNumber = application.Value
                };
            }

            // This side effect on the shared data context happens on every call, even when no
            // application results were produced. Existing information is never overwritten.
            if (_dataContext.ApplicationInformation == null)
                _dataContext.ApplicationInformation = LandXmlFile.GetGenericApplicationInformation();

            // An empty result set returns null rather than an empty array, so the caller can leave
            // the section out entirely.
            return (applicationResults.Count > 0) ? applicationResults.ToArray() : null;
        }

        /// <summary>
        /// Copies a TPS correction into a HexagonLandXMLSurveyTPSCorrection, pairing every numeric
        /// field with a Specified flag that is false when the source value is NaN. Dry temperature
        /// is converted to Celsius and pressure to MilliMercury, each in its own try block, so a
        /// failed conversion logs a warning without stopping the remaining fields.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0051:Remove unused private members")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1031:Do not catch general exception types")]
        private void LandXmlCorrection15(ITPSCorrection tpsCorrection)
        {
            var tpsCorrectionExtended = new HexagonLandXMLSurveyTPSCorrection()
            {
                uniqueID = tpsCorrection.UniqueId
            };

            // The pattern used for every field: NaN means not specified, and the raw value is
            // assigned anyway. NaN then sits in the property but is not serialized because the
            // flag is false.
            tpsCorrectionExtended.referenceRadiusSpecified = !double.IsNaN(tpsCorrection.ReferenceRadius);
            tpsCorrectionExtended.referenceRadius = tpsCorrection.ReferenceRadius;

            tpsCorrectionExtended.offsetCentralMeridianSpecified = !double.IsNaN(tpsCorrection.OffsetCentralMeridian);
            tpsCorrectionExtended.offsetCentralMeridian = tpsCorrection.OffsetCentralMeridian;

            tpsCorrectionExtended.scaleFactorCentralMeridianSpecified = !double.IsNaN(tpsCorrection.ScaleFactorCentralMeridian);
            tpsCorrectionExtended.scaleFactorCentralMeridian = tpsCorrection.ScaleFactorCentralMeridian;

            // The flag is computed from the original value before conversion. If the conversion
            // throws, dryTemperature keeps its default while the flag may already be true.
            tpsCorrectionExtended.dryTemperatureSpecified = !double.IsNaN(tpsCorrection.DryTemperature);

            try
            {
                // Only the target unit is given, Celsius. The unit conversion is delegated to
                // ToTemperatureInUnit.
                tpsCorrectionExtended.dryTemperature = tpsCorrection.DryTemperature.ToTemperatureInUnit(TemperatureUnit.Celsius);
            }
            catch (Exception ex)
            {
                _logger.Warn(ex, "TPSCorrectioon dryTemperature import failed: " + tpsCorrection.DryTemperature);
            }

            tpsCorrectionExtended.wetTemperatureSpecified = !double.IsNaN(tpsCorrection.WetTemperature);
            // Wet temperature is copied as is, with no unit conversion.
            tpsCorrectionExtended.wetTemperature = tpsCorrection.WetTemperature;

            tpsCorrectionExtended.pressureSpecified = !double.IsNaN(tpsCorrection.Pressure);

            try
            {
                // Pressure goes through the same guarded pattern as dry temperature, converted to
                // MilliMercury.
                tpsCorrectionExtended.pressure = tpsCorrection.Pressure.ToPressureInUnit(PressureUnit.MilliMercury);
            }
            catch (Exception ex)
            {
                _logger.Warn(ex, "TPSCorrectioon pressure import failed: " + tpsCorrection.Pressure);
            }

            tpsCorrectionExtended.refractionCoefficientSpecified = !double.IsNaN(tpsCorrection.RefractionCoefficient);
            // The serializer type expects decimal. An explicit double-to-decimal conversion throws
            // OverflowException for NaN or infinity, and this line is outside the try blocks.
            tpsCorrectionExtended.refractionCoefficient = (decimal)tpsCorrection.RefractionCoefficient;

            // The four PPM figures (atmospheric, height reduction, projection, individual) follow
            // the NaN-means-omitted rule with no conversion.
            tpsCorrectionExtended.atmosphericPPMSpecified = !double.IsNaN(tpsCorrection.AtmosphericPPM);
            tpsCorrectionExtended.atmosphericPPM = tpsCorrection.AtmosphericPPM;

            tpsCorrectionExtended.heightReductionPPMSpecified = !double.IsNaN(tpsCorrection.HeightReductionPPM);
            tpsCorrectionExtended.heightReductionPPM = tpsCorrection.HeightReductionPPM;

            tpsCorrectionExtended.projectionPPMSpecified = !double.IsNaN(tpsCorrection.ProjectionPPM);
            tpsCorrectionExtended.projectionPPM = tpsCorrection.ProjectionPPM;

            tpsCorrectionExtended.individualPPMSpecified = !double.IsNaN(tpsCorrection.IndividualPPM);
            tpsCorrectionExtended.individualPPM = tpsCorrection.IndividualPPM;
        }

        /// <summary>
        /// Builds a HexagonLandXMLSurveyInstrumentSetupRawObservation for one TPS measurement and
        /// stores it in idTps.Raw. It does nothing when there is no measurement or raw data is not
        /// requested. Instrument measurements add EDM kind, ATR mode, tilt entries, reflector name
        /// and constant. Any failure inside the try is logged, and Raw is then left as it was.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1031:Do not catch general exception types")]
        private void LandXmlRawObservationTps15(ITPSMeasurement idTps, DataExportOptions options)
        {
            // When idTps is non-null, options is dereferenced before the try, so options must not
            // be null here.
            if (idTps == null || !options.WithRawData)
                return;

            try
            {
                // The correction's UniqueId is read while building the element, so a measurement
                // without a correction throws and ends in the catch, with Raw unchanged.
                var tpsCorrection = idTps.Correction;

                // Measurements that are not TPSInstrumentMeasurement get only the target and
                // correction references, with no EDM, ATR, tilt or reflector data.
                var tpsInstrumentMeasurement = idTps as TPSInstrumentMeasurement;

                var extendedMeasurement = new HexagonLandXMLSurveyInstrumentSetupRawObservation()
                {
                    targetPntRef = idTps.TargetTechnicalPoint().UniqueId,
                    tpsCorrectionRef = tpsCorrection.UniqueId
                };

                if (tpsInstrumentMeasurement != null)
                {
                    // The EDM kind is always flagged as present for instrument measurements. The
                    // EDM mode is a fresh default EDMMode, not taken from the measurement.
                    extendedMeasurement.edmKindSpecified = true;
                    extendedMeasurement.edmKind = ToEdmType(tpsInstrumentMeasurement.EDMKind);
                    extendedMeasurement.edmMode = new EDMMode();
                    extendedMeasurement.atrMode = ToAtrMode(tpsInstrumentMeasurement.ATRMode);

                    // Tilt entries are produced only when the measurement carries inclination
                    // data.
                    if (tpsInstrumentMeasurement.Inclination != null)
                    {
                        int count =
                            Convert.ToInt32(tpsInstrumentMeasurement.Inclination.Length, CultureInfo
                                .CurrentCulture);

                        var list = new List<TilTuningMethodtxType>();

                        // The bound is inclusive, so count + 1 entries are produced. For example,
                        // an Inclination length of 2 gives i = 0, 1, 2 and distValue 3, 2, 1.
                        for (int i = 0; i <= count; i++)
                        {
                            // dirValueOppFace evaluates to 200.0 and dirValue to 0.0 for every
                            // entry, while the distance values count down as i rises.
                            list.Add(new TilTuningMethodtxType()
                            {
                                dirValue = 0.0,
                                dirValueOppFace = 400.0 / 2,
                                distValue = count - i + 1,
                                distValueOppFace = count - i + 1
                            });
                        }

                        // LSM is set whenever inclination data exists. meanFaceSpecified depends
                        // only on whether the face kind is known.
                        extendedMeasurement.tilTuningMethod = TilTuningMethod.LSM;
                        extendedMeasurement.meanFaceSpecified =
                            tpsInstrumentMeasurement.FaceKind != FaceKind.Unknown;

                        extendedMeasurement.tilTuningMethodtx = list.ToArray();
                    }

                    var tpsTarget = idTps.Target as TPSTarget;

                    if (tpsTarget != null)
                    {
                        // With no reflector, the name is null and reflectorName is left empty in
                        // the output.
                        string name = tpsTarget.Reflector?.Name;

                        extendedMeasurement.reflectorName = name;

                        double? reflectorConstant = null;

                        // A constant is looked up only when the reflector name parses as a
                        // Reflector enum member. Enum.TryParse is case-sensitive here and also
                        // accepts numeric strings, and any other name leaves the constant null.
                        if (tpsTarget.Reflector != null)
                        {
                            if (!string.IsNullOrEmpty(tpsTarget.Reflector.Name))
                            {
                                if (Enum.TryParse<Reflector>(name, out Reflector reflector))
                                    reflectorConstant = reflector.GetReflectorConstant();
                            }
                        }

                        // Without a known reflector, the constant is flagged absent and 0.0 is
                        // stored only to fill the non-nullable property.
                        extendedMeasurement.reflectorConstantSpecified = reflectorConstant != null;

                        extendedMeasurement.reflectorConstant = reflectorConstant ?? 0.0;

                        // SourceToInstrumentDirect holds the ReduceVerticalHeight value as text,
                        // and SourceToInstrumentSlope is set true for every TPSTarget.
                        extendedMeasurement.SourceToInstrumentDirect = tpsTarget.ReduceVerticalHeight.ToString();
                        extendedMeasurement.SourceToInstrumentSlope = true;
                    }
                }

                // Raw is replaced for every measurement that got this far, including
                // non-instrument ones with only the two references.
                idTps.Raw = extendedMeasurement;
            }
            catch (Exception ex)
            {
                // Any exception from the try body is reduced to this warning, and Raw keeps its
                // previous value.
                _logger.Warn(ex, $"_dataContext.Options.WithRawData is not valid!");

                string generatedId = LandXmlExportUtilities.GenerateId(null);
            }
        }

        /// <summary>
        /// Derives backsight and height-transfer results for a setup from its first TPS
        /// observation. Returns early when the setup has no source position, when there are no
        /// observations, when the first is not ObservationResultTPS, when it has no calculated
        /// height, or when its source is not an IMeasurement.
        /// </summary>
        private void LandXmlApplicationBacksightResults15(ITPSSetupApplication setupApplication)
        {
            // Everything below is built from this position, so a setup without one produces
            // nothing.
            var source = setupApplication.SourcePosition();

            if (source == null)
                return;

            double? sdHeight = setupApplication.SdHeight;
            // The same convention as elsewhere: the scale is reported only when it is not exactly
            // 1.
            bool calcScaleSpecified = setupApplication.Scale != 1;
            double calcScale = setupApplication.Scale;

            var heightTransferResultsHeightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults();

            double tpsCalculatedHeight;
            string firstPointObsUniqueId;
            string firstPointTargetUniqueId;

            // A two-dimensional source position contributes a height of 0.0, which then feeds both
            // the height difference and the station Z.
            double bsHeight = (source.HasZ()) ? source.Z : 0.0;

            var targetObservationResults = setupApplication.TargetObservationResults;

            if (targetObservationResults == null)
                return;

            if (targetObservationResults.Count == 0)
                return;

            // Only the first observation is examined here. Later observations matter only in the
            // multi-observation branch below.
            var bsTargetObservationResult = targetObservationResults[0] as ObservationResultTPS;

            if (bsTargetObservationResult != null)
            {
                var tpsMeasurement = bsTargetObservationResult.Source as ITPSMeasurement;

                var calculatedHeight = tpsMeasurement.CalculatedHeight();

                if (calculatedHeight == null)
                    return;

                tpsCalculatedHeight = (double)calculatedHeight;
            }
            else
                return;

            // The backsight height difference is the source height minus the first observation's
            // calculated height. For example, a source Z of 105.20 and a calculated height of 2.35
            // give 102.85.
            var bsCalculatedHeight = bsHeight - tpsCalculatedHeight;

            var stdDevHgtString = bsTargetObservationResult.StdDevHgt.ToString();

            // The height reference needs the target point, which is reached only through
            // IMeasurement, so other source types stop here.
            var firstPointMeasurement = bsTargetObservationResult.Source as IMeasurement;

            if (firstPointMeasurement == null)
                return;

            // This first height-transfer record links the target point's UniqueId, the source
            // height used, the derived height as text, and the observation's height standard
            // deviation.
            var firstPointObsRef = firstPointMeasurement.TargetTechnicalPoint().UniqueId;
            heightTransferResultsHeightResults.targetRef = firstPointObsRef;
            heightTransferResultsHeightResults.heightUsedForTransfer = bsHeight;
            heightTransferResultsHeightResults.calcHgt = bsCalculatedHeight.ToString();
            heightTransferResultsHeightResults.stdDevHgt = stdDevHgtString;

            // The station position always carries Z, even for a two-dimensional source, where it
            // becomes the 0.0 fallback.
            var stationResultsPosition = new TypesCoordinate3DOptHAngRAngType()
            {
                X = source.X,
                Y = source.Y,
                Z = bsHeight
            };

            var heightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults() { };

            var stationResultsOrientationResults = new OrientationResultsType()
            {
                stdDevHzOrientation = setupApplication.SdHorizontalAngle
            };

            // A single observation gives the backsight and height-transfer form. More than one
            // gives the multiple-backsight form with full resection results.
            if (targetObservationResults.Count == 1)
            {
                heightResults.calcHgt = bsCalculatedHeight.ToString();
                heightResults.stdDevHgt = stdDevHgtString;

                var heightTransferResultsHeightResults2 = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults()
                {
                    calcHgt = bsCalculatedHeight.ToString(),
                    stdDevHgt = stdDevHgtString
                };

                var heightTransferResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults()
                {
                    HeightResults = heightResults
                };

                object item;

                // The resection results for the single-observation case combine scale, the setup's
                // UniqueId, the station position and the horizontal orientation standard
                // deviation.
                var newResultsItemT = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                {
                    calcScale = calcScale,
                    calcScaleSpecified = calcScaleSpecified,
                    uniqueID = setupApplication.UniqueId,
                    StationResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsStationResults()
                    {
                        position = stationResultsPosition
                    },
                    OrientationResults = stationResultsOrientationResults,
                    Item = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                };

                BacksightResultsType bsResult;

                if (bsTargetObservationResult != null)
                {
                    // deltaHgt here is the derived height difference from above, not the
                    // observation's own DeltaHeight as in the multi-observation branch. deltaHz
                    // and useKind are always flagged.
                    bsResult = new BacksightResultsType()
                    {
                        id = (string)bsTargetObservationResult.TargetSource,

                        deltaHgt = bsCalculatedHeight.ToString(),
                        deltaHzSpecified = true,
                        deltaHz = bsTargetObservationResult.DeltaAzimuth,
                        useKindSpecified = true,
                        useKind = ToUseKind(bsTargetObservationResult.FreeStationTargetUsage)
                    };
                }
                else
                    return;

                var refPntResult1 =
                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferRefPointOrientationResults()
                    {
                        Item = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults()
                        {
                            HeightResults = heightResults
                        },
                        desc = "something?"
                    };

                item = refPntResult1;

                var refPntResult2 =
                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferRefPointOrientationResults()
                    {
                        Item = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults()
                        {
                            HeightResults = heightResults
                        },
                        desc = "something?"
                    };

                item = heightTransferResults;

                var setupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult()
                {
                    uniqueID = setupApplication.UniqueId,
                    Item = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                    {
                        BacksightResults = new[] { bsResult }
                    }
                };

                var appResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult()
                {
                    Item = refPntResult2
                };

                var appResult1 = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult()
                {
                    Item = item
                };
            }
            else if (targetObservationResults.Count > 1)
            {
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults newResultsItem;

                var multipleBsResults =
                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults
                    {
                        stdDevEast =
                            setupApplication.SdEasting.ToString(
                                CultureInfo.CurrentCulture),
                        stdDevNorth =
                            setupApplication.SdNorthing.ToString(
                                CultureInfo.CurrentCulture),
                        stdDevHgt =
                            stdDevHgtString,
                        position = new TypesCoordinate3DOptHAngRAngType
                        {
                            X = setupApplication.Position.X,
                            Y = setupApplication.Position.Y
                        }
                    };

                HexagonLandXMLSurveyInstrumentSetupTPSSetup setup;

                // Only the Resection setup method is handled. Other methods leave the
                // multi-observation branch without building anything.
                switch (setupApplication.SetupMethod)
                {
                    case Dom.Tps.Applications.TPSSetupMethod.Resection:
                    {
                        switch (setupApplication.FreeStationSolutionKind)
                        {
                            // Orientation-only solutions report orientation and a
                            // known-orientation block holding the X and Y of the position, with no
                            // station results and no height results.
                            case FreeStationSolutionKind.OrientationOnly:
                            case FreeStationSolutionKind.OrientationOnlyKnownBacksight:
                            {
                                newResultsItem = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                                {
                                    calcScaleSpecified = calcScaleSpecified,
                                    calcScale = calcScale,
                                    OrientationResults = stationResultsOrientationResults
                                };

                                var orientationOnlyResults =
                                    new
                                        HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownOrientationResults
                                        {
                                            position = new TypesCoordinate3DOptHAngRAngType
                                            {
                                                X = setupApplication.Position.X,
                                                Y = setupApplication.Position.Y
                                            }
                                        };

                                newResultsItem.OrientationResults =
                                    stationResultsOrientationResults;

                                newResultsItem.Item = orientationOnlyResults;
                                break;
                            }
                            // All other solution kinds report full station results with the height
                            // results and position. The Hlmrt height flag is raised only for
                            // Trigonometric height weighting.
                            default:
                                newResultsItem =
                                    new
                                        HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                                        {
                                            calcScaleSpecified = calcScaleSpecified,
                                            calcScale = calcScale,
                                            HeightResults = heightResults,
                                            helmertHgtMethodSpecified = setupApplication
                                                .FreeStationHeightWeightingKind ==
                                                                        FreeStationHeightWeightingKind.Trigonometric,
                                            OrientationResults = stationResultsOrientationResults,
                                            StationResults = new
                                                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsStationResults()
                                                {
                                                    position = stationResultsPosition
                                                }
                                        };

                                newResultsItem.OrientationResults =
                                    stationResultsOrientationResults;

                                break;
                        }

                        // The resection type and the height-weighting method are set after the
                        // switch, so both branches carry them.
                        newResultsItem.resectionType = ToResectionType(setupApplication.FreeStationSolutionKind);
                        newResultsItem.helmertHgtMethod =
                            ToFreeStationHeightWeightingKind(setupApplication.FreeStationHeightWeightingKind);

                        var extendedOrientationResults = new
                            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                            {
                                uniqueID = "…",
                                StationResults = new
                                    HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsStationResults()
                                    {
                                        position = stationResultsPosition
                                    },
                                OrientationResults =
                                    stationResultsOrientationResults
                            };

                        // Standard deviations are formatted with the current culture, so the
                        // decimal separator follows the machine's settings. Height is omitted when
                        // SdHeight is NaN.
                        extendedOrientationResults.StationResults.stdDevEast =
                            setupApplication.SdEasting.ToString(
                                CultureInfo.CurrentCulture);
                        extendedOrientationResults.StationResults.stdDevNorth =
                            setupApplication.SdNorthing.ToString(
                                CultureInfo.CurrentCulture);

                        if (!double.IsNaN(setupApplication.SdHeight))
                        {
                            extendedOrientationResults.StationResults.stdDevHgt =
                                setupApplication.SdHeight.ToString(CultureInfo.CurrentCulture);
                        }

                        // Both solution kinds end with the extended results as Item, and for
                        // orientation-only solutions this replaces the known-orientation block set
                        // earlier.
                        newResultsItem.Item = extendedOrientationResults;

                        multipleBsResults.OrientationResults =
                            stationResultsOrientationResults;

                        setup = new HexagonLandXMLSurveyInstrumentSetupTPSSetup()
                        {
                            resectionResults = newResultsItem
                        };

                        BacksightResultsType bsResult = null;
                        // Both ids default to empty strings and stay empty when the first
                        // observation's source is not an IMeasurement.
                        firstPointObsUniqueId = string.Empty;
                        firstPointTargetUniqueId = string.Empty;

                        if (targetObservationResults[0] is ObservationResultTPS
                            bsTargetObservationResult1)
                        {
                            if (bsTargetObservationResult1.Source is
                                IMeasurement firstPointMeasurement1)
                            {
                                firstPointObsUniqueId = firstPointMeasurement1.UniqueId;

                                var firstPointTargetPoint = firstPointMeasurement1
                                    .TargetTechnicalPoint();

                                firstPointTargetUniqueId = firstPointTargetPoint.UniqueId;
                            }

                            // The first backsight uses the observation's own DeltaHeight, unlike
                            // the single-observation case, which uses the derived height
                            // difference.
                            bsResult = new BacksightResultsType()
                            {
                                id = (string)bsTargetObservationResult1.TargetSource,
                                deltaHgt = bsTargetObservationResult1.DeltaHeight.ToString(),
                                deltaHzSpecified = true,
                                deltaHz = bsTargetObservationResult1.DeltaAzimuth,
                                useKindSpecified = true,
                                useKind = ToUseKind(bsTargetObservationResult1.FreeStationTargetUsage)
                            };
                        }

                        int bsResultsCount = targetObservationResults.Count;

                        // The array is sized to the full observation count. Because a non-TPS
                        // observation returns from the method at once, a completed loop fills
                        // every slot.
                        var bsResults = new BacksightResultsType[bsResultsCount];

                        int i = 0;

                        foreach (var resultObservation in targetObservationResults)
                        {
                            var backsightObservationResult = resultObservation as ObservationResultTPS;

                            if (backsightObservationResult != null)
                            {
                                BacksightResultsType bsResult1;

                                bsResult1 = new BacksightResultsType()
                                {
                                    id = (string)backsightObservationResult.TargetSource,
                                    deltaHgt = backsightObservationResult.DeltaHeight.ToString(),
                                    deltaHzSpecified = true,
                                    deltaHz = backsightObservationResult.DeltaAzimuth,
                                    useKindSpecified = true,
                                    useKind = ToUseKind(backsightObservationResult.FreeStationTargetUsage)
                                };

                                bsResults[i] = bsResult1;

                                i++;
                            }
                            else
                                return;
                        }

                        multipleBsResults.BacksightResults = bsResults;

                        // The first backsight id serves as uniqueID. The Count > 1 guard and the
                        // early return on non-TPS entries make slot 0 non-null here.
                        var setupResult1 =
                            new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult()
                            {
                                Item = bsResults,
                                uniqueID = multipleBsResults.BacksightResults[0].id
                            };

                        break;
                    }
                }
            }
        }

        private void LandXmlSurveyInstrumentSetupTpsSetupResult(ITPSMeasurement idTps, object item)
        {
        }

        /// <summary>
        /// Appends one ApplicationResultsType for a setup application to applicationResults, using
        /// the item passed in as its Item and the setup's UniqueId as its applicationID. It also
        /// sets currentApplication.Item to a new empty TPS setup element. Along the way it derives
        /// station, orientation and backsight results, choosing the form by setup method and
        /// free-station solution kind.
        /// </summary>
        private void WriteSetupResults15(ITPSSetupApplication setupApplication, object item, ApplicationType currentApplication, List<ApplicationResultsType> applicationResults)
        {
            var currentApplicationResult = new ApplicationResultsType()
            {
            };

            double? sdHeight = setupApplication.SdHeight;
            double calcScale = setupApplication.Scale;
            bool calcScaleSpecified = setupApplication.Scale != 1;
            var stdDevHz = setupApplication.SdHorizontalAngle;

            // The source is dereferenced for X and Y just below, so SourcePosition() must not
            // return null in this method.
            var source = setupApplication.SourcePosition();

            // As elsewhere, a two-dimensional source gives a height of 0.0, and that value is used
            // as both the backsight height and the calculated height.
            double bsHeight = (source.HasZ()) ? source.Z : 0.0;
            double calcHeight = bsHeight;

            var stationResultsPosition = new TypesCoordinate3DOptHAngRAngType()
            {
                X = source.X,
                Y = source.Y,
                Z = bsHeight
            };

            string stdDevHgtString;

            if (!sdHeight.HasValue)
                stdDevHgtString = "0.0";
            else
            {
                // A present value is formatted by the nullable's ToString, which uses the current
                // culture and yields "NaN" for a NaN deviation.
                stdDevHgtString = sdHeight.ToString();
            }

            var stationResultsOrientationResults = new OrientationResultsType()
            {
                stdDevHzOrientation = stdDevHz
            };

            var heightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults()
            {
            };

            // Every setup method except MultipleResection gets only the simple height-transfer
            // record: the source height as calcHgt plus its standard deviation.
            if (setupApplication.SetupMethod != Dom.Tps.Applications.TPSSetupMethod.MultipleResection)
            {
                heightResults.calcHgt = calcHeight.ToString();
                heightResults.stdDevHgt = stdDevHgtString;

                var stationResultsOrientationResultsT = new OrientationResultsType()
                {
                    stdDevHzOrientation = stdDevHz
                };

                var heightTransferResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults()
                {
                    HeightResults = heightResults
                };

                var appResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult()
                {
                    uniqueID = currentApplicationResult.applicationID
                };

                var appResult1 = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult()
                {
                    Item = item
                };
            }
            else
            {
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults newResultsItem = null;

                // The multiple-backsight element needs a non-null Position because X and Y are
                // read directly. It carries the same scale and height-transfer rules as in
                // LandXmlApplication15Res.
                var multipleBsResults =
                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults
                    {
                        scaleUsed = calcScaleSpecified,
                        useHgtTransfer =
                            setupApplication.HeightTransfer !=
                            HeightTransferMethod.NoTransfer && setupApplication.TransferHeight,

                        stdDevEast = setupApplication.SdEasting.ToString(CultureInfo.CurrentCulture),
                        stdDevNorth = setupApplication.SdNorthing.ToString(CultureInfo.CurrentCulture),
                        stdDevHgt = stdDevHgtString,
                        position = new TypesCoordinate3DOptHAngRAngType
                        {
                            X = setupApplication.Position.X,
                            Y = setupApplication.Position.Y
                        },
                        HeightResults = heightResults,
                        OrientationResults = new OrientationResultsType()
                        {
                            stdDevHzOrientation = stdDevHz
                        }
                    };

                double? setupHeight;

                // A missing setup height is replaced by 0.
                if (setupApplication.SetupHeight == null)
                    setupHeight = 0;
                else
                    setupHeight = (double)setupApplication.SetupHeight;

                var bsResults = new List<BacksightResultsType>();

                HexagonLandXMLSurveyInstrumentSetupTPSSetup setup;

                switch (setupApplication.SetupMethod)
                {
                    case Dom.Tps.Applications.TPSSetupMethod.Resection:
                    {
                        switch (setupApplication.FreeStationSolutionKind)
                        {
                            // Orientation-only solution kinds produce orientation results and a
                            // known-orientation block with the X and Y of the position.
                            case FreeStationSolutionKind.OrientationOnly:
                            case FreeStationSolutionKind.OrientationOnlyKnownBacksight:
                                {
                                    newResultsItem = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                                    {
                                        calcScaleSpecified = calcScaleSpecified,
                                        calcScale = calcScale,
                                        helmertHgtMethodSpecified = setupApplication.FreeStationHeightWeightingKind == FreeStationHeightWeightingKind.Trigonometric,
                                        OrientationResults = stationResultsOrientationResults
                                    };

                                    var orientationOnlyResults =
                                        new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownOrientationResults
                                        {
                                            position = new TypesCoordinate3DOptHAngRAngType
                                            {
                                                X = setupApplication.Position.X,
                                                Y = setupApplication.Position.Y
                                            }
                                        };

                                    newResultsItem.OrientationResults =
                                        stationResultsOrientationResults;
                                    newResultsItem.Item = orientationOnlyResults;
                                    break;
                                }
                            // For height-only known backsight, newResultsItem stays null. The
                            // null-conditional and null checks below rely on this, so station and
                            // item assignments are skipped for that kind.
                            case FreeStationSolutionKind.HeightOnlyKnownBacksight:
                                {
                                    var heightOnlyResults =
                                        new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightOnlyKnownBacksightResults
                                        {
                                        };

                                    break;
                                }
                            default:
                                {
                                    // When the method is Resection, the Hlmrt height flag follows
                                    // the Trigonometric weighting kind. In the other branch it is
                                    // always set.
                                    if (setupApplication.SetupMethod ==
                                        Dom.Tps.Applications.TPSSetupMethod.Resection)
                                    {
                                        newResultsItem =
                                            new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                                            {
                                                calcScaleSpecified = calcScaleSpecified,
                                                calcScale = calcScale,
                                                HeightResults = heightResults,
                                                helmertHgtMethodSpecified = setupApplication.FreeStationHeightWeightingKind == FreeStationHeightWeightingKind.Trigonometric,
                                                OrientationResults = stationResultsOrientationResults,
                                                StationResults =
                                                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsStationResults()
                                                    {
                                                        position = stationResultsPosition
                                                    }
                                            };

                                        newResultsItem.OrientationResults =
                                            stationResultsOrientationResults;
                                    }
                                    else
                                    {
                                        newResultsItem =
                                            new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                                            {
                                                calcScaleSpecified = calcScaleSpecified,
                                                calcScale = calcScale,
                                                HeightResults = heightResults,
                                                helmertHgtMethodSpecified = true,
                                                StationResults =
                                                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsStationResults()
                                                    {
                                                        position = stationResultsPosition
                                                    },
                                                OrientationResults =
                                                    stationResultsOrientationResults
                                            };

                                        newResultsItem.OrientationResults =
                                            stationResultsOrientationResults;
                                    }

                                    break;
                                }
                        }

                        var extendedOrientationResults =
                            new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults()
                            {
                                uniqueID = setupApplication.UniqueId,
                                StationResults =
                                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsStationResults()
                                    {
                                        position = stationResultsPosition
                                    },
                                OrientationResults =
                                    stationResultsOrientationResults
                            };

                        extendedOrientationResults.StationResults.stdDevEast = setupApplication.SdEasting.ToString(CultureInfo.CurrentCulture);
                        extendedOrientationResults.StationResults.stdDevNorth = setupApplication.SdNorthing.ToString(CultureInfo.CurrentCulture);

                        // A NaN height deviation leaves stdDevHgt out of both the extended and the
                        // outer station results. The outer one also requires newResultsItem and
                        // its StationResults to exist.
                        if (!double.IsNaN(setupApplication.SdHeight))
                        {
                            extendedOrientationResults.StationResults.stdDevHgt = setupApplication.SdHeight.ToString(CultureInfo.CurrentCulture);

                            if (newResultsItem?.StationResults != null)
                                newResultsItem.StationResults.stdDevHgt = setupApplication.SdHeight.ToString(CultureInfo.CurrentCulture);
                        }

                        if (newResultsItem != null)
                            newResultsItem.Item = extendedOrientationResults;

                        // The rebuilt position takes X and Y from Position but Z from the source
                        // height. Reassigning this local does not change the StationResults
                        // objects built above, which keep the earlier instance.
                        if (setupApplication.Position.HasZ())
                        {
                            stationResultsPosition =
                                new TypesCoordinate3DOptHAngRAngType
                                {
                                    X = setupApplication.Position.X,
                                    Y = setupApplication.Position.Y,
                                    Z = bsHeight
                                };
                        }
                        else
                        {
                            stationResultsPosition =
                                new TypesCoordinate3DOptHAngRAngType
                                {
                                    X = setupApplication.Position.X,
                                    Y = setupApplication.Position.Y
                                };
                        }

                        multipleBsResults.OrientationResults =
                            stationResultsOrientationResults;

                        setup = new HexagonLandXMLSurveyInstrumentSetupTPSSetup()
                        {
                            resectionResults = newResultsItem
                        };

                        int bsResultsCount = setupApplication.TargetObservationResults.Count;

                        // The array is sized to the full observation count, but entries with no
                        // calculated height are skipped. For example, three observations where the
                        // second has none give [first, third, null].
                        var bsResults1 = new BacksightResultsType[bsResultsCount];

                        int j = 0;

                        foreach (var resultObservation in setupApplication.TargetObservationResults)
                        {
                            // Every observation's Source is hard-cast to ITPSMeasurement, so any
                            // other source type throws InvalidCastException here.
                            var tpsMeasurement = (ITPSMeasurement)resultObservation.Source;

                            var calculatedHeight = tpsMeasurement.CalculatedHeight();

                            if (calculatedHeight == null)
                                continue;

                            var bsCalculatedHeight = bsHeight - (double)calculatedHeight;

                            var stdDevHgt = resultObservation.StdDevHgt;

                            // Only ObservationResultTPS entries fill a slot and advance j. Other
                            // result types are passed over, leaving further null slots at the end
                            // of the array.
                            if (resultObservation is ObservationResultTPS bsTargetObservationResultTPS)
                            {
                                BacksightResultsType bsResult1;

                                bsResult1 = new BacksightResultsType()
                                {
                                    id = (string)bsTargetObservationResultTPS.TargetSource,
                                    deltaHgt = bsTargetObservationResultTPS.DeltaHeight.ToString(),
                                    deltaHzSpecified = true,
                                    deltaHz = bsTargetObservationResultTPS.DeltaAzimuth,
                                    useKindSpecified = true,
                                    useKind = ToUseKind(bsTargetObservationResultTPS.FreeStationTargetUsage)
                                };

                                bsResults1[j] = bsResult1;

                                j++;
                            }
                        }

                        multipleBsResults.BacksightResults = bsResults1;

                        // uniqueID comes from the first backsight. If no observation filled a
                        // slot, slot 0 is null and reading its id throws NullReferenceException.
                        var setupResult1 =
                            new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult()
                            {
                                Item = bsResults1,
                                uniqueID = multipleBsResults.BacksightResults[0].id
                            };

                        break;
                    }
                }
            }

            var resultItem = new HexagonLandXMLSurveyInstrumentSetupTPSSetup()
            {
            };

            // The application receives a new, empty TPS setup element, while the result's Item is
            // the item supplied by the caller, not any object built above.
            currentApplication.Item = resultItem;
            currentApplicationResult.Item = item;

            // The second assignment wins, so applicationID always ends as the setup's UniqueId
            // rather than the application number.
            currentApplicationResult.applicationID = currentApplication.ApplicationNumber;
            currentApplicationResult.applicationID = setupApplication.UniqueId;

            // The caller's list is changed in place. One entry is added per call, so calling twice
            // for the same setup gives two entries with the same applicationID.
            applicationResults.Add(currentApplicationResult);
        }

        #endregion /////////// methods ////////////////////////////////////////////////
    }
}
