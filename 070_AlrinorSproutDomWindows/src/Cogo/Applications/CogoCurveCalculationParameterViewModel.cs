using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
	/// <summary>
	/// <see cref="CogoCurveCalculationParameter"/> extensions for the view model. 
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Alrinor.Sprout.Model.MetadataType(typeof(Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameterMetadata))]
	public abstract class CogoCurveCalculationParameterViewModel : CogoCalculationParameterViewModel, ICogoCurveCalculationParameter
	{
		private Lazy<EnumViewModel> methodViewModel;
		private CogoCurveCalculationMethod method;
		private ICurve curve;
		private IPoint3 point;
		private double distance;
		private double offset;
		private double deltaAngle;
		private double segmentLength;
		private Lazy<EnumViewModel> curveSegmentationKindViewModel;
		private CogoCurveSegmentationKind curveSegmentationKind;
		private int numberOfSegments;

		/// <summary>
		/// Initializes a new instance of the <see cref="CogoCurveCalculationParameterViewModel"/> class.
		/// </summary>
		protected CogoCurveCalculationParameterViewModel()
		{
			this.method = CogoCurveCalculationMethod.DistanceFromCurve;
			this.distance = double.NaN;
			this.offset = double.NaN;
			this.deltaAngle = double.NaN;
			this.segmentLength = double.NaN;

			this.methodViewModel = new Lazy<EnumViewModel>(this.CreateMethodViewModel);
			this.curveSegmentationKindViewModel = new Lazy<EnumViewModel>(this.CreateCurveSegmentationKindViewModel);
		}

		#region view model wrappers

		/// <summary>
		/// Gets the <see cref="CogoCurveCalculationMethod"/> view model.
		/// </summary>
		/// <value>
		/// The <see cref="CogoCurveCalculationMethod"/> view model.
		/// </value>
		public EnumViewModel MethodViewModel
		{
			get
			{
				return this.methodViewModel.Value;
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets the method.
		/// </summary>
		/// <remarks>
		/// This property changes the class invariant. 
		/// </remarks>
		public CogoCurveCalculationMethod Method
		{
			get
			{
				return this.method;
			}

			set
			{
				this.method = value;
				this.RaisePropertyChangedEvent("Method");
				if (this.methodViewModel.IsValueCreated)
				{
					this.methodViewModel.Value.Value = this.method;
				}
			}
		}

		/// <summary>
		/// Gets or sets the curve.
		/// </summary>
		public ICurve Curve
		{
			get
			{
				return this.curve;
			}

			set
			{
				if (!object.Equals(value, this.curve))
				{
					this.curve = value;
					this.RaisePropertyChangedEvent("Curve");
				}
			}
		}

		/// <summary>
		/// Gets or sets the point.
		/// </summary>
		public IPoint3 Point
		{
			get
			{
				return this.point;
			}

			set
			{
				if (object.Equals(value, this.point))
				{
					return;
				}

				this.point = value;
				this.RaisePropertyChangedEvent("Point");
			}
		}

		/// <summary>
		/// Gets or sets the distance.
		/// </summary>
		public double Distance
		{
			get
			{
				return this.distance;
			}

			set
			{
				if (!object.Equals(value, this.distance))
				{
					this.distance = value;
					this.RaisePropertyChangedEvent("Distance");
				}
			}
		}

		/// <summary>
		/// Gets or sets the offset.
		/// </summary>
		public double Offset
		{
			get
			{
				return this.offset;
			}

			set
			{
				if (!object.Equals(value, this.offset))
				{
					this.offset = value;
					this.RaisePropertyChangedEvent("Offset");
				}
			}
		}

		/// <summary>
		/// Gets or sets the delta angle.
		/// </summary>
		public double DeltaAngle
		{
			get
			{
				return this.deltaAngle;
			}

			set
			{
				if (object.Equals(value, this.deltaAngle))
				{
					return;
				}

				this.deltaAngle = value;
				this.RaisePropertyChangedEvent("DeltaAngle");
			}
		}

		/// <summary>
		/// Gets or sets the segment length.
		/// </summary>
		/// <remarks>
		/// This property changes the class invariant. 
		/// </remarks>
		public double SegmentLength
		{
			get
			{
				return this.segmentLength;
			}

			set
			{
				if (object.Equals(value, this.segmentLength))
				{
					return;
				}

				this.segmentLength = value;
				this.RaisePropertyChangedEvent("SegmentLength");
			}
		}
		#region view model wrappers

		/// <summary>
		/// Gets the <see cref="CogoCurveSegmentationKind"/> view model.
		/// </summary>
		/// <value>
		/// The <see cref="CogoCurveSegmentationKind"/> view model.
		/// </value>
		public EnumViewModel CurveSegmentationKindViewModel
		{
			get
			{
				return this.curveSegmentationKindViewModel.Value;
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets the curve segmentation kind.
		/// </summary>
		/// <remarks>
		/// This property changes the class invariant. 
		/// </remarks>
		public CogoCurveSegmentationKind CurveSegmentationKind
		{
			get
			{
				return this.curveSegmentationKind;
			}

			set
			{
				this.curveSegmentationKind = value;
				this.RaisePropertyChangedEvent("CurveSegmentationKind");
				if (this.curveSegmentationKindViewModel.IsValueCreated)
				{
					this.curveSegmentationKindViewModel.Value.Value = this.curveSegmentationKind;
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of segments.
		/// </summary>
		/// <remarks>
		/// This property changes the class invariant. 
		/// </remarks>
		public int NumberOfSegments
		{
			get
			{
				return this.numberOfSegments;
			}

			set
			{
				if (!object.Equals(value, this.numberOfSegments))
				{
					this.numberOfSegments = value;
					this.RaisePropertyChangedEvent("NumberOfSegments");
				}
			}
		}

		/// <summary>
		/// Checks if this Calculation parameter is equal to another, both regarding value and reference.
		/// </summary>
		/// <param name="other">The calculation parameter to check with. </param>
		/// <returns>Returns true if the values of all corresponding properties are equal, and the underlying boxed object are reference equal.</returns>
		public bool Equals(ICogoCurveCalculationParameter other)
		{
			return CogoCurveCalculationParameterMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Updates the <see cref="Method"/>.
		/// </summary>
		private void UpdateMethod(object sender, PropertyChangedEventArgs e)
		{
			this.method = (CogoCurveCalculationMethod)this.methodViewModel.Value.Value;

			this.RaisePropertyChangedEvent("Method");
		}

		/// <summary>
		/// Creates the <see cref="CogoCurveCalculationMethod"/> view model.
		/// </summary>
		/// <returns>
		/// The <see cref="CogoCurveCalculationMethod"/> view model.
		/// </returns>
		private EnumViewModel CreateMethodViewModel()
		{
			var viewModel = new EnumViewModel(typeof(CogoCurveCalculationMethod), this.method);
			viewModel.PropertyChanged += this.UpdateMethod;

			return viewModel;
		}

		/// <summary>
		/// Updates the <see cref="CurveSegmentationKind"/>.
		/// </summary>
		private void UpdateCurveSegmentationKind(object sender, PropertyChangedEventArgs e)
		{
			this.curveSegmentationKind = (CogoCurveSegmentationKind)this.curveSegmentationKindViewModel.Value.Value;

			this.RaisePropertyChangedEvent("CurveSegmentationKind");
		}

		/// <summary>
		/// Creates the <see cref="CogoCurveSegmentationKind"/> view model.
		/// </summary>
		/// <returns>
		/// The <see cref="CogoCurveSegmentationKind"/> view model.
		/// </returns>
		private EnumViewModel CreateCurveSegmentationKindViewModel()
		{
			var viewModel = new EnumViewModel(typeof(CogoCurveSegmentationKind), this.curveSegmentationKind);
			viewModel.PropertyChanged += this.UpdateCurveSegmentationKind;

			return viewModel;
		}
	}
}
