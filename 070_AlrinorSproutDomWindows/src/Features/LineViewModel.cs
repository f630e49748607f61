using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Workspace.Cache;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Windows.Features
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LineMetadata))]
    public class LineViewModel : FeatureEntityViewModel, ILine
    {
        private HashSet<string>? existingLineNames;


        public override int MinNumberOfPoints => 2;

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            foreach (var rule in base.GetValidationRules())
            {
                yield return rule;
            }

            yield return ValidationRuleContainer.Simple(this, () => Points, ValidatePoints);
        }

        protected override bool IsNameUnique()
        {
            if (existingLineNames is null)
            {
                existingLineNames = ((QueryCache)QueryCache.ActiveQueryCache).LibraryLines.Select(l => l.FeatureId).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
                if (!this.IsTransient())
                {
                    existingLineNames.Remove(FeatureId);
                }
            }

            return !existingLineNames.Contains(FeatureId);
        }

        private string? ValidatePoints()
        {
            if (NumberOfPoints < MinNumberOfPoints)
            {
                return Resources.LineViewModel_ValidatePoints_Not_enough_points_defined;
            }

            return null;
        }

        public LineViewModel(Line boxedObject)
            : this()
        {
            if (boxedObject is null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            BoxedObject = boxedObject;
        }

        protected LineViewModel()
        {
        }

        public bool Equals(ILine? other) => LineMetadata.AreEqual(this, other);
    }
}
