namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	using System;

	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Geometry.Contracts;

	/// <summary>
	/// Represents an enhanced <see cref="PointGridViewModel"/> that exposes
	/// additional information about the point's assignment in a feature.
	/// </summary>
	public sealed class IndexedPointGridViewModel : PointGridViewModel
	{
		#region Fields

		private readonly IFeature feature;
		/// <summary>
		/// Not readonly because SetPoint replaces it on every point change, discarding any role
		/// already computed for the previous point.
		/// </summary>
		private Lazy<string> linework;
		private readonly int indexInFeature;
		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="IndexedPointGridViewModel"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="technicalPoint">The technical point.</param>
		/// <param name="feature">The feature in which the point is used.</param>
		/// <param name="indexInFeature">The index in feature.</param>
		public IndexedPointGridViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint, IFeature feature, int indexInFeature)
			: base(context, technicalPoint)
		{
			// A null feature is allowed; the linework role then stays at its default value.
			this.feature = feature;
			this.indexInFeature = indexInFeature;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the index of this point as used in its feature.
		/// </summary>
		/// <value>
		/// The index in feature.
		/// </value>
		public int IndexInFeature
		{
			get
			{
				return this.indexInFeature;
			}
		}

		/// <summary>
		/// Gets the lineworks as string i.e., useful for CSV export scenarios
		/// </summary>
		/// <value>
		/// The lineworks.
		/// </value>
		public string Lineworks
		{
			get
			{
				return this.linework.Value;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Sets the specified point to grid
		/// </summary>
		/// <param name="newTechnicalPoint">The point.</param>
		protected override void SetPoint(ITechnicalPoint newTechnicalPoint)
		{
			base.SetPoint(newTechnicalPoint);
			// The role is computed on first read of Lineworks and cached until the next SetPoint,
			// so changes to the feature in between are not reflected.
			this.linework = new Lazy<string>(() =>
			{
				// The default role is shown when the point or the feature is null.
				var rawLineworksRole = default(LineworksRole);
				if (newTechnicalPoint != null && this.feature != null)
				{
					// The role depends on the point's position in the feature, so the same point
					// can show a different role at another index.
					rawLineworksRole = newTechnicalPoint.LineworkRole(this.feature, this.IndexInFeature);
				}

				return (string)DisplayLineworksRole.ToDisplayLineworksRole(rawLineworksRole);
			});
		}
		#endregion
	}
}
