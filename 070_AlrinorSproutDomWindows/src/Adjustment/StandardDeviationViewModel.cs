using System;
using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    /// <content>
    /// This part contains the constructors and fields of the partial class.
    /// </content>
    public partial class StandardDeviationViewModel
    {
        /// <summary>
        /// The TPS standard deviation usage view model.
        /// </summary>
        private Lazy<EnumViewModel> tPSStandardDeviationUsageViewModel;

        /// <summary>
        /// The <see cref="StandardDeviationUsage"/> that is used for TPS Measurements.
        /// </summary>
        private StandardDeviationUsage tPSStandardDeviationUsage;

        /// <summary>
        /// The GNSS standard deviation usage view model.
        /// </summary>
        private Lazy<EnumViewModel> gNSSStandardDeviationUsageViewModel;

        /// <summary>
        /// The <see cref="StandardDeviationUsage"/> that is used for GNSS Measurements.
        /// </summary>
        private StandardDeviationUsage gNSSStandardDeviationUsage;

        /// <summary>
        /// The Level standard deviation usage view model.
        /// </summary>
        private Lazy<EnumViewModel> levelStandardDeviationUsageViewModel;

        /// <summary>
        /// The <see cref="StandardDeviationUsage"/> that is used for Level Measurements.
        /// </summary>
        private StandardDeviationUsage levelStandardDeviationUsage;

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardDeviationViewModel"/> class.
        /// </summary>
        protected StandardDeviationViewModel()
        {
            // Field defaults for a new settings object; they bypass the setters, so no change
            // notification is raised during construction. This value is 5 times
            // 4.84813681109536e-06, the radians in one arc second, so the default direction
            // deviation is 5 arc seconds.
            this.absoluteStandardDeviationDirection = 2.42406840554768e-05;
            // Distance deviations are in the same length unit as the coordinates; 0.0100 gives 10
            // mm when that unit is metres.
            this.absoluteStandardDeviationDistance = 0.0100;
            // Ten times the radians in one arc second, so the default zenith-angle deviation is 10
            // arc seconds. Angles are held in radians, never in degrees or gon.
            this.absoluteStandardDeviationZenithAngle = 4.84813681109536e-05;
            this.absoluteStandardDeviationGNSSBaseline = 0.0050000000;
            // The relative distance and levelling deviations and all three usage fields are not
            // set here and keep the C# defaults of 0 and the first enum member.
            this.relativeStandardDeviationGNSSBaseline = 1;
            // The enum view models are built lazily so the binding object only exists once the
            // screen asks for it. Until then the usage setters skip pushing the value into it.
            this.tPSStandardDeviationUsageViewModel =
                new Lazy<EnumViewModel>(this.CreateTPSStandardDeviationUsageViewModel);
            this.gNSSStandardDeviationUsageViewModel =
                new Lazy<EnumViewModel>(this.CreateGNSSStandardDeviationUsageViewModel);
            this.levelStandardDeviationUsageViewModel =
                new Lazy<EnumViewModel>(this.CreateLevelStandardDeviationUsageViewModel);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardDeviationViewModel"/> class 
        /// using the specified <see cref="StandardDeviation"/> instance.
        /// </summary>
        /// <param name="boxedObject">The <see cref="StandardDeviation"/> instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "boxedObject", Justification = "Value needs to be checked here!")]
        public StandardDeviationViewModel(StandardDeviation boxedObject)
            : this()
        {
            // Checked after the chained constructor has already set the defaults, so a null
            // argument throws before BoxedObject is ever assigned.
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            // Only the reference is kept here; the deviation fields above still hold the defaults
            // rather than values read from this instance.
            this.BoxedObject = boxedObject;
        }
    }
}
