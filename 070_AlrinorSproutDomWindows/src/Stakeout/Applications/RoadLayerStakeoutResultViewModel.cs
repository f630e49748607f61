namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataType(typeof(Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResultMetadata))]
    public class RoadLayerStakeoutResultViewModel : Alrinor.Sprout.Dom.Windows.Stakeout.Applications.RoadLayerSurveyResultViewModel, Alrinor.Sprout.Dom.Stakeout.Applications.IRoadLayerStakeoutResult
    {
        /// <summary>
        /// Instantiates the view model for <see cref="T:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult"/>
        /// </summary>
        /// <param name="boxedObject">object to attach to view model</param>
        public RoadLayerStakeoutResultViewModel(Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult boxedObject)
            : this()
        {
            if (boxedObject == null)
            { throw new System.ArgumentNullException("boxedObject"); }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Instantiates the view model for <see cref="T:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult"/>
        /// </summary>
        protected RoadLayerStakeoutResultViewModel()
            : base()
        {
        }

        private Alrinor.Sprout.Dom.IPosition designPosition;
        private double deltaNorthing = double.NaN;
        private double deltaEasting = double.NaN;
        private double deltaHeight = double.NaN;
        private double slopeDistance = double.NaN;
        private double verticalDistance = double.NaN;
        private double horizontalDistance = double.NaN;
        private double azimuth = double.NaN;

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult.DesignPosition"/>
        /// </summary>
        public Alrinor.Sprout.Dom.IPosition DesignPosition
        {
            get
            {
                return this.designPosition;
            }
            set
            {
                if (value != this.designPosition)
                {
                    this.designPosition = value;

                    this.RaisePropertyChangedEvent("DesignPosition");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult.DeltaNorthing"/>
        /// </summary>
        public double DeltaNorthing
        {
            get
            {
                return this.deltaNorthing;
            }
            set
            {
                if (!object.Equals(value, this.deltaNorthing))
                {
                    this.deltaNorthing = value;

                    this.RaisePropertyChangedEvent("DeltaNorthing");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult.DeltaEasting"/>
        /// </summary>
        public double DeltaEasting
        {
            get
            {
                return this.deltaEasting;
            }
            set
            {
                if (!object.Equals(value, this.deltaEasting))
                {
                    this.deltaEasting = value;

                    this.RaisePropertyChangedEvent("DeltaEasting");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult.DeltaHeight"/>
        /// </summary>
        public double DeltaHeight
        {
            get
            {
                return this.deltaHeight;
            }
            set
            {
                if (!object.Equals(value, this.deltaHeight))
                {
                    this.deltaHeight = value;

                    this.RaisePropertyChangedEvent("DeltaHeight");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult.SlopeDistance"/>
        /// </summary>
        public double SlopeDistance
        {
            get
            {
                return this.slopeDistance;
            }
            set
            {
                if (!object.Equals(value, this.slopeDistance))
                {
                    this.slopeDistance = value;

                    this.RaisePropertyChangedEvent("SlopeDistance");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult.VerticalDistance"/>
        /// </summary>
        public double VerticalDistance
        {
            get
            {
                return this.verticalDistance;
            }
            set
            {
                if (!object.Equals(value, this.verticalDistance))
                {
                    this.verticalDistance = value;

                    this.RaisePropertyChangedEvent("VerticalDistance");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult.HorizontalDistance"/>
        /// </summary>
        public double HorizontalDistance
        {
            get
            {
                return this.horizontalDistance;
            }
            set
            {
                if (!object.Equals(value, this.horizontalDistance))
                {
                    this.horizontalDistance = value;

                    this.RaisePropertyChangedEvent("HorizontalDistance");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult.Azimuth"/>
        /// </summary>
        public double Azimuth
        {
            get
            {
                return this.azimuth;
            }
            set
            {
                if (!object.Equals(value, this.azimuth))
                {
                    this.azimuth = value;

                    this.RaisePropertyChangedEvent("Azimuth");
                }
            }
        }

        #region IRoadStakeoutResult implementation

        /// <summary>
        /// Define whether this IStakeoutResult is equal to the given IStakeoutResult
        /// </summary>
        public bool Equals(Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStakeoutResult other)
        {
            return Alrinor.Sprout.Dom.Stakeout.Applications.RoadStakeoutResultMetadata.AreEqual(this, other);
        }

        #endregion

        #region IRoadLayerStakeoutResult implementation

        /// <summary>
        /// Define whether this IStakeoutResult is equal to the given IStakeoutResult
        /// </summary>
        public bool Equals(Alrinor.Sprout.Dom.Stakeout.Applications.IRoadLayerStakeoutResult other)
        {
            return Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResultMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
