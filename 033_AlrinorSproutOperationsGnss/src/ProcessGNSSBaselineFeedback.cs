using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Operations.Gnss
{
    /// <summary>
    /// Stores result and error information releated to the <see cref="ProcessGNSSBaselinesOperation"/>
    /// </summary>
    public sealed class ProcessGNSSBaselineFeedback : Feedback
    {
        #region Fields
        private readonly IGNSSSettings gnssSettings;
        private readonly List<IGNSSAntennaInfo> missingAntennaCalibrations = new List<IGNSSAntennaInfo>();
        private readonly List<IGNSSAntennaInfo> missingAntennas = new List<IGNSSAntennaInfo>();
        #endregion

        #region Constructors
        /// <summary>
        /// Failure result: gnssSettings stays null here, so AntennaCalibrationAgency and
        /// AntennaCalibrationCorrectionKind throw NullReferenceException on feedback built this
        /// way.
        /// </summary>
        internal ProcessGNSSBaselineFeedback(OperationContext operationContext, OperationState operationState, Exception gnssKernelException)
            : base(operationContext, operationState)
        {
            // A null exception throws NullReferenceException here rather than
            // ArgumentNullException.
            ErrorCode = gnssKernelException.HResult;
            ErrorMessage = gnssKernelException.Message;
        }

        internal ProcessGNSSBaselineFeedback(OperationContext operationContext, IGNSSSettings gnssSettings, IEnumerable<IGNSSAntennaInfo> missingAntennas, IEnumerable<IGNSSAntennaInfo> missingAntennaCalibrations)
            : base(operationContext)
        {
            // Required because both antenna calibration properties read through gnssSettings on
            // every call.
            if (gnssSettings == null)
            {
                throw new ArgumentNullException("gnssSettings");
            }

            this.gnssSettings = gnssSettings;

            // A null sequence is treated as empty, so MissingAntennas is never null.
            if (missingAntennas != null)
            {
                // Items are copied now, so later changes to the caller's collection do not alter
                // this feedback.
                this.missingAntennas.AddRange(missingAntennas);
            }
            if (missingAntennaCalibrations != null)
            {
                this.missingAntennaCalibrations.AddRange(missingAntennaCalibrations);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the error code from executing this operation
        /// </summary>
        public int ErrorCode
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the error message from executing this operation
        /// </summary>
        public string ErrorMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the agency that provided the antenna calibrations during processing.
        /// </summary>
        public string AntennaCalibrationAgency
        {
            // Read live from the settings on each call, so it reflects the settings at read time,
            // not necessarily at processing time.
            get { return gnssSettings.ProcessingParameters.AntennaCalibrationAgency; }
        }

        /// <summary>
        /// Returns if the gnss kernel require antenna correction kind during processing.
        /// </summary>
        public AntennaCorrectionKind AntennaCalibrationCorrectionKind
        {
            get { return gnssSettings.ProcessingParameters.AntennaCalibrationCorrectionKind; }
        }

        /// <summary>
        /// Returns the missing antenna information that could not be determined during processing.
        /// </summary>
        public IGNSSAntennaInfo[] MissingAntennas
        {
            // A new array is returned on each call, so callers cannot change the stored list; an
            // empty array means none were missing.
            get { return missingAntennas.ToArray(); }
        }

        /// <summary>
        /// Returns the missing antenna calibrations determined during processing.
        /// </summary>
        public IGNSSAntennaInfo[] MissingAntennaCalibrations
        {
            get { return missingAntennaCalibrations.ToArray(); }
        }
        #endregion
    }
}
