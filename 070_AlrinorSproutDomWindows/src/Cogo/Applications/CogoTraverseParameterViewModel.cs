namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using global::Alrinor.Sprout.Geometry.Contracts;
	using Caliburn.Micro;
	using global::Alrinor.Sprout.ComponentModel.ViewModels;
	using global::Alrinor.Sprout.Dom.Cogo.Applications;
	using global::Alrinor.Sprout.Model;
	using global::Alrinor.Sprout.Model.Windows;

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(CogoTraverseParameterMetadata))]
	public partial class CogoTraverseParameterViewModel : CogoCalculationParameterViewModel, ICogoTraverseParameter
	{
		private readonly Lazy<EnumViewModel> methodViewModel;
		private CogoTraverseMethod method;
		private IPoint3 point;
		private IPoint3 backsightPoint;
		private double angle;
		private double distance;
		private double offset;

		protected CogoTraverseParameterViewModel()
		{
			this.methodViewModel = new Lazy<EnumViewModel>(this.CreateMethodViewModel);
		}

		public CogoTraverseParameterViewModel(CogoTraverseParameter boxedObject) : this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}

			this.BoxedObject = boxedObject;
		}

		public EnumViewModel MethodViewModel
		{
			get
			{
				return this.methodViewModel.Value;
			}
		}

		public CogoTraverseMethod Method
		{
			get
			{
				return this.method;
			}

			set
			{
				this.method = value;

				this.RaisePropertyChangedEvent("MethodViewModel");

				if (this.methodViewModel.IsValueCreated)
				{
					this.methodViewModel.Value.Value = this.method;
				}
			}
		}

		public IPoint3 Point
		{
			get
			{
				return this.point;
			}

			set
			{
				if (Equals(value, this.point))
				{
					return;
				}

				this.point = value;

				this.RaisePropertyChangedEvent("Point");
			}
		}

		public IPoint3 BacksightPoint
		{
			get
			{
				return this.backsightPoint;
			}

			set
			{
				if (Equals(value, this.backsightPoint))
				{
					return;
				}

				this.backsightPoint = value;

				this.RaisePropertyChangedEvent("BacksightPoint");
			}
		}

		public double Angle
		{
			get
			{
				return this.angle;
			}

			set
			{
				if (Equals(value, this.angle))
				{
					return;
				}

				this.angle = value;

				this.RaisePropertyChangedEvent("Angle");
			}
		}

		public double Distance
		{
			get
			{
				return this.distance;
			}

			set
			{
				if (Equals(value, this.distance))
				{
					return;
				}

				this.distance = value;

				this.RaisePropertyChangedEvent("Distance");
			}
		}

		public double Offset
		{
			get
			{
				return this.offset;
			}

			set
			{
				if (Equals(value, this.offset))
				{
					return;
				}

				this.offset = value;

				this.RaisePropertyChangedEvent("Offset");
			}
		}

		public bool Equals(ICogoTraverseParameter other)
		{
			return CogoTraverseParameterMetadata.AreEqual(this, other);
		}

		private void UpdateMethod(object sender, PropertyChangedEventArgs e)
		{
			this.method =
				(CogoTraverseMethod)this.methodViewModel.Value.Value;

			this.RaisePropertyChangedEvent("MethodViewModel");
		}

		private EnumViewModel CreateMethodViewModel()
		{
			var viewModel =
				new EnumViewModel(typeof(CogoTraverseMethod), this.method);

			viewModel.PropertyChanged += this.UpdateMethod;

			return viewModel;
		}
	}
}
