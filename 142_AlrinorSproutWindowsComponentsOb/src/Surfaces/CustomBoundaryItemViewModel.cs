/*
 * Shows a domain object that describes a boundary as a row in the feature grid, tagged with a
 * boundary kind that is fixed when the row is built. The constructor passes the object,
 * representation, tool tip and time to the base, stores the kind and then calls SetData to fill
 * the row. UpdateBoundary later swaps in a new object through ReplaceDomainObject.
 */
using Alrinor.Sprout.Dom.Features;
using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Features;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces
{
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "CA1753:SA1514:ElementDocumentationMustHaveSummary", Justification = "Reviewed. Suppression is OK here.")]
    internal sealed partial class CustomBoundaryItemViewModel : FeatureGridViewModel
    {
        /// <summary>
        /// Set once in the constructor; nothing in this class changes it afterwards.
        /// </summary>
        private readonly BoundaryKind boundaryKind;

        #region Constructors and Destructors

        public CustomBoundaryItemViewModel(
          DomainItemViewModelContext context,
          IDomainObject domainObject,
          BoundaryKind boundaryKind,
          EntityRepresentation representation,
          string toolTip,
          DateTime dateTime)
          : base(context, domainObject, representation, toolTip, dateTime)
        {
            this.boundaryKind = boundaryKind;

            SetData(domainObject);
        }

        #endregion Constructors and Destructors

        #region Public Properties

        public BoundaryKind BoundaryKind => boundaryKind;

        #endregion Public Properties

        #region Public Methods

        public void UpdateBoundary(IDomainObject domainObject)
        {
            // The representation is read from the incoming object itself rather than kept from the
            // old one, so the row follows the new object's representation.
            ReplaceDomainObject(domainObject, domainObject.Representation());
        }

        #endregion Public Methods
    }
}
