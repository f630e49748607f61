using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications 
{
    /// <remarks/>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadCrownStakeoutResultMetadata))]
    public class RoadCrownStakeoutResultViewModel
        : RoadCrownSurveyResultViewModel, IRoadCrownStakeoutResult
    {
        private IPosition designPosition;
        private double deltaNorthing;
        private double deltaEasting;
        private double deltaHeight;
        private double slopeDistance;
        private double verticalDistance;
        private double horizontalDistance;
        private double azimuth;


        /// <remarks/>
        public RoadCrownStakeoutResultViewModel(RoadCrownStakeoutResult boxedObject)
            : this()
        {
	    if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }

        /// <remarks/>
        protected RoadCrownStakeoutResultViewModel()
            : base()
        {
            deltaNorthing = Double.NaN;
            deltaEasting = Double.NaN;
            deltaHeight = Double.NaN;
            slopeDistance = Double.NaN;
            verticalDistance = Double.NaN;
            horizontalDistance = Double.NaN;
            azimuth = Double.NaN;
        }

        /// <remarks/>
        public IPosition DesignPosition
        {
            get
            {
                return designPosition;
            }
            set 
            {
                if(value != designPosition)
                {
                    designPosition = value;
                    RaisePropertyChangedEvent("DesignPosition");
                }
            }
        }

        /// <remarks/>
        public double DeltaNorthing
        {
            get
            {
                return deltaNorthing;
            }
            set 
            {
                if(!Object.Equals(value, deltaNorthing))
                {
                    deltaNorthing = value;
                    RaisePropertyChangedEvent("DeltaNorthing");
                }
            }
        }

        /// <remarks/>
        public double DeltaEasting
        {
            get
            {
                return deltaEasting;
            }
            set 
            {
                if(!Object.Equals(value, deltaEasting))
                {
                    deltaEasting = value;
                    RaisePropertyChangedEvent("DeltaEasting");
                }
            }
        }

        /// <remarks/>
        public double DeltaHeight
        {
            get
            {
                return deltaHeight;
            }
            set 
            {
                if(!Object.Equals(value, deltaHeight))
                {
                    deltaHeight = value;
                    RaisePropertyChangedEvent("DeltaHeight");
                }
            }
        }

        /// <remarks/>
        public double SlopeDistance
        {
            get
            {
                return slopeDistance;
            }
            set 
            {
                if(!Object.Equals(value, slopeDistance))
                {
                    slopeDistance = value;
                    RaisePropertyChangedEvent("SlopeDistance");
                }
            }
        }

        /// <remarks/>
        public double VerticalDistance
        {
            get
            {
                return verticalDistance;
            }
            set 
            {
                if(!Object.Equals(value, verticalDistance))
                {
                    verticalDistance = value;
                    RaisePropertyChangedEvent("VerticalDistance");
                }
            }
        }

        /// <remarks/>
        public double HorizontalDistance
        {
            get
            {
                return horizontalDistance;
            }
            set 
            {
                if(!Object.Equals(value, horizontalDistance))
                {
                    horizontalDistance = value;
                    RaisePropertyChangedEvent("HorizontalDistance");
                }
            }
        }

        /// <remarks/>
        public double Azimuth
        {
            get
            {
                return azimuth;
            }
            set 
            {
                if(!Object.Equals(value, azimuth))
                {
                    azimuth = value;
                    RaisePropertyChangedEvent("Azimuth");
                }
            }
        }

        /// <remarks/>
        public bool Equals(IRoadStakeoutResult other)
        {
            return RoadStakeoutResultMetadata.AreEqual(this, other);
        }

        /// <remarks/>
        public bool Equals(IRoadCrownStakeoutResult other)
        {
            return RoadCrownStakeoutResultMetadata.AreEqual(this, other);
        }

    }
}
