/*
 * MEF metadata attribute that attaches one integer tab position to a class, property or field
 * export; AllowMultiple is false, so a target carries at most one. Because it is marked
 * MetadataAttribute, MEF publishes its TabPosition property as metadata under that name, which an
 * IRibbonTabPositionMetadata view reads.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Windows
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    [MetadataAttribute]
    public sealed class RibbonTabPositionAttribute : Attribute
    {
        /// <summary>
        /// Backing store for TabPosition, written only through the private setter.
        /// </summary>
        private int tabPosition;

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabPositionAttribute" /> class.
        /// </summary>
        /// <param name="tabPosition">The tab position.</param>
        public RibbonTabPositionAttribute(int tabPosition)
        {
            // Any int is stored unchanged; this constructor is the only caller of the private
            // setter.
            this.TabPosition = tabPosition;
        }

        /// <summary>
        /// Gets the tab position.
        /// </summary>
        /// <value>The tab position.</value>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Need to access instance methods, otherwise"), SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "DefaultValueAttribute used it is readonly"), SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "value isn't ")]
        public int TabPosition
        {
            get
            {
                return this.tabPosition;
            }

            private set
            {
                this.tabPosition = value;
            }
        }
    }
}
