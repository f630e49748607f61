using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Windows.Analysis;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Adjustment;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
	#region P == boxedObject == M

	/// <summary>
	/// Represents a wrapper around the model <see cref="SuspiciousObservation" />.
	/// </summary>
	[MetadataType(typeof(SuspiciousObservationMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class SuspiciousObservationViewModel : SproutDomainViewModel, ISuspiciousObservation
	{
	    #region fields
		private readonly Lazy <EnumViewModel> preAnalysisKindViewModel;
		private PreAnalysisKind preAnalysisKind;
		private string sourcePointId;
		private string targetPointId;
		private readonly Lazy <EnumViewModel> observationKindViewModel;
		private ObservationKind observationKind;
		private double reading;
		private double reduced;
		private double error;
		private double factor;
		private string wTestRejected;
		private bool isErrorHighlyProbable;
		private IMeasurement measurement;
	    #endregion

		#region constructors
		/// <summary>
		/// Initializes a SuspiciousObservationViewModel with a present instance of type SuspiciousObservation.
		/// </summary>
		/// <param name="boxedObject">The present instance of the type that will be represented by a SuspiciousObservationViewModel</param>
		public SuspiciousObservationViewModel (SuspiciousObservation boxedObject)
            : this()
		{
			if (boxedObject == null) throw new ArgumentNullException ("boxedObject");
            BoxedObject = boxedObject;
		}

        /// <summary>
        /// Initializes a SuspiciousObservationViewModel as a <see cref="SproutDomainViewModel"/>.
        /// </summary>
		protected SuspiciousObservationViewModel ()
		{
				reading = double.NaN;
				reduced = double.NaN;
				error = double.NaN;
				factor = double.NaN;
            this.preAnalysisKindViewModel = new Lazy<EnumViewModel> (this.CreatePreAnalysisKindViewModel);
			this.observationKindViewModel = new Lazy<EnumViewModel> (this.CreateObservationKindViewModel);
		}
		#endregion
		#region properties

		/// <summary>
		/// Gets PreAnalysisKindViewModel.
		/// </summary>
		public EnumViewModel PreAnalysisKindViewModel
		{
            get { return this.preAnalysisKindViewModel.Value; }
		}
		/// <summary>
		/// Gets or sets PreAnalysisKind.
		/// </summary>
		public PreAnalysisKind PreAnalysisKind
		{
			get { return this.preAnalysisKind; }
			set
            {
                this.preAnalysisKind = value;
				RaisePropertyChangedEvent (nameof (this.PreAnalysisKind));
                if (this.preAnalysisKindViewModel.IsValueCreated)
                    this.preAnalysisKindViewModel.Value.Value = this.preAnalysisKind;
            }
		}
		/// <summary>
		/// Gets or sets SourcePointId.
		/// </summary>
		public string SourcePointId
		{
			get { return this.sourcePointId; }
			set
            {
                if (Equals (value, this.sourcePointId))
                    return;
                this.sourcePointId = value;
				RaisePropertyChangedEvent (nameof (this.SourcePointId));
            }
		}
		/// <summary>
		/// Gets or sets TargetPointId.
		/// </summary>
		public string TargetPointId
		{
			get { return this.targetPointId; }
			set
            {
                if (Equals (value, this.targetPointId))
                    return;
                this.targetPointId = value;
				RaisePropertyChangedEvent (nameof (this.TargetPointId));
            }
		}
		/// <summary>
		/// Gets ObservationKindViewModel.
		/// </summary>
		public EnumViewModel ObservationKindViewModel
		{
            get { return this.observationKindViewModel.Value; }
		}
		/// <summary>
		/// Gets or sets ObservationKind.
		/// </summary>
		public ObservationKind ObservationKind
		{
			get { return this.observationKind; }
			set
            {
                this.observationKind = value;
				RaisePropertyChangedEvent (nameof (this.ObservationKind));
                if (this.observationKindViewModel.IsValueCreated)
                    this.observationKindViewModel.Value.Value = this.observationKind;
            }
		}
		/// <summary>
		/// Gets or sets Reading.
		/// </summary>
		public double Reading
		{
			get { return this.reading; }
			set
            {
                if (Equals (value, this.reading))
                    return;
                this.reading = value;
				RaisePropertyChangedEvent (nameof (this.Reading));
            }
		}
		/// <summary>
		/// Gets or sets Reduced.
		/// </summary>
		public double Reduced
		{
			get { return this.reduced; }
			set
            {
                if (Equals (value, this.reduced))
                    return;
                this.reduced = value;
				RaisePropertyChangedEvent (nameof (this.Reduced));
            }
		}
		/// <summary>
		/// Gets or sets Error.
		/// </summary>
		public double Error
		{
			get { return this.error; }
			set
            {
                if (Equals (value, this.error))
                    return;
                this.error = value;
				RaisePropertyChangedEvent (nameof (this.Error));
            }
		}
		/// <summary>
		/// Gets or sets Factor.
		/// </summary>
		public double Factor
		{
			get { return this.factor; }
			set
            {
                if (Equals (value, this.factor))
                    return;
                this.factor = value;
				RaisePropertyChangedEvent (nameof (this.Factor));
            }
		}
		/// <summary>
		/// Gets or sets WTestRejected.
		/// </summary>
		public string WTestRejected
		{
			get { return this.wTestRejected; }
			set
            {
                if (Equals (value, this.wTestRejected))
                    return;
                this.wTestRejected = value;
				RaisePropertyChangedEvent (nameof (this.WTestRejected));
            }
		}
		/// <summary>
		/// Gets or sets IsErrorHighlyProbable.
		/// </summary>
		public bool IsErrorHighlyProbable
		{
			get { return this.isErrorHighlyProbable; }
			set
            {
                if (Equals (value, this.isErrorHighlyProbable))
                    return;
                this.isErrorHighlyProbable = value;
				RaisePropertyChangedEvent (nameof (this.IsErrorHighlyProbable));
            }
		}
		/// <summary>
		/// Gets or sets Measurement.
		/// </summary>
		public IMeasurement Measurement
		{
			get { return this.measurement; }
			set
            {
                if (ReferenceEquals (value, this.measurement))
                    return;
                this.measurement = value;
				RaisePropertyChangedEvent (nameof (this.Measurement));
            }
		}
		#endregion

		#region methods
		/// <summary>
		/// Indicates whether the current object is equal to the specified ISuspiciousObservation.
		/// </summary>
		/// <param name="other">A ISuspiciousObservation to compare to.</param>
        public bool Equals (ISuspiciousObservation other)
		{
			return SuspiciousObservationMetadata.AreEqual (this, other);
		}

		private void UpdatePreAnalysisKind (object sender, PropertyChangedEventArgs e)
		{
            this.preAnalysisKind = (PreAnalysisKind) this.preAnalysisKindViewModel.Value.Value;
			RaisePropertyChangedEvent (nameof (this.PreAnalysisKind));
		}

		private EnumViewModel CreatePreAnalysisKindViewModel()
		{
            EnumViewModel viewModel = new EnumViewModel (typeof (PreAnalysisKind), this.preAnalysisKind);
			viewModel.PropertyChanged += this.UpdatePreAnalysisKind;
			return viewModel;
		}

		private void UpdateObservationKind (object sender, PropertyChangedEventArgs e)
		{
            this.observationKind = (ObservationKind) this.observationKindViewModel.Value.Value;
			RaisePropertyChangedEvent (nameof (this.ObservationKind));
		}

		private EnumViewModel CreateObservationKindViewModel()
		{
            EnumViewModel viewModel = new EnumViewModel (typeof (ObservationKind), this.observationKind);
			viewModel.PropertyChanged += this.UpdateObservationKind;
			return viewModel;
		}
		#endregion
    }

	#endregion P == boxedObject == M
}
