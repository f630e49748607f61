/*
 * Wraps a TPSInstrumentSetup model so a UI can bind to its setup values: the public constructors
 * store the model in BoxedObject, and each property keeps its own field and raises a change event
 * when the value changes. The two OrientationAzimuthSource values are linked both ways to
 * EnumViewModels that are built only on first read. A setter pushes into the EnumViewModel only
 * once it exists, and the EnumViewModel's PropertyChanged handler copies its value back into the
 * field. The two orientation angles are passed through DoubleWrapConstraint before they are
 * compared and stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model.Constraints;

namespace Alrinor.Sprout.Dom.Windows.Tps
{
    public partial class TPSInstrumentSetupViewModel
    {
        /// <summary>
        /// Chains to the protected constructor first, so both lazy EnumViewModels exist before
        /// BoxedObject is assigned; a null model throws ArgumentNullException.
        /// </summary>
        public TPSInstrumentSetupViewModel(TPSInstrumentSetup boxedObject)
            : this()
        {
            this.BoxedObject = boxedObject ?? throw new ArgumentNullException(nameof(boxedObject));
        }

        /// <summary>
        /// The constructor boxing looks up: it asks for one taking the metadata's bare type, ITPSInstrumentSetup.
        /// </summary>
        public TPSInstrumentSetupViewModel(ITPSInstrumentSetup boxedObject)
            : this((TPSInstrumentSetup)boxedObject)
        {
        }

        /// <summary>
        /// Builds only the lazy holders; no EnumViewModel is created until
        /// SourceOrientationAzimuthSourceViewModel or OrientationAzimuthSourceViewModel is first
        /// read.
        /// </summary>
        protected TPSInstrumentSetupViewModel()
        {
            this.sourceOrientationAzimuthSourceViewModel = new Lazy<EnumViewModel>(this.CreateSourceOrientationAzimuthSourceViewModel);
            this.orientationAzimuthSourceViewModel = new Lazy<EnumViewModel>(this.CreateOrientationAzimuthSourceViewModel);
        }

        /// <summary>
        /// The first read runs CreateOrientationAzimuthSourceViewModel, which starts the
        /// EnumViewModel from the current field value and subscribes the write-back handler.
        /// </summary>
        public EnumViewModel OrientationAzimuthSourceViewModel => this.orientationAzimuthSourceViewModel.Value;

        public OrientationAzimuthSource OrientationAzimuthSource
        {
            get { return this.orientationAzimuthSource; }

            set
            {
                // The field is stored and the event raised even when the value is unchanged; the
                // setter has no equality check.
                this.orientationAzimuthSource = value;
                this.RaisePropertyChangedEvent("OrientationAzimuthSource");
                // When the EnumViewModel has not been created yet, it is left uncreated; once
                // created it reads the field, so it still starts in sync.
                if (!this.orientationAzimuthSourceViewModel.IsValueCreated)
                {
                    return;
                }
                // Keeps an EnumViewModel that already exists in step with a value set through
                // code.
                this.orientationAzimuthSourceViewModel.Value.Value = this.orientationAzimuthSource;
            }
        }

        public double OrientationAzimuth
        {
            get { return this.orientationAzimuth; }

            set
            {
                // value is passed by reference with bounds of -2π and 2π, so the equality check
                // and the stored value both use whatever the constraint leaves in it.
                DoubleWrapConstraint.Ensure(ref value, -2.0 * System.Math.PI, 2.0 * System.Math.PI);
                // object.Equals on boxed doubles treats NaN as equal to NaN, so setting NaN while
                // the field is still at its NaN default raises no event.
                if (Equals(value, this.orientationAzimuth))
                {
                    return;
                }
                this.orientationAzimuth = value;
                this.RaisePropertyChangedEvent("OrientationAzimuth");
            }
        }

        public double DeltaAngleRight
        {
            get { return this.deltaAngleRight; }

            set
            {
                DoubleWrapConstraint.Ensure(ref value, -2.0 * System.Math.PI, 2.0 * System.Math.PI);
                if (Equals(value, this.deltaAngleRight))
                {
                    return;
                }
                this.deltaAngleRight = value;
                this.RaisePropertyChangedEvent("DeltaAngleRight");
            }
        }

        /// <summary>
        /// Unlike the two orientation angles, this value is stored as given, with no wrap
        /// constraint.
        /// </summary>
        public double SdOrientationAzimuth
        {
            get { return this.sdOrientationAzimuth; }

            set
            {
                if (object.Equals(value, this.sdOrientationAzimuth))
                {
                    return;
                }
                this.sdOrientationAzimuth = value;
                this.RaisePropertyChangedEvent("SdOrientationAzimuth");
            }
        }

        public double InstrumentHeight
        {
            get { return this.instrumentHeight; }

            set
            {
                if (Equals(value, this.instrumentHeight))
                {
                    return;
                }
                this.instrumentHeight = value;
                this.RaisePropertyChangedEvent("InstrumentHeight");
            }
        }

        public double CenteringPositionAccuracy
        {
            get { return this.centeringPositionAccuracy; }

            set
            {
                if (Equals(value, this.centeringPositionAccuracy))
                {
                    return;
                }
                this.centeringPositionAccuracy = value;
                this.RaisePropertyChangedEvent("CenteringPositionAccuracy");
            }
        }

        public double CenteringHeightAccuracy
        {
            get { return this.centeringHeightAccuracy; }

            set
            {
                if (Equals(value, this.centeringHeightAccuracy))
                {
                    return;
                }
                this.centeringHeightAccuracy = value;
                this.RaisePropertyChangedEvent("CenteringHeightAccuracy");
            }
        }

        public ITPSInstrumentInfo InstrumentInfo
        {
            get { return this.instrumentInfo; }

            set
            {
                // This is a reference comparison on the interface, so an equal but distinct
                // instance still replaces the field and raises the event.
                if (value == this.instrumentInfo)
                {
                    return;
                }

                this.instrumentInfo = value;
                this.RaisePropertyChangedEvent("InstrumentInfo");
            }
        }

        /// <summary>
        /// Starts at 1; Commit multiplies it by Scale() when ApplyScale is set, so with Scale() =
        /// 1.0002 a value of 1 becomes 1.0002.
        /// </summary>
        public double AppliedHorizontalDistanceScale
        {
            get { return this.appliedHorizontalDistanceScale; }

            set
            {
                if (object.Equals(value, this.appliedHorizontalDistanceScale))
                {
                    return;
                }

                this.appliedHorizontalDistanceScale = value;
                this.RaisePropertyChangedEvent(nameof(this.AppliedHorizontalDistanceScale));
            }
        }

        /// <summary>
        /// This value is stored without any wrap into the ±2π range.
        /// </summary>
        public double SourceOrientationAzimuth
        {
            get { return this.sourceOrientationAzimuth; }

            set
            {
                if (Equals(value, this.sourceOrientationAzimuth))
                {
                    return;
                }

                this.sourceOrientationAzimuth = value;
                this.RaisePropertyChangedEvent(nameof(this.SourceOrientationAzimuth));
            }
        }

        /// <summary>
        /// The first read creates the EnumViewModel from sourceOrientationAzimuthSource and
        /// subscribes UpdateSourceOrientationAzimuthSource.
        /// </summary>
        public EnumViewModel SourceOrientationAzimuthSourceViewModel => this.sourceOrientationAzimuthSourceViewModel.Value;

        public OrientationAzimuthSource SourceOrientationAzimuthSource
        {
            get { return this.sourceOrientationAzimuthSource; }

            set
            {
                // Like OrientationAzimuthSource, this setter stores the value and raises the event
                // even when the value is unchanged.
                this.sourceOrientationAzimuthSource = value;
                this.RaisePropertyChangedEvent(nameof(this.SourceOrientationAzimuthSource));
                if (!this.sourceOrientationAzimuthSourceViewModel.IsValueCreated)
                {
                    return;
                }

                // The EnumViewModel is updated only when it has already been created.
                this.sourceOrientationAzimuthSourceViewModel.Value.Value = this.sourceOrientationAzimuthSource;
            }
        }

        /// <summary>
        /// Gets or sets the current <see cref="ITPSSetupApplication" /> object.
        /// </summary>
        public ITPSSetupApplication SetupApplication
        {
            get { return this.setupApplication; }

            set
            {
                if (value == this.setupApplication)
                {
                    return;
                }

                this.setupApplication = value;
                this.RaisePropertyChangedEvent(nameof(this.SetupApplication));
            }
        }

        /// <summary>
        /// Gets or sets the current <see cref="ITPSSetsOfAnglesApplication" /> object bounded by reference.
        /// </summary>
        public ITPSSetsOfAnglesApplication SetsOfAnglesApplication
        {
            get { return this.setsOfAnglesApplication; }

            set
            {
                if (value == this.setsOfAnglesApplication)
                {
                    return;
                }

                this.setsOfAnglesApplication = value;
                this.RaisePropertyChangedEvent(nameof(this.SetsOfAnglesApplication));
            }
        }

		public List<ITPSMeasureForesightApplication> MeasureForesightApplications
        {
            get { return this.measureForesightApplications; }

            set
            {
                // List does not override Equals, so this compares references: a new list with the
                // same items still counts as a change.
                if (Equals(value, this.measureForesightApplications))
                {
                    return;
                }

                this.measureForesightApplications = value;
                this.RaisePropertyChangedEvent(nameof(this.MeasureForesightApplications));
            }
        }

        /// <summary>
        /// Transformation matrix.
        /// </summary>
		public Matrix4D? Transform
        {
            get { return this.transform; }

            set
            {
                // Boxing a nullable makes null equal to null, so clearing an already empty
                // transform raises nothing.
                if (Equals(value, this.transform))
                {
                    return;
                }

                this.transform = value;
                this.RaisePropertyChangedEvent(nameof(this.Transform));
            }
        }

        #region IEquatable<ITPSInstrumentSetup> implementation

        public bool Equals(ITPSInstrumentSetup other)
        {
            // Equality is decided by the metadata class, which compares this view model against
            // any ITPSInstrumentSetup.
            return TPSInstrumentSetupMetadata.AreEqual(this, other);
        }
        #endregion

        #region ViewModellish creation pattern

        /// <summary>
        /// Runs for every PropertyChanged of the EnumViewModel, whatever property name it carries,
        /// and writes its current Value back into the field without calling the public setter.
        /// </summary>
        private void UpdateOrientationAzimuthSource(object sender, PropertyChangedEventArgs e)
        {
            this.orientationAzimuthSource = (OrientationAzimuthSource)this.orientationAzimuthSourceViewModel.Value.Value;
            this.RaisePropertyChangedEvent("OrientationAzimuthSource");
        }

        private EnumViewModel CreateOrientationAzimuthSourceViewModel()
        {
            // Lazy calls this only once, so the handler is subscribed a single time for each
            // instance.
            var viewModel = new EnumViewModel(typeof(OrientationAzimuthSource), this.orientationAzimuthSource);
            viewModel.PropertyChanged += new PropertyChangedEventHandler(this.UpdateOrientationAzimuthSource);
            return viewModel;
        }

        private void UpdateSourceOrientationAzimuthSource(object sender, PropertyChangedEventArgs e)
        {
            // Mirrors UpdateOrientationAzimuthSource for the source value: it updates the field
            // directly so the setter does not push the value back into the EnumViewModel.
            this.sourceOrientationAzimuthSource = (OrientationAzimuthSource)this.sourceOrientationAzimuthSourceViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.SourceOrientationAzimuthSource));
        }

        private EnumViewModel CreateSourceOrientationAzimuthSourceViewModel()
        {
            // The EnumViewModel starts from the source field as it stands on first access, not at
            // construction.
            var viewModel = new EnumViewModel(typeof(OrientationAzimuthSource), this.sourceOrientationAzimuthSource);
            viewModel.PropertyChanged += new PropertyChangedEventHandler(this.UpdateSourceOrientationAzimuthSource);

            return viewModel;
        }
        #endregion
    }
}
