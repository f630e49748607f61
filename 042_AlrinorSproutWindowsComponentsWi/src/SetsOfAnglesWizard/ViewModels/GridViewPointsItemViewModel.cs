using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Tps;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    using Math = System.Math;
	/// <summary>
	///     The grid view points item view model.
	/// </summary>
	public class GridViewPointsItemViewModel : PropertyChangedBase
	{
		/// <summary>
		/// Counts are fixed at construction; a later change to the source list does not update them
		/// or the exposed Measurements copy.
		/// </summary>
		private readonly int countAllObs;

		private readonly int countCompleteSets;

		private readonly int countFaceOne;

		private readonly int countFaceTwo;

		private readonly List<ITPSMeasurement> measurements;

		private readonly string pointId;

		private bool isEnabled;

		#region c'tors

		/// <summary>
		///     Initializes a new instance of the <see cref="GridViewPointsItemViewModel" /> class.
		/// </summary>
		/// <param name="name">
		///     The name.
		/// </param>
		/// <param name="measurements">
		///     The measurements.
		/// </param>
		public GridViewPointsItemViewModel(string name, IList<ITPSMeasurement> measurements)
		{
			this.isEnabled = true;
			// Copied into a new list so the row keeps the measurements as they were when it was
			// built; null stays null.
			this.measurements = measurements?.ToList();
			this.pointId = name;
			this.countAllObs = measurements == null ? 0 : measurements.Count();
			// Only instrument measurements carry a face, so other measurement kinds add to the
			// total but to neither face count.
			this.countFaceOne = measurements == null ? 0 : measurements.OfType<ITPSInstrumentMeasurement>().Count(obs => obs.FaceKind == FaceKind.One);
			this.countFaceTwo = measurements == null ? 0 : measurements.OfType<ITPSInstrumentMeasurement>().Count(obs => obs.FaceKind == FaceKind.Two);
			// A complete set needs one reading in each face, so e.g. 5 face-one and 3 face-two
			// readings give 3 complete sets; no face-two readings give 0.
			this.countCompleteSets = Math.Min(this.countFaceOne, this.countFaceTwo);
			// A row without face-one readings, including a null measurement list, starts disabled.
			if (this.countFaceOne < 1)
			{
				this.isEnabled = false;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		///     Gets the count of all observations regardless of face position
		/// </summary>
		public int AllObservations => this.countAllObs;

		/// <summary>
		///     Gets the amount of face one observations
		/// </summary>
		public int FaceOneObservations => this.countFaceOne;

		/// <summary>
		///     Gets the amount of face two observations
		/// </summary>
		public int FaceTwoObservations => this.countFaceTwo;

		/// <summary>
		///     Gets or sets a value indicating whether item is enabled
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				return this.isEnabled;
			}

			set
			{
				this.isEnabled = value;
				// Raises the change so a bound row's enabled state refreshes in the view.
				this.NotifyOfPropertyChange(nameof(this.IsEnabled));
			}
		}

		/// <summary>
		///     Gets the measurements
		/// </summary>
		public IList<ITPSMeasurement> Measurements => this.measurements;

		/// <summary>
		///     Gets the count of face one observations
		/// </summary>
		public int NumberSetsFaceOne
		{
			get
			{
				return this.countFaceOne;
			}
		}

		/// <summary>
		///     Gets the amount of counts of complete sets of face one and face two observations
		/// </summary>
		public int NumberSetsFaceOneAndTwo
		{
			get
			{
				return this.countCompleteSets;
			}
		}

		/// <summary>
		///     Gets the point id
		/// </summary>
		public string PointId
		{
			get
			{
				return this.pointId;
			}
		}

		#endregion
	}
}
