using System;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using System.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(Approx1DMetadata))]
	public class Approx1DViewModel : TransformationParamViewModel, IApprox1D, System.IEquatable<IApprox1D>
	{
		public Approx1DViewModel(Approx1D boxedObject) : this()
		{
			if (boxedObject == null)
				throw new System.ArgumentNullException(@"boxedObject");
			this.BoxedObject = boxedObject;
		}
		
		protected Approx1DViewModel() : base()
		{
			this.standardDeviationBarycentre = Vector2D.NaN;
			this.standardDeviationA = Double.NaN;
			this.standardDeviationB = Double.NaN;
			this.standardDeviationC = Double.NaN;
			
			this.heightKindViewModel = new Lazy<EnumViewModel>(this.CreateHeightKindViewModel);
		}
		
		/// <summary>Gets the view model for <see cref="HeightKind"/> in the correct enum type.</summary>
		public EnumViewModel HeightKindViewModel {
			get { return this.heightKindViewModel.Value; }
		}
		private Lazy<EnumViewModel> heightKindViewModel;
		
		public HeightKind HeightKind
		{
			get
			{
				return this.heightKind;
			}
			set
			{
				this.heightKind = value;
				this.RaisePropertyChangedEvent("HeightKind");
				if (this.heightKindViewModel.IsValueCreated)
					this.heightKindViewModel.Value.Value = heightKind;
			}
		}
		private HeightKind heightKind;
		
		public Vector2D Barycentre
		{
			get
			{
				return this.barycentre;
			}
			set
			{
				if (Object.Equals(value, this.barycentre))
					return;
				this.barycentre = value;
				this.RaisePropertyChangedEvent("Barycentre");
				
			}
		}
		private Vector2D barycentre;
		
		public double A
		{
			get
			{
				return this.a;
			}
			set
			{
				if (Object.Equals(value, this.a))
					return;
				this.a = value;
				this.RaisePropertyChangedEvent("A");
				
			}
		}
		private double a;
		
		public double B
		{
			get
			{
				return this.b;
			}
			set
			{
				if (Object.Equals(value, this.b))
					return;
				this.b = value;
				this.RaisePropertyChangedEvent("B");
				
			}
		}
		private double b;
		
		public double C
		{
			get
			{
				return this.c;
			}
			set
			{
				if (Object.Equals(value, this.c))
					return;
				this.c = value;
				this.RaisePropertyChangedEvent("C");
				
			}
		}
		private double c;
		
		public Vector2D StandardDeviationBarycentre
		{
			get
			{
				return this.standardDeviationBarycentre;
			}
			set
			{
				if (Object.Equals(value, this.standardDeviationBarycentre))
					return;
				this.standardDeviationBarycentre = value;
				this.RaisePropertyChangedEvent("StandardDeviationBarycentre");
				
			}
		}
		private Vector2D standardDeviationBarycentre;
		
		public double StandardDeviationA
		{
			get
			{
				return this.standardDeviationA;
			}
			set
			{
				if (Object.Equals(value, this.standardDeviationA))
					return;
				this.standardDeviationA = value;
				this.RaisePropertyChangedEvent("StandardDeviationA");
				
			}
		}
		private double standardDeviationA;
		
		public double StandardDeviationB
		{
			get
			{
				return this.standardDeviationB;
			}
			set
			{
				if (Object.Equals(value, this.standardDeviationB))
					return;
				this.standardDeviationB = value;
				this.RaisePropertyChangedEvent("StandardDeviationB");
				
			}
		}
		private double standardDeviationB;
		
		public double StandardDeviationC
		{
			get
			{
				return this.standardDeviationC;
			}
			set
			{
				if (Object.Equals(value, this.standardDeviationC))
					return;
				this.standardDeviationC = value;
				this.RaisePropertyChangedEvent("StandardDeviationC");
				
			}
		}
		private double standardDeviationC;
		
		public bool Equals(IApprox1D other)
		{
			return Approx1DMetadata.AreEqual(this, other);
		}
		
		private void UpdateHeightKind(object sender, PropertyChangedEventArgs e)
		{
			this.heightKind = (HeightKind)this.heightKindViewModel.Value.Value;
			this.RaisePropertyChangedEvent("HeightKind");
		}
		
		
		private EnumViewModel CreateHeightKindViewModel()
		{
			var result = new EnumViewModel(typeof(HeightKind), this.heightKind);
			result.PropertyChanged += UpdateHeightKind;
			return result;
		}
		
		// -------------------------------------------------------------------
		// Convenience properties.
		// -------------------------------------------------------------------
		
		public double BarycentreX
		{
			// Leave setter modifiable.
			get { return this.Barycentre.X; }
			set
			{
				this.barycentre.X = value;
			}
		}
		public double BarycentreY
		{
			// Leave setter modifiable.
			get { return this.barycentre.Y; }
			set
			{
				this.barycentre.Y = value;
			}
		}
		public double StandardDeviationBarycentreX
		{
			get { return this.standardDeviationBarycentre.X; }
		}
		public double StandardDeviationBarycentreY
		{
			get { return this.standardDeviationBarycentre.Y; }
		}
		
	}
}
