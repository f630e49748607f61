using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Extended.CoordinateSystems
{
    /// <summary>Provides a more rich set of functionality and information, based on an underlying <see cref="Transformation"/>.</summary>
    /// <remarks>This class is supposed to facilitate the life of end users (specifically for GUI).</remarks>
    public sealed class ExtendedTransformation : ExtendedDomainObject, IValidationRuleProvider
    {
        /// <summary>The underlying <see cref="ITransformation"/>.</summary>
        private readonly ITransformation transformation;

        /// <summary>Holds the names of all existing transformations (except the one identical to this instance).</summary>
        private readonly Lazy<HashSet<string>> existingTransformationNames;

        /// <summary>
        /// Holds a true-value unless a <see cref="TransformationSet"/> associated to the base <see cref="Transformation"/>
        /// uses a local <see cref="GeoidModel"/> whose grid is WGS84-based and not applied on the local side,
        /// in which case the height kind may not be changed.
        /// </summary>
        private readonly Lazy<bool> canChangeHeightKind;

        /// <summary>Initializes a new instance of the <see cref="ExtendedTransformation"/> class using the specified parameters.</summary>
        /// <param name="transformation">The actual <see cref="Transformation"/> that ought to be extended.</param>
        /// <param name="perspective">The <see cref="Perspective"/> that governs data consistency.</param>
        /// <exception cref="ArgumentNullException"><paramref name="transformation"/> is <c>null</c>.</exception>
        public ExtendedTransformation( ITransformation transformation, IPerspective perspective )
            : base( perspective )
        {
            TrySetValidationAggregator( this.transformation = transformation ?? throw new ArgumentNullException( nameof( transformation ) ) );
            // Built lazily so the cache is read only when uniqueness is first checked; the name
            // set is fixed from then on. The instance's own transformation is left out so that
            // keeping its current name is not reported as a duplicate, and names are compared
            // ignoring case, so "Abc" clashes with "ABC".
            existingTransformationNames = new Lazy<HashSet<string>>( () => Perspective.QueryCache.Transformations.Where( t => !transformation.IsIdentical( t ) ).Select( t => t.Name ).ToHashSet( StringComparer.InvariantCultureIgnoreCase ) );
            canChangeHeightKind = new Lazy<bool>( () =>
            {
                // A transient transformation is never looked up in the transformation-to-set map,
                // so it always allows the height kind to change.
                if ( transformation.IsTransientNoThrow() )
                    return true;

                // The cast assumes the perspective's query cache is the concrete QueryCache; any
                // other implementation throws InvalidCastException here.
                var associatedSets = ( ( QueryCache )Perspective.QueryCache ).TransformationToTransformationSets[ transformation ];
                if ( associatedSets.Count == 0 )
                    return true;

                // Only sets whose geoid model is in the local backwards-compatibility coordinate
                // system can block the change; all other sets are ignored.
                foreach ( var set in associatedSets.Where( s => s.GeoidModel != null && s.GeoidModel.CoordinateSystem == CoordinateSystemKind.LocalBackwardsCompatibility ) )
                {
                    // A geoid whose grid file info cannot be read, or has no ellipsoid, is skipped
                    // rather than blocking the change.
                    if ( !GeoidModelManager.Instance.TryGetGeoidFieldFileInfo( set.GeoidModel, out var grdInfo ) || grdInfo.Ellipsoid == null )
                        continue;
                    // Both the deprecated and the current WGS84 ellipsoid count as WGS84-based.
                    bool wgs84Based = EllipsoidComparer.Instance.Equals( grdInfo.Ellipsoid, Ellipsoid.WGS84EllipsoidDeprecated ) || EllipsoidComparer.Instance.Equals( grdInfo.Ellipsoid, Ellipsoid.WGS84Ellipsoid );
                    // The first matching set decides; once one blocks, the remaining sets are not
                    // checked.
                    if ( wgs84Based && !grdInfo.ApplyOnLocalSide )
                        return false;
                }

                return true;
            } );
        }

        /// <summary>Gets a value indicating whether it is possible to change between geographic and projected height kind.</summary>
        public bool CanChangeHeightKind => canChangeHeightKind.Value;

        /// <summary>Returns an object that represents the validation rules for the current object.</summary>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            // The rule targets a property path below the wrapped transformation, so its error
            // message is attached to that property rather than to this wrapper.
            var targetPath = new ValidationTargetPath( ObjectPath.Create<ExtendedTransformation, ITransformation>( c => c.transformation ) );
            targetPath.AddProperty( nameof( ITransformation.Name ) );
            yield return new ValidationRuleContainer( this, ValidateName, targetPath );
        }

        /// <summary>Checks whether the name of the specified transformation is unique.</summary>
        /// <returns><c>True</c> if the name is unique; otherwise <c>false</c>.</returns>
        private bool IsNameUnique() => existingTransformationNames is null || Perspective?.QueryCache is null || existingTransformationNames.Value.Contains( transformation.Name ) is false;

        /// <summary>Checks whether the name of the current <see cref="ExtendedTransformation"/> is set, unique and not reserved.</summary>
        /// <returns>An empty string if successful; otherwise an adequate error message.</returns>
        private string ValidateName()
        {
            // All three checks return the same message, so the user sees one combined hint for
            // empty, duplicate and reserved names.
            if ( string.IsNullOrEmpty( transformation.Name ) )
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            if ( !IsNameUnique() )
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            // This comparison is ordinal and case-sensitive, unlike the uniqueness check, so only
            // the exact reserved text is rejected.
            if ( string.Equals( Resources.None, transformation.Name ) )
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            return string.Empty;
        }
    }
}
