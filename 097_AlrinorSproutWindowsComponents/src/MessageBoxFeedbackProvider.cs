/*
 * Turns operation feedback into a blocking task dialog and writes the user's answer back onto the
 * feedback's State. GetFeedback picks the first feedback that has an operation context, then
 * builds a title, a message body, a message id and a dialog kind. The title comes from GetTitle
 * and its compute-specific helpers, and the body comes from the TryGet*Message family, which
 * switches on the concrete feedback type. ShowMessage runs the dialog on the UI thread while the
 * calling thread waits for it to close. The Format* helpers read unit and coordinate settings from
 * a field that GetFeedback fills first, so they only work inside a GetFeedback call.
 */
namespace Alrinor.Sprout.Windows.Components
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Text;
    using System.Threading;
    using Caliburn.Micro;
    using Dom;
	using Dom.Adjustment;
	using Dom.Gnss;
	using Dom.Imaging;
	using Dom.Persistence.Settings;
	using Alrinor.Sprout.Extensions;
	using Math.Units;
    using Model;
	using Notifications;
	using Operations;
	using Operations.Adjustment;
	using Operations.Gnss;
	using Operations.Mvs;
	using Properties;
	using Remoting;
	using Utility;
    using Workspace.Project;
    using Workspace.Session;

    /// <summary>
    /// MessageBox feedback provider.
    /// </summary>
    public sealed class MessageBoxFeedbackProvider : IFeedbackProvider
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Project settings captured at the start of each GetFeedback call;
        /// FormatPositionDifference, FormatRotation and FormatDeltaInstrumentHeight read distance
        /// and angle units, precisions and coordinate order from it, so calling them before
        /// GetFeedback has run would dereference null.
        /// </summary>
        private ProjectSettings settings;

        #region IFeedbackProvider Members

        /// <summary>
        /// Gets the feedback.
        /// </summary>
        /// <param name="state">The current operation state.</param>
        /// <param name="feedbacks">Set of feedback message(s).</param>
        public void GetFeedback(OperationState state, IEnumerable<Feedback> feedbacks)
        {
            // Without an active session and project there are no settings and no representation
            // provider for GetTitle, so the feedback is left untouched and no dialog appears.
            if (!SessionManager.Instance.HasActiveSession || !SessionManager.Instance.ActiveSession.ProjectManager.HasActiveProject)
            {
                return;
            }

            // Refreshed on every call so the formatted offsets follow the project's current unit
            // settings rather than those from an earlier call.
            this.settings = Interactivity.ProjectSettingsViewModel.Instance.Settings;
            // Only one dialog is shown per call: the first feedback that is non-null and carries
            // an operation context is used, and any later feedbacks in the sequence are ignored
            // and keep their State.
            var feedback = feedbacks.FirstOrDefault(fb => fb != null && fb.OperationContext != null);
            if (feedback != null)
            {
                // The title is built before the message is checked, so GetTitle runs even for
                // feedback that ends up producing no dialog.
                var title = GetTitle(feedback, feedback.OperationContext);
                string message;
                // A false result means there is nothing worth asking about, for example a delete
                // touching a single object, so the method returns without a dialog and without
                // changing State.
                if (!TryGetFeedbackMessage(feedback, out message))
                {
                    return;
                }

                // Used as the dialog's MessageId; see GetMessageId for how the
                // "interface.feedbacktype" pair is formed.
                var messageId = GetMessageId(feedback, feedback.OperationContext);
                // The kind is computed before the dialog is shown, so in the confirming state it
                // reflects the feedback's State as it was before this call (Accepted gives
                // Question, anything else Warning).
                var taskDialogKind = GetTaskDialogKind(feedback, state);

                // Outside the confirming state, a Yes or Ok answer decides State from the dialog
                // kind; any other answer (No, Cancel, None) leaves State unchanged.
                if (state != OperationState.Confirming)
                {
                    if (ShowMessage(title, message, string.Empty, messageId, taskDialogKind) is Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogResult.Yes or Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogResult.Ok)
                    {
                        // Example: a critical adjustment error yields a Question dialog, so
                        // answering Yes gives Accepted; a plain Info or Warning dialog closed with
                        // Ok gives Rejected.
                        feedback.State = taskDialogKind == Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind.Question ? FeedbackState.Accepted : FeedbackState.Rejected;
                    }
                }
                else if (ShowMessage(title, message, string.Empty, messageId, taskDialogKind) is Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogResult.No or Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogResult.Cancel)
                {
                    // In the confirming state the dialog is shown again and only a No or Cancel
                    // answer changes State, setting it to Accepted; Yes or Ok leaves State as it
                    // was.
                    feedback.State = FeedbackState.Accepted;
                }
            }
        }

        /// <summary>
        /// Produces the "affected stations" line plus a blank line, or an empty string when there
        /// is no context, no list, or no setup other than the operation's own entity. Example:
        /// three setups, one of which is identical to operationContext.Entity, gives a count of 2.
        /// </summary>
        private static string FormatAffectedSetups(OperationContext? operationContext, IList<ISetup>? setups)
        {
            if (operationContext == null || setups == null)
            {
                return string.Empty;
            }

            // do not include the current setup
            setups = setups.Where(s => !s.IsIdentical(operationContext.Entity)).ToList();
            // After the current setup is filtered out, an empty list means no other station is
            // affected, so nothing is added to the message.
            if (setups.Count == 0)
            {
                return string.Empty;
            }

            var stringBuilder = new StringBuilder();
            // The resource string is a format pattern with the remaining setup count as argument
            // {0}.
            stringBuilder.AppendFormat(CultureInfo.CurrentUICulture, Resources.FeedbackProvider_Affected_Stations, setups.Count);
            stringBuilder.Append("\n\n");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds the calibration set label as the agency followed by a space and the translated
        /// correction kind; a null argument gives an empty string, and any non-null argument must
        /// be a ProcessGNSSBaselineFeedback or the cast throws.
        /// </summary>
        private static string GetGNSSAntennaCalibrationSetName(object processGNSSBaselineFeedback)
        {
            // The argument is cast twice, once for each property, because it is typed as object.
            return processGNSSBaselineFeedback == null
                       ? string.Empty
                       : ((ProcessGNSSBaselineFeedback)processGNSSBaselineFeedback).AntennaCalibrationAgency + @" " + EnumTranslationProvider.GetTranslation(((ProcessGNSSBaselineFeedback)processGNSSBaselineFeedback).AntennaCalibrationCorrectionKind);
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="details">The details.</param>
        /// <param name="messageId">The message ID.</param>
        /// <param name="taskDialogKind">The task dialog kind (Info, Error..).</param>
        /// <returns>The result of the task dialog.</returns>
        private static Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogResult ShowMessage(string title, string message, string details, string messageId, Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind taskDialogKind)
        {
            // Signalled by the dialog's Closed handler; the calling thread blocks on it below, so
            // this method only returns after the dialog has closed.
            var messageBoxClosed = new ManualResetEventSlim(false);
            // None remains the result only if neither Show nor the Closed event assigns a value.
            var result = Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogResult.None;
            // The dialog must be created and shown on the UI thread; the closure writes back into
            // the local result variable captured from the calling thread.
            Execute.OnUIThread(() =>
                                   {
                                       // The dialog is owned by and centred on whichever window is
                                       // active when the UI thread runs this code, not when
                                       // ShowMessage was called.
                                       var taskDialogParameters = new Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogParameters
                                           {
                                               Owner = WindowUtils.ActiveWindow,
                                               DialogStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                                               Title = title,
                                               Message = message,
                                               Details = details,
                                               MessageId = messageId,
                                               Kind = taskDialogKind
                                           };

					                   // The Closed handler is attached before Show so that the
					                   // close is never missed; its result overrides whatever Show
					                   // returned, because it is the last write to result.
					                   taskDialogParameters.Closed += (s, a) =>
									                                  {
                                                                          result = a.Result;
                                                                          messageBoxClosed.Set();
									                                  };

                                       // If Show throws a NullReferenceException, the owner is
                                       // read again from WindowUtils.ActiveWindow and the dialog
                                       // is shown once more; an exception from the second attempt
                                       // propagates out of the UI-thread call.
                                       try
                                       {
                                           result = Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.Show(taskDialogParameters);
                                       }
                                       catch (NullReferenceException)
                                       {
                                           taskDialogParameters.Owner = WindowUtils.ActiveWindow;
                                           result = Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.Show(taskDialogParameters);
                                       }
                                   });
            // Blocks the caller until Closed fires; GetFeedback relies on this to read the user's
            // answer synchronously.
            messageBoxClosed.Wait();
            return result;
        }

        /// <summary>
        /// Asks for confirmation only when a delete touches more than one object in total. Example:
        /// 2 removed plus 1 modified gives 3 and a message; 1 removed and 0 modified gives false
        /// and no dialog.
        /// </summary>
        private static bool TryGetDeleteFeedbackMessage(object feedback, out string message)
        {
            // The argument is typed as object and cast to DeleteFeedback, so any other type throws
            // InvalidCastException here.
            var affectedObjects = ((DeleteFeedback)feedback).RemovedEntities.Count + ((DeleteFeedback)feedback).ModifiedEntities.Count;
            if (affectedObjects <= 1)
            {
                message = string.Empty;
                return false;
            }

            var stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat(CultureInfo.CurrentUICulture, Resources.FeedbackProvider_Affected_Objects, affectedObjects);
            stringBuilder.Append("\n\n");
            stringBuilder.Append(Resources.FeedbackProvider_Press_OK_to_continue);
            message = stringBuilder.ToString();
            return true;
        }

        /// <summary>
        /// Formats the instrument or antenna height change as one line ending in a newline; NaN
        /// means no height change and gives an empty string.
        /// </summary>
        private string FormatDeltaInstrumentHeight(OperationContext operationContext, double deltaInstrumentHeight)
        {
            string offset;
            if (!double.IsNaN(deltaInstrumentHeight))
            {
                offset = deltaInstrumentHeight.ToDistanceString(this.settings.UnitSettings.DistanceUnit, this.settings.UnitSettings.DistanceUnitPrecision, true);
            }
            else
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            // The label depends on the entity type: a GNSS instrument setup is reported as an
            // antenna height change, any other entity as an instrument height change.
            sb.AppendFormat(CultureInfo.CurrentUICulture, operationContext.Entity is IGNSSInstrumentSetup ? Resources.FeedbackProvider_Delta_AntennaHeight : Resources.FeedbackProvider_Delta_InstrumentHeight, offset);
            sb.Append("\n");
            return sb.ToString();
        }

        /// <summary>
        /// Renders a coordinate shift as one line in project distance units, chosen by the CRS of
        /// the difference; an undefined or zero difference gives an empty string.
        /// </summary>
        private string FormatPositionDifference(IPositionDifference positionDifference)
        {
            if (positionDifference.IsUndefinedOrZero())
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            // For a local grid, DX is shown as the northing offset, DY as the easting offset and
            // DZ as the height offset; the settings' coordinate order only picks which resource
            // pattern and argument order is used.
            if (positionDifference.CRS.IsLocalGrid())
            {
                var offsetN = positionDifference.DX.ToDistanceString(this.settings.UnitSettings.DistanceUnit, this.settings.UnitSettings.DistanceUnitPrecision, true);
                var offsetE = positionDifference.DY.ToDistanceString(this.settings.UnitSettings.DistanceUnit, this.settings.UnitSettings.DistanceUnitPrecision, true);
                var offsetH = positionDifference.DZ.ToDistanceString(this.settings.UnitSettings.DistanceUnit, this.settings.UnitSettings.DistanceUnitPrecision, true);
                // Example: with easting-first order the pattern receives (E, N, H) = (DY, DX, DZ);
                // otherwise it receives (DX, DY, DZ) as (N, E, H).
                sb.Append(
                    this.settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthingHeightOrder
                        ? string.Format(CultureInfo.CurrentUICulture, Resources.FeedbackProvider_Delta_ENH, offsetE, offsetN, offsetH)
                        : string.Format(CultureInfo.CurrentUICulture, Resources.FeedbackProvider_Delta_NEH, offsetN, offsetE, offsetH));
            }
            else if (positionDifference.CRS.IsWGS84Cartesian())
            {
                // For WGS84 Cartesian coordinates the three components are shown unchanged as X, Y
                // and Z.
                var offsetX = positionDifference.DX.ToDistanceString(this.settings.UnitSettings.DistanceUnit, this.settings.UnitSettings.DistanceUnitPrecision, true);
                var offsetY = positionDifference.DY.ToDistanceString(this.settings.UnitSettings.DistanceUnit, this.settings.UnitSettings.DistanceUnitPrecision, true);
                var offsetZ = positionDifference.DZ.ToDistanceString(this.settings.UnitSettings.DistanceUnit, this.settings.UnitSettings.DistanceUnitPrecision, true);
                sb.AppendFormat(CultureInfo.CurrentUICulture, Resources.FeedbackProvider_Delta_XYZ, offsetX, offsetY, offsetZ);
            }
            else
            {
                // Any other CRS is rejected with an ArgumentException, which propagates out
                // through the message builders and GetFeedback.
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Resources.FeedbackProvider_Unsupported_CoordinateReferenceSystem, positionDifference.CRS));
            }

            sb.Append("\n");
            return sb.ToString();
        }

        /// <summary>
        /// Formats an orientation change as one line in the project's angular unit and precision;
        /// NaN means no rotation and gives an empty string.
        /// </summary>
        private string FormatRotation(double rotation)
        {
            if (double.IsNaN(rotation))
            {
                return string.Empty;
            }

            var offset = rotation.ToRawAngleString(this.settings.UnitSettings.AngularUnit, this.settings.UnitSettings.AngularUnitPrecision, true);
            var sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.CurrentUICulture, Resources.FeedbackProvider_Delta_Orientation, offset);
            sb.Append("\n");
            return sb.ToString();
        }

        /// <summary>
        /// Builds "{interface type}.{feedback type}" with invariant formatting, for example an
        /// empty entity giving ".SomeNamespace.DeleteFeedback"; a non-null entity must implement
        /// IMetadataProvider with MetadataObject metadata or the casts throw.
        /// </summary>
        private string GetMessageId(Feedback feedback, OperationContext operationContext)
        {
            return string.Format(
                CultureInfo.InvariantCulture, 
                "{0}.{1}", 
                operationContext.Entity == null
                    ? (object)string.Empty
                    : ((MetadataObject)((IMetadataProvider)operationContext.Entity).Metadata).InterfaceType, 
                feedback.GetType());
        }

        /// <summary>
        /// Picks the dialog kind, which GetFeedback also uses to decide between Accepted and
        /// Rejected; compute-network and MVS feedback are classified first, independent of the
        /// operation state.
        /// </summary>
        private Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind GetTaskDialogKind(Feedback feedback, OperationState state)
        {
            var computeNetwork = feedback as ComputeNetworkFeedback;
            if (computeNetwork != null)
            {
                IAdjustmentError ae;
                // The error that decides the kind is the only error if there is one, otherwise the
                // first critical error, falling back to the first error; an empty list reaches
                // First() and throws InvalidOperationException.
                if (computeNetwork.AdjustmentErrors.Count == 1)
                {
                    ae = computeNetwork.AdjustmentErrors[0];
                }
                else
                {
                    ae = computeNetwork.AdjustmentErrors.FirstOrDefault(item => item.AdjustmentErrorKind == AdjustmentErrorKind.Critical);
                    if (ae == null)
                    {
                        ae = computeNetwork.AdjustmentErrors.First();
                    }
                }

                // A critical error makes the dialog a Question, so a Yes or Ok answer marks the
                // feedback Accepted in GetFeedback; other errors give a Warning, which with Ok
                // marks it Rejected.
                if (ae.AdjustmentErrorKind == AdjustmentErrorKind.Critical)
                {
                    return Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind.Question;
                }

                return Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind.Warning;
            }

            var mvsProcessing = feedback as MvsProcessingFeedback;
            if (mvsProcessing != null)
            {
                // Reason is compared for exact equality here, so a value that combines several
                // flags falls to the default case and produces a Question dialog.
                switch (mvsProcessing.Reason)
                {
                    // These three reasons are shown as warnings.
                    case MvsProcessingFeedback.ReasonKind.BundleAdjustmentMissingGCPs:
                    case MvsProcessingFeedback.ReasonKind.OrientationMismatch:
                    case MvsProcessingFeedback.ReasonKind.CudaDriverVersionInsufficient:
                        return Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind.Warning;
                    // A missing camera calibration is shown as plain information.
                    case MvsProcessingFeedback.ReasonKind.AibotMissingCameraCalibration:
                        return Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind.Info;
                    default:
                        return Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind.Question;
                }
            }

            // For other feedback in the confirming state, the kind mirrors the State already
            // stored on the feedback.
            if (state == OperationState.Confirming)
            {
                return feedback.State == FeedbackState.Accepted
                           ? Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind.Question
                           : Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind.Warning;
            }

            // All remaining non-confirming feedback is shown as information.
            return Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind.Info;
        }

        /// <summary>
        /// Chooses the dialog title by feedback type; the compute feedback types are tested before
        /// the general entity path because the latter needs an entity and a representation
        /// provider.
        /// </summary>
        private string GetTitle(Feedback feedback, OperationContext operationContext)
        {
            if (feedback is ComputeNetworkFeedback)
            {
                // ComputeLoopsFeedback and ComputePreAnalysisFeedback are passed where a
                // ComputeNetworkFeedback is expected, so they are its subtypes; they are tested
                // inside this branch so they get their own titles instead of the network one.
                return feedback is ComputeLoopsFeedback
                           ? this.GetTitleComputeLoops(feedback, operationContext)
                           : feedback is ComputePreAnalysisFeedback
                               ? this.GetTitleComputePreAnalysis(feedback, operationContext)
                               : this.GetTitleComputeNetwork(feedback, operationContext);
            }

            // These three feedback types have fixed titles and never touch the operation's entity.
            if (feedback is ProcessGNSSBaselineFeedback)
            {
                return Resources.FeedbackProvider_ProcessGNSSBaseline_Title;
            }

            if (feedback is MvsProcessingFeedback)
            {
                return Resources.FeedbackProvider_MvsProcessing_Title;
            }

            if (feedback is RemoveImageGroupOrientationFeedback)
            {
                return Resources.FeedbackProvider_RemoveImageGroupOrientation_Title;
            }

            // From here the entity is cast to IEntity, so other feedback types need an entity that
            // implements it.
            var entity = (IEntity)operationContext.Entity;
            // A delete of more than one object gets a count-based title such as "3 objects
            // deleted"; a single removal falls through to the per-entity title.
            if (feedback is DeleteFeedback deleteFeedback && deleteFeedback.RemovedEntities.Count > 1)
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.FeedbackProvider_Deleted_Objects, deleteFeedback.RemovedEntities.Count);
            }

            // The per-entity title combines the object type name and the representation label,
            // worded as deleted for DeleteFeedback and as modified for every other type.
            var representationProvider = ProjectPerspective.ActiveProject.RepresentationProvider;
            return string.Format(
                CultureInfo.CurrentCulture,
                feedback is DeleteFeedback ? Resources.FeedbackProvider_Entity_Deleted : Resources.FeedbackProvider_Entity_Modified,
                representationProvider.GetObjectTypeName(entity),
                representationProvider.GetRepresentation(entity).Label);
        }

        /// <summary>
        /// Title for a loops computation; picks the deciding error the same way as
        /// GetTaskDialogKind and maps reasons to loops-specific titles.
        /// </summary>
        private string GetTitleComputeLoops(Feedback feedback, OperationContext operationContext)
        {
            var computeMinimaLocalAdjustment = feedback as ComputeLoopsFeedback;
            // A missing or empty error list gives the generic adjustment title, which also keeps
            // the First() call below from running on an empty list.
            if (computeMinimaLocalAdjustment == null || computeMinimaLocalAdjustment.AdjustmentErrors.Count == 0)
            {
                return Resources.FeedbackProvider_Adjustment_Title;
            }

            IAdjustmentError ae;
            // Single error wins; with several, the first critical one is used, otherwise the first
            // in the list.
            if (computeMinimaLocalAdjustment.AdjustmentErrors.Count == 1)
            {
                ae = computeMinimaLocalAdjustment.AdjustmentErrors[0];
            }
            else
            {
                ae = computeMinimaLocalAdjustment.AdjustmentErrors.FirstOrDefault(item => item.AdjustmentErrorKind == AdjustmentErrorKind.Critical);
                if (ae == null)
                {
                    ae = computeMinimaLocalAdjustment.AdjustmentErrors.First();
                }
            }

            // These five reasons mean the computation cannot proceed, so they share the "cannot
            // continue" title.
            if (ae.AdjustmentErrorReason == AdjustmentErrorReason.CoordinatesSinglePointFixed ||
                ae.AdjustmentErrorReason == AdjustmentErrorReason.CoordinatesSingleDatumFixed ||
                ae.AdjustmentErrorReason == AdjustmentErrorReason.NumberOfCoordinateResidualsLessThanThree ||
                ae.AdjustmentErrorReason == AdjustmentErrorReason.NumberOfCoordinatesAssessmentLessThanExpected ||
                ae.AdjustmentErrorReason == AdjustmentErrorReason.NotEnoughKnownPoints)
            {
                return Resources.FeedbackProvider_Adjustment_LoopsComputation_Cannot_Continue;
            }

            // Too few observations gets the "failed" title; every other reason gets the general
            // loops title.
            if (ae.AdjustmentErrorReason == AdjustmentErrorReason.NumberOfObservations)
            {
                return Resources.FeedbackProvider_Adjustment_LoopsComputation_Failed;
            }

            return Resources.FeedbackProvider_Adjustment_Loops_Title;
        }

/// <summary>
/// Title for a network adjustment; the error is chosen as in the other compute helpers and tested
/// reason by reason, the first match returning.
/// </summary>
private string GetTitleComputeNetwork(Feedback feedback, OperationContext operationContext)
{
    var computeNetwork = feedback as ComputeNetworkFeedback;
    // No errors means nothing specific to report, so the generic adjustment title is used.
    if (computeNetwork == null || computeNetwork.AdjustmentErrors.Count == 0)
    {
        return Resources.FeedbackProvider_Adjustment_Title;
    }

    IAdjustmentError ae;
    if (computeNetwork.AdjustmentErrors.Count == 1)
    {
        ae = computeNetwork.AdjustmentErrors[0];
    }
    else
    {
        ae = computeNetwork.AdjustmentErrors.FirstOrDefault(item => item.AdjustmentErrorKind == AdjustmentErrorKind.Critical);
        if (ae == null)
        {
            ae = computeNetwork.AdjustmentErrors.First();
        }
    }

    // The same five "cannot continue" reasons as the loops title, mapped to the network wording.
    if (ae.AdjustmentErrorReason == AdjustmentErrorReason.CoordinatesSinglePointFixed ||
        ae.AdjustmentErrorReason == AdjustmentErrorReason.CoordinatesSingleDatumFixed ||
        ae.AdjustmentErrorReason == AdjustmentErrorReason.NumberOfCoordinateResidualsLessThanThree ||
        ae.AdjustmentErrorReason == AdjustmentErrorReason.NumberOfCoordinatesAssessmentLessThanExpected ||
        ae.AdjustmentErrorReason == AdjustmentErrorReason.NotEnoughKnownPoints)
    {
        return Resources.FeedbackProvider_Adjustment_Cannot_Continue;
    }

    if (ae.AdjustmentErrorReason == AdjustmentErrorReason.IdenticalStations)
    {
        return Resources.FeedbackProvider_Adjustment_IdenticalStations;
    }

    if (ae.AdjustmentErrorReason == AdjustmentErrorReason.NumberOfKnownCoordinatesLessThanExpected)
    {
        return Resources.FeedbackProvider_Adjustment_NumberOfKnownCoordinatesLessThanExpected;
    }

    if (ae.AdjustmentErrorReason == AdjustmentErrorReason.ZeroRedundancy)
    {
        return Resources.FeedbackProvider_Adjustment_Computation_Failed;
    }

    // A diverging solution names its point only when exactly one station is attached, giving
    // "prefix point-id postfix"; with zero or several stations it falls through to the generic
    // title.
    if (ae.AdjustmentErrorReason == AdjustmentErrorReason.DivergingSolution && ae.Stations != null && ae.Stations.Count == 1)
    {
        return string.Concat(
            Resources.FeedbackProvider_Adjustment_DivergingSolution_Prefix, 
            @" ", 
            ae.Stations[0].PointId(), 
            @" ", 
            Resources.FeedbackProvider_Adjustment_DivergingSolution_Postfix);
    }

    if (ae.AdjustmentErrorReason == AdjustmentErrorReason.ToleranceLimitExceeded)
    {
        return Resources.FeedbackProvider_Adjustment_ToleranceLimit_Exceeded;
    }

    // Too few observations gets the "failed" title only when no stations are attached; with
    // stations it ends at the generic title.
    if (ae.AdjustmentErrorReason == AdjustmentErrorReason.NumberOfObservations && ae.Stations == null)
    {
        return Resources.FeedbackProvider_Adjustment_Computation_Failed;
    }

    return Resources.FeedbackProvider_Adjustment_Title;
}

        /// <summary>
        /// Title for a pre-analysis; only the five "cannot continue" reasons get a dedicated title,
        /// and every other error gets the pre-analysis title.
        /// </summary>
        private string GetTitleComputePreAnalysis(Feedback feedback, OperationContext operationContext)
        {
            var computeNetwork = feedback as ComputePreAnalysisFeedback;
            if (computeNetwork == null || computeNetwork.AdjustmentErrors.Count == 0)
            {
                return Resources.FeedbackProvider_Adjustment_Title;
            }

            IAdjustmentError ae;
            if (computeNetwork.AdjustmentErrors.Count == 1)
            {
                ae = computeNetwork.AdjustmentErrors[0];
            }
            else
            {
                ae = computeNetwork.AdjustmentErrors.FirstOrDefault(item => item.AdjustmentErrorKind == AdjustmentErrorKind.Critical);
                if (ae == null)
                {
                    ae = computeNetwork.AdjustmentErrors.First();
                }
            }

            // Same reason set as in the loops and network titles, mapped to pre-analysis wording.
            if (ae.AdjustmentErrorReason == AdjustmentErrorReason.CoordinatesSinglePointFixed ||
                ae.AdjustmentErrorReason == AdjustmentErrorReason.CoordinatesSingleDatumFixed ||
                ae.AdjustmentErrorReason == AdjustmentErrorReason.NumberOfCoordinateResidualsLessThanThree ||
                ae.AdjustmentErrorReason == AdjustmentErrorReason.NumberOfCoordinatesAssessmentLessThanExpected ||
                ae.AdjustmentErrorReason == AdjustmentErrorReason.NotEnoughKnownPoints)
            {
                return Resources.FeedbackProvider_Adjustment_PreAnalysis_Cannot_Continue;
            }

            return Resources.FeedbackProvider_Adjustment_PreAnalysis_Title;
        }

        /// <summary>
        /// Builds the dialog body for network, loops and pre-analysis feedback from the deciding
        /// error; a non-empty error list is required, because an empty one reaches First() and
        /// throws.
        /// </summary>
        private bool TryGetComputeNetworkFeedbackMessage(ComputeNetworkFeedback computeNetworkFeedback, out string message)
        {
            message = string.Empty;
            IAdjustmentError ae;
            // Deciding error: the single error, otherwise the first critical one, otherwise the
            // first.
            if (computeNetworkFeedback.AdjustmentErrors.Count == 1)
            {
                ae = computeNetworkFeedback.AdjustmentErrors[0];
            }
            else
            {
                ae = computeNetworkFeedback.AdjustmentErrors.FirstOrDefault(item => item.AdjustmentErrorKind == AdjustmentErrorKind.Critical);
                if (ae == null)
                {
                    ae = computeNetworkFeedback.AdjustmentErrors.First();
                }
            }

            // These four reasons have fixed detail texts that ignore any attached stations.
            if (ae.AdjustmentErrorReason == AdjustmentErrorReason.DivergingSolution)
            {
                message = Resources.FeedbackProvider_Adjustment_DivergingSolution_Details;
                return true;
            }

            if (ae.AdjustmentErrorReason == AdjustmentErrorReason.IdenticalStations)
            {
                message = Resources.FeedbackProvider_Adjustment_IdenticalStations_Details;
                return true;
            }

            if (ae.AdjustmentErrorReason == AdjustmentErrorReason.NumberOfKnownCoordinatesLessThanExpected)
            {
                message = Resources.FeedbackProvider_Adjustment_NumberOfKnownCoordinatesLessThanExpected_Details;
                return true;
            }

            if (ae.AdjustmentErrorReason == AdjustmentErrorReason.ToleranceLimitExceeded)
            {
                message = Resources.FeedbackProvider_Adjustment_ToleranceExceeded_Details;
                return true;
            }

            // Any other reason uses its translated enum text, optionally followed by the list of
            // affected stations.
            var details = EnumTranslationProvider.GetTranslation(ae.AdjustmentErrorReason);
            // When stations are attached the method always returns true, even for reason None, so
            // a station list alone is enough to show a dialog.
            if (ae.Stations != null)
            {
                var displayStations = new StringBuilder();
                displayStations.Append(details);
                // Only bad distance and bad height observations put a blank line between the text
                // and the list; for other reasons the first point id follows the text directly.
                if (ae.AdjustmentErrorReason == AdjustmentErrorReason.BadDistanceObservations ||
                    ae.AdjustmentErrorReason == AdjustmentErrorReason.BadHeightObservations)
                {
                    displayStations.Append("\n\n");
                }

                // Point ids are comma separated with a line break before every tenth one. Example:
                // 12 stations give ids 1 to 10 on the first line (the tenth still followed by ",
                // "), then a newline, then "11, 12" with no trailing comma.
                var stationCount = 0;
                foreach (var station in ae.Stations)
                {
                    // The check runs before appending, so the break goes before station 11, 21 and
                    // so on, never before the first.
                    if (stationCount > 0 && stationCount % 10 == 0)
                    {
                        displayStations.Append("\n");
                    }

                    displayStations.Append(station.PointId());
                    // No separator after the last station.
                    if (stationCount < ae.Stations.Count - 1)
                    {
                        displayStations.Append(@", ");
                    }

                    stationCount++;
                }

                message = displayStations.ToString();
                return true;
            }

            // With no stations and reason None there is nothing to tell the user, so no dialog is
            // shown.
            if (ae.AdjustmentErrorReason == AdjustmentErrorReason.None)
            {
                return false;
            }

            message = details;
            return true;
        }

        /// <summary>
        /// Dispatches on the concrete feedback type in a fixed order, the first match building the
        /// message; a type not listed here throws InvalidOperationException, which propagates out
        /// of GetFeedback.
        /// </summary>
        private bool TryGetFeedbackMessage(Feedback feedback, out string message)
        {
            // Shift-and-rotate is tested before plain shift; whichever test matches first decides
            // the message format.
            var shiftAndRotateSetupFeedback = feedback as ShiftAndRotateSetupFeedback;
            if (shiftAndRotateSetupFeedback != null)
            {
                return TryGetShiftAndRotateSetupFeedbackMessage(shiftAndRotateSetupFeedback, out message);
            }

            var shiftFeedback = feedback as ShiftFeedback;
            if (shiftFeedback != null)
            {
                return TryGetShiftFeedbackMessage(shiftFeedback, out message);
            }

            var shiftMeasurementTargetFeedback = feedback as ShiftMeasurementTargetFeedback;
            if (shiftMeasurementTargetFeedback != null)
            {
                return TryGetShiftMeasurementTargetFeedbackMessage(shiftMeasurementTargetFeedback, out message);
            }

            var computeLoopsFeedback = feedback as ComputeLoopsFeedback;
            if (computeLoopsFeedback != null)
            {
                return TryGetComputeNetworkFeedbackMessage(computeLoopsFeedback, out message);
            }

            var computePreAnalysisFeedback = feedback as ComputePreAnalysisFeedback;
            if (computePreAnalysisFeedback != null)
            {
                return TryGetComputeNetworkFeedbackMessage(computePreAnalysisFeedback, out message);
            }

            var computeNetworkFeedback = feedback as ComputeNetworkFeedback;
            if (computeNetworkFeedback != null)
            {
                return TryGetComputeNetworkFeedbackMessage(computeNetworkFeedback, out message);
            }

            var processGNSSBaselineFeedback = feedback as ProcessGNSSBaselineFeedback;
            if (processGNSSBaselineFeedback != null)
            {
                return TryGetProcessGNSSBaselineFeedbackMessage(processGNSSBaselineFeedback, out message);
            }

            var mvsProcessingFeedback = feedback as MvsProcessingFeedback;
            if (mvsProcessingFeedback != null)
            {
                return TryGetMvsProcessingFeedbackMessage(mvsProcessingFeedback, out message);
            }

            var removeImageGroupOrientationFeedback = feedback as RemoveImageGroupOrientationFeedback;
            if (removeImageGroupOrientationFeedback != null)
            {
                return TryGetRemoveImageGroupOrientationFeedbackMessage(removeImageGroupOrientationFeedback, out message);
            }

            var deleteFeedback = feedback as DeleteFeedback;
            if (deleteFeedback != null)
            {
                return TryGetDeleteFeedbackMessage(deleteFeedback, out message);
            }

            // Reached only for a feedback type with no message builder; GetTitle has already run
            // by then.
            throw new InvalidOperationException("No t/string resource was found enabling providing a user friendly error message.");
        }

        /// <summary>
        /// Builds the MVS processing message: specific reasons are matched exactly first, then flag
        /// combinations are tested bitwise; a false result leaves message null, and GetFeedback
        /// returns before using it.
        /// </summary>
        private bool TryGetMvsProcessingFeedbackMessage(MvsProcessingFeedback mvsProcessingFeedback, out string message)
        {
            switch (mvsProcessingFeedback.Reason)
            {
                // For an unavailable service the wording depends on the attached exception; an
                // exception of any other type, or none, gives no dialog.
                case MvsProcessingFeedback.ReasonKind.ServiceUnavailable:
                    {
                        // Service-unavailable and socket errors both report the host URL from the
                        // feedback.
                        if (mvsProcessingFeedback.Exception is ServiceUnavailableException or System.Net.Sockets.SocketException)
                        {
                            message = string.Format(Resources.FeedbackProvider_MvsProcessing_ServiceUnavailable, mvsProcessingFeedback.ServiceHostUrl);
                        }
                        else if (mvsProcessingFeedback.Exception is FileNotFoundException fileNotFoundException)
                        {
                            message = string.Format(Resources.FeedbackProvider_MvsProcessing_FileNotFound, fileNotFoundException.FileName);
                        }
                        else if (mvsProcessingFeedback.Exception is StoreMvsProcessingResultException)
                        {
                            message = Resources.FeedbackProvider_MvsProcessing_StoreMvsProcessingResultFailed;
                        }
                        else if (mvsProcessingFeedback.Exception is AssetNotFoundException)
                        {
                            message = Resources.FeedbackProvider_MvsProcessing_AssetNotFound;
                        }
                        else
                        {
                            // Null rather than empty here; GetFeedback stops on the false result
                            // before the value is read.
                            message = null;
                            return false;
                        }

                        return true;
                    }

                // These reasons map one-to-one to fixed resource texts.
                case MvsProcessingFeedback.ReasonKind.BundleAdjustmentMissingGCPs:
                    message = Resources.FeedbackProvider_MvsProcessing_BundleAdjustmentMissingGCPs;
                    return true;

                case MvsProcessingFeedback.ReasonKind.OrientationMismatch:
                    message = Resources.FeedbackProvider_MvsProcessing_OrientationMismatch;
                    return true;

                case MvsProcessingFeedback.ReasonKind.AibotMissingCameraCalibration:
                    message = Resources.FeedbackProvider_MvsProcessing_AibotMissingCameraCalibration;
                    return true;

                case MvsProcessingFeedback.ReasonKind.CudaDriverVersionInsufficient:
                    message = Resources.FeedbackProvider_MvsProcessing_CudaDriverVersionInsufficient;
                    return true;
            }

            // Reason is treated as a flag set: if any of these four bits is set, one message is
            // chosen by priority, and values without them give no dialog.
            if ((mvsProcessingFeedback.Reason & (MvsProcessingFeedback.ReasonKind.HeterogeneousImageSource | MvsProcessingFeedback.ReasonKind.HeterogeneousCamera | MvsProcessingFeedback.ReasonKind.HeterogeneousUndefinedPixelSize | MvsProcessingFeedback.ReasonKind.InitialCameraPoseUnavailable)) > 0)
            {
                // Priority when several bits are set: heterogeneous camera, then undefined pixel
                // size, then missing initial pose, then heterogeneous image source. Example:
                // camera plus pixel-size bits report only the camera problem; each message names
                // the feedback's image.
                if ((mvsProcessingFeedback.Reason & MvsProcessingFeedback.ReasonKind.HeterogeneousCamera) > 0)
                {
                    message = string.Format(Resources.FeedbackProvider_MvsProcessing_HeterogeneousCamera, mvsProcessingFeedback.ImageName);
                }
                else if ((mvsProcessingFeedback.Reason & MvsProcessingFeedback.ReasonKind.HeterogeneousUndefinedPixelSize) > 0)
                {
                    message = string.Format(Resources.FeedbackProvider_MvsProcessing_HeterogeneousUndefinedPixelSize, mvsProcessingFeedback.ImageName);
                }
                else if ((mvsProcessingFeedback.Reason & MvsProcessingFeedback.ReasonKind.InitialCameraPoseUnavailable) > 0)
                {
                    message = string.Format(Resources.FeedbackProvider_MvsProcessing_InitialCameraPoseUnavailable, mvsProcessingFeedback.ImageName);
                }
                else
                {
                    message = string.Format(Resources.FeedbackProvider_MvsProcessing_HeterogeneousImageSource, mvsProcessingFeedback.ImageName);
                }

                return true;
            }

            message = null;
            return false;
        }

        /// <summary>
        /// Reports a GNSS baseline processing failure, or otherwise missing antenna definitions and
        /// calibrations with a continue-or-cancel prompt; with no error and nothing missing it
        /// returns false.
        /// </summary>
        private bool TryGetProcessGNSSBaselineFeedbackMessage(ProcessGNSSBaselineFeedback processGNSSBaselineFeedback, out string message)
        {
			// A non-zero error code takes precedence over the antenna lists.
			if (processGNSSBaselineFeedback.ErrorCode != 0)
			{
				// Example: code 5 with no error text appends "(5) "; with text "timeout" it
				// appends "(timeout: 5) " to the failure text.
				message = Resources.FeedbackProvider_ProcessGNSSBaseline_Failed
				          + (string.IsNullOrEmpty(processGNSSBaselineFeedback.ErrorMessage)
					             ? string.Format(@"({0}) ", processGNSSBaselineFeedback.ErrorCode)
					             : string.Format(@"({0}: {1}) ", processGNSSBaselineFeedback.ErrorMessage, processGNSSBaselineFeedback.ErrorCode));
				return true;
			}

	        // Both arrays are read through Length, so they must be non-null.
	        var missingAntennas = processGNSSBaselineFeedback.MissingAntennas; 

	        var missingAntennaCalibrations = processGNSSBaselineFeedback.MissingAntennaCalibrations;

	        // No error and nothing missing means processing can go ahead without asking.
	        if (missingAntennas.Length == 0 && missingAntennaCalibrations.Length == 0)
	        {
		        message = string.Empty;
		        return false;
	        }

	        var sb = new StringBuilder();

			if (missingAntennas.Length != 0)
			{
				// One missing antenna is written inline in a sentence; several are written as a
				// heading followed by one display name per line.
				if (missingAntennas.Length == 1)
				{
					sb.Append(Resources.FeedbackProvider_ProcessGNSSBaseline_TheAntenna);
					sb.Append(@" ");
					sb.Append(missingAntennas[0].GetDisplayIGSName());
					sb.Append(Resources.FeedbackProvider_ProcessGNSSBaseline_Single_MissingAntennaDefinitions);
					sb.AppendLine();
				}
				else
				{
					// AppendLine puts the heading and each antenna on its own line; a blank line
					// then separates this block from the calibration block.
					sb.AppendLine(Resources.FeedbackProvider_ProcessGNSSBaseline_Multiple_MissingAntennaDefinitions);
					foreach (var missingAntenna in missingAntennas)
					{
						sb.AppendLine(missingAntenna.GetDisplayIGSName());
					}
				}

				sb.AppendLine();
			}

	        // Calibration gaps are reported like missing antennas, but the calibration set name
	        // (agency and correction kind) is added to the sentence or heading.
	        if (missingAntennaCalibrations.Length != 0)
	        {
		        // The single case ends the sentence with "." after the set name; the multiple case
		        // ends the heading with ":" and lists the names below.
		        if (missingAntennaCalibrations.Length == 1)
		        {
			        sb.Append(Resources.FeedbackProvider_ProcessGNSSBaseline_TheAntenna);
			        sb.Append(@" ");
			        sb.Append(missingAntennaCalibrations[0].GetDisplayIGSName());
			        sb.Append(Resources.FeedbackProvider_ProcessGNSSBaseline_Single_MissingAntennaCalibrations);
			        sb.Append(@" ");
			        sb.Append(GetGNSSAntennaCalibrationSetName(processGNSSBaselineFeedback));
			        sb.Append(@".");
			        sb.AppendLine();
		        }
		        else
		        {
			        // The heading text, a space, the set name and a colon, followed by one antenna
			        // display name per line.
			        sb.Append(Resources.FeedbackProvider_ProcessGNSSBaseline_Multiple_MissingAntennaCalibrations);
			        sb.Append(@" ");
			        sb.Append(GetGNSSAntennaCalibrationSetName(processGNSSBaselineFeedback));
			        sb.AppendLine(@":");
			        foreach (var missingAntennaCalibration in missingAntennaCalibrations)
			        {
				        sb.AppendLine(missingAntennaCalibration.GetDisplayIGSName());
					}
		        }

		        sb.AppendLine();
	        }

	        // The closing prompt is appended whichever blocks were written above.
	        sb.Append(Resources.FeedbackProvider_ProcessGNSSBaseline_AntennaIssuesContinueCancel);
	        message = sb.ToString();

			return true;
        }

        /// <summary>
        /// Describes a setup shift, rotation and height change before target points are updated;
        /// returns false when there are no affected setups or when none of the components is
        /// defined.
        /// </summary>
        private bool TryGetShiftAndRotateSetupFeedbackMessage(ShiftAndRotateSetupFeedback feedback, out string message)
        {
            var shiftAndRotateSetup = feedback.ShiftAndRotateSetup;
            // Without affected setups or a shift-and-rotate result there is nothing to confirm.
            if (feedback.AffectedSetups.Count < 1 || shiftAndRotateSetup == null)
            {
                message = string.Empty;
                return false;
            }

            // A zero or undefined shift together with no rotation gives no dialog, even if the
            // instrument height changed.
            if (shiftAndRotateSetup.Shift.IsUndefinedOrZero() && double.IsNaN(shiftAndRotateSetup.Rotation))
            {
                message = string.Empty;
                return false;
            }

            // Also gives no dialog when the station difference is missing and neither rotation nor
            // height change is defined.
            if (shiftAndRotateSetup.StationDifference == null && double.IsNaN(shiftAndRotateSetup.Rotation) && double.IsNaN(shiftAndRotateSetup.DeltaInstrumentHeight))
            {
                message = string.Empty;
                return false;
            }

            // Layout: header, blank line, one line each for position, rotation and height (each
            // empty when not defined), a blank line, the affected-stations block, the
            // target-points note and the OK prompt.
            var sb = new StringBuilder();
            sb.Append(Resources.FeedbackProvider_Setup_have_been_changed);
            sb.Append("\n\n");
            // May throw ArgumentException if the station difference uses a CRS other than local
            // grid or WGS84 Cartesian.
            sb.Append(this.FormatPositionDifference(shiftAndRotateSetup.StationDifference));
            sb.Append(this.FormatRotation(shiftAndRotateSetup.Rotation));
            sb.Append(this.FormatDeltaInstrumentHeight(feedback.OperationContext, shiftAndRotateSetup.DeltaInstrumentHeight));
            sb.Append("\n");
            // The affected-stations block excludes the operation's own setup and disappears when
            // no other setup remains.
            sb.Append(FormatAffectedSetups(feedback.OperationContext, feedback.AffectedSetups));
            sb.Append(Resources.FeedbackProvider_Target_points_will_be_updated);
            sb.Append("\n\n");
            sb.Append(Resources.FeedbackProvider_Press_OK_to_continue);
            message = sb.ToString();
            return true;
        }

        /// <summary>
        /// Confirms a coordinate shift; needs an affected setup or more than one affected technical
        /// point, and a defined non-zero difference.
        /// </summary>
        private bool TryGetShiftFeedbackMessage(ShiftFeedback feedback, out string message)
        {
            // With no affected setups, a shift touching at most one technical point is applied
            // without asking.
            if (feedback.AffectedSetups.Count == 0)
            {
                if (feedback.AffectedTechnicalPoints.Count <= 1)
                {
                    message = string.Empty;
                    return false;
                }
            }

            // A zero or undefined shift changes nothing visible, so no dialog is shown.
            if (feedback.PositionDifference.IsUndefinedOrZero())
            {
                message = string.Empty;
                return false;
            }

            var stringBuilder = new StringBuilder();
            stringBuilder.Append(Resources.FeedbackProvider_Coordinates_have_been_changed);
            stringBuilder.Append("\n\n");
            stringBuilder.Append(this.FormatPositionDifference(feedback.PositionDifference));
            stringBuilder.Append("\n");
            stringBuilder.Append(FormatAffectedSetups(feedback.OperationContext, feedback.AffectedSetups));
            stringBuilder.Append(Resources.FeedbackProvider_Press_OK_to_continue);
            message = stringBuilder.ToString();
            return true;
        }

        /// <summary>
        /// Builds the message for removing image group orientations; it always returns true, so
        /// this feedback type always produces a dialog.
        /// </summary>
        private bool TryGetRemoveImageGroupOrientationFeedbackMessage(RemoveImageGroupOrientationFeedback feedback, out string message)
        {
            var reason = feedback.Reason;
            var stringBuilder = new StringBuilder();
            // Reason values ordered below MergeImageGroup list the affected groups; values above
            // it add no reason text, only the OK prompt.
            if (reason < RemoveImageGroupOrientationFeedback.ReasonKind.MergeImageGroup)
            {
                if (feedback.ModifiedImageGroups != null)
                {
                    // The first five groups in collection order are taken and then sorted by name,
                    // and "..." is added as a last item when there are more than five. Example:
                    // seven groups give five sorted names followed by "...".
                    stringBuilder.Append(string.Format(Resources.FeedbackProvider_RemoveImageGroupOrientation, string.Join(@", ", feedback.ModifiedImageGroups.Take(5).Select(ig => ig.Name).OrderBy(n => n).Conditional(() => feedback.ModifiedImageGroups.Count > 5, s => s.Concat(new[] { @"..." })))));
                }
            }
            else if (reason == RemoveImageGroupOrientationFeedback.ReasonKind.MergeImageGroup)
            {
                stringBuilder.Append(Resources.FeedbackProvider_RemoveImageGroupsOrientation_MergeImageGroup);
            }

            // When no group list is given the message consists only of a blank line and the OK
            // prompt.
            stringBuilder.Append("\n\n");
            stringBuilder.Append(Resources.FeedbackProvider_Press_OK_to_continue);
            message = stringBuilder.ToString();
            return true;
        }

        /// <summary>
        /// Confirms moved measurement targets: one affected point gets a detailed shift message,
        /// several get only a count, and none gives no dialog.
        /// </summary>
        private bool TryGetShiftMeasurementTargetFeedbackMessage(ShiftMeasurementTargetFeedback feedback, out string message)
        {
            // No affected technical points, nothing to confirm.
            if (feedback.AffectedTechnicalPoints.Count == 0)
            {
                message = string.Empty;
                return false;
            }

            // With exactly one entry, its position difference and its list of affected points
            // decide whether a dialog is shown.
            if (feedback.AffectedTechnicalPoints.Count == 1)
            {
                var positionDifferenceValuePair = feedback.AffectedTechnicalPoints.First();
                var positionDifference = positionDifferenceValuePair.PositionDifference;
                // A zero or undefined shift, or an entry with no affected points, gives no dialog.
                if (positionDifference.IsUndefinedOrZero() || !positionDifferenceValuePair.Value.Any())
                {
                    message = string.Empty;
                    return false;
                }

                var num = new StringBuilder();
                num.Append(Resources.FeedbackProvider_Coordinates_have_been_changed);
                num.Append("\n\n");
                num.Append(this.FormatPositionDifference(positionDifference));
                num.Append("\n");
                // The count comes from the entry's value list, not from AffectedTechnicalPoints.
                // Example: one entry with four points reports 4.
                num.AppendFormat(CultureInfo.CurrentUICulture, Resources.FeedbackProvider_Affected_Points, positionDifferenceValuePair.Value.Count());
                num.Append("\n\n");
                num.Append(Resources.FeedbackProvider_Press_OK_to_continue);
                message = num.ToString();
                return true;
            }

            // With several entries only their number is reported, using the same "affected
            // objects" wording as the delete message.
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat(CultureInfo.CurrentUICulture, Resources.FeedbackProvider_Affected_Objects, feedback.AffectedTechnicalPoints.Count);
            stringBuilder.Append("\n\n");
            stringBuilder.Append(Resources.FeedbackProvider_Press_OK_to_continue);
            message = stringBuilder.ToString();
            return true;
        }

        #endregion
    }
}
