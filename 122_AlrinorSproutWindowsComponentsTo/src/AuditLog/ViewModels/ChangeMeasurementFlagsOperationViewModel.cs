/*
 * Produces the audit log name and details text for an operation that adds and removes measurement
 * flags. The stored operation's `AddFlags` and `RemoveFlags` decide which details text is used.
 * Four exact combinations map to dedicated resource texts, and every other combination falls back
 * to a formatted text listing both flag sets in translated form.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels
{
    /// <summary>
    /// Log entry view model for a <see cref="ChangeMeasurementFlagsOperation" />.
    /// </summary>
    internal class ChangeMeasurementFlagsOperationViewModel : OperationBaseViewModel
    {
        #region constructor

        /// <summary>
        /// Create a new instance of the <see cref="ChangeMeasurementFlagsOperationViewModel" /> class.
        /// </summary>
        /// <param name="itemContext">The <see cref="TreeItemViewModel" /> context.</param>
        /// <param name="operationAuditLogEntry">The operation audit log entry.</param>
        /// <param name="changeMeasurementFlagsOperation">The change measurement flags operation</param>
        public ChangeMeasurementFlagsOperationViewModel(DomainItemViewModelContext itemContext,
                                                        OperationAuditLogEntry operationAuditLogEntry,
                                                        ChangeMeasurementFlagsOperation
                                                            changeMeasurementFlagsOperation)
            : base(itemContext, operationAuditLogEntry)
        {
            // The base constructor has already run by the time this guard executes. A null
            // operation therefore throws here, before `GetDetailsText` could dereference it.
            this.changeMeasurementFlagsOperation = changeMeasurementFlagsOperation ??
                                                   throw new ArgumentNullException(nameof(
                                                                                       changeMeasurementFlagsOperation));
        }

        #endregion

        #region methods

        /// <inheritdoc />
        protected override string GetDetailsText()
        {
            // The tests below compare the whole values for equality, not individual bits. For
            // example, adding `DisabledAdjustment` combined with `DisabledReducedMeasurement`
            // matches none of the four cases and drops through to the generic text.
            MeasurementFlags addFlag = changeMeasurementFlagsOperation.AddFlags;
            MeasurementFlags removeFlag = changeMeasurementFlagsOperation.RemoveFlags;

            // Dedicated case: exactly `DisabledAdjustment` is added and nothing is removed. If
            // `RemoveFlags` is anything other than `None`, this case is skipped.
            if (addFlag == MeasurementFlags.DisabledAdjustment && removeFlag == MeasurementFlags.None)
                return Properties.Resources.AuditLog_ChangeMeasurementFlagsOperation_Details_AddFlag_DisabledAdjustment;

            if (removeFlag == MeasurementFlags.DisabledAdjustment && addFlag == MeasurementFlags.None)
                return
                    Properties.Resources.AuditLog_ChangeMeasurementFlagsOperation_Details_RemoveFlag_DisabledAdjustment;

            if (addFlag == MeasurementFlags.None && removeFlag == MeasurementFlags.DisabledReducedMeasurement)
                return
                    Properties.Resources.AuditLog_ChangeMeasurementFlagsOperation_Details_RemoveFlag_DisabledReducedMeasurement;

            if (addFlag == MeasurementFlags.DisabledReducedMeasurement && removeFlag == MeasurementFlags.None)
                return
                    Properties.Resources.AuditLog_ChangeMeasurementFlagsOperation_Details_AddFlag_DisabledReducedMeasurement;

            // Generic path, used for any pair not handled above, including one where both sides
            // are `None`. Each flag set is turned into text by
            // `EnumTranslationProvider.GetFlagsTranslation`.
            string addFlagTranslation = EnumTranslationProvider.GetFlagsTranslation(addFlag);
            string removeFlagTranslation = EnumTranslationProvider.GetFlagsTranslation(removeFlag);
            // The added flags are format argument 0 and the removed flags are argument 1, so the
            // resource string's placeholders must follow that order.
            return string.Format(Properties.Resources.AuditLog_ChangeMeasurementFlagsOperation_Details_AddRemoveMultipleFlags, addFlagTranslation, removeFlagTranslation);
        }

        /// <inheritdoc />
        protected override string GetOperationName()
        {
            // The name is a fixed resource and does not depend on the flags.
            return Properties.Resources.AuditLog_ChangeMeasurementFlagsOperation_Name;
        }

        #endregion

        #region fields

        /// <summary>
        /// Set once in the constructor and never null afterwards; it is read only when the details
        /// text is built.
        /// </summary>
        private readonly ChangeMeasurementFlagsOperation changeMeasurementFlagsOperation;

        #endregion
    }
}
