/*
 * Builds a read-only view of a report's metadata whose names and tooltip are settled once, at
 * construction. Display name, menu item name and tooltip come first from resource strings keyed by
 * the report name, but only when the metadata has no localized names. Any value still null then
 * falls back to the localized entry that best matches the current UI culture, and after that to
 * the metadata's own values. Parameters are wrapped in the nested ReportParameter, whose
 * description is resolved lazily through the same parent-culture walk. Equality and hashing depend
 * on Name alone.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Reporting
{
    [DebuggerDisplay("{Name} ({Category})")]
    public sealed class ReportDescription : IEquatable<ReportDescription>
    {
        #region Fields

        private readonly ReportMetadata metadata;
        private readonly string category;
        private readonly string displayName;
        private readonly string menuItemName;
        private readonly string name;
        private readonly List<ReportParameter> parameters;
        private readonly int priority;
        private readonly int order;
        private readonly string templateLocation;
        private readonly string toolTip;

        #endregion

        #region Construction

        internal ReportDescription(string templateLocation, ReportMetadata metadata)
        {
            if (metadata == null)
                throw new ArgumentNullException(nameof(metadata));
            if (templateLocation == null)
                throw new ArgumentNullException(nameof(templateLocation));

            // copy all as readonly fields to save effort at runtime
            this.metadata = metadata;
            this.templateLocation = templateLocation;
            name = metadata.Name;
            category = metadata.Category;
            priority = metadata.Priority;
            order = metadata.Order;
            // Missing parameter metadata yields an empty list rather than null, so Parameters can
            // be enumerated without a null check.
            parameters = (metadata.Parameters?.Parameters ?? new ReportMetadataParameter[0]).Select(p => new ReportParameter(p)).ToList();

            // When localized names exist, these three resource lookups are skipped and the fields
            // stay null, so every fallback below runs. A resource key missing from the resources
            // also leaves its field null for the fallbacks.
            if (this.metadata.LocalizedNames == null)
            {
                displayName = Properties.Resources.ResourceManager.GetString(metadata.Name + "_category", Properties.Resources.Culture);
                menuItemName = Properties.Resources.ResourceManager.GetString(metadata.Name + "_menuItem", Properties.Resources.Culture);
                toolTip = Properties.Resources.ResourceManager.GetString(metadata.Name + "_toolTip", Properties.Resources.Culture);
            }

            // The culture is read once here, so a later change to CurrentUICulture does not alter
            // these three names.
            var reportMetadataLocalizedName = GetReportMetadataLocalizedName(metadata, CultureInfo.CurrentUICulture);

            // The chain is: resource string, then the culture-matched localized name, then
            // metadata.Name.
            if (DisplayName == null)
                displayName = reportMetadataLocalizedName?.Name ?? metadata.Name;

            if (MenuItemName == null)
            {
                var menuItem = reportMetadataLocalizedName?.MenuItem ?? metadata.MenuItem;
                // When neither the localized entry nor the metadata supplies a menu item, the
                // display name resolved just above is reused.
                menuItemName = menuItem != null ? menuItem : DisplayName;
            }

            // No further default exists here, so ToolTip may stay null.
            if (ToolTip == null)
                toolTip = reportMetadataLocalizedName?.ToolTip ?? metadata.ToolTip;
        }

        #endregion

        #region Properties
        public string Category => category;

        public string DisplayName => displayName;

        public string MenuItemName => menuItemName;

        public string Name => name;

        public List<ReportParameter> Parameters => parameters;

        public int Priority => priority;

        public int Order => order;
        public string TemplateLocation => templateLocation;
        public string ToolTip => toolTip;

        #endregion

        #region IEquatable<ReportDescription> Members

        /// <summary>
        /// Only names are compared, using ordinal comparison. Two descriptions with the same name
        /// but different templates or parameters count as equal.
        /// </summary>
        public bool Equals(ReportDescription other)
        {
            return other != null && Name.Equals(other.Name);
        }

        #endregion

        #region Overrides

        public override bool Equals(object obj)
        {
            return Equals(obj as ReportDescription);
        }

        /// <summary>
        /// This matches Equals by hashing the same Name, which keeps dictionary and set lookups
        /// consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        #endregion

        #region Implementation

        private static ReportMetadataLocalizedName GetReportMetadataLocalizedName(ReportMetadata metadata, CultureInfo culture)
        {
            if (metadata.LocalizedNames == null)
                return null;

            if (culture == null)
                return null;

            var cultureInfo = culture;
            // The walk goes from specific to general. For example, "de-CH" is tried first, then
            // "de", and the loop stops at the invariant culture, which is never matched itself.
            // Culture names are compared ignoring case.
            while (!cultureInfo.Equals(CultureInfo.InvariantCulture))
            {
                var reportMetadataLocalizedName = metadata.LocalizedNames.FirstOrDefault(nc => String.Equals(nc.Culture, cultureInfo.Name, StringComparison.InvariantCultureIgnoreCase));
                if (reportMetadataLocalizedName != null)
                    return reportMetadataLocalizedName;
                cultureInfo = cultureInfo.Parent;
            }

            return null;
        }

        #endregion

        #region Types

        [DebuggerDisplay("{Name}")]
        public sealed class ReportParameter
        {
            #region Fields

            private readonly ReportMetadataParameter parameter;
            private string description;
            private readonly string name;
            private readonly bool required;
            private readonly string type;

            #endregion

            #region Construction

            internal ReportParameter(ReportMetadataParameter parameter)
            {
                name = parameter.Name;
                required = parameter.Required;
                type = parameter.Type;
                this.parameter = parameter;
            }

            #endregion

            #region Properties

            /// <summary>
            /// The first result is cached and uses the UI culture current at that first access. A
            /// null result is not cached, so it is recomputed on every access.
            /// </summary>
            public string Description => description ?? (description = GetDescription(CultureInfo.CurrentUICulture));
            public string Name => name;

            public bool Required => required;

            public string Type => type;

            #endregion

            #region Methods

            /// <summary>
            /// Unlike Description, this is not cached, so callers can ask for any culture.
            /// </summary>
            public string GetDescription(CultureInfo culture)
            {
                if (parameter.LocalizedDescription == null)
                    return parameter.Description;

                // The walk is the same as GetReportMetadataLocalizedName. If no culture along the
                // chain matches, the plain Description is returned.
                while (!culture.Equals(CultureInfo.InvariantCulture))
                {
                    var cultureName = culture.Name;
                    var reportMetadataLocalizedDescription = parameter.LocalizedDescription.FirstOrDefault(nc => String.Equals(nc.Culture, cultureName, StringComparison.InvariantCultureIgnoreCase));
                    if (reportMetadataLocalizedDescription != null)
                        return reportMetadataLocalizedDescription.Value;
                    culture = culture.Parent;
                }
                return parameter.Description;
            }

            #endregion
        }

        #endregion
    }
}
