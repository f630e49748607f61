using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// The code attributes level presenter, specialized for presenting code attributes
    /// </summary>
    internal sealed class CodeAttributePresenter : EntityPresenter<ICodeAttribute>
    {
        /// *********************
        /// Constructor       *
        /// *********************
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyViewModel">parent propertyGridViewModel</param>
        public CodeAttributePresenter(ProjectPropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }
        #endregion Constructor

        /// *********************
        /// EntityPresenter   *
        /// *********************
        #region EntityPresenter

        /// <summary>
        /// Determine if this item can be presented
        /// </summary>
        /// <param name="item">item to present</param>
        /// <returns>true if presentable</returns>
        public override bool CanPresentItem(PropertyGridItem item)
        {
            // Also accepts a selection whose raw value is a code attribute, so such items are
            // presented even when the base check rejects them.
            return base.CanPresentItem(item) || item?.SelectionItem?.Value is ICodeAttribute;
        }

        /// <summary>
        /// Provide the property definitions for viewing
        /// </summary>
        /// <returns>see above</returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // A view model of any other type yields an empty list.
            if (!(ViewModel is CodeAttributeViewModel codeAttributeViewModel))
                return new List<PropertyDefinition>();

            var properties = GetPropertyDefinitions(nameof(CodeAttributeViewModel));
            // First throws if the named definitions lack any of these three keys, so the
            // "CodeAttributeViewModel" definition set must always contain ValueRegion, ValueX and
            // ValueY.
            var valueRegionPropertyDefinition = properties.First(pd => Equals(SproutPropertyDefinion.GetKey(pd), $"{nameof(CodeAttributeViewModel)}.{nameof(CodeAttributeViewModel.ValueRegion)}"));
            var valueRegionXPropertyDefinition = properties.First(pd => Equals(SproutPropertyDefinion.GetKey(pd), $"{nameof(CodeAttributeViewModel)}.{"ValueX"}"));
            var valueRegionYPropertyDefinition = properties.First(pd => Equals(SproutPropertyDefinion.GetKey(pd), $"{nameof(CodeAttributeViewModel)}.{"ValueY"}"));

            // The region editor is kept only for the Text region, and the X and Y editors only for
            // the Graphics region; any other region removes all three.
            if (codeAttributeViewModel.ValueRegion != CodeAttributeRegion.Text)
            {
                properties.Remove(valueRegionPropertyDefinition);
            }
            if (codeAttributeViewModel.ValueRegion != CodeAttributeRegion.Graphics)
            {
                properties.Remove(valueRegionXPropertyDefinition);
                properties.Remove(valueRegionYPropertyDefinition);
            }

            return properties;
        }
        #endregion EntityPresenter

        /// ******************
        /// PropertyPresenter
        /// ******************
        #region PropertyPresenter

        /// <summary>
        /// Create the entity representation for the given item.
        /// </summary>
        /// <param name="item">item to create collection from.</param>
        /// <param name="perspective">Owning perspective</param>
        /// <returns>The EntityRepresentation.</returns>
        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item, IPerspective perspective)
        {
            // Falls back to the base representation when the item already has an entity or the
            // selection is not a code attribute; only a bare code attribute is labelled from its
            // own name and image key.
            var ca = item.SelectionItem.Value as ICodeAttribute;
            if (item.Entity != null || ca == null) return base.GetEntityRepresentation(item, perspective);

            return new EntityRepresentation(ca.Name, EntityRepresentationProvider.GetImageKeyForCodeAttribute(ca));
        }

        /// <summary>
        /// Creates the viewmodel depending on the item
        /// </summary>
        /// <param name="item">The tree item containing our entity</param>
        /// <returns></returns>
        protected override ICodeAttribute CreateViewModel(PropertyGridItem item)
        {
            // The base view model takes precedence; boxing the raw selection value is the fallback
            // for items the base cannot handle.
            var viewModel = base.CreateViewModel(item);
            if (viewModel != null)
                return viewModel;

            viewModel = SproutDomainViewModel.TryBox<ICodeAttribute>(item.SelectionItem.Value);
            // The boxed value becomes the current view model even when TryBox returns null, which
            // sets CurrentViewModel to null because the cast of a null reference succeeds.
            PropertyViewModel.CurrentViewModel = (ISproutDomainViewModel)viewModel;

            return viewModel;
        }
        #endregion PropertyPresenter
    }
}
