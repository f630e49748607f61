using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
	/// <summary>
	/// <see cref="CogoArcCalculationParameter"/> extensions for the view model. 
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Alrinor.Sprout.Model.MetadataType(typeof(Alrinor.Sprout.Dom.Cogo.Applications.CogoArcCalculationParameterMetadata))]
	public class CogoArcCalculationParameterViewModel : CogoCurveCalculationParameterViewModel, ICogoArcCalculationParameter
	{
		private Lazy<EnumViewModel> arcConstructionKindViewModel;
		private CogoArcConstructionKind arcConstructionKind;

		/// <summary>
		/// Initializes a new instance of the <see cref="CogoArcCalculationParameterViewModel"/> class.
		/// </summary>
		/// <param name="boxedObject">The calculation parameter instance.</param>
		public CogoArcCalculationParameterViewModel(CogoArcCalculationParameter boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}

			this.BoxedObject = boxedObject;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogoArcCalculationParameterViewModel"/> class.
		/// </summary>
		protected CogoArcCalculationParameterViewModel()
		{
			this.arcConstructionKindViewModel = new Lazy<EnumViewModel>(this.CreateArcConstructionKindViewModel);
		}

		#region view model wrappers

		/// <summary>
		/// Gets the <see cref="CogoArcConstructionKind"/> view model.
		/// </summary>
		/// <value>
		/// The <see cref="CogoArcConstructionKind"/> view model.
		/// </value>
		public EnumViewModel ArcConstructionKindViewModel
		{
			get
			{
				return this.arcConstructionKindViewModel.Value;
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets the arc construction kind.
		/// </summary>
		/// <remarks>
		/// This property changes the class invariant. 
		/// </remarks>
		public CogoArcConstructionKind ArcConstructionKind
		{
			get
			{
				return this.arcConstructionKind;
			}

			set
			{
				this.arcConstructionKind = value;
				this.RaisePropertyChangedEvent("ArcConstructionKind");
				if (this.arcConstructionKindViewModel.IsValueCreated)
				{
					this.arcConstructionKindViewModel.Value.Value = this.arcConstructionKind;
				}
			}
		}

		/// <summary>
		/// Checks if this Calculation parameter is equal to another, both regarding value and reference.
		/// </summary>
		/// <param name="other">The calculation parameter to check with. </param>
		/// <returns>Returns true if the values of all corresponding properties are equal, and the underlying boxed object are reference equal.</returns>
		public bool Equals(ICogoArcCalculationParameter other)
		{
			return CogoArcCalculationParameterMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Updates the <see cref="ArcConstructionKind"/>.
		/// </summary>
		private void UpdateArcConstructionKind(object sender, PropertyChangedEventArgs e)
		{
			this.arcConstructionKind = (CogoArcConstructionKind)this.arcConstructionKindViewModel.Value.Value;

			this.RaisePropertyChangedEvent("ArcConstructionKind");
		}

		/// <summary>
		/// Creates the <see cref="CogoArcConstructionKind"/> view model.
		/// </summary>
		/// <returns>
		/// The <see cref="CogoArcConstructionKind"/> view model.
		/// </returns>
		private EnumViewModel CreateArcConstructionKindViewModel()
		{
			var viewModel = new EnumViewModel(typeof(CogoArcConstructionKind), this.arcConstructionKind);
			viewModel.PropertyChanged += this.UpdateArcConstructionKind;

			return viewModel;
		}
	}
}
