namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	using System;
	using System.Diagnostics.CodeAnalysis;

	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
	using Alrinor.Sprout.Dom.Persistence;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Workspace;
	using Alrinor.Sprout.Dom.Features;

	/// <summary>
	/// Base grid view models for Projection
	/// </summary>
	public abstract class ProjectionBaseGridViewModel : DomainItemViewModel
	{
		#region Fields

		private bool isPredefined;
		private DateTime lastModified;
		private IProjection projection;

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectionBaseGridViewModel"/> class.
		/// </summary>
		/// <param name="context">The domain item view model context.</param>
		/// <param name="projection">The projection.</param>
		/// <param name="name">The name.</param>
		/// <param name="toolTip">The tool tip.</param>
		/// <param name="imageKey">The image key.</param>
		/// <param name="datetime">The datetime.</param>
		/// <exception cref="System.ArgumentNullException">projection</exception>
		protected ProjectionBaseGridViewModel(DomainItemViewModelContext context, IProjection projection)
			: base(context, projection as IDomainObject)
		{
		}

		protected ProjectionBaseGridViewModel(DomainItemViewModelContext context, IProjection projection, EntityRepresentation entityRepresentation)
			: base(context, projection as IDomainObject, entityRepresentation)
		{
		}

		protected ProjectionBaseGridViewModel(DomainItemViewModelContext context, IProjection projection, string name, string toolTip, string imageKey, DateTime datetime)
			: base(context, projection as IDomainObject, name, toolTip, imageKey, datetime)
		{
			// The base constructor has already run with the cast result by the time this check
			// fails, so a null projection is rejected only after the base type has seen it.
			if (projection == null)
			{
				throw new ArgumentNullException("projection");
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets a value indicating whether this is a predefined preset
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is predefined; otherwise, <c>false</c>.
		/// </value>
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
		/// Gets the last modified date.
		/// </summary>
		/// <value>
		/// The last modified date.
		/// </value>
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
		/// Gets typed the projection
		/// </summary>
		protected IProjection Projection
		{
			get
			{
				return this.projection;
			}

			private set
			{
				this.projection = value;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Updates the Projection
		/// </summary>
		/// <param name="modifiedProjection">The projection.</param>
		/// <param name="entityRepresentation">The projection representation.</param>
		public void UpdateProjection(Projection modifiedProjection, EntityRepresentation entityRepresentation)
		{
			// Update projection
			this.ReplaceDomainObject(modifiedProjection, entityRepresentation);
		}

		/// <summary>
		/// Called when [replace domain object].
		/// </summary>
		/// <param name="oldObject"></param>
		/// <param name="newObject"></param>
		protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
		{
			// The typed projection and the derived columns are refreshed before the base
			// replacement runs, so anything the base raises afterwards already reads the new name,
			// date and predefined flag.
			this.SetProjection((IProjection)newObject);
			base.OnReplaceDomainObject(oldObject, newObject);
		}

		/// <summary>
		/// Sets the specified projection to grid
		/// </summary>
		/// <param name="newProjection">The projection.</param>
		protected virtual void SetProjection(IProjection newProjection)
		{
			// A null projection is accepted here and blanks the row: empty name, DateTime.MinValue
			// and not predefined, so the grid shows a cleared entry rather than stale values.
			this.Projection = newProjection;

			if (this.Projection == null)
			{
				this.Name = string.Empty;
				this.LastModified = DateTime.MinValue;
				this.IsPredefined = false;
			}
			else
			{
				this.Name = newProjection.Name;
				this.LastModified = newProjection.LastModified();
				// Whether a projection is built in is decided by the projection manager on every
				// set, not stored on the projection itself.
				this.IsPredefined = ProjectionManager.Instance.IsPredefined(newProjection);
			}
		}
		#endregion
	}
}
