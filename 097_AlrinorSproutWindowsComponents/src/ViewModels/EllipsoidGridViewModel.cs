namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	using Alrinor.Sprout.ComponentModel;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Workspace;
	using System;
	using Alrinor.Sprout.Dom.Features;

	/// <summary>
	/// A view model for grid displaying un-editable ellipsoid data.
	/// </summary>
	public sealed class EllipsoidGridViewModel : DomainItemViewModel
	{
		#region Fields

		/// <summary>
		/// Storage for the <see cref="Ellipsoid"/> property.
		/// </summary>
		private Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid ellipsoid; 
		
		/// <summary>
		/// Storage for the <see cref="Flattening"/> property.
		/// </summary>
		private double flattening;
		
		/// <summary>
		/// Storage for the <see cref="IsPredefined"/> property.
		/// </summary>
		private bool isPredefined;

		/// <summary>
		/// Storage for the <see cref="LastModified"/> property.
		/// </summary>
		private DateTime lastModified;

		/// <summary>
		/// Storage for the <see cref="SemiMajorAxis"/> property.
		/// </summary>
		private double semiMajorAxis;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EllipsoidGridViewModel"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="ellipsoid">The ellipsoid.</param>
		/// <param name="name">The name.</param>
		/// <param name="toolTip">The tool tip.</param>
		/// <param name="imageKey">The image key.</param>
		/// <param name="datetime">The date time.</param>
		/// <exception cref="ArgumentNullException">ellipsoid</exception>
		public EllipsoidGridViewModel(DomainItemViewModelContext context, Sprout.Dom.CoordinateSystems.IEllipsoid ellipsoid, string name, string toolTip, string imageKey, DateTime datetime)
			: base(context, ellipsoid as IDomainObject, name, toolTip, imageKey, datetime)
		{
			// The null check runs only after the base constructor has already received the
			// ellipsoid, so the base sees a null before this guard can reject it.
			if (ellipsoid == null)
			{
				throw new ArgumentNullException("ellipsoid");
			}

			// Filling the display fields here keeps every row populated from construction, before
			// any replacement through OnReplaceDomainObject.
			SetEllipsoid(ellipsoid);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the ellipsoid.
		/// </summary>
		/// <value>The ellipsoid.</value>
		public Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid Ellipsoid
		{
			get
			{
				return this.ellipsoid;
			}
			
			private set
			{
				this.ellipsoid = value;
			}
		}

		/// <summary>
		/// Gets the flattening.
		/// </summary>
		/// <value>The flattening.</value>
		public double Flattening
		{
			get
			{
				return this.flattening;
			}

			private set
			{
				this.flattening = value;
			}
		}

		/// <summary>
		/// Gets the flag indicating if this ellipsoid is a system one.
		/// </summary>
		/// <value>The is predefined flag.</value>
		public bool IsPredefined
		{
			get
			{
				return this.isPredefined;
			}
			
			private set
			{
				this.isPredefined = value;
			}
		}

		/// <summary>
		/// Gets the last modified.
		/// </summary>
		/// <value>The last modified.</value>
		public DateTime LastModified
		{
			get
			{
				return this.lastModified;
			}

			private set
			{
				this.lastModified = value;
			}
		}

		/// <summary>
		/// Gets the reciprocal flattening.
		/// </summary>
		/// <value>The reciprocal flattening.</value>
		public double ReciprocalFlattening
		{
			get
			{
				// Derived on each read rather than stored. For example, a flattening of 0.0033528
				// gives about 298.257. A flattening of zero gives positive infinity, and NaN stays
				// NaN.
				return 1.0 / this.Flattening;
			}
		}

		/// <summary>
		/// Gets the semi major axis.
		/// </summary>
		/// <value>The semi major axis.</value>
		public double SemiMajorAxis
		{
			get
			{
				return this.semiMajorAxis;
			}

			private set
			{
				this.semiMajorAxis = value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Updates the ellipsoid.
		/// </summary>
		/// <param name="modifiedEllipsoid">The modified ellipsoid.</param>
		/// <param name="entityRepresentation">The entity representation.</param>
		public void UpdateEllipsoid(Sprout.Dom.CoordinateSystems.Ellipsoid modifiedEllipsoid, EntityRepresentation entityRepresentation)
		{
			// The displayed values refresh through the OnReplaceDomainObject override, not through
			// this method directly.
			this.ReplaceDomainObject(modifiedEllipsoid, entityRepresentation);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Called when [replace domain object].
		/// </summary>
		/// <param name="oldObject">The old object.</param>
		/// <param name="newObject">The new object.</param>
		protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
		{
			// The base runs first, so its replacement handling is finished before the ellipsoid
			// fields are refilled. The cast throws InvalidCastException if the new object is not
			// an IEllipsoid.
			base.OnReplaceDomainObject(oldObject, newObject);
			this.SetEllipsoid((Sprout.Dom.CoordinateSystems.IEllipsoid)newObject);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Sets the ellipsoid.
		/// </summary>
		/// <param name="newEllipsoid">The new ellipsoid.</param>
		private void SetEllipsoid(Sprout.Dom.CoordinateSystems.IEllipsoid newEllipsoid)
		{
			this.Ellipsoid = newEllipsoid;
			
			if (this.Ellipsoid != null)
			{
				// The stored name is mapped through EllipsoidManager, so the grid shows its
				// display name and may differ from the raw Ellipsoid.Name.
				this.Name = Alrinor.Sprout.Dom.Persistence.EllipsoidManager.Instance.GetDisplayName(this.Ellipsoid.Name);
				this.LastModified = this.Ellipsoid.LastModified();
				this.SemiMajorAxis = this.Ellipsoid.SemiMajorAxis;
				this.Flattening = this.Ellipsoid.Flattening;
				// This flag is queried from EllipsoidManager rather than read from the ellipsoid
				// itself.
				this.IsPredefined = Alrinor.Sprout.Dom.Persistence.EllipsoidManager.Instance.IsPredefined(this.Ellipsoid);
			}
			else
			{
				// Unset numeric values become NaN rather than zero, so an empty row cannot be
				// mistaken for a real ellipsoid with zero axis or flattening.
				this.Name = string.Empty;
				this.LastModified = DateTime.MinValue;
				this.SemiMajorAxis = double.NaN;
				this.Flattening = double.NaN;
				this.IsPredefined = false;
			}
		}

		#endregion
	}
}
