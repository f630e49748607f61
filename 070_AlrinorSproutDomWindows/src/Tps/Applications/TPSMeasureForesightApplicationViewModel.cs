	using System.Collections.Generic;
	using Alrinor.Sprout.Dom.Tps.Applications;
namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Tps.Applications.TPSMeasureForesightApplicationMetadata))]
	public class TPSMeasureForesightApplicationViewModel : Alrinor.Sprout.Dom.Windows.ApplicationViewModel, Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightApplication, Alrinor.Sprout.Dom.IApplication, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.IApplication>, System.IEquatable<Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightApplication>
	{
		Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightTarget currentForesight;
		string name;
		double sdAvgHorizontalAngle;
		double sdAvgVerticalAngle;
		double sdAvgSlopeDistance;
		double sdAvgHorizontalDistance;
		double sdAvgVerticalDistance;
		double sdHorizontalAngle;
		double sdVerticalAngle;
		double sdSlopeDistance;
		double sdHorizontalDistance;
		double sdVerticalDistance;
		double reducedOrientation;
		Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightParameter parameter;
		List<Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesight> sets;
		Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightTarget backsight;
		List<Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightTarget> foresights;
		public string BacksightPointId => Backsight.PointId();
		public Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightTarget CurrentForesight
		{
			get
			{
				if (currentForesight == null && Foresights.Count > 0)
				{
					currentForesight = Foresights[0];
				}
				return currentForesight;
			}
			set
			{
				if (currentForesight == value) return;
				currentForesight = value;
				RaisePropertyChangedEvent(@"CurrentForesight");
			}
		}
		public int ForesightsCount => foresights.Count;

		public Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup TPSInstrumentSetup => this.Setup();

		/// <summary>
		/// Initializes a new instance of the <see cref="TPSMeasureForesightApplicationViewModel"/> view model class with given <see cref="TPSMeasureForesightApplication"/> object.
		/// </summary>
		/// <param name="boxedObject">The boxed object.</param>
		public TPSMeasureForesightApplicationViewModel(Alrinor.Sprout.Dom.Tps.Applications.TPSMeasureForesightApplication boxedObject)
			: this()
		{
			if (boxedObject == null) throw new System.ArgumentNullException(@"boxedObject");
			BoxedObject = boxedObject;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TPSMeasureForesightApplicationViewModel"/> class.
		/// </summary>
		protected TPSMeasureForesightApplicationViewModel()
			: base()
		{
			// initialize back fields
			this.sdAvgHorizontalAngle = double.NaN;
			this.sdAvgVerticalAngle = double.NaN;
			this.sdAvgSlopeDistance = double.NaN;
			this.sdAvgHorizontalDistance = double.NaN;
			this.sdAvgVerticalDistance = double.NaN;
			this.sdHorizontalAngle = double.NaN;
			this.sdVerticalAngle = double.NaN;
			this.sdSlopeDistance = double.NaN;
			this.sdHorizontalDistance = double.NaN;
			this.sdVerticalDistance = double.NaN;
			this.reducedOrientation = double.NaN;
			this.sets = new List<Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesight>();
			this.foresights = new List<Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightTarget>();
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				if (Equals(value, name))
					return;
				name = value;
				RaisePropertyChangedEvent(@"Name");
			}
		}
		public double SdAvgHorizontalAngle
		{
			get
			{
				return sdAvgHorizontalAngle;
			}
			set
			{
				if (Equals(value, sdAvgHorizontalAngle))
					return;
				sdAvgHorizontalAngle = value;
				RaisePropertyChangedEvent(@"SdAvgHorizontalAngle");
			}
		}
		public double SdAvgVerticalAngle
		{
			get
			{
				return sdAvgVerticalAngle;
			}
			set
			{
				if (Equals(value, sdAvgVerticalAngle))
					return;
				sdAvgVerticalAngle = value;
				RaisePropertyChangedEvent(@"SdAvgVerticalAngle");
			}
		}
		public double SdAvgSlopeDistance
		{
			get
			{
				return sdAvgSlopeDistance;
			}
			set
			{
				if (Equals(value, sdAvgSlopeDistance))
					return;
				sdAvgSlopeDistance = value;
				RaisePropertyChangedEvent(@"SdAvgSlopeDistance");
			}
		}
		public double SdAvgHorizontalDistance
		{
			get
			{
				return sdAvgHorizontalDistance;
			}
			set
			{
				if (Equals(value, sdAvgHorizontalDistance))
					return;
				sdAvgHorizontalDistance = value;
				RaisePropertyChangedEvent(@"SdAvgHorizontalDistance");
			}
		}
		public double SdAvgVerticalDistance
		{
			get
			{
				return sdAvgVerticalDistance;
			}
			set
			{
				if (Equals(value, sdAvgVerticalDistance))
					return;
				sdAvgVerticalDistance = value;
				RaisePropertyChangedEvent(@"SdAvgVerticalDistance");
			}
		}
		public double SdHorizontalAngle
		{
			get
			{
				return sdHorizontalAngle;
			}
			set
			{
				if (Equals(value, sdHorizontalAngle))
					return;
				sdHorizontalAngle = value;
				RaisePropertyChangedEvent(@"SdHorizontalAngle");
			}
		}
		public double SdVerticalAngle
		{
			get
			{
				return sdVerticalAngle;
			}
			set
			{
				if (Equals(value, sdVerticalAngle))
					return;
				sdVerticalAngle = value;
				RaisePropertyChangedEvent(@"SdVerticalAngle");
			}
		}
		public double SdSlopeDistance
		{
			get
			{
				return sdSlopeDistance;
			}
			set
			{
				if (Equals(value, sdSlopeDistance))
					return;
				sdSlopeDistance = value;
				RaisePropertyChangedEvent(@"SdSlopeDistance");
			}
		}
		public double SdHorizontalDistance
		{
			get
			{
				return sdHorizontalDistance;
			}
			set
			{
				if (Equals(value, sdHorizontalDistance))
					return;
				sdHorizontalDistance = value;
				RaisePropertyChangedEvent(@"SdHorizontalDistance");
			}
		}
		public double SdVerticalDistance
		{
			get
			{
				return sdVerticalDistance;
			}
			set
			{
				if (Equals(value, sdVerticalDistance))
					return;
				sdVerticalDistance = value;
				RaisePropertyChangedEvent(@"SdVerticalDistance");
			}
		}
		public double ReducedOrientation
		{
			get
			{
				return reducedOrientation;
			}
			set
			{
				Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, -2 * System.Math.PI, 2 * System.Math.PI);
				if (Equals(value, reducedOrientation))
					return;
				reducedOrientation = value;
				RaisePropertyChangedEvent(@"ReducedOrientation");
			}
		}
		public Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightParameter Parameter
		{
			get
			{
				return parameter;
			}
			set
			{
				if (value == parameter)
					return;
				parameter = value;
				RaisePropertyChangedEvent(@"Parameter");
			}
		}
		public List<Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesight> Sets
		{
			get
			{
				return sets;
			}
			private set
			{
				if (object.Equals(value, sets))
					return;
				sets = value;
				RaisePropertyChangedEvent(@"Sets");
			}
		}
		public Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightTarget Backsight
		{
			get
			{
				return backsight;
			}
			set
			{
				if (value == backsight) return;
				backsight = value;
				RaisePropertyChangedEvent(@"Backsight");
			}
		}
		public List<Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightTarget> Foresights
		{
			get
			{
				return foresights;
			}
			private set
			{
				if (object.Equals(value, foresights))
					return;
				foresights = value;
				RaisePropertyChangedEvent(@"Foresights");
			}
		}
		public bool Equals(Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightApplication other)
		{
			return TPSMeasureForesightApplicationMetadata.AreEqual(this, other);
		}
	}
}
