namespace Alrinor.Sprout.Dom.Windows.Gnss {
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Model.Windows;


    [MetadataType(typeof(GNSSAttitudeInfoMetadata))]

	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class GNSSAttitudeInfoViewModel : SproutDomainViewModel, IGNSSAttitudeInfo, IMetadataProvider, System.IEquatable<IGNSSAttitudeInfo> 
	{
		 public GNSSAttitudeInfoViewModel(Alrinor.Sprout.Dom.Gnss.GNSSAttitudeInfo  boxedObject) : this()
        {
            if(boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject)); 
            
            BoxedObject = boxedObject; 
        }

		
		protected GNSSAttitudeInfoViewModel() 
		{ 
			attitude =  Quaternion4D.Identity; 
		    maximumTilt =  Double.NaN; 
		    maximumTiltQuality =  Double.NaN; 
		    angularVelocityNorthing =  Double.NaN; 
		    angularVelocityEasting =  Double.NaN; 
		    angularVelocityUp =  Double.NaN; 
		    leverArmNorthing =  Double.NaN; 
		    leverArmEasting =  Double.NaN; 
		    leverArmUp =  Double.NaN; 
			
		}
		
		private Alrinor.Sprout.Math.Quaternion4D  attitude; 
        public Alrinor.Sprout.Math.Quaternion4D Attitude 
		{ 
            get  
			{ 
				return attitude; 
			} 
			set  
			{ 
				if (!object.Equals(value, attitude))  
				{
					attitude = value; 
					this.RaisePropertyChangedEvent(nameof(Attitude)); 
				}
			} 
		} 
		
		private IQuality  attitudeQuality; 
        public IQuality AttitudeQuality 
		{ 
            get  
			{ 
				return attitudeQuality; 
			} 
			set  
			{ 
				if (value != attitudeQuality)  
				{
					attitudeQuality = value; 
					this.RaisePropertyChangedEvent(nameof(AttitudeQuality)); 
				}
			} 
		} 
		
		private double  maximumTilt; 
        public double MaximumTilt 
		{ 
            get  
			{ 
				return maximumTilt; 
			} 
			set  
			{ 
				if (!object.Equals(value, maximumTilt))  
				{
					maximumTilt = value; 
					this.RaisePropertyChangedEvent(nameof(MaximumTilt)); 
				}
			} 
		} 
		
		private double  maximumTiltQuality; 
        public double MaximumTiltQuality 
		{ 
            get  
			{ 
				return maximumTiltQuality; 
			} 
			set  
			{ 
				if (!object.Equals(value, maximumTiltQuality))  
				{
					maximumTiltQuality = value; 
					this.RaisePropertyChangedEvent(nameof(MaximumTiltQuality)); 
				}
			} 
		} 
		
		private double  angularVelocityNorthing; 
        public double AngularVelocityNorthing 
		{ 
            get  
			{ 
				return angularVelocityNorthing; 
			} 
			set  
			{ 
				if (!object.Equals(value, angularVelocityNorthing))  
				{
					angularVelocityNorthing = value; 
					this.RaisePropertyChangedEvent(nameof(AngularVelocityNorthing)); 
				}
			} 
		} 
		
		private double  angularVelocityEasting; 
        public double AngularVelocityEasting 
		{ 
            get  
			{ 
				return angularVelocityEasting; 
			} 
			set  
			{ 
				if (!object.Equals(value, angularVelocityEasting))  
				{
					angularVelocityEasting = value; 
					this.RaisePropertyChangedEvent(nameof(AngularVelocityEasting)); 
				}
			} 
		} 
		
		private double  angularVelocityUp; 
        public double AngularVelocityUp 
		{ 
            get  
			{ 
				return angularVelocityUp; 
			} 
			set  
			{ 
				if (!object.Equals(value, angularVelocityUp))  
				{
					angularVelocityUp = value; 
					this.RaisePropertyChangedEvent(nameof(AngularVelocityUp)); 
				}
			} 
		} 
		
		private IQuality  angularVelocityQuality; 
        public IQuality AngularVelocityQuality 
		{ 
            get  
			{ 
				return angularVelocityQuality; 
			} 
			set  
			{ 
				if (value != angularVelocityQuality)  
				{
					angularVelocityQuality = value; 
					this.RaisePropertyChangedEvent(nameof(AngularVelocityQuality)); 
				}
			} 
		} 
		
		private double  leverArmNorthing; 
        public double LeverArmNorthing 
		{ 
            get  
			{ 
				return leverArmNorthing; 
			} 
			set  
			{ 
				if (!object.Equals(value, leverArmNorthing))  
				{
					leverArmNorthing = value; 
					this.RaisePropertyChangedEvent(nameof(LeverArmNorthing)); 
				}
			} 
		} 
		
		private double  leverArmEasting; 
        public double LeverArmEasting 
		{ 
            get  
			{ 
				return leverArmEasting; 
			} 
			set  
			{ 
				if (!object.Equals(value, leverArmEasting))  
				{
					leverArmEasting = value; 
					this.RaisePropertyChangedEvent(nameof(LeverArmEasting)); 
				}
			} 
		} 
		
		private double  leverArmUp; 
        public double LeverArmUp 
		{ 
            get  
			{ 
				return leverArmUp; 
			} 
			set  
			{ 
				if (!object.Equals(value, leverArmUp))  
				{
					leverArmUp = value; 
					this.RaisePropertyChangedEvent(nameof(LeverArmUp)); 
				}
			} 
		} 

        public bool Equals(IGNSSAttitudeInfo other) => GNSSAttitudeInfoMetadata.AreEqual(this, other);
	 }
}
