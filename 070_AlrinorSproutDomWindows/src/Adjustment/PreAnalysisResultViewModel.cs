using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Windows.Analysis;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Adjustment;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
	#region P == boxedObject == M

	/// <summary>
	/// Represents a wrapper around the model <see cref="PreAnalysisResult" />.
	/// </summary>
	[MetadataType(typeof(PreAnalysisResultMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class PreAnalysisResultViewModel : SproutDomainViewModel, IPreAnalysisResult
	{
	    #region fields
		private List<ISuspiciousObservation> suspiciousObservations;
		private List<IAdjustmentError> adjustmentErrors;
		private List<IPossibleIdenticalMeasurement> possibleIdenticalMeasurements;
		private List<IPossibleIdenticalPoint> possibleIdenticalPoints;
	    #endregion

		#region constructors
		/// <summary>
		/// Initializes a PreAnalysisResultViewModel with a present instance of type PreAnalysisResult.
		/// </summary>
		/// <param name="boxedObject">The present instance of the type that will be represented by a PreAnalysisResultViewModel</param>
		public PreAnalysisResultViewModel (PreAnalysisResult boxedObject)
            : this()
		{
			if (boxedObject == null) throw new ArgumentNullException ("boxedObject");
            BoxedObject = boxedObject;
		}

        /// <summary>
        /// Initializes a PreAnalysisResultViewModel as a <see cref="SproutDomainViewModel"/>.
        /// </summary>
		protected PreAnalysisResultViewModel ()
		{
		}
		#endregion
		#region properties

		/// <summary>
		/// Gets or sets SuspiciousObservations.
		/// </summary>
		public List<ISuspiciousObservation> SuspiciousObservations
		{
			get { return this.suspiciousObservations; }
			set
            {
                if (Equals (value, this.suspiciousObservations))
                    return;
                this.suspiciousObservations = value;
				RaisePropertyChangedEvent (nameof (this.SuspiciousObservations));
            }
		}
		/// <summary>
		/// Gets or sets AdjustmentErrors.
		/// </summary>
		public List<IAdjustmentError> AdjustmentErrors
		{
			get { return this.adjustmentErrors; }
			set
            {
                if (Equals (value, this.adjustmentErrors))
                    return;
                this.adjustmentErrors = value;
				RaisePropertyChangedEvent (nameof (this.AdjustmentErrors));
            }
		}
		/// <summary>
		/// Gets or sets PossibleIdenticalMeasurements.
		/// </summary>
		public List<IPossibleIdenticalMeasurement> PossibleIdenticalMeasurements
		{
			get { return this.possibleIdenticalMeasurements; }
			set
            {
                if (Equals (value, this.possibleIdenticalMeasurements))
                    return;
                this.possibleIdenticalMeasurements = value;
				RaisePropertyChangedEvent (nameof (this.PossibleIdenticalMeasurements));
            }
		}
		/// <summary>
		/// Gets or sets PossibleIdenticalPoints.
		/// </summary>
		public List<IPossibleIdenticalPoint> PossibleIdenticalPoints
		{
			get { return this.possibleIdenticalPoints; }
			set
            {
                if (Equals (value, this.possibleIdenticalPoints))
                    return;
                this.possibleIdenticalPoints = value;
				RaisePropertyChangedEvent (nameof (this.PossibleIdenticalPoints));
            }
		}
        #endregion

		#region methods
		/// <summary>
		/// Indicates whether the current object is equal to the specified IPreAnalysisResult.
		/// </summary>
		/// <param name="other">A IPreAnalysisResult to compare to.</param>
        public bool Equals (IPreAnalysisResult other)
		{
			return PreAnalysisResultMetadata.AreEqual (this, other);
		}
		#endregion
    }

	#endregion P == boxedObject == M
}
