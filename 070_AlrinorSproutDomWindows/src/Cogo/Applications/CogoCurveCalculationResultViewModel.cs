using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Cogo.Applications;

namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications
{
	/// <summary>
	/// <see cref="CogoCurveCalculationResult"/> extensions for the view model. 
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Alrinor.Sprout.Model.MetadataType(typeof(Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationResultMetadata))]
	public class CogoCurveCalculationResultViewModel : CogoPointResultViewModel, ICogoCurveCalculationResult
	{
		private double distanceAlong;
		private double offset;

		/// <summary>
		/// Initializes a new instance of the <see cref="CogoCurveCalculationResultViewModel"/> class.
		/// </summary>
		/// <param name="boxedObject">The result instance.</param>
		public CogoCurveCalculationResultViewModel(CogoCurveCalculationResult boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}

			this.BoxedObject = boxedObject;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogoCurveCalculationResultViewModel"/> class.
		/// </summary>
		protected CogoCurveCalculationResultViewModel()
		{
			this.distanceAlong = double.NaN;
			this.offset = double.NaN;
		}

		/// <summary>
		/// Gets or sets the distance along.
		/// </summary>
		public double DistanceAlong
		{
			get
			{
				return this.distanceAlong;
			}

			set
			{
				if (!object.Equals(value, this.distanceAlong))
				{
					this.distanceAlong = value;
					this.RaisePropertyChangedEvent("DistanceAlong");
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
				if (object.Equals(value, this.offset))
				{
					return;
				}

				this.offset = value;
				this.RaisePropertyChangedEvent("Offset");
			}
		}

		/// <summary>
		/// Checks if this result is equal to another, both regarding value and reference.
		/// </summary>
		/// <param name="other">The result to check with. </param>
		/// <returns>Returns true if the values of all corresponding properties are equal, and the underlying boxed object are reference wise equal.</returns>
		public bool Equals(ICogoCurveCalculationResult other)
		{
			return CogoCurveCalculationResultMetadata.AreEqual(this, other);
		}
	}
}
