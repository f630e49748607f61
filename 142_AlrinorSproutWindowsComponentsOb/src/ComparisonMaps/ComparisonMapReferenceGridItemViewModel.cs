using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ComparisonMaps
{
    internal sealed partial class ComparisonMapReferenceGridItemViewModel : DomainItemViewModel
    {
        #region Public Properties

        /// <summary>
        /// User representation of <see cref="IComparisonMapReference"/>.
        /// </summary>
        public string EntityLabel { get { return this.entityLabel.Value; } }

        /// <inheritdoc />
        public override IObjectReference ERef { get { return this.objectReference.Value; } }

        /// <summary>
        /// User representation of <see cref="ComparisonMapReferenceKind"/>.
        /// </summary>
        public string ReferenceKind { get { return this.referenceKind.Value; } }

        #endregion Public Properties
    }
}
