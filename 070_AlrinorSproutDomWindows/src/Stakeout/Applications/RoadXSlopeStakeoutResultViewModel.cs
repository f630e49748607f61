using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    /// <summary>
    /// The generated representation of the <see cref="RoadXSlopeStakeoutResult" />.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadXSlopeStakeoutResultMetadata))]
    public class RoadXSlopeStakeoutResultViewModel
        : RoadXSlopmiviLorResultViewModel
        , IRoadXSlopeStakeoutResult
        
    
    {
        private IPosition designPosition;
        private double deltaNorthing;
        private double deltaEasting;
        private double deltaHeight;
        private double slopeDistance;
        private double verticalDistance;
        private double horizontalDistance;
        private double azimuth;
        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadXSlopeStakeoutResultViewModel" /> class.
        /// </summary>
        public RoadXSlopeStakeoutResultViewModel(RoadXSlopeStakeoutResult boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RoadXSlopeStakeoutResultViewModel" /> class with unset values.
        /// </summary>
        protected RoadXSlopeStakeoutResultViewModel ()
        {
            this.deltaNorthing = Double.NaN;
            this.deltaEasting = Double.NaN;
            this.deltaHeight = Double.NaN;
            this.slopeDistance = Double.NaN;
            this.verticalDistance = Double.NaN;
            this.horizontalDistance = Double.NaN;
            this.azimuth = Double.NaN;
        }
        #endregion


        #region IRoadXSlopeStakeoutResult properties
        /// <summary>
        /// Gets and sets the value of RoadXSlopeStakeoutResult.DesignPosition.
        /// </summary>
        public IPosition DesignPosition
        {
            get { return this.designPosition; }
            set
            {
                if (value == designPosition)
                {
                    return;
                }

                this.designPosition = value;
                this.RaisePropertyChangedEvent("DesignPosition");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopeStakeoutResult.DeltaNorthing.
        /// </summary>
        public double DeltaNorthing
        {
            get { return this.deltaNorthing; }
            set
            {
                if (Object.Equals(value, this.deltaNorthing))
                {
                    return;
                }

                this.deltaNorthing = value;
                this.RaisePropertyChangedEvent("DeltaNorthing");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopeStakeoutResult.DeltaEasting.
        /// </summary>
        public double DeltaEasting
        {
            get { return this.deltaEasting; }
            set
            {
                if (Object.Equals(value, this.deltaEasting))
                {
                    return;
                }

                this.deltaEasting = value;
                RaisePropertyChangedEvent("DeltaEasting");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopeStakeoutResult.DeltaHeight.
        /// </summary>
        public double DeltaHeight
        {
            get { return this.deltaHeight; }
            set
            {
                if (Object.Equals(value, this.deltaHeight))
                {
                    return;
                }

                this.deltaHeight = value;
                this.RaisePropertyChangedEvent("DeltaHeight");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopeStakeoutResult.SlopeDistance.
        /// </summary>
        public double SlopeDistance
        {
            get { return this.slopeDistance; }
            set
            {
                if (Object.Equals(value, this.slopeDistance))
                {
                    return;
                }

                this.slopeDistance = value;
                this.RaisePropertyChangedEvent("SlopeDistance");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopeStakeoutResult.VerticalDistance.
        /// </summary>
        public double VerticalDistance
        {
            get { return this.verticalDistance; }
            set
            {
                if (Object.Equals(value, this.verticalDistance))
                {
                    return;
                }

                this.verticalDistance = value;
                this.RaisePropertyChangedEvent("VerticalDistance");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopeStakeoutResult.HorizontalDistance.
        /// </summary>
        public double HorizontalDistance
        {
            get { return this.horizontalDistance; }
            set
            {
                if (Object.Equals(value, this.horizontalDistance))
                {
                    return;
                }

                this.horizontalDistance = value;
                this.RaisePropertyChangedEvent("HorizontalDistance");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopeStakeoutResult.Azimuth.
        /// </summary>
        public double Azimuth
        {
            get { return this.azimuth; }
            set
            {
                if (Object.Equals(value, this.azimuth))
                {
                    return;
                }

                this.azimuth = value;
                this.RaisePropertyChangedEvent("Azimuth");
            }
        }
        #endregion


    #region IEquatable<IRoadStakeoutResult>

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    public bool Equals(IRoadStakeoutResult other)
    {
        return RoadStakeoutResultMetadata.AreEqual(this, other);
    }

    #endregion
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals(IRoadXSlopeStakeoutResult other)
        {
            return RoadXSlopeStakeoutResultMetadata.AreEqual(this, other);
        }
    }
}
