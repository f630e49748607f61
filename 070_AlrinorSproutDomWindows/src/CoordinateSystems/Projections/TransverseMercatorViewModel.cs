namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Linq.Expressions;

	using Alrinor.Sprout.ComponentModel.Validation;
	using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
	using Alrinor.Sprout.Model;

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(TransverseMercatorMetadata))]
	public class TransverseMercatorViewModel : ProjectionParamViewModel, IValidationRuleProvider, ITransverseMercator, IMetadataProvider, IEquatable<ITransverseMercator>
	{
		private double falseE;
		private double falseN;
		private double phi0;
		private double lambda0;
		private double scale;
		private double zoneWidth;

		IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
		{
			{
				var me = this;
				yield return ValidationRuleContainer.NotNaN(me, () => me.FalseE);
				yield return ValidationRuleContainer.NotNaN(me, () => me.FalseN);
				yield return ValidationRuleContainer.NotNaN(me, () => me.Lambda0);
				yield return ValidationRuleContainer.NotNaN(me, () => me.Phi0);
				yield return ValidationRuleContainer.NotNaN(me, () => me.ZoneWidth);
				yield return ValidationRuleContainer.NotNaN(me, () => me.Scale);
			}
		}

		public TransverseMercatorViewModel(TransverseMercator boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}

			this.BoxedObject = boxedObject;
		}

		protected TransverseMercatorViewModel()
		{
		}

		public double FalseE
		{
			get
			{
				return this.falseE;
			}

			set
			{
				if (Equals(value, this.falseE))
				{
					return;
				}

				this.falseE = value;
				this.RaisePropertyChangedEvent(() => this.FalseE);
			}
		}

		public double FalseN
		{
			get
			{
				return this.falseN;
			}

			set
			{
				if (Equals(value, this.falseN))
				{
					return;
				}

				this.falseN = value;
				this.RaisePropertyChangedEvent(() => this.FalseN);
			}
		}

		public double Phi0
		{
			get
			{
				return this.phi0;
			}

			set
			{
				if (Equals(value, this.phi0))
				{
					return;
				}

				this.phi0 = value;
				this.RaisePropertyChangedEvent(() => this.Phi0);
			}
		}

		public double Lambda0
		{
			get
			{
				return this.lambda0;
			}

			set
			{
				if (Equals(value, this.lambda0))
				{
					return;
				}

				this.lambda0 = value;
				this.RaisePropertyChangedEvent(() => this.Lambda0);
			}
		}

		public double Scale
		{
			get
			{
				return this.scale;
			}

			set
			{
				if (object.Equals(value, this.scale))
				{
					return;
				}

				this.scale = value;
				this.RaisePropertyChangedEvent(() => this.Scale);
			}
		}

		public double ZoneWidth
		{
			get
			{
				return this.zoneWidth;
			}

			set
			{
				if (Equals(value, this.zoneWidth))
				{
					return;
				}

				this.zoneWidth = value;
				this.RaisePropertyChangedEvent(() => this.ZoneWidth);
			}
		}

		public bool Equals(ITransverseMercator other)
		{
			return TransverseMercatorMetadata.AreEqual(this, other);
		}
	}
}
