namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Utility;

    /// <summary>
    ///     Checks if a code contains attributes of not allowed types.
    /// </summary>
    public sealed class AttributeTypeFilter : ICodeClassificationRule
    {
        private IList<CodeAttributeType> allowedAttributeTypes;
        private IList<CodeAttributeType> notAllowedAttributeTypes;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AttributeTypeFilter" /> class.
        /// </summary>
        /// <param name="attributeTypes">The allowed attribute types.</param>
        public AttributeTypeFilter(params CodeAttributeType[] attributeTypes)
        {
            // A null argument array throws here; duplicates are kept as given.
            AllowedAttributeTypes = new List<CodeAttributeType>(attributeTypes);
            // The complement over all enum values; with no arguments every type is not allowed,
            // and with all of them the list is empty.
            NotAllowedAttributeTypes = new List<CodeAttributeType>(
                Enum.GetValues(typeof(CodeAttributeType)).OfType<CodeAttributeType>().Except(attributeTypes));
        }

        /// <summary>
        ///     Get the allowed attribute types.
        /// </summary>
        public IList<CodeAttributeType> AllowedAttributeTypes
        {
            get => allowedAttributeTypes;
            private set => allowedAttributeTypes = value;
        }

        /// <summary>
        ///     Gets the rule description.
        /// </summary>
        public string Description
        {
            get
            {
                // Lists the allowed types only, translated, in argument order; the separator is
                // written " ," and produces "A ,B".
                var attributeTypes = string.Join(" ,", AllowedAttributeTypes.Select(k => k.GetTranslation()));
                return string.Format(Properties.Resources.AttributeTypeFilter_Description, attributeTypes);
            }
        }

        /// <summary>
        ///     Gets the rule name.
        /// </summary>
        public string Name => "AttributeTypeFilterRule";

        /// <summary>
        ///     Get the not allowed attribute types.
        /// </summary>
        public IList<CodeAttributeType> NotAllowedAttributeTypes
        {
            get => notAllowedAttributeTypes;
            private set => notAllowedAttributeTypes = value;
        }

        /// <summary>
        ///     Checks if the specified code is compliant.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>True if the code is compliant, otherwise false.</returns>
        public bool IsCompliant(ICode code)
        {
            // A null code is never compliant.
            if (code == null)
                return false;

            // A code with no attribute collection has nothing disallowed, so it passes; an empty
            // collection also passes through All.
            if (code.Attributes == null)
                return true;

            // Only the allowed list is consulted; NotAllowedAttributeTypes does not take part in
            // the check.
            return code.Attributes.All(a => AllowedAttributeTypes.Contains(a.AttributeType));
        }
    }
}
