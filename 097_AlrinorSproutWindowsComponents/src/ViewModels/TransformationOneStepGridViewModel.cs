/*
 * Turns a one-step transformation into read-only numbers and translated strings for a grid. The
 * position part is a 2D Helmert, the height part is a 1D approximation, and the projection is
 * transverse Mercator when one is present. Both constructors and the OnReplaceDomainObject
 * override route through SetTransformation, which copies values from the transformation into
 * fields and properties. A null transformation resets everything to NaN or FastLazy.Empty. A
 * non-null one that is not a one-step with both expected parts throws ArgumentException. All
 * setters are private, so values change only through SetTransformation.
 */
#region Namespaces

using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;

#endregion Namespaces

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public sealed class TransformationOneStepGridViewModel : TransformationBaseGridViewModel
    {
        #region Fields

        private Vector2D barycentre;
        /// <summary>
        /// Set from EnumTranslationProvider.GetLazyTranslation and read through Value by HeightKind
        /// and ModelKind.
        /// </summary>
        private FastLazy<string> heightKind;
        private FastLazy<string> modelKind;
        private Vector2D rotationOrigin;
        private Vector2D shift;

        #endregion Fields

        #region Constructors

        public TransformationOneStepGridViewModel(DomainItemViewModelContext context, ITransformation transformation)
          : base(
          context, transformation)
        {
            // Fills this class's values from the transformation, so construction throws
            // ArgumentException for a transformation without the expected one-step parameters.
            SetTransformation(transformation);
        }

        public TransformationOneStepGridViewModel(DomainItemViewModelContext context,
                                                  ITransformation transformation,
                                                  EntityRepresentation entityRepresentation)
        : base(context, transformation, entityRepresentation)
        {
            SetTransformation(transformation);
        }

        #endregion Constructors

        #region Properties

        public double A { get; private set; }

        public double B { get; private set; }

        public double BarycentreX => barycentre.X;

        public double BarycentreY => barycentre.Y;

        public double C { get; private set; }

        public string HeightKind => heightKind.Value;

        public double LatitudeOfOrigin { get; private set; }

        public double LongitudeOfOrigin { get; private set; }

        public string ModelKind => modelKind.Value;

        /// <summary>
        /// Typed double so NaN can stand for no control point pairs.
        /// </summary>
        public double NumberOfCommonPoints { get; private set; }

        /// <summary>
        /// The vectors keep northing in X and easting in Y, so the E properties read Y and the N
        /// properties read X; ShiftE and ShiftN follow the same rule.
        /// </summary>
        public double OriginE => rotationOrigin.Y;

        public double OriginN => rotationOrigin.X;

        public double Rotation { get; private set; }

        public double Scale { get; private set; }

        public double ShiftE => shift.Y;

        public double ShiftN => shift.X;

        #endregion Properties

        #region Public Methods

        public void UpdateTransformationSet(Transformation modifiedTransformation)
        {
            ReplaceDomainObject(modifiedTransformation, modifiedTransformation.Representation());
        }

        #endregion Public Methods

        #region Methods

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);
            // The cast throws InvalidCastException if the new domain object is not an
            // ITransformation.
            SetTransformation((ITransformation)newObject);
        }

        protected override void SetTransformation(ITransformation newTransformation)
        {
            // The base call runs first, and the checks below read the Transformation property
            // rather than the parameter.
            base.SetTransformation(newTransformation);

            if (Transformation != null)
            {
                var transformationParam = Transformation.TransformationParam as IOnestep;
                if (transformationParam != null)
                {
                    var helmert = transformationParam.PositionTransformation as IHelmert2D;
                    var approx = transformationParam.HeightTransformation as IApprox1D;
                    // Both parts must be of the expected kinds. If either is not, the values below
                    // are left unassigned and the else branch throws.
                    if (helmert != null && approx != null)
                    {
                        heightKind = EnumTranslationProvider.GetLazyTranslation(transformationParam.HeightKind);
                        rotationOrigin = helmert.RotationOrigin;
                        Rotation = helmert.Rotation;
                        shift = helmert.Shift;
                        Scale = helmert.Scale;
                        modelKind = EnumTranslationProvider.GetLazyTranslation(helmert.ModelKind);

                        A = approx.A;
                        B = approx.B;
                        C = approx.C;
                        barycentre = approx.Barycentre;

                        // Reset before the projection check, so a missing or
                        // non-transverse-Mercator projection leaves these NaN instead of values
                        // from an earlier transformation.
                        LatitudeOfOrigin = double.NaN;
                        LongitudeOfOrigin = double.NaN;

                        var projection = transformationParam.Projection as ITransverseMercator;
                        if (projection != null)
                        {
                            LatitudeOfOrigin = projection.Phi0;
                            LongitudeOfOrigin = projection.Lambda0;
                        }

                        // With a null list, ControlPointPairs?.Count is null and the comparison is
                        // false, so a null or empty list gives NaN. Five pairs give 5.0.
                        NumberOfCommonPoints = (Transformation.ControlPointPairs?.Count > 0)
                                                   ? Transformation.ControlPointPairs.Count
                                                   : double.NaN;
                    }
                    else
                    {
                        // The same exception is thrown for both failed checks, and values set by
                        // an earlier call stay in place.
                        throw new ArgumentException("Transformation Parameter", "Transformation");
                    }
                }
                else
                {
                    throw new ArgumentException("Transformation Parameter", "Transformation");
                }
            }
            else
            {
                // No transformation, so every numeric value becomes NaN and both translations
                // become FastLazy.Empty.
                rotationOrigin = Vector2D.NaN;
                shift = Vector2D.NaN;
                Rotation = double.NaN;
                Scale = double.NaN;
                modelKind = FastLazy.Empty;
                A = double.NaN;
                B = double.NaN;
                C = double.NaN;
                barycentre = Vector2D.NaN;
                heightKind = FastLazy.Empty;
                LatitudeOfOrigin = double.NaN;
                LongitudeOfOrigin = double.NaN;
                NumberOfCommonPoints = double.NaN;
            }
        }

        #endregion Methods
    }
}
