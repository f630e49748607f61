namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Utility;

    /// <summary>
    ///     Checks if a code contains attributes of not allowed kinds.
    /// </summary>
    public sealed class AttributeKindFilter : ICodeClassificationRule
    {
        private IList<CodeAttributeKind> allowedAttributeKinds;
        private IList<CodeAttributeKind> notAllowedAttributeKinds;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AttributeKindFilter" /> class.
        /// </summary>
        /// <param name="attributeKinds">The allowed attribute kinds.</param>
        public AttributeKindFilter(params CodeAttributeKind[] attributeKinds)
        {
            // A null argument array throws here; duplicates are kept as given.
            AllowedAttributeKinds = new List<CodeAttributeKind>(attributeKinds);
            // The complement over all enum values; with no arguments every kind is not allowed,
            // and with all of them the list is empty.
            NotAllowedAttributeKinds = new List<CodeAttributeKind>(
                Enum.GetValues(typeof(CodeAttributeKind)).OfType<CodeAttributeKind>().Except(attributeKinds));
        }

        /// <summary>
        ///     Get the allowed attribute kinds.
        /// </summary>
        public IList<CodeAttributeKind> AllowedAttributeKinds
        {
            get => allowedAttributeKinds;
            private set => allowedAttributeKinds = value;
        }

        /// <summary>
        ///     Gets the rule description.
        /// </summary>
        public string Description
        {
            get
            {
                // Lists the allowed kinds only, translated, in argument order; the separator is
                // written " ," and produces "A ,B".
                var attributeKinds = string.Join(" ,", AllowedAttributeKinds.Select(k => k.GetTranslation()));
                return string.Format(Properties.Resources.AttributeKindFilter_Description, attributeKinds);
            }
        }

        /// <summary>
        ///     Gets the rule name.
        /// </summary>
        public string Name => "AttributeKindFilterRule";

        /// <summary>
        ///     Get the not allowed attribute kinds.
        /// </summary>
        public IList<CodeAttributeKind> NotAllowedAttributeKinds
        {
            get => notAllowedAttributeKinds;
            private set => notAllowedAttributeKinds = value;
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

            // Only the allowed list is consulted; NotAllowedAttributeKinds does not take part in
            // the check.
            return code.Attributes.All(a => AllowedAttributeKinds.Contains(a.AttributeKind));
        }
    }
}
