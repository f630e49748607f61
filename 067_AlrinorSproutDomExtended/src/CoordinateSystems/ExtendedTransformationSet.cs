/*
 * Wraps a transformation set for editing within a perspective: it exposes lookup lists of CSCS
 * models, ellipsoids, geoid models, projections and transformations read from the perspective's
 * query cache, and supplies one validation rule for the set's name. Each list is built lazily on
 * first access and then kept, so later changes in the cache are not seen by this instance. The
 * name rule is registered through the validation provider interface and runs ValidateName, which
 * relies on IsNameUnique and the cached set of other names.
 */
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Extended.CoordinateSystems
{
    public sealed class ExtendedTransformationSet : ExtendedDomainObject, IValidationRuleProvider
    {
        #region Fields

        // ReSharper disable InconsistentNaming
        readonly Lazy<IEnumerable<ICscsModel>> cscsModels;
        readonly Lazy<IEnumerable<IEllipsoid>> ellipsoids;
        /// <summary>
        /// Case-insensitive names of every other transformation set in the cache, used only by the
        /// uniqueness check.
        /// </summary>
        readonly Lazy<HashSet<string>> existingTransformationSetNames;
        readonly Lazy<IEnumerable<IGeoidModel>> geoidModels;
        readonly Lazy<IEnumerable<IProjection>> projections;
        readonly Lazy<IEnumerable<ITransformation>> transformations;
        // ReSharper restore InconsistentNaming

        readonly ITransformationSet transformationSet;

        #endregion

        #region Constructors

        public ExtendedTransformationSet(ITransformationSet transformationSet, IPerspective perspective)
            : base(perspective)
        {
            if (transformationSet == null)
                throw new ArgumentNullException(nameof(transformationSet));

            this.transformationSet = transformationSet;

            ellipsoids = new Lazy<IEnumerable<IEllipsoid>>(() => Perspective.QueryCache.Ellipsoids);
            // The wrapped set is excluded through IsIdentical so that its own name never counts as
            // a duplicate of itself.
            existingTransformationSetNames = new Lazy<HashSet<string>>(() =>
                                             Perspective.QueryCache.TransformationSets
                                                        .Where(a => !transformationSet.IsIdentical(a))
                                                        .Select(a => a.Name)
                                                        .ToHashSet(StringComparer.InvariantCultureIgnoreCase));
            cscsModels = new Lazy<IEnumerable<ICscsModel>>(() => Perspective.QueryCache.CscsModels);
            geoidModels = new Lazy<IEnumerable<IGeoidModel>>(() => Perspective.QueryCache.GeoidModels);
            // Only projections that pass CanAttached are offered, so the list can be shorter than
            // the cache's projection list.
            projections = new Lazy<IEnumerable<IProjection>>(() =>
                                      Perspective.QueryCache.Projections
                                                 .Where(CanAttached));
            transformations = new Lazy<IEnumerable<ITransformation>>(() => Perspective.QueryCache.Transformations);

            TrySetValidationAggregator(this.transformationSet);
        }

        #endregion

        #region Properties

        public IEnumerable<ICscsModel> CscsModels
        {
            get { return cscsModels.Value; }
        }

        public IEnumerable<IEllipsoid> Ellipsoids
        {
            get { return ellipsoids.Value; }
        }

        public IEnumerable<IGeoidModel> GeoidModels
        {
            get { return geoidModels.Value; }
        }

        public IEnumerable<IProjection> Projections
        {
            get { return projections.Value; }
        }

        public IEnumerable<ITransformation> Transformations
        {
            get { return transformations.Value; }
        }

        #endregion

        #region IValidationRuleProvider Members

        /// <summary>
        /// The rule targets the Name property reached through the wrapped transformationSet field,
        /// so ValidateName's message is attached to that property.
        /// </summary>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            var namePath = new ValidationTargetPath(ObjectPath.Create<ExtendedTransformationSet, ITransformationSet>(
                                                    a => a.transformationSet));
            namePath.AddProperty("Name");
            yield return new ValidationRuleContainer(this, ValidateName, namePath);
        }

        #endregion

        /// <summary>
        /// A null projection is rejected and any projection whose parameter is not a transverse
        /// Mercator is accepted. A transverse Mercator projection is accepted only when no
        /// transformation set already mapped to it is of the Swiss transverse Mercator kind.
        /// </summary>
        private bool CanAttached(IProjection projection)
        {
            if (projection == null)
                return false;

            if (!(projection.ProjectionParam is ITransverseMercator))
                return true;

            return !Perspective.QueryCache.ProjectionToTransformationSets[projection]
                               .OfType<ITransformationSet>().Any(ts => ts.TransformationSetKind == TransformationSetKind.SwissTransverseMercator);
        }

        private bool IsNameUnique()
        {
            // Without a perspective or query cache there is nothing to compare against, so the
            // name is treated as unique.
            if (Perspective?.QueryCache == null)
                return true;

            if (existingTransformationSetNames == null)
                return true;

            return !existingTransformationSetNames.Value.Contains(transformationSet.Name);
        }

        /// <summary>
        /// Every failure returns the same message and an empty string is returned when no check
        /// fires. The None and deprecated WGS84 comparisons are ordinal and case-sensitive, while
        /// the uniqueness check ignores case: "none" passes the second check, but "swiss" fails if
        /// another set is named "SWISS".
        /// </summary>
        private string ValidateName()
        {
            if (string.IsNullOrEmpty(transformationSet.Name))
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            if (string.Equals(Resources.None, transformationSet.Name))
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            if (string.Equals(Ellipsoid.WGS84EllipsoidDeprecated.Name, transformationSet.Name))
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            if (!IsNameUnique())
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            return string.Empty;
        }
    }
}
