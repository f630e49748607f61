using System;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(ControlPointPairMetadata))]
	public class ControlPointPairViewModel : SproutDomainViewModel, IControlPointPair, System.IEquatable<IControlPointPair>
	{
		public ControlPointPairViewModel(ControlPointPair boxedObject) : this()
		{
			if (boxedObject == null)
				throw new System.ArgumentNullException(@"boxedObject");
			this.BoxedObject = boxedObject;
		}
		
		protected ControlPointPairViewModel() : base()
		{
			this.controlPointUsageViewModel = new Lazy<EnumViewModel>(this.CreateControlPointUsageViewModel);
		}
		
		public IControlPoint SourcePoint
		{
			get
			{
				return this.sourcePoint;
			}
			set
			{
				if (value == this.sourcePoint)
					return;
				this.sourcePoint = value;
				this.RaisePropertyChangedEvent("SourcePoint");
				
			}
		}
		private IControlPoint sourcePoint;
		
		public IControlPoint DestinationPoint
		{
			get
			{
				return this.destinationPoint;
			}
			set
			{
				if (value == this.destinationPoint)
					return;
				this.destinationPoint = value;
				this.RaisePropertyChangedEvent("DestinationPoint");
				
			}
		}
		private IControlPoint destinationPoint;
		
		/// <summary>Gets the view model for <see cref="ControlPointUsage"/> in the correct enum type.</summary>
		public EnumViewModel ControlPointUsageViewModel {
			get { return this.controlPointUsageViewModel.Value; }
		}
		private Lazy<EnumViewModel> controlPointUsageViewModel;
		
		public ControlPointUsage ControlPointUsage
		{
			get
			{
				return this.controlPointUsage;
			}
			set
			{
				this.controlPointUsage = value;
				this.RaisePropertyChangedEvent("ControlPointUsage");
				if (this.controlPointUsageViewModel.IsValueCreated)
					this.controlPointUsageViewModel.Value.Value = controlPointUsage;
			}
		}
		private ControlPointUsage controlPointUsage;
		
		public Vector3D DestinationResidual
		{
			get
			{
				return this.destinationResidual;
			}
			set
			{
				if (Object.Equals(value, this.destinationResidual))
					return;
				this.destinationResidual = value;
				this.RaisePropertyChangedEvent("DestinationResidual");
				
			}
		}
		private Vector3D destinationResidual;
		
		public bool Equals(IControlPointPair other)
		{
			return ControlPointPairMetadata.AreEqual(this, other);
		}
		
		private void UpdateControlPointUsage(object sender, PropertyChangedEventArgs e)
		{
			this.controlPointUsage = (ControlPointUsage)this.controlPointUsageViewModel.Value.Value;
			this.RaisePropertyChangedEvent("ControlPointUsage");
		}
		
		
		private EnumViewModel CreateControlPointUsageViewModel()
		{
			var result = new EnumViewModel(typeof(ControlPointUsage), this.controlPointUsage);
			result.PropertyChanged += UpdateControlPointUsage;
			return result;
		}
		
	}
}
