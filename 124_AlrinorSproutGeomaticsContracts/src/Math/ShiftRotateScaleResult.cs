namespace Alrinor.Sprout.Geomatics.Contracts.Math
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Model;

	/// <summary>
    /// Represents the result of a shift rotate scale operation.
    /// </summary>
	[DataContract]
	[Serializable]
	public sealed class ShiftRotateScaleResult
    {
        /// <summary>
        /// The pairs of controll points.
        /// </summary>
		private readonly IList<IControlPointPair> controlPointPairs;

        /// <summary>
        /// The name of the destination project.
        /// </summary>
		private string destinationProjectName;

        /// <summary>
        /// Value indicating whether the assoicated transformation information is user entered.
        /// </summary>
		private bool isUserEntered;

        /// <summary>
        /// The name of the source project.
        /// </summary>
		private string sourceProjectName;

        /// <summary>
        /// The technical points.
        /// </summary>
		private readonly Model.EntityDictionary<ITechnicalPoint, ITechnicalPoint> technicalPoints;

        /// <summary>
        /// The transformation parameters.
        /// </summary>
		private ITransformationParam transformationParameters;

        /// <summary>
        /// Initializes a new instance of the ShiftRotateScaleResult class.
        /// </summary>
        public ShiftRotateScaleResult()
        {
            // Non-null collections from the start let callers add items without checking for null.
            this.controlPointPairs = new List<IControlPointPair>();
            this.technicalPoints = new Model.EntityDictionary<ITechnicalPoint, ITechnicalPoint>();
        }

        /// <summary>
        /// Gets the control point pairs.
        /// </summary>
        public IList<IControlPointPair> ControlPointPairs
        {
            // Returns the live list with no copy, so changes made by callers alter this result's
            // own data.
            get
            {
                return this.controlPointPairs;
            }
        }

        /// <summary>
        /// Gets or sets the name of the destination project.
        /// </summary>
        public string DestinationProjectName
        {
            get
            {
                return this.destinationProjectName;
            }

            set
            {
                this.destinationProjectName = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the assoicated transformation
        /// information is user entered.
        /// </summary>
        public bool IsUserEntered
        {
            get
            {
                return this.isUserEntered;
            }

            set
            {
                this.isUserEntered = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the source project.
        /// </summary>
        public string SourceProjectName
        {
            get
            {
                return this.sourceProjectName;
            }

            set
            {
                this.sourceProjectName = value;
            }
        }

        /// <summary>
        /// Gets the technical points.
        /// </summary>
        public Model.EntityDictionary<ITechnicalPoint, ITechnicalPoint> TechnicalPoints
        {
            // Live dictionary with no setter; callers mutate it directly to add or remove
            // technical points.
            get
            {
                return this.technicalPoints;
            }
        }

        /// <summary>
        /// Gets or sets the transformation parameters.
        /// </summary>
        public ITransformationParam TransformationParameters
        {
            get
            {
                return this.transformationParameters;
            }

            set
            {
                this.transformationParameters = value;
            }
        }
    }
}
