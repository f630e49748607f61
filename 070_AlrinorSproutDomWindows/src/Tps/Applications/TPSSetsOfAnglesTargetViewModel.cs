namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geomatics.Tps;
    using static Alrinor.Sprout.Geomatics.Tps.Extensions;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq;

    [Alrinor.Sprout.Model.MetadataType(typeof(TPSSetsOfAnglesTargetMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TPSSetsOfAnglesTargetViewModel : SproutDomainViewModel, ITPSSetsOfAnglesTarget
    {
        /// <summary>
        /// The <see cref="TechnicalPoint"/> lazy property backer.
        /// </summary>
        private Lazy<ITechnicalPoint> technicalPoint;

        /// <summary>
        /// The isActive property backer.
        /// </summary>
        private bool isActive;

        /// <summary>
        /// The observations property backer.
        /// </summary>
        private List<ITPSSetsOfAnglesObservation> observations;

        /// <summary>
        /// The reduced property backer.
        /// </summary>
        private Dom.Tps.ITPSReducedMeasurement reduced;

        /// <summary>
        /// Gets the count of active observations on FaceOne.
        /// </summary>
        /// <value>
        /// A count of active observations on FaceOne.
        /// </value>
        public int CountActiveFaceOneMeasurements
        {
            get { return this.GetCountActiveFaceOneMeasurements(); }
        }

        /// <summary>
        /// Gets the count of active observations on FaceTwo.
        /// </summary>
        /// <value>
        /// A count of active observations on FaceTwo.
        /// </value>
        public int CountActiveFaceTwoMeasurements
        {
            get { return this.GetCountActiveFaceTwoMeasurements(); }
        }

        /// <summary>
        /// Gets the number of active sets.
        /// </summary>
        /// <value>
        /// A count of active sets.
        /// </value>
        public int CountActiveSets
        {
            get { return this.GetCountActiveSets(); }
        }

        /// <summary>
        /// Gets the reduced angle attribute.
        /// </summary>
        /// <value>
        /// The reduced angle attribute.
        /// </value>
        public double ReducedHorizontalAngle
        {
            get
            {
                if (this.reduced == null)
                {
                    return double.NaN;
                }

                if (double.IsNaN(this.ReducedOrientation))
                {
                    return this.reduced.HorizontalAngle;
                }

                return Angle.Subtract(this.reduced.HorizontalAngle, this.ReducedOrientation);
            }
        }

        /// <summary>
        /// Gets the reduced orientation attribute.
        /// </summary>
        /// <value>
        /// The reduced orientation attribute when this is an application.
        /// </value>
        public double ReducedOrientation
        {
            get
            {
                var application = this.TPSSetsOfAnglesApplication();

                if (application == null)
                {
                    return double.NaN;
                }

                return application.ReducedOrientation;
            }
        }

        /// <summary>
        /// Gets the technical point attribute.
        /// </summary>
        /// <value>
        /// The technical point of the target.
        /// </value>
        public ITechnicalPoint TechnicalPoint
        {
            get { return this.technicalPoint?.Value ?? (this.technicalPoint = new Lazy<ITechnicalPoint>(() => this.GetTechnicalPoint())).Value; }
        }

        /// <summary>
        /// Gets the total number of active observations.
        /// </summary>
        /// <value>
        /// A count of total number of active observations.
        /// </value>
        public int TotalActiveObservations => this.CountActiveFaceOneMeasurements + this.CountActiveFaceTwoMeasurements;

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSSetsOfAnglesTargetViewModel" /> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        /// <exception cref="System.ArgumentNullException">boxedObject</exception>
        public TPSSetsOfAnglesTargetViewModel(TPSSetsOfAnglesTarget boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSSetsOfAnglesTargetViewModel"/> class.
        /// </summary>
        protected TPSSetsOfAnglesTargetViewModel()
            : base()
        {
            this.observations = new List<ITPSSetsOfAnglesObservation>();
        }

        /// <summary>
        /// Gets or sets the is active (enabled) flag.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public bool IsActive
        {
            get { return this.isActive; }

            set
            {
                if (!value.Equals(this.isActive))
                {
                    this.isActive = value;
                    this.RaisePropertyChangedEvent(nameof(this.IsActive));
                }
            }
        }

        /// <summary>
        /// Gets the observations of this target.
        /// </summary>
        /// <value>
        /// The collection of TPS observations.
        /// </value>
        public List<ITPSSetsOfAnglesObservation> Observations
        {
            get { return this.observations; }

            private set
            {
                if (!Equals(value, this.observations))
                {
                    this.observations = value;
                    this.RaisePropertyChangedEvent(nameof(this.Observations));
                }
            }
        }

        /// <summary>
        /// Gets or sets the reduced observation of the target.
        /// </summary>
        /// <value>
        /// The reduced observation of the target.
        /// </value>
        public Dom.Tps.ITPSReducedMeasurement Reduced
        {
            get
            {
                return this.reduced;
            }

            set
            {
                if (value == this.reduced)
                {
                    return;
                }

                this.reduced = value;
                this.technicalPoint = null;
                this.RaisePropertyChangedEvent($"{nameof(this.Reduced)}");
            }
        }

        /// <summary>
        /// Gets a value indicating whether currently an object has equal property values to
        /// another one of its type.
        /// </summary>
        /// <param name="other">The other to compare against.</param>
        /// <returns>True if equal, false otherwise.</returns>
        public bool Equals(ITPSSetsOfAnglesTarget other)
        {
            return TPSSetsOfAnglesTargetMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Gets the count of active observations on FaceOne.
        /// </summary>
        /// <returns>
        /// A count of active observations on FaceOne.
        /// </returns>
        private int GetCountActiveFaceOneMeasurements()
        {
            return TPSSetsOfAnglesNumerics.CountActiveFaceOneMeasurements(this);
        }

        /// <summary>
        /// Gets the count of active observations on FaceTwo.
        /// </summary>
        /// <returns>
        /// A count of active observations on FaceTwo.
        /// </returns>
        private int GetCountActiveFaceTwoMeasurements()
        {
            return TPSSetsOfAnglesNumerics.CountActiveFaceTwoMeasurements(this);
        }

        /// <summary>
        /// Gets the number of active sets.
        /// </summary>
        /// <returns>
        /// A count of active sets.
        /// </returns>
        private int GetCountActiveSets()
        {
            return TPSSetsOfAnglesNumerics.CountActiveSets(this, TPSSetsOfAnglesNumerics.GetIsUsingFaceTwo(this));
        }

        /// <summary>
        /// Gets the technical point of the reduced observation, or else of the first observation
        /// measured in both faces.
        /// </summary>
        /// <returns>
        /// The technical point of the observations.
        /// </returns>
        private ITechnicalPoint GetTechnicalPoint()
        {
            if (this.reduced != null)
            {
                return this.reduced.TargetTechnicalPoint();
            }

            if (this.observations == null)
            {
                return null;
            }

            if (this.observations.Count <= 0)
            {
                return null;
            }

            var observation = this.observations.FirstOrDefault(
                obs => obs.FaceOne != null && obs.FaceTwo != null);

            if (observation == null)
            {
                return null;
            }

            if (observation.FaceOne != null)
            {
                return observation.FaceOne.TargetTechnicalPoint();
            }

            return observation.FaceTwo.TargetTechnicalPoint();
        }
    }
}
