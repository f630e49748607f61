using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.ComponentModel
{
    /// <summary>
    /// Indicates where a ribbon element should be positioned.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    [ExcludeFromCodeCoverage]
    [MetadataAttribute]
    public sealed class RibbonTabPositionAttribute : Attribute
    {
        /// <summary>
        /// MEF exposes this value as export metadata under the property name TabPosition, so
        /// renaming that property changes the metadata key importers read.
        /// </summary>
        private readonly int tabPosition;

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabPositionAttribute"/> class.
        /// </summary>
        /// <param name="tabPosition">The position of the ribbon tab.</param>
        public RibbonTabPositionAttribute(int tabPosition)
        {
            this.tabPosition = tabPosition;
        }

        /// <summary>
        /// Gets the tab position.
        /// </summary>
        public int TabPosition => this.tabPosition;
    }
}
