namespace Alrinor.Sprout.Windows.Components.Contracts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Contains constants for the Code\Code Table entities in the Map and Field Model.
    /// </summary>
    public static class CodeConstants
    {
        /// <summary>
        /// Gets the default maximum length of the Code Attribute Name.
        /// </summary>
        /// <value>The maximum code attribute name length.</value>
        public const int CodeAttributeNameDefaultLength = 27;

        /// <summary>
        /// Gets the maximum length of the Code Attribute Value.
        /// </summary>
        /// <value>The maximum code attribute value length.</value>
        public const int CodeAttributeValueMaxLength = 48;

        /// <summary>
        /// Gets the maximum length of the Code Group.
        /// </summary>
        /// <value>The maximum length of the code group.</value>
        public const int CodeGroupNameMaxLength = 16;

        /// <summary>
        /// Gets the maximum length of the Code Name.
        /// </summary>
        /// <value>The maximum length of the code name.</value>
        public const int CodeNameMaxLength = 48;

        /// <summary>
        /// Gets the maximum length of the Code Description.
        /// </summary>
        /// <value>The maximum length of the code description.</value>
        public const int CodeDescriptionMaxLength = 48;

        /// <summary>
        /// Gets the maximum length of the Code Default Value.
        /// </summary>
        /// <value>The default length of the code value.</value>
        public const int CodeDefaultValueMaxLength = 48;

        /// <summary>
        /// Gets the maximum number of items in the Choice List, <see cref="CodeAttributeType.ChoiceList"/>.
        /// </summary>
        /// <value>The number of items in choice list.</value>
        public const int ChoiceListMaxItems = 100;
    }
}
