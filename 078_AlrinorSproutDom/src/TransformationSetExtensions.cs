namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Extensions to the <see cref="ITransformationSet"/> interface.
    /// </summary>
    public static class TransformationSetExtensions
    {
        /// <summary>
        /// Adds an owner to the specified transformation set
        /// </summary>
        /// <param name="transformationSet">The transformation set</param>
        /// <param name="owner">The owner to add</param>
        #pragma warning disable 612
        public static bool AddOwner(this ITransformationSet transformationSet, IEntity owner)
        {
            // Null set or null owner is not an error here: the call just returns false and nothing
            // is added.
            bool result = false;
            if (transformationSet != null && owner != null)
            {
                // An owner of a type outside TransformationSet.ValidOwnerTypes is rejected with an
                // exception rather than a false result, so callers can tell a bad type apart from
                // a duplicate.
                if (!transformationSet.IsValidOwnerType(owner))
                {
                    throw new ArgumentException(
                        string.Format(CultureInfo.InvariantCulture, ExceptionMessages.SSM1240, owner.GetType()),
                        nameof(owner));
                }
                else
                {
                    // The set counts as transient when either the set or the owner is transient.
                    var transient = transformationSet.IsTransient() || owner.IsTransient();
                    // Duplicate check. When anything is transient, an owner counts as new if no
                    // current owner is the same reference. The second test counts it as new if no
                    // current owner is identical by IsIdentical. Because the two tests are joined
                    // with OR, passing either one is enough to add the owner. Null entries in
                    // Owners are skipped by both tests.
                    if ((transient && Owners(transformationSet).All(o => o != owner))
                        || Owners(transformationSet).All(o => !o.IsIdentical(owner)))
                    {
                        // Owners is changed only on this path, and result becomes true only here.
                        // A true return therefore always means the owner was appended.
                        transformationSet.Owners.Add(owner);

                        result = true;
                    }
                }
            }

            // False covers three cases: a null argument, an owner already present, or a set whose
            // owner list was left unchanged.
            return result;
        }
        #pragma warning restore 612

        /// <summary>
        /// Determines the target datum based on the specified transformation set.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>The target datum.</returns>
        public static GeodeticDatumKind DetermineTargetDatum(this ITransformationSet transformationSet)
        {
            // Undefined is also what a null set gives, so callers cannot tell a null set from an
            // Unknown kind.
            GeodeticDatumKind result = GeodeticDatumKind.Undefined;
            if (transformationSet != null)
            {
                // Maps each set kind to the datum that its coordinates end up in.
                switch (transformationSet.TransformationSetKind)
                {
                    case TransformationSetKind.OneStep:
                    case TransformationSetKind.TwoStep:
                    case TransformationSetKind.Stepwise:
                    case TransformationSetKind.Interpolate:
                    case TransformationSetKind.Local:
                        result = GeodeticDatumKind.Local;
                        break;
                    // A Strict set depends on its projection: with no projection the target is
                    // WGS84, and with one it is Local.
                    case TransformationSetKind.Strict:
                        if (transformationSet.Projection == null)
                        {
                            result = GeodeticDatumKind.WGS84;
                        }
                        else
                        {
                            result = GeodeticDatumKind.Local;
                        }

                        break;
                    case TransformationSetKind.WGS84:
                    // PZ90 sets are reported with the WGS84 target datum, the same as WGS84 sets.
                    case TransformationSetKind.PZ90:
                        result = GeodeticDatumKind.WGS84;
                        break;
                    // Complete is the only kind that maps to Local2.
                    case TransformationSetKind.Complete:
                        result = GeodeticDatumKind.Local2;
                        break;
                    case TransformationSetKind.Undefined:
                        result = GeodeticDatumKind.Undefined;
                        break;
                    // A kind added later, with no case here, falls back to Undefined.
                    default:
                        result = GeodeticDatumKind.Undefined;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Ensures a unique name on the specified transformation set.
        /// </summary>
        /// <param name="transformationSet">The transformation set to check.</param>
        /// <param name="transformationSets">All known transformation sets.</param>
        public static void EnsureUniqueNames(
            this ITransformationSet transformationSet,
            IList<ITransformationSet> transformationSets)
        {
            // A null set is an error here, unlike in the Has* checks, which return false.
            if (transformationSet == null)
            {
                throw new ArgumentNullException(nameof(transformationSet));
            }

            // A null or empty list leaves the name unchanged, because there is nothing to clash
            // with.
            if (transformationSets == null || transformationSets.Count == 0)
            {
                return;
            }

            // Fix name
            if (!string.IsNullOrEmpty(transformationSet.Name))
            {
                // A persisted set is left out of the comparison by entity id, so its own entry in
                // the list does not count as a clash. For a transient set, every listed name is
                // counted.
                var miatSet = transformationSet.IsTransient()
                                  ? transformationSets.Select(l => l.Name).ToList()
                                  : transformationSets.Where(l => !EntityIdComparer.Instance.Equals(transformationSet.Entity(), l.Entity()))
                                      .Select(l => l.Name).ToList();
                // A hash set keeps the name lookup fast when the helper probes candidate names one
                // after another.
                var names = miatSet.ToHashSet();
                // Writes a possibly renamed value back to the set. An empty or null name is never
                // renamed, because the outer check skips it.
                transformationSet.Name = NumberedNameBuilder.AppendNumberIfNameExits(transformationSet.Name, names);
            }
        }

        /// <summary>
        /// Determines the datum transformation name of the specified transformation set.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>Returns the datum transformation name</returns>
        public static string GetDatumTransformationName(this ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException(nameof(transformationSet));
            }

            // The set's own datum transformation takes priority over the one held inside a Twostep
            // projected transformation.
            if (transformationSet.DatumTransformation != null)
            {
                return transformationSet.DatumTransformation.Name;
            }

            // Fallback path: only a Twostep parameter carries a datum transformation name. Onestep
            // or other parameters give null.
            var transformation = transformationSet.ProjectedTransformation;
            ITransformationParam param = transformation?.TransformationParam;
            var twostep = param as ITwostep;

            return twostep?.OriginalDatumTransformationName;
        }

        /// <summary>
        /// Gets the datum transformation parameter.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>Returns the datum transformation parameter</returns>
        public static ITransformationParam GetDatumTransformationParam(this ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException(nameof(transformationSet));
            }

            // Same priority as GetDatumTransformationName: the set's own datum transformation
            // first, then the one inside Twostep.
            if (transformationSet.DatumTransformation != null)
            {
                return transformationSet.DatumTransformation.TransformationParam;
            }

            var transformation = transformationSet.ProjectedTransformation;
            ITransformationParam param = transformation?.TransformationParam;
            var twostep = param as ITwostep;

            return twostep?.DatumTransformation;
        }

        /// <summary>
        /// Gets the ellipsoid.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>Returns the ellipsoid</returns>
        public static IEllipsoid GetEllipsoid(this ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException(nameof(transformationSet));
            }

            // The set's own ellipsoid wins. Otherwise only a Twostep projected transformation can
            // supply one, and anything else returns null.
            if (transformationSet.Ellipsoid != null)
            {
                return transformationSet.Ellipsoid;
            }

            var transformation = transformationSet.ProjectedTransformation;
            ITransformationParam param = transformation?.TransformationParam;
            var twostep = param as ITwostep;
            if (twostep != null)
            {
                return twostep.Ellipsoid;
            }

            return null;
        }

        /// <summary>
        /// Gets the height kind
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>The height kind</returns>
        public static HeightKind GetHeightKind(this ITransformationSet transformationSet)
        {
            HeightKind result;
            if (transformationSet == null)
            {
                throw new ArgumentNullException(nameof(transformationSet));
            }

            // When a projected transformation exists, its height kind is returned as it is, even
            // if it is Undefined. The datum transformation is consulted only when there is no
            // projected transformation.
            ITransformation projectedTransformation = transformationSet.ProjectedTransformation;
            if (projectedTransformation != null)
            {
                return projectedTransformation.GetHeightKind();
            }

            ITransformation datumTransformation = transformationSet.DatumTransformation;
            if (datumTransformation != null)
            {
                result = datumTransformation.GetHeightKind();
                // Both paths give Undefined when nothing is known, so this check changes nothing
                // about the value that is returned.
                if (result != HeightKind.Undefined)
                {
                    return result;
                }
            }

            return HeightKind.Undefined;
        }

        /// <summary>
        /// Gets the height transformation parameter.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>Returns the height transformation parameter</returns>
        public static ITransformationParam GetHeightTransformationParam(this ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException(nameof(transformationSet));
            }

            // Twostep is tested before Onestep. If a parameter implements both, the Twostep height
            // transformation is the one returned.
            if (transformationSet.ProjectedTransformation is ITransformation transformation)
            {
                var param = transformation.TransformationParam as ITwostep;
                if (param != null)
                {
                    return param.HeightTransformation;
                }
            }

            // Reached only when the parameter is not Twostep. This reads the same projected
            // transformation again, this time as Onestep.
            if (transformationSet.ProjectedTransformation is ITransformation transformation2)
            {
                var param = transformation2.TransformationParam as IOnestep;

                if (param != null)
                {
                    return param.HeightTransformation;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the projection.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>Returns the projection</returns>
        public static IProjectionParam GetProjectionParam(this ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException(nameof(transformationSet));
            }

            // The set's own projection wins over one embedded in the projected transformation's
            // parameters.
            if (transformationSet.Projection != null)
            {
                return transformationSet.Projection.ProjectionParam;
            }

            // Twostep is preferred over Onestep, in the same way as for the height and position
            // parameters.
            if (transformationSet.ProjectedTransformation is ITransformation transformation)
            {
                var param = transformation.TransformationParam as ITwostep;
                if (param != null)
                {
                    return param.Projection;
                }
            }

            if (transformationSet.ProjectedTransformation is ITransformation transformation1)
            {
                var param = transformation1.TransformationParam as IOnestep;
                if (param != null)
                {
                    return param.Projection;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the position transformation parameter.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>Returns the position transformation parameter</returns>
        public static ITransformationParam GetPositionTransformationParam(this ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException(nameof(transformationSet));
            }

            // There is no set-level position transformation: the value comes only from the Twostep
            // or Onestep parameters, and is null otherwise.
            if (transformationSet.ProjectedTransformation is ITransformation transformation)
            {
                var param = transformation.TransformationParam as ITwostep;
                if (param != null)
                {
                    return param.PositionTransformation;
                }
            }

            if (transformationSet.ProjectedTransformation is ITransformation transformation2)
            {
                var param = transformation2.TransformationParam as IOnestep;
                if (param != null)
                {
                    return param.PositionTransformation;
                }
            }

            return null;
        }

        /// <summary>
        /// Determines whether the specified transformation set is master.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>
        /// <c>true</c> if the specified transformation set is master; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsMaster(this ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException(nameof(transformationSet));
            }

            // Checks the Master bit alone, so other flags on the set do not affect the result.
            return (transformationSet.TransformationSetFlags & TransformationSetFlags.Master) == TransformationSetFlags.Master;
        }

        /// <summary>
        /// Determines whether the specified owner has a valid owner type.
        /// </summary>
        /// <param name="image">The transformation set.</param>
        /// <param name="owner">The owner.</param>
        /// <returns><c>true</c> if the owner has a valid owner type; otherwise, <c>false</c>.</returns>
        public static bool IsValidOwnerType(this ITransformationSet image, IEntity owner)
        {
            // Only the owner is checked for null. The set argument is not read, and the valid
            // types are a static list on TransformationSet.
            if (owner == null)
            {
                throw new ArgumentNullException(nameof(owner));
            }

            // IsInstanceOfType also accepts subclasses and implementers of the listed types.
            return TransformationSet.ValidOwnerTypes.Any(item => item.IsInstanceOfType(owner));
        }

        /// <summary>
        /// Makes the specified transformation set master.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        public static void MakeMaster(this ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException(nameof(transformationSet));
            }

            // add master flag to set
            transformationSet.TransformationSetFlags |= TransformationSetFlags.Master;
        }

        /// <summary>
        /// Gets the owners of the specified transformation set which are not null.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>The owners, or an empty sequence if there is no transformation set.</returns>
        public static IEnumerable<IEntity> Owners(this ITransformationSet transformationSet)
        {
            // Null entries are filtered out, so callers of Owners never see null. A null set gives
            // an empty sequence rather than null.
            var owners = transformationSet != null ? transformationSet.Owners.WhereNotNull() : null;
            return owners ?? Enumerable.Empty<IEntity>();
        }

        /// <summary>
        /// Removes the specified owner from the owner collection. This happens by identity comparison only.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <param name="owner">The owner which has to removed.</param>
        /// <returns> True when owner was found else false.</returns>
        public static bool RemoveOwner(this ITransformationSet transformationSet, IEntity owner)
        {
            if (transformationSet == null)
            {
                return false;
            }

            // Transient owners are never removed and give false. Removal works only through
            // IsIdentical on persisted owners.
            if ((owner == null) || owner.IsTransient())
            {
                return false;
            }

            // Null entries are removed along with the match. True can therefore also mean that
            // only null entries were cleared.
            return transformationSet.Owners.RemoveAll(o => o == null || o.IsIdentical(owner)) > 0;
        }

        /// <summary>
        /// Determines whether the specified transformation set has it own CscsModel.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>
        /// <c>true</c> if the specified transformation set has its own CscsModel; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasCscsModel(this ITransformationSet transformationSet)
        {
            return transformationSet != null ? transformationSet.CscsModel != null : false;
        }

        /// <summary>
        /// Determines whether the specified transformation set has it own datum transformation.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns><c>true</c> if the specified transformation set has datum transformation; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasDatumTransformation(this ITransformationSet transformationSet)
        {
            return transformationSet != null ? transformationSet.DatumTransformation != null : false;
        }

        /// <summary>
        /// Determines whether the specified transformation set has it own ellipsoid.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns><c>true</c> if the specified transformation set has ellipsoid; otherwise, <c>false</c>.</returns>
        public static bool HasEllipsoid(this ITransformationSet transformationSet)
        {
            return transformationSet != null ? transformationSet.Ellipsoid != null : false;
        }

        /// <summary>
        /// Determines whether the specified transformation set has it own GeoidModel.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>
        /// <c>true</c> if the specified transformation set has its own GeoidModel; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasGeoidModel(this ITransformationSet transformationSet)
        {
            return transformationSet != null ? transformationSet.GeoidModel != null : false;
        }

        /// <summary>
        /// Determines whether the specified transformation set has it own local transformation.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>
        /// <c>true</c> if the specified transformation set has local transformation; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasLocalTransformation(this ITransformationSet transformationSet)
        {
            return transformationSet != null ? transformationSet.LocalTransformation != null : false;
        }

        /// <summary>
        /// Determines whether the specified transformation set has it own owners.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns><c>true</c> if the specified transformation set has own owners; otherwise, <c>false</c>.</returns>
        public static bool HasOwners(this ITransformationSet transformationSet)
        {
            // Null entries are ignored, so a list holding only nulls reports no owners.
            return transformationSet != null
                       ? transformationSet.Owners.WhereNotNull().Any()
                       : false;
        }

        /// <summary>
        /// Determines whether the specified transformation set has it own projected transformation.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>
        /// <c>true</c> if the specified transformation set has projected transformation; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasProjectedTransformation(this ITransformationSet transformationSet)
        {
            return transformationSet != null ? transformationSet.ProjectedTransformation != null : false;
        }

        /// <summary>
        /// Determines whether the specified transformation set has it own projection.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns><c>true</c> if the specified transformation set has projection; otherwise, <c>false</c>.</returns>
        public static bool HasProjection(this ITransformationSet transformationSet)
        {
            return transformationSet != null ? transformationSet.Projection != null : false;
        }

        /// <summary>
        /// Determines whether the specified transformation set has it own transformation.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns><c>true</c> if the specified transformation set has its own transformation; otherwise, <c>false</c>.</returns>
        public static bool HasTransformation(this ITransformationSet transformationSet)
        {
            // Unlike the getters, a null set is not an error here and gives false.
            if (transformationSet == null)
            {
                return false;
            }

            // Counts only the datum, projected and local transformations. Ellipsoid, projection,
            // geoid and CSCS models do not make this true.
            if (transformationSet.HasDatumTransformation())
            {
                return true;
            }

            if (transformationSet.HasProjectedTransformation())
            {
                return true;
            }

            if (transformationSet.HasLocalTransformation())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tries to get an existing ellipsoid with the same name as <paramref name="ellipsoid"/>.
        /// </summary>
        /// <param name="ellipsoids">The ellipsoids.</param>
        /// <param name="ellipsoid">The ellipsoid.</param>
        /// <param name="existingEllipsoid">The existing ellipsoid.</param>
        /// <returns>Returns true, if an ellipsoid with the same name already exists</returns>
        private static bool TryGetEllipsoid(
            IList<IEllipsoid> ellipsoids,
            object ellipsoid,
            out IEllipsoid existingEllipsoid)
        {
            // The out value is reset first, so it is null on every early return.
            existingEllipsoid = null;

            if (ellipsoids == null)
            {
                throw new ArgumentNullException(nameof(ellipsoids));
            }

            if (ellipsoid == null)
            {
                throw new ArgumentNullException(nameof(ellipsoid));
            }

            // An unnamed ellipsoid is never matched or renamed.
            if (string.IsNullOrEmpty(((IEllipsoid)ellipsoid).Name))
            {
                return false;
            }

            // If the list has several ellipsoids with the same name, TryAdd keeps the first one,
            // so only that one is compared.
            var existingEllipsoids = new Dictionary<string, IEllipsoid>();
            foreach (var item in ellipsoids)
            {
                existingEllipsoids.TryAdd(item.Name, item);
            }

            if (existingEllipsoids.TryGetValue(((IEllipsoid)ellipsoid).Name, out existingEllipsoid))
            {
                // A name match counts as found only if the comparer also finds the ellipsoids
                // equal. On true, the out value is the existing instance to reuse.
                if (EllipsoidComparer.Instance.Equals(existingEllipsoid, (IEllipsoid)ellipsoid))
                {
                    return true;
                }

                // Name taken by a different ellipsoid: the incoming ellipsoid is renamed in place,
                // and false is returned. On this path the out value still holds the clashing
                // ellipsoid, not null.
                var existing = ellipsoids.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name).ToHashSet();
                ((IEllipsoid)ellipsoid).Name =
                    NumberedNameBuilder.AppendNumberIfNameExits(((IEllipsoid)ellipsoid).Name, existing);
            }

            return false;
        }

        /// <summary>
        /// Tries to get an existing projection with the same name as <paramref name="projection"/>.
        /// </summary>
        /// <param name="projections">The projections.</param>
        /// <param name="projection">The projection.</param>
        /// <param name="existingProjection">The existing projection.</param>
        /// <returns>Returns true, if an projection with the same name already exists</returns>
        private static bool TryGetProjection(
            IList<IProjection> projections,
            object projection,
            out IProjection existingProjection)
        {
            existingProjection = null;

            if (projections == null)
            {
                throw new ArgumentNullException(nameof(projections));
            }

            if (projection == null)
            {
                throw new ArgumentNullException(nameof(projection));
            }

            // An unnamed projection is never matched or renamed.
            if (string.IsNullOrEmpty(((IProjection)projection).Name))
            {
                return false;
            }

            // For duplicate names the first projection wins, so only that one is compared.
            var existingTransformations = new Dictionary<string, IProjection>();
            foreach (var item in projections)
            {
                existingTransformations.TryAdd(item.Name, item);
            }

            if (existingTransformations.TryGetValue(((IProjection)projection).Name, out existingProjection))
            {
                // Projections are compared with ProjectionParamComparer. A name clash with
                // different content leads to renaming below.
                if (ProjectionParamComparer.Instance.Equals(existingProjection, (IProjection)projection))
                {
                    return true;
                }

                // The incoming projection is renamed in place, and false is returned. The out
                // value still holds the clashing projection.
                var existing = projections.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name).ToHashSet();
                ((IProjection)projection).Name =
                    NumberedNameBuilder.AppendNumberIfNameExits(((IProjection)projection).Name, existing);
            }

            return false;
        }

        /// <summary>
        /// Tries to get an existing transformation with the same name as <paramref name="transformation"/>.
        /// </summary>
        /// <param name="transformations">The transformations.</param>
        /// <param name="transformation">The transformation.</param>
        /// <param name="existingTransformation">The existing transformation.</param>
        /// <returns>Returns true, if an transformation with the same name already exists</returns>
        private static bool TryGetTransformation(
            IList<ITransformation> transformations,
            object transformation,
            out ITransformation existingTransformation)
        {
            existingTransformation = null;

            if (transformations == null)
            {
                throw new ArgumentNullException(nameof(transformations));
            }

            if (transformation == null)
            {
                throw new ArgumentNullException(nameof(transformation));
            }

            // An unnamed transformation is never matched or renamed.
            if (string.IsNullOrEmpty(((ITransformation)transformation).Name))
            {
                return false;
            }

            // For duplicate names the first transformation wins, so only that one is compared.
            var existingTransformations = new Dictionary<string, ITransformation>();
            foreach (var item in transformations)
            {
                existingTransformations.TryAdd(item.Name, item);
            }

            if (existingTransformations.TryGetValue(((ITransformation)transformation).Name, out existingTransformation))
            {
                // Equality here is by TransformationParamComparer. A same-named transformation
                // with different parameters is treated as distinct.
                if (TransformationParamComparer.Instance.Equals(
                    existingTransformation,
                    (ITransformation)transformation))
                {
                    return true;
                }

                // The incoming transformation is renamed in place, and false is returned. The out
                // value still holds the clashing transformation.
                var existing = transformations.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name).ToHashSet();
                ((ITransformation)transformation).Name =
                    NumberedNameBuilder.AppendNumberIfNameExits(((ITransformation)transformation).Name, existing);
            }

            return false;
        }

        /// <summary>
        /// Tries to get an existing CSCS model with the same name as <paramref name="cscsModel"/>.
        /// </summary>
        /// <param name="cscsModels">The CSCS models.</param>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <param name="existingCscsModel">The existing CSCS model.</param>
        /// <returns>Returns true, if an CSCS with the same name already exists</returns>
        private static bool TryGetCscsModel(
            IList<ICscsModel> cscsModels,
            object cscsModel,
            out ICscsModel existingCscsModel)
        {
            existingCscsModel = null;

            if (cscsModels == null)
            {
                throw new ArgumentNullException(nameof(cscsModels));
            }

            if (cscsModel == null)
            {
                throw new ArgumentNullException(nameof(cscsModel));
            }

            // An unnamed CSCS model is never matched or renamed.
            if (string.IsNullOrEmpty(((ICscsModel)cscsModel).Name))
            {
                return false;
            }

            // For duplicate names the first model wins, so only that one is compared.
            var existingCscsModels = new Dictionary<string, ICscsModel>();
            foreach (var item in cscsModels)
            {
                existingCscsModels.TryAdd(item.Name, item);
            }

            if (existingCscsModels.TryGetValue(((ICscsModel)cscsModel).Name, out existingCscsModel))
            {
                if (CscsModelComparer.Instance.Equals(existingCscsModel, (ICscsModel)cscsModel))
                {
                    return true;
                }

                // The incoming CSCS model is renamed in place, and false is returned. The out
                // value still holds the clashing model.
                var existing = cscsModels.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name).ToHashSet();
                ((ICscsModel)cscsModel).Name =
                    NumberedNameBuilder.AppendNumberIfNameExits(((ICscsModel)cscsModel).Name, existing);
            }

            return false;
        }

        /// <summary>
        /// Tries to get an existing geoid model with the same name as <paramref name="geoidModel"/>.
        /// </summary>
        /// <param name="geoidModels">The geoid models.</param>
        /// <param name="geoidModel">The geoid model.</param>
        /// <param name="existingGeoidModel">The existing geoid model.</param>
        /// <returns>Returns true, if an geoidModel with the same name already exists</returns>
        private static bool TryGetGeoidModel(
            IList<IGeoidModel> geoidModels,
            object geoidModel,
            out IGeoidModel existingGeoidModel)
        {
            existingGeoidModel = null;

            if (geoidModels == null)
            {
                throw new ArgumentNullException(nameof(geoidModels));
            }

            if (geoidModel == null)
            {
                throw new ArgumentNullException(nameof(geoidModel));
            }

            // An unnamed geoid model is never matched or renamed.
            if (string.IsNullOrEmpty(((IGeoidModel)geoidModel).Name))
            {
                return false;
            }

            // For duplicate names the first model wins, so only that one is compared.
            var existingGeoidModels = new Dictionary<string, IGeoidModel>();
            foreach (var item in geoidModels)
            {
                existingGeoidModels.TryAdd(item.Name, item);
            }

            if (existingGeoidModels.TryGetValue(((IGeoidModel)geoidModel).Name, out existingGeoidModel))
            {
                if (GeoidModelComparer.Instance.Equals(existingGeoidModel, (IGeoidModel)geoidModel))
                {
                    return true;
                }

                // The incoming geoid model is renamed in place, and false is returned. The out
                // value still holds the clashing model.
                var existing = geoidModels.Where(e => e != null && !string.IsNullOrEmpty(e.Name)).Select(e => e.Name).ToHashSet();
                ((IGeoidModel)geoidModel).Name =
                    NumberedNameBuilder.AppendNumberIfNameExits(((IGeoidModel)geoidModel).Name, existing);
            }

            return false;
        }
    }
}
