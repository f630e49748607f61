using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    /// <summary>
    /// Shared base for the line and area rows; it adds no members of its own and keeps both kinds
    /// under one type.
    /// </summary>
    internal abstract class FeatureGridViewModel : CodeInfoGridViewModel
    {
        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="domainObject">The domain object.</param>
        /// <param name="representation">The representation.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="dateTime">The date and time.</param>
        protected FeatureGridViewModel(DomainItemViewModelContext context, IDomainObject domainObject, EntityRepresentation representation, string toolTip, DateTime dateTime)
            : base(context, domainObject, representation, toolTip, dateTime)
        {
        }

        #endregion Construction and Destruction
    }
}
