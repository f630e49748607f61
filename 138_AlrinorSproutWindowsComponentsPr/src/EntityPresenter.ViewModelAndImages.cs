namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Telerik.Windows.Controls.Data.PropertyGrid;

    /// <summary>
    /// The members of the presenter base that its callers use and that no other piece holds.
    /// </summary>
    internal abstract partial class EntityPresenter<T>
    {
        /// <summary>
        /// A cancel is vetoed while the grid's create operation is still running.
        /// </summary>
        public virtual bool CanCancel
        {
            get { return !this.PropertyViewModel.IsCreating; }
        }

        /// <summary>
        /// Boxes the item's root entity with <paramref name="context"/> and returns the boxed object the item's
        /// reference points at inside it (the root itself when the reference has no deeper leaf). The boxed root
        /// and the boxed presented object become the grid's <see cref="PropertyGridViewModel.CurrentRootViewModel"/>
        /// and <see cref="PropertyGridViewModel.CurrentViewModel"/>.
        /// </summary>
        protected virtual T CreateViewModel(BoxingContext context, PropertyGridItem item)
        {
            if (item == null || !(item.Entity is IDomainObject rootObject))
            {
                return default(T);
            }

            ISproutDomainViewModel root = SproutDomainViewModel.Box(rootObject, context);
            ISproutDomainViewModel presented = root;

            if (item.ERef != null
                && root is Identifyable boxedRoot
                && item.ERef.TryGetLeaf(boxedRoot, out ISproutDomainViewModel leaf)
                && leaf != null)
            {
                presented = leaf;
            }

            this.PropertyViewModel.CurrentRootViewModel = root;
            this.PropertyViewModel.CurrentViewModel = presented;

            return presented is T viewModel ? viewModel : default(T);
        }

        /// <summary>
        /// The definitions of both keys, in order (a key without definitions adds none).
        /// </summary>
        internal List<PropertyDefinition> GetPropertyDefinitions(string firstKey, string secondKey)
        {
            var definitions = new List<PropertyDefinition>();
            definitions.AddRange(this.GetPropertyDefinitions(firstKey) ?? Enumerable.Empty<PropertyDefinition>());
            definitions.AddRange(this.GetPropertyDefinitions(secondKey) ?? Enumerable.Empty<PropertyDefinition>());
            return definitions;
        }

        /// <summary>
        /// Gives the presented view model the project's images that the boxed entity owns (the images whose
        /// owners hold that entity). View models without an image list are left as they are.
        /// </summary>
        protected void LoadImages(object viewModel)
        {
            var owner = (viewModel as ISproutDomainViewModel)?.BoxedObject as IEntity;
            var queryCache = this.DocumentContext?.QueryCache;
            if (owner == null || queryCache == null)
            {
                return;
            }

            List<IImage> images = queryCache.Images
                .Where(image => image.Owners != null && image.Owners.Any(o => o != null && o.IsIdentical(owner)))
                .Cast<IImage>()
                .ToList();

            switch (viewModel)
            {
                case TechnicalPointViewModel technicalPointViewModel:
                    technicalPointViewModel.Images = images;
                    break;
                case MeasurementEntityViewModel measurementViewModel:
                    measurementViewModel.Images = images;
                    break;
                case IFeatureViewModel featureViewModel:
                    featureViewModel.Images = images;
                    break;
            }
        }
    }
}
