namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using Caliburn.Micro;
	using global::Alrinor.Sprout.ComponentModel.ViewModels;
	using global::Alrinor.Sprout.Dom.Cogo.Applications;
	using global::Alrinor.Sprout.Model;
	using global::Alrinor.Sprout.Model.Windows;

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(CogoParameterMetadata))]
	public abstract class CogoParameterViewModel : SproutDomainViewModel, ICogoParameter
	{
		private readonly Lazy<EnumViewModel> distanceKindViewModel;
		private CogoDistanceKind distanceKind;

		private bool useArbitraryCoordinateSystem;

		protected CogoParameterViewModel()
		{
			this.distanceKind = CogoDistanceKind.Horizontal;
			this.distanceKindViewModel =
				new Lazy<EnumViewModel>(this.CreateDistanceKindViewModel);
		}

		public EnumViewModel DistanceKindViewModel
		{
			get
			{
				return this.distanceKindViewModel.Value;
			}
		}

		public CogoDistanceKind DistanceKind
		{
			get
			{
				return this.distanceKind;
			}

			set
			{
				this.distanceKind = value;

				this.RaisePropertyChangedEvent("DistanceKindViewModel");

				if (this.distanceKindViewModel.IsValueCreated)
				{
					this.distanceKindViewModel.Value.Value = this.distanceKind;
				}
			}
		}

		public bool UseArbitraryCoordinateSystem
		{
			get
			{
				return this.useArbitraryCoordinateSystem;
			}

			set
			{
				if (Equals(value, this.useArbitraryCoordinateSystem))
				{
					return;
				}

				this.useArbitraryCoordinateSystem = value;

				this.RaisePropertyChangedEvent("UseArbitraryCoordinateSystem");
			}
		}

		public bool Equals(ICogoParameter other)
		{
			return CogoParameterMetadata.AreEqual(this, other);
		}

		private void UpdateDistanceKind(object sender, PropertyChangedEventArgs e)
		{
			this.distanceKind = (CogoDistanceKind)this.distanceKindViewModel.Value.Value;

			this.RaisePropertyChangedEvent("DistanceKindViewModel");
		}

		private EnumViewModel CreateDistanceKindViewModel()
		{
			var viewModel =
				new EnumViewModel(typeof(CogoDistanceKind), this.distanceKind);

			viewModel.PropertyChanged += this.UpdateDistanceKind;

			return viewModel;
		}
	}
}
