using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

#pragma warning disable 108 //hides inherited member(s)
#pragma warning disable 114 //hides inherited member(s)
#pragma warning disable 162 //unreachable statement(s)


namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
	/// <summary>
	/// Represents the view model for the <see cref="ILambert2"/> interface.
	/// </summary>
	[MetadataType(typeof(Lambert2Metadata))]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class Lambert2ViewModel : ProjectionParamViewModel, ILambert2, IMetadataProvider, IEquatable<ILambert2>, IValidationRuleProvider
	{
		#region implementation of IValidationRuleProvider


		IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
		{
			var thisInstance = this;
			yield return ValidationRuleContainer.NotNaN(thisInstance, () => thisInstance.FalseE);
			yield return ValidationRuleContainer.NotNaN(thisInstance, () => thisInstance.FalseN);
			yield return ValidationRuleContainer.NotNaN(thisInstance, () => thisInstance.Lambda0);
			yield return ValidationRuleContainer.NotNaN(thisInstance, () => thisInstance.Phi0);
			yield return ValidationRuleContainer.NotNaN(thisInstance, () => thisInstance.Phi1);
			yield return ValidationRuleContainer.NotNaN(thisInstance, () => thisInstance.Phi2);
		}

		#endregion



		public Lambert2ViewModel(Lambert2 boxedObject)
			: this()
		{
			if(boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}

			BoxedObject = boxedObject;
		}


		protected Lambert2ViewModel()
		{
		}

		#region Implementation of ILambert2

		private double falseE;

		/// <summary>
		/// False E; grid origin easting [m]
		/// </summary>
		public double FalseE
		{
			get { return falseE; }
			set
			{
				if(Equals(value, falseE))
					return;

				falseE = value;
				RaisePropertyChangedEvent("FalseE");
			}
		}


		private double falseN;

		/// <summary>
		/// False N; grid origin northing [m]
		/// </summary>
		public double FalseN
		{
			get { return falseN; }
			set
			{
				if(Equals(value, falseN))
					return;

				falseN = value;
				RaisePropertyChangedEvent("FalseN");
			}
		}


		private double phi0;

		public double Phi0
		{
			get { return phi0; }
			set
			{
				if(Equals(value, phi0))
					return;

				phi0 = value;
				RaisePropertyChangedEvent("Phi0");
			}
		}


		private double phi1;

		public double Phi1
		{
			get { return phi1; }
			set
			{
				if(Equals(value, phi1))
					return;

				phi1 = value;
				RaisePropertyChangedEvent("Phi1");
			}
		}


		private double phi2;

		public double Phi2
		{
			get { return phi2; }
			set
			{
				if(Equals(value, phi2))
					return;

				phi2 = value;
				RaisePropertyChangedEvent("Phi2");
			}
		}


		private double lambda0;

		public double Lambda0
		{
			get { return lambda0; }
			set
			{
				if(Equals(value, lambda0))
					return;

				lambda0 = value;
				RaisePropertyChangedEvent("Lambda0");
			}
		}


		public bool Equals(ILambert2 other)
		{
			return Lambert2Metadata.AreEqual(this, other);
		}

		#endregion
	}
} // namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
