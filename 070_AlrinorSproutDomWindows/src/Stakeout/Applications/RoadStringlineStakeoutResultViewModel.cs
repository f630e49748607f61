namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Stakeout.Applications;

    /// <summary>
    /// Represents the view model for <see cref="Alrinor.Sprout.Dom.Stakeout.Applications.RoadStringlineStakeoutResult"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadStringlineStakeoutResultMetadata))]
    public class RoadStringlineStakeoutResultViewModel :
        RoadStringlinmiviLorResultViewModel,
        IRoadStringlineStakeoutResult
    {
        #region Private Fields

        private IPosition designPosition;

        private double deltaNorthing;

        private double deltaEasting;

        private double deltaHeight;

        private double slopeDistance;

        private double verticalDistance;

        private double horizontalDistance;

        private double azimuth;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadStringlineStakeoutResultViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// When passed object is null.
        /// </exception>
        public RoadStringlineStakeoutResultViewModel(RoadStringlineStakeoutResult boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new System.ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadStringlineStakeoutResultViewModel"/> class.
        /// </summary>
        protected RoadStringlineStakeoutResultViewModel()
        {
            // Set to undefined
            this.deltaNorthing = double.NaN;
            this.deltaEasting = double.NaN;
            this.deltaHeight = double.NaN;
            this.slopeDistance = double.NaN;
            this.verticalDistance = double.NaN;
            this.horizontalDistance = double.NaN;
            this.azimuth = double.NaN;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the DesignPosition.
        /// </summary>
        public IPosition DesignPosition
        {
            get
            {
                return this.designPosition;
            }

            set
            {
                if (value == this.designPosition)
                {
                    return;
                }

                this.designPosition = value;

                this.RaisePropertyChangedEvent("DesignPosition");
            }
        }
        
        /// <summary>
        /// Gets or sets the DeltaNorthing.
        /// </summary>
        public double DeltaNorthing
        {
            get
            {
                return this.deltaNorthing;
            }

            set
            {
                if (object.Equals(value, this.deltaNorthing))
                {
                    return;
                }

                this.deltaNorthing = value;

                this.RaisePropertyChangedEvent("DeltaNorthing");
            }
        }
        
        /// <summary>
        /// Gets or sets the DeltaEasting.
        /// </summary>
        public double DeltaEasting
        {
            get
            {
                return this.deltaEasting;
            }

            set
            {
                if (object.Equals(value, this.deltaEasting))
                {
                    return;
                }

                this.deltaEasting = value;

                this.RaisePropertyChangedEvent("DeltaEasting");
            }
        }
        
        /// <summary>
        /// Gets or sets the DeltaHeight.
        /// </summary>
        public double DeltaHeight
        {
            get
            {
                return this.deltaHeight;
            }

            set
            {
                if (object.Equals(value, this.deltaHeight))
                {
                    return;
                }

                this.deltaHeight = value;

                this.RaisePropertyChangedEvent("DeltaHeight");
            }
        }
        
        /// <summary>
        /// Gets or sets the SlopeDistance.
        /// </summary>
        public double SlopeDistance
        {
            get
            {
                return this.slopeDistance;
            }

            set
            {
                if (object.Equals(value, this.slopeDistance))
                {
                    return;
                }

                this.slopeDistance = value;

                this.RaisePropertyChangedEvent("SlopeDistance");
            }
        }
        
        /// <summary>
        /// Gets or sets the VerticalDistance.
        /// </summary>
        public double VerticalDistance
        {
            get
            {
                return this.verticalDistance;
            }

            set
            {
                if (object.Equals(value, this.verticalDistance))
                {
                    return;
                }

                this.verticalDistance = value;

                this.RaisePropertyChangedEvent("VerticalDistance");
            }
        }
        
        /// <summary>
        /// Gets or sets the HorizontalDistance.
        /// </summary>
        public double HorizontalDistance
        {
            get
            {
                return this.horizontalDistance;
            }

            set
            {
                if (object.Equals(value, this.horizontalDistance))
                {
                    return;
                }

                this.horizontalDistance = value;

                this.RaisePropertyChangedEvent("HorizontalDistance");
            }
        }
        
        /// <summary>
        /// Gets or sets the Azimuth.
        /// </summary>
        public double Azimuth
        {
            get
            {
                return this.azimuth;
            }

            set
            {
                if (object.Equals(value, this.azimuth))
                {
                    return;
                }

                this.azimuth = value;

                this.RaisePropertyChangedEvent("Azimuth");
            }
        }

        #endregion
         
        #region Public Methods
        
        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStakeoutResult" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref=" Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStakeoutResult " /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public new bool Equals(IRoadStakeoutResult other)
        {
            return RoadStakeoutResultMetadata.AreEqual(this, other);
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlineStakeoutResult" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref=" Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlineStakeoutResult " /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IRoadStringlineStakeoutResult other)
        {
            return RoadStringlineStakeoutResultMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
