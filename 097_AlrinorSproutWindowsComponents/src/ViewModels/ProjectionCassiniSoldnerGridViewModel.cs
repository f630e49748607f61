namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
	using System;
	using Alrinor.Sprout.Dom.Features;
			
	/// <summary>
	/// A view model for grid displaying the data of a cassini soldner type projection.
	/// </summary>
	public sealed class ProjectionCassiniSoldnerGridViewModel : ProjectionFalseEastingNorthingGridViewModel
	{
		#region Fields

		/// <summary>
		/// Storage for the origin longitude property.
		/// </summary>
		private double lambda0;

		/// <summary>
		/// Storage for the origin latitude property.
		/// </summary>
		private double phi0;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectionCassiniSoldnerGridViewModel"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="projection">The projection.</param>
		public ProjectionCassiniSoldnerGridViewModel(DomainItemViewModelContext context, IProjection projection)
			: base(context, projection)
		{
			this.SetProjection(projection);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectionCassiniSoldnerGridViewModel"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="projection">The projection.</param>
		/// <param name="entityRepresentation">The entity representation.</param>
		public ProjectionCassiniSoldnerGridViewModel(DomainItemViewModelContext context, IProjection projection, EntityRepresentation entityRepresentation)
			: base(context, projection, entityRepresentation)
		{
			this.SetProjection(projection);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the origin latitude.
		/// </summary>
		/// <value>The origin latitude.</value>
		public double Phi0
		{
			get
			{
				return this.phi0;
			}
		}

		/// <summary>
		/// Gets the origin longitude.
		/// </summary>
		/// <value>The origin longitude.</value>
		public double Lambda0
		{
			get
			{
				return this.lambda0;
			}
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Sets all properties from the specified projection.
		/// </summary>
		/// <param name="newProjection">The new projection.</param>
		/// <exception cref="ArgumentException">Thrown if the specified projection is not compatible with the view.</exception>
		protected override void SetProjection(IProjection newProjection)
		{
			// The base populates Projection first, and the checks below read this.Projection
			// rather than the argument.
			base.SetProjection(newProjection);
						
			if (this.Projection != null)
			{
				// Only the parameter object has to be Cassini-Soldner. A projection of any other
				// kind is rejected.
				ICassiniSoldner cassiniSoldner = this.Projection.ProjectionParam as ICassiniSoldner;

				if (cassiniSoldner == null)
				{
					// Because this throws, a wrong projection type fails construction. At that
					// point the base fields and Projection are already set while FalseE, FalseN,
					// phi0 and lambda0 still hold their earlier values.
					throw new ArgumentException(Properties.Resources.WrongProjectionType, "newProjection");
				}

				this.FalseE = cassiniSoldner.FalseE;
				this.FalseN = cassiniSoldner.FalseN;
				this.phi0 = cassiniSoldner.Phi0;
				this.lambda0 = cassiniSoldner.Lambda0;
			}
			else
			{
				// With no projection, all four values are NaN, so the grid shows them as unset
				// rather than as zero offsets at the origin.
				this.FalseE = double.NaN;
				this.FalseN = double.NaN;
				this.phi0 = double.NaN;
				this.lambda0 = double.NaN;
			}
		}

		#endregion
	}
}
