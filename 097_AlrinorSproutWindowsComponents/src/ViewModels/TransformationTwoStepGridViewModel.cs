/*
 * Shows the parameters of a two-step coordinate transformation as flat, read-only properties for a
 * grid, one value per cell. The transformation has a 3D Helmert datum step, a 2D Helmert position
 * step and a 1D approximation height step. Both constructors and OnReplaceDomainObject go through
 * SetTransformation, which reads every parameter from the base Transformation into the fields and
 * properties below. With no transformation, numbers become NaN and texts become empty. A
 * transformation of any other form raises ArgumentException.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;
using LanguageResources = Alrinor.Sprout.Windows.Components.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	public sealed class TransformationTwoStepGridViewModel : TransformationBaseGridViewModel
	{
		/// <summary>
		/// Vector fields back the per-axis properties below. Each one is NaN while no
		/// transformation is set.
		/// </summary>
		private Vector2D barycentre;
		/// <summary>
		/// Translations of enum values, resolved only when the matching string property is read.
		/// FastLazy.Empty stands in when no transformation is set.
		/// </summary>
		private FastLazy<string> datumHeightKind;
		private FastLazy<string> datumModelKind;
		private Vector3D datumRotation;
		private Vector3D datumRotationOrigin;
		private Vector3D datumShift;
		private FastLazy<string> heightKind;
		private FastLazy<string> modelKind;
		private Vector2D rotationOrigin;
		private Vector2D shift;

		public TransformationTwoStepGridViewModel(DomainItemViewModelContext context, ITransformation transformation)
			: base(context, transformation)
		{
			// Fills every parameter from the given transformation. A null argument leaves numbers
			// NaN and texts empty.
			SetTransformation(transformation);
		}

		public TransformationTwoStepGridViewModel(DomainItemViewModelContext context, ITransformation transformation, EntityRepresentation entityRepresentation)
			: base(context, transformation, entityRepresentation)
		{
			SetTransformation(transformation);
		}

		public double A
		{
			get;
			private set;
		}

		public double B
		{
			get;
			private set;
		}

		public double BarycentreX
		{
			get { return barycentre.X; }
		}

		public double BarycentreY
		{
			get { return barycentre.Y; }
		}

		public double C
		{
			get;
			private set;
		}

		public string DatumHeightKind
		{
			get { return datumHeightKind.Value; }
		}

		public string DatumModelKind
		{
			get { return datumModelKind.Value; }
		}

		public string DatumName
		{
			get;
			private set;
		}

		public double DatumRotationOriginX
		{
			get { return datumRotationOrigin.X; }
		}

		public double DatumRotationOriginY
		{
			get { return datumRotationOrigin.Y; }
		}

		public double DatumRotationOriginZ
		{
			get { return datumRotationOrigin.Z; }
		}

		public double DatumRotationX
		{
			get { return datumRotation.X; }
		}

		public double DatumRotationY
		{
			get { return datumRotation.Y; }
		}

		public double DatumRotationZ
		{
			get { return datumRotation.Z; }
		}

		public double DatumScale
		{
			get;
			private set;
		}

		public double DatumShiftX
		{
			get { return datumShift.X; }
		}

		public double DatumShiftY
		{
			get { return datumShift.Y; }
		}

		public double DatumShiftZ
		{
			get { return datumShift.Z; }
		}

		public string HeightKind
		{
			get { return heightKind.Value; }
		}

		public string ModelKind
		{
			get { return modelKind.Value; }
		}

		/// <summary>
		/// A double rather than an integer count, so that NaN can mark a missing or empty set of
		/// control point pairs.
		/// </summary>
		public double NumberOfCommonPoints
		{
			get;
			private set;
		}

		/// <summary>
		/// The 2D vectors keep north in X and east in Y, so the E properties read Y and the N
		/// properties read X.
		/// </summary>
		public double OriginE
		{
			get { return rotationOrigin.Y; }
		}

		public double OriginN
		{
			get { return rotationOrigin.X; }
		}

		public double Rotation
		{
			get;
			private set;
		}

		public double Scale
		{
			get;
			private set;
		}

		public double ShiftE
		{
			get { return shift.Y; }
		}

		public double ShiftN
		{
			get { return shift.X; }
		}

		public void UpdateTransformationSet(Transformation modifiedTransformation)
		{
			// Passes the modified transformation together with its own representation to the base
			// replacement logic.
			ReplaceDomainObject(modifiedTransformation, modifiedTransformation.Representation());
		}

		protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
		{
			base.OnReplaceDomainObject(oldObject, newObject);

			// Re-reads all parameters from the replacement object. The cast expects it to be an
			// ITransformation.
			SetTransformation((ITransformation)newObject);
		}

		protected override void SetTransformation(ITransformation newTransformation)
		{
			// The base call comes first because the code below reads the base Transformation
			// property rather than the argument.
			base.SetTransformation(newTransformation);

			// No transformation means every number becomes NaN and every text empty, so the grid
			// shows blanks instead of values left over from an earlier transformation.
			if (Transformation == null)
			{
				rotationOrigin = Vector2D.NaN;
				shift = Vector2D.NaN;
				Rotation = Double.NaN;
				Scale = Double.NaN;
				barycentre = Vector2D.NaN;
				datumShift = Vector3D.NaN;
				datumRotationOrigin = Vector3D.NaN;
				datumRotation = Vector3D.NaN;
				Rotation = Double.NaN;
				DatumScale = Double.NaN;
				A = Double.NaN;
				B = Double.NaN;
				C = Double.NaN;
				NumberOfCommonPoints = Double.NaN;

				heightKind = FastLazy.Empty;
				modelKind = FastLazy.Empty;
				datumHeightKind = FastLazy.Empty;
				datumModelKind = FastLazy.Empty;

				DatumName = String.Empty;

				return;
			}

			// The base state is already updated when any of the ArgumentExceptions below is thrown
			// for an unsupported step type.
			var twostepTransformation = Transformation.TransformationParam as ITwostep;

			if (twostepTransformation == null)
			{
				throw new ArgumentException(LanguageResources.Exception_UnsupportedTransformation, "newTransformation");
			}

			var datumTransformation = (IHelmert3D)twostepTransformation.DatumTransformation;

			if (datumTransformation == null)
			{
				throw new ArgumentException(LanguageResources.Exception_UnsupportedTransformation, "newTransformation");
			}

			var positionTransformation = twostepTransformation.PositionTransformation as IHelmert2D;
			var heightTransformation = twostepTransformation.HeightTransformation as IApprox1D;

			if (positionTransformation == null || heightTransformation == null)
			{
				throw new ArgumentException(LanguageResources.Exception_UnsupportedTransformation, "newTransformation");
			}

			heightKind = EnumTranslationProvider.GetLazyTranslation(twostepTransformation.HeightKind);
			rotationOrigin = positionTransformation.RotationOrigin;
			Rotation = positionTransformation.Rotation;
			shift = positionTransformation.Shift;
			Scale = positionTransformation.Scale;
			modelKind = EnumTranslationProvider.GetLazyTranslation(positionTransformation.ModelKind);
			A = heightTransformation.A;
			B = heightTransformation.B;
			C = heightTransformation.C;
			barycentre = heightTransformation.Barycentre;

			DatumName = twostepTransformation.OriginalDatumTransformationName;
			// A rotation origin applies only to the rotation-origin Helmert model. For any other
			// model it is NaN, so its three cells stay blank.
			datumRotationOrigin = datumTransformation.ModelKind == TransformationModelKind.RotationOrigin3DHelmert ? datumTransformation.RotationOrigin : Vector3D.NaN;
			datumRotation = datumTransformation.Rotation;
			datumShift = datumTransformation.Shift;
			DatumScale = datumTransformation.Scale;
			datumHeightKind = EnumTranslationProvider.GetLazyTranslation(datumTransformation.HeightKind);
			datumModelKind = EnumTranslationProvider.GetLazyTranslation(datumTransformation.ModelKind);
			// Null or empty control point pairs give NaN. For example, three pairs give 3.
			NumberOfCommonPoints = Transformation.ControlPointPairs == null || Transformation.ControlPointPairs.Count <= 0 ? Double.NaN : Transformation.ControlPointPairs.Count;
		}
	}
}
