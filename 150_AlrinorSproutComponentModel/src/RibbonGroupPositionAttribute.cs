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
    public sealed class RibbonGroupPositionAttribute : System.Attribute
    {
        /// <summary>
        /// Gets or sets the group position.
        /// </summary>
        /// <value>The group position.</value>
        public int GroupPosition { get; set; }

        /// <summary>
        /// Gets or sets the name of the page.
        /// </summary>
        /// <value>The name of the page.</value>
        public string TabName { get; set; }
    }
}
