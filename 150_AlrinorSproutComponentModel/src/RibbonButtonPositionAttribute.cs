namespace Alrinor.Sprout.ComponentModel
{
    using System;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Export Attribute to LayoutDescription
    /// </summary>
    [ExcludeFromCodeCoverage]
    [MetadataAttribute]
    [AttributeUsageAttribute(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RibbonButtonPositionAttribute : System.Attribute
    {
        /// <summary>
        /// Gets or sets the button position.
        /// </summary>
        /// <value>The button position.</value>
        public int ButtonPosition { get; set; }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>The name of the group.</value>
        public string GroupName { get; set; }

        /// <summary>
        /// Gets or sets the name of the page.
        /// </summary>
        /// <value>The name of the page.</value>
        public string TabName { get; set; }
    }
}
