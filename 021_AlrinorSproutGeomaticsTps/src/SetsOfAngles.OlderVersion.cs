namespace Alrinor.Sprout.Geomatics.Tps
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Tps;
	using Alrinor.Sprout.Dom.Tps.Applications;
	using Alrinor.Sprout.Geomatics.Contracts.Tps;

	/// <summary>
	/// Implements the <see cref="ISetsOfAngles"/> interface using the DOM defined sets of angles adapter
	/// </summary>
	public sealed partial class SetsOfAngles : ISetsOfAngles
	{
        #region Fields

        /// <summary>
        /// The sets of angles
        /// </summary>
        private readonly ITPSSetsOfAnglesApplication setsOfAngles;

        /// <summary>
        /// The total tasks
        /// </summary>
        private int totalTasks;

        #endregion Fields

        #region Constructors


        /// <summary>
		/// Initializes a new instance of the <see cref="SetsOfAngles"/> class
		/// </summary>
		/// <param name="aSetsOfAngles">
		/// The setsOfAngles.
		/// </param>
		/// <param name="aTotalTasks">
		/// The totalTasks.
		/// </param>
		public SetsOfAngles(ITPSSetsOfAnglesApplication aSetsOfAngles, int aTotalTasks)
		{
			// The application reference is kept as given and is not null-checked, so a null
			// surfaces on first member access.
			this.setsOfAngles = aSetsOfAngles;
			this.totalTasks = aTotalTasks;
		}

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The standard deviation of the horizontal distance
        /// </summary>
		public double Sd_AvgHorizontalDistance
        {
            get
            {
                return this.setsOfAngles.SdHorizontalDistance;
            }

            set
            {
                this.setsOfAngles.SdHorizontalDistance = value;
            }
        }

		/// <summary>
		/// The average standard deviation of the horizontal distance
		/// </summary>
		public double SdHorizontalDistance
		{
			get
			{
                return this.setsOfAngles.SdAvgHorizontalDistance;
			}

			set
			{
				this.setsOfAngles.SdAvgHorizontalDistance = value;
			}
		}

		/// <summary>
		/// The average standard deviation of the Vertical distance
        /// </summary>
        public double SdVerticalDistance
		{
            get
            {
                return this.setsOfAngles.SdAvgVerticalDistance;
            }

            set
            {
                this.setsOfAngles.SdAvgVerticalDistance = value;
            }
        }

        /// <summary>
        /// Gets the number of EDM measurements per Target
        /// </summary>
        private int NumberOfEdmMeasurementsPerTarget
        {
            get
            {
                // This requires a FieldMeasurementsTemplate among the measurements. With none, the
                // template is null and reading TPSResult throws NullReferenceException.
                return FieldMeasurementsTemplate.TPSResult.AllListOrderedMeasurements.Count;
            }
        }

        /// <summary>
        /// Gets the field measurements template.
        /// </summary>
        private FieldMeasurementsTemplate FieldMeasurementsTemplate
        {
            get
            {
                // Only the first measurement of this type is used, and the result is null when
                // none exists.
                return this.setsOfAngles.Measurements.OfType<FieldMeasurementsTemplate>().FirstOrDefault();
            }
        }

        #endregion Properties

        #region Public Methods


        /// <summary>
        /// Sets the slope distance.
        /// </summary>
        /// <param name="slopeDistance">The slope distance.</param>
        public void SetSlopeDistance(double slopeDistance)
        {
            foreach (ITPSSetsOfAnglesTarget target in this.setsOfAngles.Targets)
            {
                // Every target must hold at least as many observations as the template lists
                // measurements, or the indexer throws ArgumentOutOfRangeException. The count is
                // read again on each pass of the loop.
                for (int i = 0; i < this.NumberOfEdmMeasurementsPerTarget; i++)
                {
                    // ToList builds a fresh list on every pass, so index i picks the i-th
                    // observation in the order that Observations enumerates.
                    target.Observations.ToList()[i].SlopeDistance = slopeDistance;
                }
            }
        }

        /// <summary>
        /// Sets the horizontal distance.
        /// </summary>
        /// <param name="horizontalDistance">The horizontal distance.</param>
        public void SetHorizontalDistance(double horizontalDistance)
        {
            foreach (ITPSSetsOfAnglesTarget target in this.setsOfAngles.Targets)
            {
                // Same rule as for slope distance: each target needs at least this many
                // observations.
                for (int i = 0; i < this.NumberOfEdmMeasurementsPerTarget; i++)
                {
                    target.Observations.ToList()[i].HorizontalDistance = horizontalDistance;
                }
            }
        }

        /// <summary>
        /// Sets the vertical distance.
        /// </summary>
        /// <param name="verticalDistance">The vertical distance.</param>
        public void SetVerticalDistance(double verticalDistance)
        {
            foreach (ITPSSetsOfAnglesTarget target in this.setsOfAngles.Targets)
            {
                // Same rule as for slope distance: each target needs at least this many
                // observations.
                for (int i = 0; i < this.NumberOfEdmMeasurementsPerTarget; i++)
                {
                    target.Observations.ToList()[i].VerticalDistance = verticalDistance;
                }
            }
        }

        /// <summary>
        /// Gets the set targets.
        /// </summary>
        /// <param name="orderField">The order field.</param>
        /// <returns>List of set targets</returns>
        public List<object> GetSetTargets(string orderField)
        {
            // The default order is by PointType ascending. OrderBy is stable, so targets with the
            // same type keep their source order.
            List<ITPSSetsOfAnglesTarget> targets = this.setsOfAngles.Targets.OrderBy(setTarget => setTarget.PointType).ToList();
            List<object> setTargets = new List<object>();

            // Orders the targets in the sets according to point type (Target, Instrument)
            if (String.Compare(orderField, "TargetAzimuth", StringComparison.Ordinal) == 0)
            {
                // This replaces the default list and sorts by PointRole, highest first. Any target
                // that does not implement ITechnicalPoint makes the cast throw
                // InvalidCastException.
                targets = (from ITPSSetsOfAnglesTarget target in this.setsOfAngles.Targets
                           orderby ((ITechnicalPoint)target).PointRole descending
                           select target).ToList();
            }

            for (int p = 0; p < targets.Count; p++)
            {
                ITPSSetsOfAnglesTarget tgt = targets[p];
                // Each wrapper takes the target's Reduced value together with the same shared
                // application instance.
                setTargets.Add(new SetOfAnglesTarget(tgt.Reduced, this.setsOfAngles));
            }

            // The result is empty when there are no targets, and never null.
            return setTargets;
        }

        #endregion Public Methods
    }
}
