#pragma warning disable CS0105
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Workspace.Cache;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    /// <summary>
    /// This type represents the AreaViewModel
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(Alrinor.Sprout.Dom.Features.AreaMetadata))]
    public class AreaViewModel : Alrinor.Sprout.Dom.Windows.Features.FeatureEntityViewModel, global::Alrinor.Sprout.Dom.Features.IArea, global::System.IEquatable<global::Alrinor.Sprout.Dom.Features.IArea>
    {
        private HashSet<string> existingAreaNames;

        private string originalFeatureId;

        /// <summary>
        /// Minimum number of points that need to be defined for the area to be valid.
        /// </summary>
        public override int MinNumberOfPoints
        {
            get
            {
                // a circle can have 1 point
                if (this.Shape is Circle)
                {
                    return 1;
                }
                // an ellipse can have 1 point
                if (this.Shape is Ellipse)
                {
                    return 1;
                }

                return 3;
            }
        }

        /// <summary>
        /// A method to retrieve a collection of validation rules that can be applied on this object.
        /// </summary>
        /// <returns>an enumerable list of validation rules.</returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            foreach (var rule in base.GetValidationRules())
            {
                yield return rule;
            }

            yield return ValidationRuleContainer.Simple(this, () => this.Points, this.ValidatePoints);
        }

        /// <summary>
        /// Returns true if this entity is unique among the specified entities.
        /// </summary>
        /// <returns>True if the entity is unique.</returns>
        protected override bool IsNameUnique()
        {
            if (existingAreaNames == null)
            {
                // fetch all library areas
                existingAreaNames = ((QueryCache)QueryCache.ActiveQueryCache).LibraryAreas.Select(l => l.FeatureId).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
                originalFeatureId = originalFeatureId ?? FeatureId;
            }

            if (this.IsTransient())
            {
                return !existingAreaNames.Contains(FeatureId);
            }

            if (string.Equals(FeatureId, originalFeatureId, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return !existingAreaNames.Contains(FeatureId);
        }

        /// <summary>
        /// Validate the number of points for this area
        /// </summary>
        /// <returns>
        /// Returns an error message if the validation fails, null otherwise
        /// </returns>
        private string ValidatePoints()
        {
            if (NumberOfPoints < MinNumberOfPoints)
            {
                return Resources.LineViewModel_ValidatePoints_Not_enough_points_defined;
            }

            return null;
        }

        /// <summary>
        /// Initializes a new instance of the AreaViewModel type
        /// </summary>
        /// <param name="boxedObject">
        /// Area to use as a source.
        /// </param>
        public AreaViewModel(Alrinor.Sprout.Dom.Features.Area boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            BoxedObject = boxedObject;
            originalFeatureId = boxedObject.FeatureId;
        }

        /// <summary>
        /// Initializes a new instance of the AreaViewModel type
        /// </summary>
        protected AreaViewModel()
        {
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">an object to compare with this object.</param>
        /// <returns>true if the current object is equal to the other parameter; otherwise, false.</returns>
        public bool Equals(Alrinor.Sprout.Dom.Features.IArea other)
        {
            return AreaMetadata.AreEqual(this, other);
        }
    }
}
#pragma warning restore CS0105
