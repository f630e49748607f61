/*
 * Builds a read-only grid row for one transformation set by copying its names, kinds and dates
 * into display strings. Both constructors and any replacement of the domain object go through
 * SetTransformationSet. That method first calls Reset and then fills in only the parts the set
 * actually has, so a part that is missing shows as an empty string. The properties only return
 * these cached values, so they change only when the set is reapplied through a constructor or
 * UpdateTransformationSet.
 */
#region

using System;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Controls.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;

#endregion

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	/// <summary>
	///     The transformation set grid view model.
	/// </summary>
	public class TransformationSetGridViewModel : DomainItemViewModel
	{
		#region Fields

		/// <summary>
		/// Cached from the set during SetTransformationSet and cleared to null by Reset; DataSource
		/// and ImageKeyDataSource return an empty string while it is null.
		/// </summary>
		private IDataSource dataSource;
		private ITransformationSet transformationSet;
		private string cSCSModelName = string.Empty;
		private string ellipsoidName = string.Empty;
		private string geoidModelName = string.Empty;
		private DateTime lastModified;
		private string projectionName = string.Empty;
		private string projectionType = string.Empty;
		private string residualDistributionKind = string.Empty;
		private string transformationName = string.Empty;
		private string transformationHeightKind = string.Empty;
		private string transformationType = string.Empty;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// There is no null check here: a null set leaves every field at its Reset value.
		/// </summary>
		public TransformationSetGridViewModel(DomainItemViewModelContext context, ITransformationSet transformationSet)
			: base(context, (IDomainObject)transformationSet)
		{
			SetTransformationSet(transformationSet);
		}

		public TransformationSetGridViewModel(DomainItemViewModelContext context, ITransformationSet transformationSet, string name, string toolTip, string imageKey, DateTime datetime)
			: base(context, (IDomainObject)transformationSet, name, toolTip, imageKey, datetime)
		{
			// The base constructor has already run with the null value before this check throws.
			if (transformationSet == null)
				throw new ArgumentNullException("transformationSet");

			SetTransformationSet(transformationSet);
		}

		#endregion

		#region Properties

		public string CSCSModelName
		{
			get
			{
				return cSCSModelName;
			}

			private set
			{
				cSCSModelName = value;
			}
		}

		public string DataSource
		{
			get
			{
				if (dataSource == null)
					return string.Empty;

				return dataSource.Name;
			}
		}

		public string EllipsoidName
		{
			get
			{
				return ellipsoidName;
			}

			private set
			{
				ellipsoidName = value;
			}
		}

		public string GeoidModelName
		{
			get
			{
				return geoidModelName;
			}

			private set
			{
				geoidModelName = value;
			}
		}

		/// <summary>
		///     Gets the image key data source.
		/// </summary>
		public string ImageKeyDataSource
		{
			get
			{
				// A data source that has no data format also yields an empty key instead of asking
				// the provider.
				if (dataSource == null || string.IsNullOrEmpty(dataSource.DataFormat))
					return string.Empty;

				return EntityRepresentationProvider.GetImageKeyForDataFormat(dataSource.DataFormat);
			}
		}

		/// <summary>
		///     Gets the last modified.
		/// </summary>
		/// <value>The last modified.</value>
		public new DateTime LastModified
		{
			// Hides the base LastModified and returns only the value taken from the set, which is
			// DateTime.MinValue after Reset or when no set is present.
			get
			{
				return lastModified;
			}

			private set
			{
				lastModified = value;
			}
		}

		public string ProjectionName
		{
			get
			{
				return projectionName;
			}

			private set
			{
				projectionName = value;
			}
		}

		public string ProjectionType
		{
			get
			{
				return projectionType;
			}

			private set
			{
				projectionType = value;
			}
		}

		public string ResidualDistributionKind
		{
			get
			{
				return residualDistributionKind;
			}

			private set
			{
				residualDistributionKind = value;
			}
		}

		public string TransformationName
		{
			get
			{
				return transformationName;
			}

			private set
			{
				transformationName = value;
			}
		}

		public string TransformationHeightKind
		{
			get
			{
				return transformationHeightKind;
			}

			private set
			{
				transformationHeightKind = value;
			}
		}

		/// <summary>
		///     Gets the transformation set.
		/// </summary>
		public TransformationSet TransformationSet
		{
			get
			{
				// Returns null when the domain object is an ITransformationSet but not the
				// concrete TransformationSet class.
				return DomainObject as TransformationSet;
			}
		}

		public string TransformationType
		{
			get
			{
				return transformationType;
			}

			private set
			{
				transformationType = value;
			}
		}

		#endregion

		#region Public Methods and Operators

		public void UpdateTransformationSet(TransformationSet modifiedTransformationSet, EntityRepresentation entityRepresentation)
		{
			// The override OnReplaceDomainObject below is where the display fields are recomputed
			// for the new object.
			ReplaceDomainObject(modifiedTransformationSet, entityRepresentation);
		}

		#endregion

		#region Methods

		/// <summary>
		///     Called when [replace domain object].
		/// </summary>
		/// <param name="oldObject">The old object.</param>
		/// <param name="newObject">The new object.</param>
		protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
		{
			// The fields are refreshed before the base call, so the base handling runs after this
			// view model already reflects newObject.
			SetTransformationSet((ITransformationSet) newObject);
			base.OnReplaceDomainObject(oldObject, newObject);
		}

		/// <summary>
		/// Clearing every field first means that when a new set lacks a part, such as a geoid
		/// model, the value from the previous set is not left behind.
		/// </summary>
		private void Reset()
		{
			TransformationName = string.Empty;
			CSCSModelName = string.Empty;
			ResidualDistributionKind = string.Empty;
			EllipsoidName = string.Empty;
			ProjectionName = string.Empty;
			ProjectionType = string.Empty;
			GeoidModelName = string.Empty;
			TransformationHeightKind = string.Empty;
			TransformationType = string.Empty;
			LastModified = DateTime.MinValue;
			Name = string.Empty;
			dataSource = null;
		}

		private void SetTransformationSet(ITransformationSet newTransformationSet)
		{
			Reset();

			transformationSet = newTransformationSet;

			if (transformationSet == null)
				return;

			// This is a provisional name; the representation label at the end of
			// SetTransformationSet overwrites it.
			Name = transformationSet.Name;
			dataSource = transformationSet.DataSource();
			LastModified = transformationSet.LastModified();

			// The projected transformation wins: if a set has both a projected and a datum
			// transformation, only the projected one's name is shown.
			if (transformationSet.HasProjectedTransformation())
			{
				TransformationName = transformationSet.ProjectedTransformation.Name;
			}
			else if (transformationSet.HasDatumTransformation())
			{
				TransformationName = transformationSet.DatumTransformation.Name;
			}
			else
			{
				TransformationName = string.Empty;
			}

			// The kind is shown only when at least one transformation exists, so a set with
			// neither shows an empty type.
			TransformationType = transformationSet.DatumTransformation == null && transformationSet.ProjectedTransformation == null ? string.Empty : EnumTranslationProvider.GetTranslation(transformationSet.TransformationSetKind);

			var heightKind = transformationSet.GetHeightKind();

			// HeightKind.Undefined appears as an empty cell and not as a translated word.
			TransformationHeightKind = heightKind != HeightKind.Undefined ? EnumTranslationProvider.GetTranslation(heightKind) : string.Empty;
			ResidualDistributionKind = EnumTranslationProvider.GetTranslation(transformationSet.ResidualDistributionKind);

			ITwostep twostep = null;
			var kind = transformationSet.TransformationSetKind;
			// One-step sets never show an ellipsoid, even when one is assigned.
			if (transformationSet.Ellipsoid != null && kind != TransformationSetKind.OneStep)
			{
				EllipsoidName = EllipsoidManager.Instance.GetDisplayName(transformationSet.Ellipsoid.Name);
			}

			if (transformationSet.Projection != null)
			{
				ProjectionName = transformationSet.Projection.Name;
				ProjectionType = transformationSet.Projection.Kind();
			}

			// Only a projected transformation whose parameters are ITwostep can supply the
			// projection shown below.
			if (transformationSet.ProjectedTransformation != null)
			{
				var twostepTransformationParam = transformationSet.ProjectedTransformation.TransformationParam;
				twostep = twostepTransformationParam as ITwostep;
			}

			// When the two-step parameters carry a projection, it replaces the set's own
			// projection in both the name and the type columns.
			if (twostep != null && twostep.Projection != null)
			{
				ProjectionName = twostep.OriginalProjectionName;
				ProjectionType = twostep.Projection.Kind();
			}

			if (transformationSet.GeoidModel != null)
			{
				GeoidModelName = transformationSet.GeoidModel.Name;
			}

			if (transformationSet.CscsModel != null)
			{
				CSCSModelName = transformationSet.CscsModel.Name;
			}

			// These two lines run last, so the representation's image key and label decide the
			// final ImageKey and Name.
			ImageKey = transformationSet.Representation().ImageKey;
			Name = transformationSet.Representation().Label;
		}

		#endregion
	}
}
