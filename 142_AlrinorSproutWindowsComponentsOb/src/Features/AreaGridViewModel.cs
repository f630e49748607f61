using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    /// <summary>
    /// Grid row for an area feature; it shows area codes and the code instances of the area it
    /// currently holds.
    /// </summary>
    internal sealed partial class AreaGridViewModel : FeatureGridViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AreaGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="area">The area.</param>
        /// <param name="representation">The representation.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="dateTime">The date and time.</param>
        public AreaGridViewModel(DomainItemViewModelContext context, IArea area, EntityRepresentation representation, string toolTip, DateTime dateTime)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)area, representation, toolTip, dateTime)
        {
            // SetData runs again here, after the base constructor, so the area code kind and code
            // instances are filled for the initial area.
            SetData((Alrinor.Sprout.Model.IDomainObject)area);
        }

        /// <summary>
        /// Gets the extended.
        /// </summary>
        /// <value>The extended.</value>
        public ExtendedArea ExtendedArea => (ExtendedArea) Extended;

        /// <summary>
        /// Updates the area.
        /// </summary>
        /// <param name="modifiedArea">The modified area.</param>
        public void UpdateArea(Area modifiedArea)
        {
            // A null modifiedArea throws here, at the Representation call, before any replacement
            // happens.
            ReplaceDomainObject(modifiedArea, modifiedArea.Representation());
        }

        #region Overrides

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        protected override void SetData(IDomainObject domainObject)
        {
            base.SetData(domainObject);

            var area = domainObject as IArea;

            // Any object that is not an area leaves the feature code kind and code instances as
            // they were, without an error.
            if (area == null)
                return;

            FeatureCodeKind = CodeKind.Area;

            CodeInstances = area.CodeInstances;
        }

        #endregion Overrides
    }
}
